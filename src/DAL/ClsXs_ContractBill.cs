/*
 * Sales contract bill of type 1400, with one extra detail list beside the ordinary one. The
 * payment schedule in DetailEmpColl is exposed through OtherDetails, so the base class handles its
 * rows just like DetailColl. ShowBill loads them, Save deletes and reinserts them, and DeleteBill
 * removes them from Xs_ContractBillScheme.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 销售合同（单据类型 1400）：表头 Xs_ContractBillMain，表体 Xs_ContractBillSub，收款计划 Xs_ContractBillScheme
    /// </summary>
    public class ClsXs_ContractBill : ClsXt_BaseBill
    {
        public Model.ClsXs_ContractBillMain omodel = new Model.ClsXs_ContractBillMain();
        public List<Model.ClsXs_ContractBillSub> DetailColl = new List<Model.ClsXs_ContractBillSub>();
        /// <summary>
        /// ShowBill clears and refills this list. Save numbers its rows from 1 where HEntryID is
        /// zero.
        /// </summary>
        public List<Model.ClsXs_ContractBillScheme> DetailEmpColl = new List<Model.ClsXs_ContractBillScheme>();

        public ClsXs_ContractBill()
            : base("1400", "Xs_ContractBillMain", "Xs_ContractBillSub")
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }

        protected override KeyValuePair<string, IList>[] OtherDetails
        {
            // Each get builds a new array, but it wraps the same DetailEmpColl list, so loads and
            // saves always act on that field.
            get { return new KeyValuePair<string, IList>[] { new KeyValuePair<string, IList>("Xs_ContractBillScheme", DetailEmpColl) }; }
        }
        #endregion
    }
}
