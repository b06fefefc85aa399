using System;

namespace Model
{
    /// <summary>
    /// 销售发票表体（Xs_InvoiceBillSub）；销售专用发票的表体与之相同
    /// </summary>
    public class ClsXs_InvoiceBillSub
    {
        public long HInterID;
        public long HEntryID;
        public long HSourceInterID;             //源单主内码
        public long HSourceEntryID;             //源单子内码
        public string HSourceBillNo = "";       //源单单号
        public string HSourceBillType = "";     //源单类型
        public double HRelationQty;             //关联数量
        public double HRelationMoney;           //关联金额
        public string HCloseMan = "";           //行关闭人
        public DateTime HEntryCloseDate;        //行关闭时间
        public bool HCloseType;                 //手工关闭
        public string HRemark = "";
        public long HMaterID;
        public long HUnitID;
        public double HQty;                     //红字发票为负数
        public double HPrice;
        public double HMoney;                   //红字发票为负数
        public double HTaxRate;
        public double HTaxMoney;
        public double HlineTotal;               //价税合计
        public long HPOOrderInterID;
        public long HPOOrderEntryID;
        public string HPOOrderBillNo = "";
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo = "";
    }
}
