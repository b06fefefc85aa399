using DBUtility;

namespace Model
{
    /// <summary>
    /// 客户信用额度申请单表头（Xs_CusRatingChangeBillMain）
    /// </summary>
    public class ClsXs_CusRatingChangeBillMain : ClsXt_BaseBillMain
    {
        public long HEmpID;//申请人
        public long HDeptID;//申请部门
        public long HCusID;//客户
        public double HOldRating;//原额度
        public double HNewRating;//新额度
        public string HReason = "";//申请原因
        public string HFinanceCheck = "";//财务审批人
        public string HFinanceCheckStatus = "";//财务审批状态
        public string HGeneralManager = "";//最终审批人
        public string HGeneralManagerStatus = "";//最终审批状态
    }
}
