/*
 * Order bill of type 81 on the Xs_SeOrderBill_K3 tables. It reuses the ordinary sales order header
 * model with its own detail model. ConFirmBill confirms one order line's delivery date. It reads
 * the header's close and void marks and the line's confirm mark in one joined query. It then
 * rejects voided or closed orders, and already confirmed lines for iType 1, putting a message in
 * sReturn. Otherwise it stamps the current user and time through the base class's Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// K3 销售订单（单据类型 81）：表头 Xs_SeOrderBill_K3Main，表体 Xs_SeOrderBill_K3Sub；单据号由 K3 的 HX_GetICBillNo 取得
    /// </summary>
    public class ClsXs_SeOrderBill_K3 : ClsXt_BaseBill
    {
        public Model.ClsXs_SeOrderBillMain omodel = new Model.ClsXs_SeOrderBillMain();
        public List<Model.ClsXs_SeOrderBillSub_K3> DetailColl = new List<Model.ClsXs_SeOrderBillSub_K3>();

        public ClsXs_SeOrderBill_K3()
            : base("81", "Xs_SeOrderBill_K3Main", "Xs_SeOrderBill_K3Sub")
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }
        #endregion

        /// <summary>
        /// 订单行交期确认：iType=1 确认原交货日期；iType=2 把交货日期改为 dDate 并确认。
        /// 作废或关闭的订单不能确认，已确认的行不能再次确认（可以更改）
        /// </summary>
        public bool ConFirmBill(long lInterID, long lEntryID, DateTime dDate, int iType, ref string sReturn)
        {
            // One joined row gives both the header state and this line's confirmation.
            DataSet ds = new ClsCN().RunProcReturn("select m.HCloseMan,m.HDeleteMan,s.HConfirmMan from Xs_SeOrderBill_K3Sub s"
                + " join Xs_SeOrderBill_K3Main m on m.HInterID=s.HInterID where s.HInterID=" + lInterID + " and s.HEntryID=" + lEntryID,
                "Xs_SeOrderBill_K3Sub", ref sReturn);
            // A failed query leaves sReturn as the query call set it.
            if (ds == null)
                return false;
            if (ds.Tables[0].Rows.Count == 0)
            {
                sReturn = "订单行不存在";
                return false;
            }
            DataRow r = ds.Tables[0].Rows[0];
            // Void is checked before close, so an order that is both voided and closed reports the
            // void message.
            if (ClsPub.isStrNull(r["HDeleteMan"]) != "")
            {
                sReturn = "订单已作废";
                return false;
            }
            if (ClsPub.isStrNull(r["HCloseMan"]) != "")
            {
                sReturn = "订单已关闭";
                return false;
            }
            // Only iType 1 is refused on a confirmed line. iType 2, or any other value, overwrites
            // the earlier confirmer and time.
            if (iType == 1 && ClsPub.isStrNull(r["HConfirmMan"]) != "")
            {
                sReturn = "订单行已确认";
                return false;
            }
            // Quotes in the user name are doubled to keep the string literal intact. HDate changes
            // only for iType 2, where dDate loses its time part. Any other iType keeps the stored
            // delivery date.
            return Run(ref sReturn, "update Xs_SeOrderBill_K3Sub set HConfirmMan='" + ClsPub.CurUserName.Replace("'", "''")
                + "',HConfirmDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'"
                + (iType == 2 ? ",HDate='" + dDate.ToString("yyyy-MM-dd") + "'" : "")
                + " where HInterID=" + lInterID + " and HEntryID=" + lEntryID);
        }
    }
}
