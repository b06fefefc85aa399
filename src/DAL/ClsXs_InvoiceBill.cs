/*
 * Sales invoice of type 1404. All loading and saving comes from ClsXs_InvoiceBillBase with the
 * invoice main and sub models.
 */
namespace DAL
{
    /// <summary>
    /// 销售发票（单据类型 1404）：表 Xs_InvoiceBillMain / Xs_InvoiceBillSub
    /// </summary>
    public class ClsXs_InvoiceBill : ClsXs_InvoiceBillBase<Model.ClsXs_InvoiceBillMain, Model.ClsXs_InvoiceBillSub>
    {
        public ClsXs_InvoiceBill() : base("1404", "Xs_InvoiceBillMain", "Xs_InvoiceBillSub")
        {
        }
    }
}
