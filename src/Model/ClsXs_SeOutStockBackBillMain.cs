namespace Model
{
    /// <summary>退货通知单表头（Xs_SeOutStockBackBillMain），字段同发货通知单</summary>
    public class ClsXs_SeOutStockBackBillMain : ClsXs_SeOutStockBillMain
    {
    }
}
