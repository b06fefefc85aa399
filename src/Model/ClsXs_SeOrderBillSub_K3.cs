using System;

namespace Model
{
    /// <summary>
    /// K3 销售订单表体（Xs_SeOrderBill_K3Sub）
    /// </summary>
    public class ClsXs_SeOrderBillSub_K3
    {
        public long HInterID;
        public int HEntryID;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo = "";
        public string HSourceBillType = "";
        public string HRemark = "";
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HTaxPrice;//含税单价
        public double HMoney;
        public double HTaxRate;
        public double HTaxMoney;
        public double HlineTotal;//价税合计
        public DateTime HDate;//交货日期
    }
}
