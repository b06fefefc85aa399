using System;

namespace Model
{
    /// <summary>
    /// 销售合同表体（Xs_ContractBillSub）
    /// </summary>
    public class ClsXs_ContractBillSub
    {
        public long HInterID;
        public int HEntryID;
        public long HSourceInterID;//源单主内码
        public long HSourceEntryID;//源单子内码
        public string HSourceBillNo = "";//源单单号
        public string HSourceBillType = "";//源单类型
        public double HRelationQty;//关联数量
        public double HRelationMoney;//关联金额
        public string HRemark = "";
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;//原币单价
        public double HMoney;//原币金额
        public double HTaxRate;//税率
        public double HTaxMoney;//税额
        public double HlineTotal;//价税合计
    }
}
