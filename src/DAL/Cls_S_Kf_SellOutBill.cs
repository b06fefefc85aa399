/*
 * Source-bill picker for sell-out bills: type 1205 over h_v_Kf_SellOutBillList.
 */
namespace DAL
{
    /// <summary>选源单：仓库的销售出库单（单据类型 1205，视图 h_v_Kf_SellOutBillList）</summary>
    public class Cls_S_Kf_SellOutBill : Cls_S_BaseBill
    {
        public Cls_S_Kf_SellOutBill() : base("h_v_Kf_SellOutBillList", "1205", "选择销售出库单")
        {
        }
    }
}
