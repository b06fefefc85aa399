/*
 * Holds one review record per order: five checks, each with checker, date and note stored as text,
 * plus who sent the order back and when.
 */
using System;

namespace Model
{
    /// <summary>
    /// 销售订单评审（K3_SeOrderBill_CheckExtend）：每张 K3 销售订单一条。
    /// 五项审核各有审核人、审核日期、审核意见：资料 HData、超额 HOverRate、产能 HProdAbility、成本 HCost、账龄 HAccAge
    /// </summary>
    public class ClsK3_SeOrderBill_CheckExtend
    {
        public long HItemID;//评审记录内码
        public long HInterID;//销售订单内码
        public string HBillNo = "";//订单编号
        public long HCusID;
        public string HCusNumber = "";
        public int HStatus;
        public string HDataChecker = "";
        public string HDataCheckDate = "";
        public string HDataCheckNote = "";
        public string HOverRateChecker = "";
        public string HOverRateCheckDate = "";
        public string HOverRateCheckNote = "";
        public string HProdAbilityChecker = "";
        public string HProdAbilityCheckDate = "";
        public string HProdAbilityCheckNote = "";
        public string HCostChecker = "";
        public string HCostCheckDate = "";
        public string HCostCheckNote = "";
        public string HAccAgeChecker = "";
        public string HAccAgeCheckDate = "";
        public string HAccAgeCheckNote = "";
        public string HBacker = "";//退回人
        /// <summary>
        /// Unlike the check dates this is a DateTime, so it defaults to DateTime.MinValue when not
        /// set.
        /// </summary>
        public DateTime HBackDate;//退回日期
    }
}
