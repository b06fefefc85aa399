using System;

namespace DBUtility
{
    /// <summary>
    /// 单据表体的公共字段（行、源单、关联、行关闭）；各单据的表体模型由它派生。字段名即表体表的列名，
    /// 表体表没有的列在保存时略过
    /// </summary>
    public class ClsXt_BaseBillSub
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
    }
}
