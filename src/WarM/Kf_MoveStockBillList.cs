/*
 * A Xt_BaseBillList fixed to h_v_Kf_MoveStockBillList and 调拨单; all behaviour comes from the base.
 */
using DBUtility;

namespace WarM
{
    /// <summary>调拨单列表（仓库模块），由退货管理进度跟踪表按物料与批次打开</summary>
    public class Kf_MoveStockBillList : Xt_BaseBillList
    {
        public Kf_MoveStockBillList() : base("h_v_Kf_MoveStockBillList", "调拨单")
        {
        }
    }
}
