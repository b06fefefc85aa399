using DBUtility;

namespace Model
{
    /// <summary>
    /// 销售订单表头（Xs_SeOrderBillMain）
    /// </summary>
    public class ClsXs_SeOrderBillMain : ClsXt_BaseBillMain
    {
        public long HCusID;//客户
        public long HDeptID;//部门
        public long HEmpID;//业务员
        public long HMangerID;//主管
        public long HCurID;//币别
        public double HExRate;//汇率
        public long HSSID;//结算方式
        public long HSellSID;//销售方式
        public string HAddress = "";//交货地点
    }
}
