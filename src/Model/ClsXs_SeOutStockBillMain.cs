using DBUtility;

namespace Model
{
    /// <summary>
    /// 发货通知单表头（Xs_SeOutStockBillMain）；退货通知单的表头与之相同
    /// </summary>
    public class ClsXs_SeOutStockBillMain : ClsXt_BaseBillMain
    {
        public long HCusID;//客户
        public long HDeptID;//部门
        public long HEmpID;//业务员
        public long HMangerID;//主管
        public long HCurID;//币别
        public double HExRate;//汇率
        public long HSSID;//结算方式
        public long HWHID;//仓库
        public string HAddress = "";//交货地点
    }
}
