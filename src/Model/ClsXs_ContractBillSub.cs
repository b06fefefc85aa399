/*
 * One contract line with material, unit, quantity, unit price, amount, tax rate, tax and total
 * including tax.
 */
namespace Model
{
    /// <summary>
    /// 销售合同表体（Xs_ContractBillSub）
    /// </summary>
    public class ClsXs_ContractBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;//原币单价
        public double HMoney;//原币金额
        public double HTaxRate;//税率
        public double HTaxMoney;//税额
        public double HlineTotal;//价税合计
    }
}
