/*
 * Source-bill picker for delivery notices: type 1402 over h_v_Xs_SeOutStockBillList.
 */
namespace DAL
{
    /// <summary>选源单：发货通知单（单据类型 1402，视图 h_v_Xs_SeOutStockBillList）</summary>
    public class Cls_S_Xs_SeOutStockBill : Cls_S_BaseBill
    {
        public Cls_S_Xs_SeOutStockBill() : base("h_v_Xs_SeOutStockBillList", "1402", "选择发货通知单")
        {
        }
    }
}
