/*
 * Runs the customer and receivables reports against customer, material, invoice, receipt and stock
 * rows that each test inserts under a fresh ID. Each test fills the report's condition dialog or
 * boxes through Reflect, calls the private Display, and reads grdMain and the totals row in
 * grdSum. Some tests go on to drill down, export or print, then read the written text file. The
 * worked figures in the asserts follow from the inserted amounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    /// <summary>客户与应收报表：应收账款余额表及明细、应收款报表2、客户销售统计表、退货管理进度跟踪表、销售明细表</summary>
    public class ReportsTests
    {
        public ReportsTests() { SelM.Program.Init(); }

        private static long NewID()
        {
            // Microsecond ticks modulo 10^12 plus 200000, so each run's customer, material and
            // bill codes are new.
            return 200000 + (DateTime.Now.Ticks / 10 % 1000000000000);
        }

        private static DataTable Query(string sql)
        {
            string sErr = "";
            DataSet ds = new ClsCN().RunProcReturn(sql, "t", ref sErr);
            // A null DataSet means the statement failed, and sErr then becomes the failure
            // message.
            Assert.True(ds != null, sErr);
            return ds.Tables[0];
        }

        /// <summary>自建客户 YC+id 与物料 YM+id</summary>
        private static void NewCusMater(long lID)
        {
            Query("insert into Gy_Customer (HItemID,HNumber,HName) values (" + lID + ",'YC" + lID + "','报表客户" + lID + "')");
            Query("insert into Gy_Material (HItemID,HNumber,HName,HUnitID) values (" + lID + ",'YM" + lID + "','报表物料" + lID + "',1)");
        }

        /// <summary>发票（sTable 为 Xs_InvoiceBill 或 Xs_InvoiceSpecBill）一行，价税合计 dTotal</summary>
        private static void NewInvoice(string sTable, long lID, string sDate, double dTotal, int iRed, string sDeleteMan)
        {
            // The main row is inserted first, and LAST_INSERT_ID() links the one detail line to it
            // in the same call. HRedBlueFlag and HDeleteMan let tests add red and voided invoices.
            Query("insert into " + sTable + "Main (HBillNo,HDate,HCusID,HEmpID,HCurID,HRedBlueFlag,HDeleteMan) values ('YS" + Guid.NewGuid().ToString("N").Substring(0, 12) + "','" + sDate + "'," + lID + ",1,1," + iRed + ",'" + sDeleteMan + "');"
                + "insert into " + sTable + "Sub (HInterID,HEntryID,HMaterID,HQty,HlineTotal) values (LAST_INSERT_ID(),1," + lID + ",1," + dTotal + ")");
        }

        private static T Open<T>() where T : Form, new()
        {
            T f = new T();
            f.Show();
            // timer2 is switched off after Show, and each test then calls Display itself.
            Reflect.Get<Timer>(f, "timer2").Enabled = false;
            return f;
        }

        private static DataGridViewRow OnlyRow(Form f)
        {
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            // Fails unless grdMain holds exactly one row.
            Assert.Single(grd.Rows);
            return grd.Rows[0];
        }

        [Fact]
        public void ShouldIncomeReport_BalancesInvoicesRedInvoicesAndReceipts_DrillsToTheLedger_AndExports()
        {
            long lID = NewID();
            NewCusMater(lID);
            //期初：发票 1000、收款 300；本期：专用发票 500、红字发票 -100、收款 200；作废的发票 900 不计
            NewInvoice("Xs_InvoiceBill", lID, "2026-10-05", 1000, 0, "");
            NewInvoice("Xs_InvoiceSpecBill", lID, "2026-11-10", 500, 0, "");
            NewInvoice("Xs_InvoiceBill", lID, "2026-11-12", -100, 1, "");
            NewInvoice("Xs_InvoiceBill", lID, "2026-11-13", 900, 0, "admin");
            // Receipts are 300 before the period and 200 inside it.
            Query("insert into Cw_ReceiveBill (HBillNo,HDate,HCusID,HEmpID,HCurID,HMoney) values ('SK" + lID + "','2026-10-20'," + lID + ",1,1,300),('SL" + lID + "','2026-11-20'," + lID + ",1,1,200)");

            Xs_ShouldIncomeReport f = Open<Xs_ShouldIncomeReport>();
            Xs_ShouldIncomeReportDlg oDlg = Reflect.Get<Xs_ShouldIncomeReportDlg>(f, "oDlg");
            // The dialog's own timer1 is switched off too, before its fields are set.
            Reflect.Get<Timer>(oDlg, "timer1").Enabled = false;
            oDlg.dtpHBDate.Value = new DateTime(2026, 11, 1);
            oDlg.dtpHEDate.Value = new DateTime(2026, 11, 30);
            oDlg.txtHBCusID.Text = oDlg.txtHECusID.Text = "YC" + lID;
            Reflect.Call(f, "Display");
            DataGridViewRow r = OnlyRow(f);
            // Opening is 1000 − 300 = 700. The period adds 500 − 100 = 400, with the voided 900
            // excluded, and receives 200. Closing is 700 + 400 − 200 = 900, repeated in grdSum
            // under the same column index.
            Assert.Equal(700.0, ClsPub.isDoule(r.Cells["期初余额"].Value));
            Assert.Equal(400.0, ClsPub.isDoule(r.Cells["本期应收"].Value));
            Assert.Equal(200.0, ClsPub.isDoule(r.Cells["本期收款"].Value));
            Assert.Equal(900.0, ClsPub.isDoule(r.Cells["期末余额"].Value));
            Assert.Equal(900.0, ClsPub.isDoule(Reflect.Get<DataGridView>(f, "grdSum").Rows[0].Cells[r.Cells["期末余额"].ColumnIndex].Value));

            //明细：客户、币别、业务员与日期带入明细表
            Reflect.Get<DataGridView>(f, "grdMain").CurrentCell = r.Cells["客户"];
            Xs_ShouldIncomeEntryReport oEntry = null;
            // mx_Click opens the entry report for the current cell's row. The callback only
            // captures that window, which carries the customer's ID rather than its code, and the
            // period start.
            Dialogs.Answer(() => Reflect.Click(f, "mx_Click"), d => { oEntry = d as Xs_ShouldIncomeEntryReport; return false; });
            Assert.Equal(lID.ToString(), oEntry.txtHCusID.Text);
            Assert.Equal(new DateTime(2026, 11, 1), oEntry.dtpHBDate.Value.Date);

            //按业务员分类汇总：小计行不再计入合计栏
            oDlg.chkHSumFlag.Checked = true;
            oDlg.cmbHSumType.Text = "业务员";
            Reflect.Call(f, "Display");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            // One customer row plus one employee subtotal row, yet grdSum still shows 900.
            Assert.Equal(2, grd.Rows.Count);
            Assert.Equal(900.0, ClsPub.isDoule(Reflect.Get<DataGridView>(f, "grdSum").Rows[0].Cells[Fixture.Col(grd, "期末余额")].Value));

            //引出：在保存框中填入文件名，写出表格的行
            string sFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "YS" + lID + ".xls");
            List<string> texts = Dialogs.Answer(() => Reflect.Click(f, "yc_Click"), d =>
            {
                // Dialogs hands over a window whose private owner field leads to the
                // SaveFileDialog, and windows without one get false. The file name is typed into
                // its combo box and its save button is pressed.
                SaveFileDialog oSave = Reflect.Get<object>(d, "owner") as SaveFileDialog;
                if (oSave == null) return false;
                Reflect.Get<ComboBox>(oSave, "fileNameComboBox").Text = sFile;
                Reflect.Get<Button>(oSave, "openSaveButton").PerformClick();
                return true;
            });
            Assert.Contains(texts, t => t.Contains("已导出到 " + sFile));
            Assert.Contains("报表客户" + lID + "\t", System.IO.File.ReadAllText(sFile));
            // Rows are written tab-separated with CRLF endings, and whole amounts appear without
            // decimals.
            Assert.Contains("\t700\t400\t200\t900\r\n", System.IO.File.ReadAllText(sFile));
            System.IO.File.Delete(sFile);
            f.Close();
        }

        [Fact]
        public void ShouldIncomeEntryReport_ListsOpeningAndEachBillWithRunningBalance_AndPrints()
        {
            long lID = NewID();
            NewCusMater(lID);
            NewInvoice("Xs_InvoiceBill", lID, "2026-10-05", 1000, 0, "");
            NewInvoice("Xs_InvoiceBill", lID, "2026-11-12", -100, 1, "");
            Query("insert into Cw_ReceiveBill (HBillNo,HDate,HCusID,HEmpID,HCurID,HMoney) values ('SK" + lID + "','2026-11-20'," + lID + ",1,1,200)");

            Xs_ShouldIncomeEntryReport f = new Xs_ShouldIncomeEntryReport();
            f.txtHCusID.Text = lID.ToString();
            f.txtHCurID.Text = "1";
            f.txtHEmpID.Text = "1";
            f.txtHCusName.Text = "报表客户" + lID;
            f.Show();
            f.dtpHBDate.Value = new DateTime(2026, 11, 1);
            f.dtpHEDate.Value = new DateTime(2026, 11, 30);
            Reflect.Call(f, "Display");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            // The rows are the opening balance, the red invoice and the receipt. The running
            // balance goes 1000, then 1000 − 100 = 900, then 900 − 200 = 700.
            Assert.Equal(new[] { "期初余额", "销售发票", "收款单" }, grd.Rows.Cast<DataGridViewRow>().Select(o => o.Cells["摘要"].Value.ToString()));
            Assert.Equal(new[] { 1000.0, 900.0, 700.0 }, grd.Rows.Cast<DataGridViewRow>().Select(o => ClsPub.isDoule(o.Cells["余额"].Value)));

            Reflect.Click(f, "view_Click");
            string sOut = System.IO.File.ReadAllText(ClsPub.AppPath + "/Report/Xs_ShouldIncomeEntryReport.grf.preview.txt");
            // The printed receipt line reads 0, 200 and 700. The header values are written one per
            // line with \n endings.
            Assert.Contains("收款单\t0\t200\t700", sOut);
            Assert.Contains("HBeginTime=2026/11/1\nHEndTime=2026/11/30\nHCusName=报表客户" + lID + "\n", sOut);
            f.Close();
        }

        [Fact]
        public void ContactBal2_K3_GivesThePeriodAndYearOfEachCustomer()
        {
            long lID = NewID();
            NewCusMater(lID);
            NewInvoice("Xs_InvoiceBill", lID, "2025-12-20", 50, 0, "");
            NewInvoice("Xs_InvoiceBill", lID, "2026-03-05", 1000, 0, "");
            NewInvoice("Xs_InvoiceSpecBill", lID, "2026-04-08", 300, 0, "");
            Query("insert into Cw_ReceiveBill (HBillNo,HDate,HCusID,HMoney) values ('SK" + lID + "','2026-04-10'," + lID + ",600)");

            Xs_ContactBal2_K3 f = Open<Xs_ContactBal2_K3>();
            Xs_ContactBal2_K3Dlg oDlg = Reflect.Get<Xs_ContactBal2_K3Dlg>(f, "oDlg");
            oDlg.cmbYear.Items.Add(2026);
            oDlg.cmbYear.Text = "2026";
            oDlg.cmbPeriod.Text = "4";
            oDlg.txtHBCusID.Text = oDlg.txtHECusID.Text = "YC" + lID;
            Reflect.Call(f, "Display");
            DataGridViewRow r = OnlyRow(f);
            // Opening is 50 + 1000 = 1050 from the earlier invoices. Period 4 adds 300 and
            // receives 600. The year total of 1000 + 300 = 1300 leaves out the previous year's 50,
            // and closing is 1050 + 300 − 600 = 750.
            Assert.Equal(1050.0, ClsPub.isDoule(r.Cells["期初余额"].Value));
            Assert.Equal(300.0, ClsPub.isDoule(r.Cells["本期应收"].Value));
            Assert.Equal(600.0, ClsPub.isDoule(r.Cells["本期收款"].Value));
            Assert.Equal(1300.0, ClsPub.isDoule(r.Cells["本年累计应收"].Value));
            Assert.Equal(750.0, ClsPub.isDoule(r.Cells["期末余额"].Value));
            f.Close();
        }

        [Fact]
        public void CusSeReport_TotalsSalesOutPerCustomer_AndByWarehouseWhenSubtotalled_AndPrintsTheRows()
        {
            long lID = NewID();
            NewCusMater(lID);
            // Two sales-out bills of this customer, in warehouses 1 and 2. Their lines hold 2 ×
            // 10, 3 × 10 and 1 × 10.
            Query("insert into Kf_SellOutBillMain (HInterID,HBillNo,HDate,HYear,HPeriod,HCusID,HWHID) values (" + lID + ",'CK" + lID + "','2026-05-06',2026,5," + lID + ",1),(" + (lID + 1) + ",'CL" + lID + "','2026-05-07',2026,5," + lID + ",2)");
            Query("insert into Kf_SellOutBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney) values (" + lID + ",1," + lID + ",1,2,10,20),(" + lID + ",2," + lID + ",1,3,10,30),(" + (lID + 1) + ",1," + lID + ",1,1,10,10)");

            Xs_CusSeReport f = Open<Xs_CusSeReport>();
            f.oDlg.dtpHBDate.Value = new DateTime(2026, 5, 1);
            f.oDlg.dtpHEDate.Value = new DateTime(2026, 5, 31);
            f.oDlg.txtHBMaterID.Text = f.oDlg.txtHEMaterID.Text = "YM" + lID;
            f.oDlg.txtHBCusID.Text = f.oDlg.txtHECusID.Text = "YC" + lID;
            Reflect.Call(f, "Display");
            DataGridViewRow r = OnlyRow(f);
            // Without subtotals the customer's lines collapse to one row: quantity 2 + 3 + 1 = 6
            // and money 20 + 30 + 10 = 60.
            Assert.Equal(6.0, ClsPub.isDoule(r.Cells["数量"].Value));
            Assert.Equal(60.0, ClsPub.isDoule(r.Cells["金额"].Value));
            f.oDlg.chkHSumFlag.Checked = true;
            f.oDlg.cmbHSumType.SelectedItem = "仓库";
            Reflect.Call(f, "Display");
            // Subtotalled by warehouse the grid holds two rows, and the print output has two lines
            // starting with the customer's code and name.
            Assert.Equal(2, Reflect.Get<DataGridView>(f, "grdMain").RowCount);
            Reflect.Click(f, "dy_Click");
            string[] sOut = System.IO.File.ReadAllLines(ClsPub.AppPath + "/Report/Xs_CusSeReport.grf.print.txt");
            Assert.Equal(2, sOut.Count(s => s.StartsWith("YC" + lID + "\t报表客户" + lID + "\t")));
            f.Close();
        }

        [Fact]
        public void CusMaterOutReport_FlagsTheFollowUpBills_AndOpensTheirLists()
        {
            long lID = NewID();
            NewCusMater(lID);
            string sBillNo = "TH" + lID;
            // Inserts a return bill whose number is then used as the batch number on a complaint
            // record and a stock move, which is how the report links them.
            Query("insert into Xs_SeOutStockBackBillMain (HBillNo,HDate,HCusID) values ('" + sBillNo + "','2026-06-01'," + lID + ");insert into Xs_SeOutStockBackBillSub (HInterID,HEntryID,HMaterID,HQty) values (LAST_INSERT_ID(),1," + lID + ",4)");
            Query("insert into Crm_CusAppealBill (HInterID,HEntryID,HBillNo,HDate,HCusID,HMaterID,HBatchNo,HQty) values (" + lID + ",1,'KS" + lID + "','2026-06-02'," + lID + "," + lID + ",'" + sBillNo + "',4)");
            Query("insert into Kf_MoveStockBill (HInterID,HEntryID,HBillNo,HDate,HSCWhID,HWhID,HMaterID,HBatchNo,HQty) values (" + lID + ",1,'DB" + lID + "','2026-06-03',151869,2," + lID + ",'" + sBillNo + "',4)");

            Xs_CusMaterOutReport f = Open<Xs_CusMaterOutReport>();
            Xs_CusMaterOutReportDlg oDlg = Reflect.Get<Xs_CusMaterOutReportDlg>(f, "oDlg");
            oDlg.dtpHBDate.Value = new DateTime(2026, 6, 1);
            oDlg.dtpHEDate.Value = new DateTime(2026, 6, 30);
            oDlg.txtHBillNo.Text = sBillNo;
            Reflect.Call(f, "Display");
            DataGridViewRow r = OnlyRow(f);
            // Only complaint-record and move-to-workshop rows exist, so those two flags are Y and
            // the other two are N.
            Assert.Equal(new[] { "Y", "N", "Y", "N" }, new[] { "客诉记录", "客诉处理", "调入车间", "返修入库" }.Select(c => r.Cells[c].Value.ToString()));

            //双击“客诉记录”“调入车间”：打开客诉记录列表、调拨单列表，只列这一物料与批次
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            foreach (string sCol in new[] { "客诉记录", "调入车间" })
            {
                grd.CurrentCell = r.Cells[sCol];
                Reflect.Call(f, "Xs_CusMaterOutReport_DoubleClick", null, EventArgs.Empty);
                DBUtility.Xt_BaseBillList oList = Application.OpenForms.OfType<DBUtility.Xt_BaseBillList>().Last();
                // GetMethod on Xt_BaseBillList itself finds its private timer1_Tick even when the
                // open list is a derived form. Reflect.Call, which searches the runtime type,
                // would miss it in that case.
                typeof(DBUtility.Xt_BaseBillList).GetMethod("timer1_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(oList, new object[] { null, EventArgs.Empty });
                DataGridViewRow o = OnlyRow(oList);
                // The opened list has just one row, whose batch is the return bill number.
                Assert.Equal(sBillNo, o.Cells["批次"].Value);
                oList.Close();
            }
            f.Close();
        }

        [Fact]
        public void XsDetailReport_ListsEachSalesOutLineOfTheCustomerAndProduct()
        {
            long lID = NewID();
            NewCusMater(lID);
            Query("insert into Kf_SellOutBillMain (HInterID,HBillNo,HDate,HYear,HPeriod,HCusID,HEmpID) values (" + lID + ",'CK" + lID + "','2026-07-06',2026,7," + lID + ",1)");
            // The third line is for material 1, outside this product range. Only two lines are
            // listed, with money 20 + 36 = 56.
            Query("insert into Kf_SellOutBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney) values (" + lID + ",1," + lID + ",1,2,10,20),(" + lID + ",2," + lID + ",1,3,12,36),(" + lID + ",3,1,1,1,120,120)");

            Xs_XsDetailReport f = Open<Xs_XsDetailReport>();
            Reflect.Get<DateTimePicker>(f, "dtpHBDate").Value = new DateTime(2026, 7, 1);
            Reflect.Get<DateTimePicker>(f, "dtpHEDate").Value = new DateTime(2026, 7, 31);
            //开始客户、产品：输入代码回车，下拉选择后代码也填入结束框
            foreach (string sBox in new[] { "txtHBCusID", "txtHBMaterID" })
            {
                Reflect.Get<TextBox>(f, sBox).Text = (sBox == "txtHBCusID" ? "YC" : "YM") + lID;
                // KeyDown is called with Return, and the dialogs it opens are answered with no
                // callback.
                Dialogs.Answer(() => Reflect.Call(f, sBox + "_KeyDown", null, new KeyEventArgs(Keys.Return)));
            }
            Assert.Equal("YC" + lID, Reflect.Get<TextBox>(f, "txtHECusID").Text);
            Assert.Equal("YM" + lID, Reflect.Get<TextBox>(f, "txtHEMaterID").Text);
            Reflect.Call(f, "Display");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal(2, grd.RowCount);
            Assert.Equal(56.0, ClsPub.isDoule(Reflect.Get<DataGridView>(f, "grdSum").Rows[0].Cells[grd.Columns["金额"].Index].Value));
            f.Close();
        }
    }
}
