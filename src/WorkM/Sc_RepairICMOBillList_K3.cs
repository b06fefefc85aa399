/*
 * A Xt_BaseBillList fixed to h_v_Sc_RepairICMOBillList_K3 and 返工生产任务单; all behaviour comes from
 * the base class.
 */
using DBUtility;

namespace WorkM
{
    /// <summary>返工生产任务单列表（生产模块），由退货管理进度跟踪表按物料与批次打开</summary>
    public class Sc_RepairICMOBillList_K3 : Xt_BaseBillList
    {
        public Sc_RepairICMOBillList_K3() : base("h_v_Sc_RepairICMOBillList_K3", "返工生产任务单")
        {
        }
    }
}
