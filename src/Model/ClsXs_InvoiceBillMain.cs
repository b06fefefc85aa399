using System;

namespace Model
{
    /// <summary>
    /// 销售发票表头（Xs_InvoiceBillMain）；销售专用发票的表头与之相同
    /// </summary>
    public class ClsXs_InvoiceBillMain : DBUtility.ClsXt_BaseSellBillMain
    {
        public DateTime HReceiveDate = DateTime.Today; //收款日期
        public bool HRedBlueFlag;               //红字发票
        public int HCheckStatus;                //核销状态，非 0 为已核销
    }
}
