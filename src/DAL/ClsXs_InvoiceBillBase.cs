/*
 * Generic bill class shared by the two invoice kinds. TMain and TSub fix the model types, while
 * the bill type and table names come from each subclass's constructor.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 两种销售发票（销售发票、销售专用发票）共用的单据类：表结构相同，表头、表体模型分别为 TMain、TSub
    /// </summary>
    public class ClsXs_InvoiceBillBase<TMain, TSub> : ClsXt_BaseBill
        where TMain : Model.ClsXs_InvoiceBillMain, new()
        where TSub : Model.ClsXs_InvoiceBillSub
    {
        /// <summary>
        /// The new() constraint lets the header model be created here. Detail rows are built later
        /// by ShowBill from the list's generic argument TSub.
        /// </summary>
        public TMain omodel = new TMain();
        public List<TSub> DetailColl = new List<TSub>();

        protected ClsXs_InvoiceBillBase(string sBillType, string sMainTable, string sSubTable) : base(sBillType, sMainTable, sSubTable)
        {
        }

        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }
    }
}
