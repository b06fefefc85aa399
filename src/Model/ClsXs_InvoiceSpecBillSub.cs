namespace Model
{
    /// <summary>销售专用发票表体（Xs_InvoiceSpecBillSub），字段同销售发票</summary>
    public class ClsXs_InvoiceSpecBillSub : ClsXs_InvoiceBillSub
    {
    }
}
