/*
 * One delivery line with material, unit, quantity, price, amount and shipping warehouse, plus the
 * sales order inner ID, entry ID and number it came from.
 */
namespace Model
{
    /// <summary>
    /// 发货通知单表体（Xs_SeOutStockBillSub）；退货通知单的表体与之相同
    /// </summary>
    public class ClsXs_SeOutStockBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public long HWHID;//发货仓库
        public long HSeOrderInterID;//销售订单主内码
        public long HSeOrderEntryID;//销售订单子内码
        public string HSeOrderBillNo = "";//销售订单号
    }
}
