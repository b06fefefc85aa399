/*
 * Ties bill type 1415 and its two table names to ClsXt_BaseBill. BaseMain and Details pass this
 * instance's omodel and DetailColl to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 销售计划（单据类型 1415）：表 Xs_SellPlanBillMain / Xs_SellPlanBillSub
    /// </summary>
    public class ClsXs_SellPlanBill : ClsXt_BaseBill
    {
        public Model.ClsXs_SellPlanBillMain omodel = new Model.ClsXs_SellPlanBillMain();
        public List<Model.ClsXs_SellPlanBillSub> DetailColl = new List<Model.ClsXs_SellPlanBillSub>();

        public ClsXs_SellPlanBill() : base("1415", "Xs_SellPlanBillMain", "Xs_SellPlanBillSub")
        {
        }

        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        /// <summary>
        /// This returns the DetailColl list itself, so any change to DetailColl shows up here.
        /// </summary>
        protected override IList Details { get { return DetailColl; } }
    }
}
