/*
 * Adds the warehouse and the delivery place to the shared sell-bill header.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// 发货通知单表头（Xs_SeOutStockBillMain）；退货通知单的表头与之相同
    /// </summary>
    public class ClsXs_SeOutStockBillMain : ClsXt_BaseSellBillMain
    {
        public long HWHID;//仓库
        public string HAddress = "";//交货地点
    }
}
