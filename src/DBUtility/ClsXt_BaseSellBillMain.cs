namespace DBUtility
{
    /// <summary>
    /// 销售单据表头（销售订单、发货/退货通知单、销售发票/专用发票）共有的客户、部门、人员、币别、结算字段
    /// </summary>
    public class ClsXt_BaseSellBillMain : ClsXt_BaseBillMain
    {
        public long HCusID;//客户
        public long HDeptID;//部门
        public long HEmpID;//业务员
        public long HMangerID;//主管
        public long HCurID;//币别
        public double HExRate;//汇率
        public long HSSID;//结算方式
    }
}
