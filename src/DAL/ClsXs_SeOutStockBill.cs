/*
 * Ties bill type 1402 and its header and detail table names to ClsXt_BaseBill. The required
 * overrides hand the base class this instance's omodel and DetailColl.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 发货通知单（单据类型 1402）：表头 Xs_SeOutStockBillMain，表体 Xs_SeOutStockBillSub
    /// </summary>
    public class ClsXs_SeOutStockBill : ClsXt_BaseBill
    {
        public Model.ClsXs_SeOutStockBillMain omodel = new Model.ClsXs_SeOutStockBillMain();
        /// <summary>
        /// Details returns this same list, so the rows added here are the ones the base class sees.
        /// </summary>
        public List<Model.ClsXs_SeOutStockBillSub> DetailColl = new List<Model.ClsXs_SeOutStockBillSub>();

        public ClsXs_SeOutStockBill()
            : base("1402", "Xs_SeOutStockBillMain", "Xs_SeOutStockBillSub")
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }
        #endregion
    }
}
