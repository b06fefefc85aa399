/*
 * Sales order bill of type 1401 on top of the base bill class. ChangePrice adds the ability to
 * rewrite one order line's price, recomputing the line's amounts in a single UPDATE that runs
 * inside the base class's Run transaction.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 销售订单（单据类型 1401）：表头 Xs_SeOrderBillMain，表体 Xs_SeOrderBillSub
    /// </summary>
    public class ClsXs_SeOrderBill : ClsXt_BaseBill
    {
        public Model.ClsXs_SeOrderBillMain omodel = new Model.ClsXs_SeOrderBillMain();
        public List<Model.ClsXs_SeOrderBillSub> DetailColl = new List<Model.ClsXs_SeOrderBillSub>();

        public ClsXs_SeOrderBill()
            : base("1401", "Xs_SeOrderBillMain", "Xs_SeOrderBillSub")
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }
        #endregion

        /// <summary>
        /// 变更订单行单价，并按数量、税率、汇率重算金额、税额、价税合计、本位币价税合计
        /// </summary>
        public bool ChangePrice(long lInterID, long lEntryID, double dPrice)
        {
            string sErr = "";
            // The round-trip format with the invariant culture keeps full precision and a '.'
            // decimal point in the SQL text on any locale.
            string sPrice = dPrice.ToString("R", CultureInfo.InvariantCulture);
            // Worked example: price 10, HQty 3, HTaxRate 13 gives money 30, tax ROUND(30*13/100,2)
            // = 3.9 and total 33.9. With HExRate 7 the base-currency total is 237.3.
            string sMoney = "ROUND(" + sPrice + "*s.HQty,2)";
            string sTax = "ROUND(" + sMoney + "*s.HTaxRate/100,2)";
            // Tax is computed from the already rounded money, and the total is the sum of the two
            // rounded parts.
            string sTotal = "(" + sMoney + "+" + sTax + ")";
            // The header is joined only to read HExRate. When HExRate is zero or negative,
            // HlineTotalBB equals HlineTotal. The result is whatever Run returns, with any error
            // message left in sErr.
            return Run(ref sErr, "update Xs_SeOrderBillSub s join Xs_SeOrderBillMain m on m.HInterID=s.HInterID set s.HPrice=" + sPrice
                + ",s.HMoney=" + sMoney + ",s.HTaxMoney=" + sTax + ",s.HlineTotal=" + sTotal
                + ",s.HlineTotalBB=CASE WHEN m.HExRate>0 THEN ROUND(" + sTotal + "*m.HExRate,2) ELSE " + sTotal + " END"
                + " where s.HInterID=" + lInterID + " and s.HEntryID=" + lEntryID);
        }
    }
}
