/*
 * One invoice line with material, unit, quantity, price and tax amounts. Each line also carries
 * the inner ID, entry ID and bill number of the purchase order and of the sales order it came
 * from.
 */
namespace Model
{
    /// <summary>
    /// 销售发票表体（Xs_InvoiceBillSub）；销售专用发票的表体与之相同
    /// </summary>
    public class ClsXs_InvoiceBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID;
        public long HUnitID;
        public double HQty;                     //红字发票为负数
        public double HPrice;
        public double HMoney;                   //红字发票为负数
        public double HTaxRate;
        public double HTaxMoney;
        public double HlineTotal;               //价税合计
        public long HPOOrderInterID;
        public long HPOOrderEntryID;
        public string HPOOrderBillNo = "";
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo = "";
    }
}
