/*
 * Complaint record list: Xt_BaseBillList over view h_v_Crm_CusAppealBillList, captioned 客诉记录.
 */
using DBUtility;

namespace CRM
{
    /// <summary>客诉记录列表（客户关系模块），由退货管理进度跟踪表按物料与批次打开</summary>
    public class Crm_CusAppealBillList : Xt_BaseBillList
    {
        public Crm_CusAppealBillList() : base("h_v_Crm_CusAppealBillList", "客诉记录")
        {
        }
    }
}
