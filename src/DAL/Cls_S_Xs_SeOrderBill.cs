/*
 * Source-bill picker for sales orders: type 1401 over h_v_Xs_SeOrderBillList.
 */
namespace DAL
{
    /// <summary>选源单：销售订单（单据类型 1401，视图 h_v_Xs_SeOrderBillList）</summary>
    public class Cls_S_Xs_SeOrderBill : Cls_S_BaseBill
    {
        public Cls_S_Xs_SeOrderBill() : base("h_v_Xs_SeOrderBillList", "1401", "选择销售订单")
        {
        }
    }
}
