/*
 * Bill of type 1414 with a header model and one detail list. The base class maps both to
 * Xs_MonthAvgValueBillMain and Xs_MonthAvgValueBillSub, and Save numbers any detail row whose
 * HEntryID is zero.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 月度人均产值表（单据类型 1414）：表头 Xs_MonthAvgValueBillMain，表体 Xs_MonthAvgValueBillSub
    /// </summary>
    public class ClsXs_MonthAvgValueBill : ClsXt_BaseBill
    {
        public Model.ClsXs_MonthAvgValueBillMain omodel = new Model.ClsXs_MonthAvgValueBillMain();
        public List<Model.ClsXs_MonthAvgValueBillSub> DetailColl = new List<Model.ClsXs_MonthAvgValueBillSub>();

        public ClsXs_MonthAvgValueBill()
            : base("1414", "Xs_MonthAvgValueBillMain", "Xs_MonthAvgValueBillSub")
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        /// <summary>
        /// Returning DetailColl is what makes ShowBill refill it and Save write its rows; the base
        /// default is null.
        /// </summary>
        protected override IList Details { get { return DetailColl; } }
        #endregion
    }
}
