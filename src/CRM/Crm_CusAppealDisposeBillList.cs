/*
 * Complaint handling list: Xt_BaseBillList over view h_v_Crm_CusAppealDisposeBillList, captioned
 * 客诉处理.
 */
using DBUtility;

namespace CRM
{
    /// <summary>客诉处理列表（客户关系模块），由退货管理进度跟踪表按物料与批次打开</summary>
    public class Crm_CusAppealDisposeBillList : Xt_BaseBillList
    {
        public Crm_CusAppealDisposeBillList() : base("h_v_Crm_CusAppealDisposeBillList", "客诉处理")
        {
        }
    }
}
