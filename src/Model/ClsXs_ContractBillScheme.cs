/*
 * One collection line of a contract, keyed by HInterID and HEntryID, with due date, amount,
 * currency and exchange rate.
 */
using System;

namespace Model
{
    /// <summary>
    /// 销售合同收款计划（Xs_ContractBillScheme）
    /// </summary>
    public class ClsXs_ContractBillScheme
    {
        public long HInterID;
        public int HEntryID;
        public DateTime HDate;//收款日期
        public double HMoney;//原币金额
        public long HCurID;//币别
        public double HExRate;//汇率
        public string HRemark = "";
    }
}
