using DBUtility;

namespace Model
{
    /// <summary>
    /// 销售订单表头（Xs_SeOrderBillMain）
    /// </summary>
    public class ClsXs_SeOrderBillMain : ClsXt_BaseSellBillMain
    {
        public long HSellSID;//销售方式
        public string HAddress = "";//交货地点
    }
}
