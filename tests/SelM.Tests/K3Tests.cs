/*
 * Drives the K3 sales order end to end: the entry form, the order list and its query dialog, the
 * review form with its detail windows, the data-layer calls behind them, and the K3 bill-number
 * procedure. Tests make their own orders through NewOrder with unique bill numbers, so none
 * depends on rows another test left. Forms run without user input. Reflect reaches private
 * controls and handlers, and Dialogs.Answer runs an action while a callback handles each window it
 * opens. Answer returns the message texts that the tests search, and results are read back from
 * the list view h_v_Xs_SeOrderBillList_K3.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class K3Tests
    {
        public K3Tests() { SelM.Program.Init(); }

        /// <summary>新建一张两行的 K3 销售订单（单据号唯一）</summary>
        static DAL.ClsXs_SeOrderBill_K3 NewOrder(long lCusID)
        {
            string sErr = "";
            DAL.ClsXs_SeOrderBill_K3 o = new DAL.ClsXs_SeOrderBill_K3();
            // Twelve hex characters of a fresh Guid keep the bill number unique, so list queries
            // by bill number return only this order.
            o.omodel.HBillNo = "K3T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            o.omodel.HCusID = lCusID;
            o.omodel.HDeptID = 1;
            o.omodel.HEmpID = 1;
            o.omodel.HCurID = 1;
            // The line values agree with each other: 10 × 100 = 1000, 17% tax is 170, total 1170;
            // then 200 + 34 = 234. The order total of 1404 feeds the credit excess check in
            // ReviewDetails.
            o.DetailColl.Add(new Model.ClsXs_SeOrderBillSub_K3 { HMaterID = 1, HUnitID = 1, HQty = 10, HPrice = 100, HMoney = 1000, HTaxRate = 17, HTaxMoney = 170, HlineTotal = 1170, HDate = DateTime.Today });
            o.DetailColl.Add(new Model.ClsXs_SeOrderBillSub_K3 { HMaterID = 2, HUnitID = 1, HQty = 1, HPrice = 200, HMoney = 200, HTaxRate = 17, HTaxMoney = 34, HlineTotal = 234, HDate = DateTime.Today });
            Assert.True(o.AddBill(ref sErr), sErr);
            return o;
        }

        static DataRow ListRow(long lInterID, int iEntryID)
        {
            // Rows[0] throws when the line is missing, so a missing row fails the test rather than
            // yielding null.
            return new ClsCN().RunProcReturn("select * from h_v_Xs_SeOrderBillList_K3 where hmainid=" + lInterID + " and hsubid=" + iEntryID, "t").Tables[0].Rows[0];
        }

        static void Exec(string sql)
        {
            string sErr = "";
            // Success is judged only by a non-null DataSet. The sql may hold several statements
            // joined by semicolons, as in ReviewDetails.
            Assert.True(new ClsCN().RunProcReturn(sql, "t", ref sErr) != null, sErr);
        }

        /// <summary>打开 K3 销售订单列表，经过滤条件对话框查出一张订单的各行</summary>
        static Xs_SeOrderBillList_K3 OpenList(string sBillNo)
        {
            Xs_SeOrderBillList_K3 f = new Xs_SeOrderBillList_K3();
            Reflect.Get<Timer>(f, "timer2").Enabled = false;
            f.Show();
            // cx_Click opens the query condition dialog. The callback sets the first condition row
            // to the bill-number field and value, then runs its OK handler, which leaves only this
            // order's lines in the list.
            Dialogs.Answer(() => Reflect.Click(f, "cx_Click"), g =>
            {
                DBUtility.frmBillQueryCondition_New c = (DBUtility.frmBillQueryCondition_New)g;
                c.cmbField[0].SelectedItem = "单据号";
                c.txtValue[0].Text = sBillNo;
                Reflect.Click(c, "cmdOK_Click");
                return true;
            });
            return f;
        }

        /// <summary>表体一行：物料、数量、单价、税率 17，再按窗体的算法算金额</summary>
        static void FillRow(Xs_SeOrderBill_K3 f, DataGridView grd, int iRow, long lMater, double dQty, double dPrice)
        {
            // One row past iRow must exist. RowCount 1 with iRow 0 gives 1 <= 1, so a row is
            // added; RowCount 3 with iRow 1 adds nothing.
            if (grd.RowCount <= iRow + 1)
                grd.Rows.Add();
            grd.Rows[iRow].Cells[Xs_SeOrderBill_K3.HMaterIDCol].Value = lMater;
            grd.Rows[iRow].Cells[Xs_SeOrderBill_K3.HUnitIDCol].Value = 1;
            grd.Rows[iRow].Cells[Xs_SeOrderBill_K3.HQtyCol].Value = dQty;
            grd.Rows[iRow].Cells[Xs_SeOrderBill_K3.HPriceCol].Value = dPrice;
            grd.Rows[iRow].Cells[Xs_SeOrderBill_K3.HTaxRateCol].Value = 17;
            grd.Rows[iRow].Cells[Xs_SeOrderBill_K3.HDateCol].Value = DateTime.Today.ToShortDateString();
            // The form's private RowCount, given the row and 0, works out the money columns from
            // the quantity, price and 17% rate just written.
            Reflect.Call(f, "RowCount", iRow, 0);
        }

        [Fact]
        public void K3Order_SavesTwoLines_Checks_Previews_RefusesMissingCustomer()
        {
            Xs_SeOrderBill_K3 f = new Xs_SeOrderBill_K3();
            f.Show();
            Reflect.Click(f, "timer1_Tick");
            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            Assert.StartsWith("SEORD", sBillNo);
            // The department, currency and employee boxes each get display text and a Tag of 1.
            // The same two-field pattern on the customer box later turns a refused save into a
            // successful one.
            foreach (string s in new[] { "txtHDeptID", "txtHCurID", "txtHEmpID" })
            {
                Reflect.Get<TextBox>(f, s).Text = "x";
                Reflect.Get<TextBox>(f, s).Tag = "1";
            }
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            FillRow(f, grd, 0, 1, 10, 100);
            FillRow(f, grd, 1, 3, 4, 15);
            // The customer is still empty, so the first save must be refused. The texts of all
            // message boxes are joined with | so one Contains covers them.
            Assert.Contains("客户没有选择", string.Join("|", Dialogs.Answer(() => Reflect.Click(f, "bc_Click"))));
            Reflect.Get<TextBox>(f, "txtHCusID").Text = "x";
            Reflect.Get<TextBox>(f, "txtHCusID").Tag = "1";
            Assert.Contains("单据存盘完毕", string.Join("|", Dialogs.Answer(() => Reflect.Click(f, "bc_Click"))));

            DataTable dt = new ClsCN().RunProcReturn("select * from h_v_Xs_SeOrderBillList_K3 where 单据号='" + sBillNo + "' order by hsubid", "t").Tables[0];
            Assert.Equal(2, dt.Rows.Count);
            // The tax-inclusive price is 100 × 1.17 = 117, and the line total is 10 × 117 = 1170.
            Assert.Equal(117.0, ClsPub.isDoule(dt.Rows[0]["含税单价"]), 6);
            Assert.Equal(1170.0, ClsPub.isDoule(dt.Rows[0]["价税合计"]), 6);
            Assert.Equal("M003", dt.Rows[1]["物料代码"]);

            Reflect.Click(f, "sh_Click");
            Assert.Equal("admin", ClsPub.isStrNull(new ClsCN().RunProcReturn("select 审核人 from h_v_Xs_SeOrderBillList_K3 where 单据号='" + sBillNo + "'", "t").Tables[0].Rows[0][0]));
            // Pressing OK on the window that yl_Click opens lets the preview run. Its output goes
            // to a text file under Report/81, which must list the second line's material code.
            Dialogs.Answer(() => Reflect.Click(f, "yl_Click"), g =>
            {
                ((Button)g.Controls["cmdOK"]).PerformClick();
                return true;
            });
            Assert.Contains("M003", File.ReadAllText(ClsPub.AppPath + "/Report/81/销售订单.grf.preview.txt"));

            //作废的订单打开时显示作废人，不能修改
            DAL.ClsXs_SeOrderBill_K3 o = NewOrder(1);
            Assert.True(o.Cancelltion(o.omodel.HInterID, ref ClsPub.sExeReturnInfo));
            // Pointing BillOld at the voided order and calling Sub_ShowBill reloads the form. The
            // voider then shows as admin and the edit button xg is off.
            f.BillOld.omodel.HInterID = o.omodel.HInterID;
            f.Sub_ShowBill();
            Assert.Equal("admin", Reflect.Get<Control>(f, "txtHDeleteMan").Text);
            Assert.False(Reflect.Get<ToolStripButton>(f, "xg").Enabled);
            f.Close();
        }

        [Fact]
        public void K3List_ShowsRows_ConfirmsAndChangesDeliveryDate()
        {
            DAL.ClsXs_SeOrderBill_K3 o = NewOrder(1);
            Xs_SeOrderBillList_K3 f = OpenList(o.omodel.HBillNo);
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal(2, grd.Rows.Count);
            grd.Rows[0].Selected = true;
            Assert.Contains("确认成功", string.Join("|", Dialogs.Answer(() => Reflect.Click(f, "qr_Click"))));
            grd.Rows[1].Selected = true;
            // Windows other than the extend dialog get false. On the extend dialog the callback
            // sets the delivery date and runs its OK handler.
            List<string> sMsgs = Dialogs.Answer(() => Reflect.Click(f, "gg_Click"), g =>
            {
                if (!(g is Xs_SeOrderBill_K3_Extend))
                    return false;
                ((Xs_SeOrderBill_K3_Extend)g).dtpHBDate.Value = new DateTime(2027, 1, 8);
                Reflect.Click(g, "cmdOK_Click");
                return true;
            });
            Assert.Contains("更改成功", string.Join("|", sMsgs));
            Assert.Equal(new DateTime(2027, 1, 8), ListRow(o.omodel.HInterID, 1)["交货日期"]);
            Assert.Equal(new DateTime(2027, 1, 8), ListRow(o.omodel.HInterID, 2)["交货日期"]);
            f.Close();
        }

        [Fact]
        public void Review_OpenedFromList_ChecksDocuments()
        {
            DAL.ClsXs_SeOrderBill_K3 o = NewOrder(1);
            Xs_SeOrderBillList_K3 f = OpenList(o.omodel.HBillNo);
            // iStep is 0 until the review window appears, 1 while the documents click is queued,
            // and 2 once it has run. The callback returns true until 2.
            int iStep = 0;
            List<string> sMsgs = Dialogs.Answer(() => Reflect.Click(f, "ps_Click"), g =>
            {
                if (!(g is K3_SeOrderBill_CheckExtend))
                    return false;
                if (iStep == 0)
                {
                    iStep = 1;
                    //在应答定时器之外按【资料】，其消息框才能被应答
                    g.BeginInvoke((Action)(() =>
                    {
                        Reflect.Get<TextBox>(g, "txtHDataCheckNote").Text = "资料齐全";
                        Reflect.Click(g, "zil_Click");
                        iStep = 2;
                    }));
                }
                return iStep < 2;
            });
            Assert.Contains("资料审核完成", string.Join("|", sMsgs));
            DataRow r = new ClsCN().RunProcReturn("select * from K3_SeOrderBill_CheckExtend where HInterID=" + o.omodel.HInterID, "t").Tables[0].Rows[0];
            Assert.Equal("admin", r["HDataChecker"]);
            Assert.Equal("资料齐全", r["HDataCheckNote"]);
            f.Close();
        }

        [Fact]
        public void ReviewDetails_ShowCreditExcessAgeingAndDocumentsOfTheCustomer()
        {
            string sErr = "";
            // Microsecond ticks modulo 10^12 plus 200000 give each run a fresh customer ID. The
            // same ID is used in the TK codes and as the sales-out bill's HInterID.
            long lCus = 200000 + (DateTime.Now.Ticks / 10 % 1000000000000);
            // Inserts a customer with a credit limit of 1000 and a sales-out bill dated 45 days
            // back, with one line of 5 × 100 = 500.
            Exec("insert into Gy_Customer (HItemID,HNumber,HName,HCreditLimit) values (" + lCus + ",'TK" + lCus + "','评审测试客户',1000);"
                + "insert into Kf_SellOutBillMain (HInterID,HBillNo,HDate,HYear,HPeriod,HCusID) values (" + lCus + ",'TKCK" + lCus + "',CURDATE()-INTERVAL 45 DAY,2026,1," + lCus + ");"
                + "insert into Kf_SellOutBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney) values (" + lCus + ",1,1,1,5,100,500)");
            DAL.ClsXs_SeOrderBill_K3 o = NewOrder(lCus);
            DAL.ClsK3_SeOrderBill_CheckExtend_Ctl oCtl = new DAL.ClsK3_SeOrderBill_CheckExtend_Ctl();
            Assert.True(oCtl.ShowBill(o.omodel.HInterID, ref sErr), sErr);
            K3_SeOrderBill_CheckExtend f = new K3_SeOrderBill_CheckExtend { BillStatus = ClsPub.Enum_BillStatus.CHECK_BILL, BillOld = oCtl };
            Dictionary<string, DataTable> oGrids = new Dictionary<string, DataTable>();
            // Each handler opens one detail window. The callback runs its Display and keeps the
            // DataView table behind grdMain under the window's Name for the asserts.
            Dialogs.Answer(() =>
            {
                Reflect.Click(f, "ChaoEXQ_Click");
                Reflect.Click(f, "ZLXQ_Click");
                Reflect.Click(f, "ZiLXQ_Click");
            }, g =>
            {
                Reflect.Call(g, "Display");
                oGrids[g.Name] = ((DataView)Reflect.Get<DataGridView>(g, "grdMain").DataSource).Table;
                return false;
            });
            // The excess is the existing sales-out of 500 plus this order's 1404 minus the limit
            // of 1000, giving 904. The 45-day-old bill of 500 falls in the 31-to-60-day column.
            Assert.Equal(500 + 1404 - 1000.0, ClsPub.isDoule(oGrids["Xs_SeOrderPSChaoE"].Rows[0]["超额金额"]), 6);
            Assert.Equal(500.0, ClsPub.isDoule(oGrids["Xs_SeOrderPSZL"].Rows[0]["31至60天"]), 6);
            DataTable dtZiL = oGrids["Xs_SeOrderPSZiL"];
            Assert.Equal("TK" + lCus, dtZiL.Rows[0]["资料内容"]);
            // The address item is marked incomplete because the customer was inserted without an
            // address.
            Assert.Equal("否", dtZiL.Select("资料项目='地址'")[0]["是否齐全"]);
        }

        [Fact]
        public void ConFirmBill_ConfirmsOnce_ChangesDate_RefusesVoidedOrder()
        {
            string sErr = "";
            long lID = NewOrder(1).omodel.HInterID;
            DAL.ClsXs_SeOrderBill_K3 oBill = new DAL.ClsXs_SeOrderBill_K3();
            Assert.True(oBill.ConFirmBill(lID, 1, ClsPub.isDate("1900-01-01"), 1, ref sErr), sErr);
            Assert.Equal("admin", ListRow(lID, 1)["确认人"]);
            Assert.False(oBill.ConFirmBill(lID, 1, ClsPub.isDate("1900-01-01"), 1, ref sErr));
            Assert.Equal("订单行已确认", sErr);
            Assert.True(oBill.ConFirmBill(lID, 2, new DateTime(2027, 3, 5), 2, ref sErr), sErr);
            Assert.Equal(new DateTime(2027, 3, 5), ListRow(lID, 2)["交货日期"]);
            Assert.True(oBill.Cancelltion(lID, ref sErr), sErr);
            Assert.False(oBill.ConFirmBill(lID, 2, DateTime.Today, 2, ref sErr));
            Assert.Equal("订单已作废", sErr);
        }

        [Fact]
        public void Review_ChecksEachStepOnce_RefusesAfterReturn()
        {
            string sErr = "";
            DAL.ClsXs_SeOrderBill_K3 oOrder = NewOrder(2);
            long lID = oOrder.omodel.HInterID;
            DAL.ClsK3_SeOrderBill_CheckExtend_Ctl oCtl = new DAL.ClsK3_SeOrderBill_CheckExtend_Ctl();
            Assert.True(oCtl.ShowBill(lID, ref sErr), sErr);
            // Before any review record exists, ShowBill still succeeds, with HItemID 0 and the
            // bill number taken from the order.
            Assert.Equal(0, oCtl.omodel.HItemID);
            Assert.Equal(oOrder.omodel.HBillNo, oCtl.omodel.HBillNo);
            // Step 3 succeeds with a note and still leaves a success text in sErr. A second check
            // of step 3 is refused.
            Assert.True(oCtl.CheckBill(lID, 3, "产能足够", ref sErr), sErr);
            Assert.Equal("产能审核完成", sErr);
            Assert.False(oCtl.CheckBill(lID, 3, "", ref sErr));
            Assert.True(oCtl.ShowBill(lID, ref sErr));
            Assert.Equal("admin", oCtl.omodel.HProdAbilityChecker);
            Assert.Equal("产能足够", oCtl.omodel.HProdAbilityCheckNote);
            // AbandonCheck uses the HItemID that the previous ShowBill loaded. After CloseBill a
            // check is refused with the returned message, and reloading shows the step-3 checker
            // cleared and today's back date.
            Assert.True(oCtl.AbandonCheck(oCtl.omodel.HItemID, ref sErr), sErr);
            Assert.True(oCtl.CloseBill(lID, ref sErr), sErr);
            Assert.False(oCtl.CheckBill(lID, 3, "", ref sErr));
            Assert.Equal("评审已退回", sErr);
            Assert.True(oCtl.ShowBill(lID, ref sErr));
            Assert.Equal("", oCtl.omodel.HProdAbilityChecker);
            Assert.Equal(DateTime.Today, oCtl.omodel.HBackDate.Date);
        }

        [Fact]
        public void HX_GetICBillNo_GivesSuccessiveNumbers()
        {
            ClsCNK3 oK3 = new ClsCNK3();
            string s1 = ClsPub.isStrNull(oK3.RunProcReturn("exec HX_GetICBillNo 1,81", "t_billcodeby").Tables[0].Rows[0][0]);
            string s2 = ClsPub.isStrNull(oK3.RunProcReturn("exec HX_GetICBillNo 1,81", "t_billcodeby").Tables[0].Rows[0][0]);
            Assert.StartsWith("SEORD", s1);
            // Substring(5) drops the SEORD prefix. The second number's numeric part must be one
            // more than the first.
            Assert.Equal(ClsPub.isLong(s1.Substring(5)) + 1, ClsPub.isLong(s2.Substring(5)));
        }
    }
}
