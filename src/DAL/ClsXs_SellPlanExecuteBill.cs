/*
 * Ties bill type 1416 and its two table names to ClsXt_BaseBill. BaseMain and Details pass this
 * instance's omodel and DetailColl to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 销售计划执行（单据类型 1416）：表 Xs_SellPlanExecuteBillMain / Xs_SellPlanExecuteBillSub
    /// </summary>
    public class ClsXs_SellPlanExecuteBill : ClsXt_BaseBill
    {
        public Model.ClsXs_SellPlanExecuteBillMain omodel = new Model.ClsXs_SellPlanExecuteBillMain();
        public List<Model.ClsXs_SellPlanExecuteBillSub> DetailColl = new List<Model.ClsXs_SellPlanExecuteBillSub>();

        public ClsXs_SellPlanExecuteBill() : base("1416", "Xs_SellPlanExecuteBillMain", "Xs_SellPlanExecuteBillSub")
        {
        }

        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        /// <summary>
        /// This returns the DetailColl list itself, so rows added there are the rows the base class
        /// handles.
        /// </summary>
        protected override IList Details { get { return DetailColl; } }
    }
}
