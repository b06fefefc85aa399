/*
 * A Xt_BaseBillList fixed to h_v_Kf_ProductInBillList and 产品入库单; all behaviour comes from the
 * base.
 */
using DBUtility;

namespace WarM
{
    /// <summary>产品入库单列表（仓库模块），由退货管理进度跟踪表按物料与批次打开</summary>
    public class Kf_ProductInBillList : Xt_BaseBillList
    {
        public Kf_ProductInBillList() : base("h_v_Kf_ProductInBillList", "产品入库单")
        {
        }
    }
}
