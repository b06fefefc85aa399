using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 销售合同表头（Xs_ContractBillMain）
    /// </summary>
    public class ClsXs_ContractBillMain : ClsXt_BaseBillMain
    {
        public long HCusID;//客户
        public long HDeptID;//部门
        public long HEmpID;//业务员
        public long HCurID;//币别
        public double HExRate;//汇率
        public long HSSID;//结算方式
        public string HAddress = "";//交货地点
        public string HContractName = "";//合同名称
        public DateTime HContractDate = DateTime.Today;//合同日期
    }
}
