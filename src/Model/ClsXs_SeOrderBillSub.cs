using System;

namespace Model
{
    /// <summary>
    /// 销售订单表体（Xs_SeOrderBillSub）
    /// </summary>
    public class ClsXs_SeOrderBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;//原币单价
        public double HMoney;//原币金额
        public double HTaxRate;//税率
        public double HTaxMoney;//税额
        public double HlineTotal;//价税合计
        public double HlineTotalBB;//本位币价税合计
        public DateTime HDate;//交货日期
    }
}
