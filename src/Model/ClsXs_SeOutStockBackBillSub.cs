namespace Model
{
    /// <summary>退货通知单表体（Xs_SeOutStockBackBillSub），字段同发货通知单</summary>
    public class ClsXs_SeOutStockBackBillSub : ClsXs_SeOutStockBillSub
    {
    }
}
