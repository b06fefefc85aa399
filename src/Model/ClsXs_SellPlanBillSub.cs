/*
 * One plan line with product, unit, quantity, price and amount.
 */
namespace Model
{
    /// <summary>
    /// 销售计划表体（Xs_SellPlanBillSub）
    /// </summary>
    public class ClsXs_SellPlanBillSub : DBUtility.ClsXt_BaseBillSub
    {
        //产品
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
    }
}
