/*
 * Ties bill type 1403 and its header and detail table names to ClsXt_BaseBill. The required
 * overrides hand the base class this instance's omodel and DetailColl.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 退货通知单（单据类型 1403）：表头 Xs_SeOutStockBackBillMain，表体 Xs_SeOutStockBackBillSub
    /// </summary>
    public class ClsXs_SeOutStockBackBill : ClsXt_BaseBill
    {
        public Model.ClsXs_SeOutStockBackBillMain omodel = new Model.ClsXs_SeOutStockBackBillMain();
        /// <summary>
        /// Details returns this same list rather than a copy, so the rows added here are the rows
        /// ClsXt_BaseBill works on.
        /// </summary>
        public List<Model.ClsXs_SeOutStockBackBillSub> DetailColl = new List<Model.ClsXs_SeOutStockBackBillSub>();

        public ClsXs_SeOutStockBackBill()
            : base("1403", "Xs_SeOutStockBackBillMain", "Xs_SeOutStockBackBillSub")
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        /// <summary>
        /// If omodel is replaced with a new object, BaseMain returns the new one.
        /// </summary>
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }
        #endregion
    }
}
