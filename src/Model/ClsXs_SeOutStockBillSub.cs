using System;

namespace Model
{
    /// <summary>
    /// 发货通知单表体（Xs_SeOutStockBillSub）；退货通知单的表体与之相同
    /// </summary>
    public class ClsXs_SeOutStockBillSub
    {
        public long HInterID;
        public int HEntryID;
        public long HSourceInterID;//源单主内码
        public long HSourceEntryID;//源单子内码
        public string HSourceBillNo = "";//源单单号
        public string HSourceBillType = "";//源单类型
        public double HRelationQty;//关联数量
        public double HRelationMoney;//关联金额
        public string HCloseMan = "";//行关闭人
        public DateTime HEntryCloseDate;//行关闭时间
        public bool HCloseType;//手工关闭
        public string HRemark = "";
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public long HWHID;//发货仓库
        public long HSeOrderInterID;//销售订单主内码
        public long HSeOrderEntryID;//销售订单子内码
        public string HSeOrderBillNo = "";//销售订单号
    }
}
