using System;

namespace Model
{
    /// <summary>
    /// 销售计划表体（Xs_SellPlanBillSub）
    /// </summary>
    public class ClsXs_SellPlanBillSub
    {
        public long HInterID;
        public int HEntryID;
        public string HRemark = "";
        //源单
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType = "";
        public string HSourceBillNo = "";
        //关联数量、关联金额
        public double HRelationQty;
        public double HRelationMoney;
        //行关闭
        public string HCloseMan = "";
        public DateTime HEntryCloseDate = new DateTime(1900, 1, 1);
        public bool HCloseType;
        //产品
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
    }
}
