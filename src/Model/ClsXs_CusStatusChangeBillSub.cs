namespace Model
{
    /// <summary>
    /// 客户状态变更单表体（Xs_CusStatusChangeBillSub）
    /// </summary>
    public class ClsXs_CusStatusChangeBillSub
    {
        public long HInterID;
        public int HEntryID;
        public string HRemark = "";
        public long HSourceInterID;//源单主内码
        public long HSourceEntryID;//源单子内码
        public string HSourceBillNo = "";//源单单号
        public string HSourceBillType = "";//源单类型
        public double HRelationQty;//关联数量
        public double HRelationMoney;//关联金额
    }
}
