using DBUtility;

namespace Model
{
    /// <summary>
    /// 客户状态变更单表头（Xs_CusStatusChangeBillMain）
    /// </summary>
    public class ClsXs_CusStatusChangeBillMain : ClsXt_BaseBillMain
    {
        public long HCusID;//客户
        public long HEmpID;//申请人
        public long HDeptID;//申请部门
        public string HOldStatus = "";//原状态
        public string HNewStatus = "";//新状态
        public string HReason = "";//变更原因
    }
}
