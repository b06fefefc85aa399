/*
 * Complaint judgement list: Xt_BaseBillList over view h_v_Crm_CusAppealResultBillList, captioned
 * 客诉判定.
 */
using DBUtility;

namespace CRM
{
    /// <summary>客诉判定列表（客户关系模块），由退货管理进度跟踪表按物料与批次打开</summary>
    public class Crm_CusAppealResultBillList : Xt_BaseBillList
    {
        public Crm_CusAppealResultBillList() : base("h_v_Crm_CusAppealResultBillList", "客诉判定")
        {
        }
    }
}
