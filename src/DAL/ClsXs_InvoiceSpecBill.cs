/*
 * Special sales invoice of type 1406. It reuses the invoice base class with its own models and
 * Xs_InvoiceSpecBill tables.
 */
namespace DAL
{
    /// <summary>
    /// 销售专用发票（单据类型 1406）：表 Xs_InvoiceSpecBillMain / Xs_InvoiceSpecBillSub，模型同销售发票
    /// </summary>
    public class ClsXs_InvoiceSpecBill : ClsXs_InvoiceBillBase<Model.ClsXs_InvoiceSpecBillMain, Model.ClsXs_InvoiceSpecBillSub>
    {
        public ClsXs_InvoiceSpecBill() : base("1406", "Xs_InvoiceSpecBillMain", "Xs_InvoiceSpecBillSub")
        {
        }
    }
}
