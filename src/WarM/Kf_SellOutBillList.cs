/*
 * A Xt_BaseBillList fixed to h_v_Kf_SellOutBillList_WarM and 销售出库单; all behaviour comes from the
 * base.
 */
using DBUtility;

namespace WarM
{
    /// <summary>销售出库单列表（仓库模块），由退货管理进度跟踪表按物料与批次打开</summary>
    public class Kf_SellOutBillList : Xt_BaseBillList
    {
        public Kf_SellOutBillList() : base("h_v_Kf_SellOutBillList_WarM", "销售出库单")
        {
        }
    }
}
