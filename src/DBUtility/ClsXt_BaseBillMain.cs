/*
 * Common header fields that every bill's header model inherits; each field name is a column of the
 * header table, and the bill-state checks read the checker, closer and deleter fields.
 */
using System;

namespace DBUtility
{
    /// <summary>
    /// 单据表头的公共字段；各单据的表头模型由它派生。字段名即表头表的列名
    /// </summary>
    public class ClsXt_BaseBillMain
    {
        /// <summary>
        /// Zero means the bill has not been saved, and Fun_AllowState rejects it as missing.
        /// </summary>
        public long HInterID;
        public string HBillNo = "";
        public DateTime HDate = DateTime.Today;
        public long HYear;
        public long HPeriod;
        public int HBillStatus = 1;
        public string HInnerBillNo = "";
        public string HExplanation = "";
        public string HRemark = "";
        public string HMaker = "";
        public string HMakeDate = "";
        public string HChecker = "";
        public string HCheckDate = "";
        public string HCloseMan = "";
        public string HCloseDate = "";
        public string HDeleteMan = "";
        public string HDeleteDate = "";
        public string HUpDater = "";
        public string HUpDateDate = "";
    }
}
