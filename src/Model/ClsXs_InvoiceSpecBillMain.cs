namespace Model
{
    /// <summary>销售专用发票表头（Xs_InvoiceSpecBillMain），字段同销售发票</summary>
    public class ClsXs_InvoiceSpecBillMain : ClsXs_InvoiceBillMain
    {
    }
}
