/*
 * Drives the sales-contract bill form, its list form and its report form through reflection, and
 * checks what they store with direct SQL. Form tests start from NewBillForm, fill both grids
 * through EnterAndSave and find the stored bill by number with IDOf. The report test instead seeds
 * its own customer, material, contract and follow-up documents under one NewID value, then sets
 * the report dialog's filters before calling Display. Any call that may raise a dialog is wrapped
 * in Dialogs.Answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class ContractTests
    {
        public ContractTests() { SelM.Program.Init(); }

        //本测试自建的资料内码与单据号后缀
        private static long NewID()
        {
            // Ticks count 100 ns, so Ticks / 10 is microseconds. The modulus keeps the last 12
            // digits and 100000 is added. For example, 638000000123456789 gives 123456789 + 100000
            // = 123556789. The same value then serves as customer ID, material ID and bill-number
            // suffix.
            return 100000 + (DateTime.Now.Ticks / 10 % 1000000000000);
        }

        private static DataTable Query(string sql)
        {
            string sErr = "";
            // RunProcReturn gives null on failure with the message in sErr, so the assert shows
            // the database error. The same helper also sends the inserts.
            DataSet ds = new ClsCN().RunProcReturn(sql, "t", ref sErr);
            Assert.True(ds != null, sErr);
            return ds.Tables[0];
        }

        /// <summary>自建客户与物料上的一张合同（一行 10 件，价税合计 1130），返回合同内码</summary>
        private static long NewContract(long lID, string sDate)
        {
            // Customer and material share lID as HItemID. The customer number HC<lID> is what the
            // report dialog filters on.
            Query("insert into Gy_Customer (HItemID,HNumber,HName) values (" + lID + ",'HC" + lID + "','合同客户" + lID + "')");
            Query("insert into Gy_Material (HItemID,HNumber,HName,HUnitID) values (" + lID + ",'HM" + lID + "','合同物料" + lID + "',1)");
            DAL.ClsXs_ContractBill oBill = new DAL.ClsXs_ContractBill();
            oBill.omodel.HBillNo = "HT" + lID;
            oBill.omodel.HDate = DateTime.Parse(sDate);
            oBill.omodel.HCusID = lID;
            oBill.omodel.HContractName = "合同" + lID;
            // Amounts are stored as given, not computed: 10 × 100 = 1000, 13% tax = 130, line
            // total 1130. The report's unbilled amount starts from that 1130.
            oBill.DetailColl.Add(new Model.ClsXs_ContractBillSub { HMaterID = lID, HUnitID = 1, HQty = 10, HPrice = 100, HMoney = 1000, HTaxRate = 13, HTaxMoney = 130, HlineTotal = 1130 });
            string sErr = "";
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill.omodel.HInterID;
        }

        /// <summary>新增状态的合同窗体（如主窗口、列表“新增”打开时）：表头已填客户 1、部门 1、业务员 1</summary>
        private static Xs_ContractBill NewBillForm()
        {
            Xs_ContractBill f = new Xs_ContractBill();
            f.Show();
            // The tick handler is called directly rather than waiting for timer1, so the form has
            // finished starting in its new-bill state, with a number in txtHBillNo, when this
            // returns.
            Reflect.Call(f, "timer1_Tick", null, EventArgs.Empty);
            // The save reads the dept, employee and customer IDs from these Tags. A customer Tag
            // of "0" makes the save refuse, as the no-customer test shows.
            Reflect.Get<TextBox>(f, "txtHDeptID").Tag = "1";
            Reflect.Get<TextBox>(f, "txtHEmpID").Tag = "1";
            Reflect.Get<TextBox>(f, "txtHCusID").Tag = "1";
            return f;
        }

        /// <summary>录入两行物料（球阀 10 只、闸阀 5 只）与一行收款计划（美元 1000），保存，返回提示</summary>
        private static List<string> EnterAndSave(Xs_ContractBill f, string sName)
        {
            Reflect.Get<TextBox>(f, "txtHContractName").Text = sName;
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            // Row 0 gets 10 at 120 with 13% tax and then RowCount(0, 0). The first test expects
            // its line total to be 10 × 120 = 1200 plus 156 tax = 1356. Row 1 gets only material
            // and quantity.
            grd.Rows[0].Cells[Xs_ContractBill.HMaterIDCol].Value = "1";
            grd.Rows[0].Cells[Xs_ContractBill.HQtyCol].Value = "10";
            grd.Rows[0].Cells[Xs_ContractBill.HPriceCol].Value = "120";
            grd.Rows[0].Cells[Xs_ContractBill.HTaxRateCol].Value = "13";
            Reflect.Call(f, "RowCount", 0, 0);
            grd.Rows[1].Cells[Xs_ContractBill.HMaterIDCol].Value = "2";
            grd.Rows[1].Cells[Xs_ContractBill.HQtyCol].Value = "5";
            DataGridView sec = Reflect.Get<DataGridView>(f, "grdMainSec");
            // The collection-plan row holds due date, amount 1000, currency ID 2 and rate 7.1. The
            // first test reads date, amount and currency back from Xs_ContractBillScheme.
            sec.Rows[0].Cells[Xs_ContractBill.SecHDateCol].Value = "2027/1/31";
            sec.Rows[0].Cells[Xs_ContractBill.SecHMoneyCol].Value = "1000";
            sec.Rows[0].Cells[Xs_ContractBill.SecHCurIDCol].Value = "2";
            sec.Rows[0].Cells[Xs_ContractBill.SecHExRateCol].Value = "7.1";
            return Dialogs.Answer(() => Reflect.Click(f, "bc_Click"));
        }

        private static long IDOf(string sBillNo)
        {
            // Rows[0] throws IndexOutOfRangeException when no bill has this number, so a failed
            // save surfaces here.
            return ClsPub.isLong(Query("select HInterID from Xs_ContractBillMain where HBillNo='" + sBillNo + "'").Rows[0][0]);
        }

        [Fact]
        public void ContractBill_SavesLinesAndScheme_BrowsesThem_DeletesOnlyWhenUnchecked()
        {
            Xs_ContractBill f = NewBillForm();
            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            Assert.Contains(EnterAndSave(f, "合同" + sBillNo), t => t.Contains("单据存盘完毕"));
            long lID = IDOf(sBillNo);
            DataTable dtSub = Query("select HMaterID,HQty,HMoney,HTaxMoney,HlineTotal from Xs_ContractBillSub where HInterID=" + lID + " order by HEntryID");
            Assert.Equal(2, dtSub.Rows.Count);
            Assert.Equal(1356.0, ClsPub.isDoule(dtSub.Rows[0]["HlineTotal"]));
            Assert.Equal("2027-01-31|1000|2", Query("select concat(HDate,'|',HMoney,'|',HCurID) from Xs_ContractBillScheme where HInterID=" + lID).Rows[0][0]);
            f.Close();

            //浏览：如列表打开单据
            Xs_ContractBill b = new Xs_ContractBill();
            // HInterID and the browsing state must be set before Show and the tick, which load the
            // stored bill into the controls. The asserts then expect the customer, material and
            // currency IDs to come back as names.
            b.BillOld.omodel.HInterID = lID;
            b.BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;
            b.Show();
            Reflect.Call(b, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("上海宏达机电", Reflect.Get<TextBox>(b, "txtHCusID").Text);
            Assert.Equal("闸阀", Reflect.Get<DataGridView>(b, "grdMain").Rows[1].Cells[Xs_ContractBill.HMaterNameCol].Value);
            Assert.Equal("美元", Reflect.Get<DataGridView>(b, "grdMainSec").Rows[0].Cells[Xs_ContractBill.SecHCurNameCol].Value);

            //末张之后按下张：仍是这张，可修改、保存
            Assert.Empty(Dialogs.Answer(() => { Reflect.Click(b, "xyz_Click"); Reflect.Click(b, "xg_Click"); }));
            // Saving the same bill again still leaves two Sub rows, so a modify-save replaces the
            // lines rather than appending them.
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(b, "bc_Click")), t => t.Contains("单据存盘完毕"));
            Assert.Equal(2, Query("select HEntryID from Xs_ContractBillSub where HInterID=" + lID).Rows.Count);

            //审核后不允许删除；反审核后删除，表头、表体、收款计划一并删去
            Reflect.Click(b, "sh_Click");
            Assert.Equal("admin", Query("select HChecker from Xs_ContractBillMain where HInterID=" + lID).Rows[0][0]);
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(b, "sc_Click")), t => t.Contains("已经被审核"));
            Reflect.Click(b, "qsh_Click");
            Dialogs.Answer(() => Reflect.Click(b, "sc_Click"));
            // Adding the three counts in one select lets a single assert cover header, lines and
            // plan. isLong turns the sum into a long for the 0L compare.
            Assert.Equal(0L, ClsPub.isLong(Query("select (select count(*) from Xs_ContractBillMain where HInterID=" + lID + ")+(select count(*) from Xs_ContractBillSub where HInterID=" + lID
                + ")+(select count(*) from Xs_ContractBillScheme where HInterID=" + lID + ")").Rows[0][0]));
            b.Close();
        }

        [Fact]
        public void ContractBill_RefusesToSaveWithoutCustomer()
        {
            Xs_ContractBill f = NewBillForm();
            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            Reflect.Get<TextBox>(f, "txtHCusID").Tag = "0";
            Assert.Contains(EnterAndSave(f, "无客户合同"), t => t.Contains("客户没有选择"));
            Assert.Empty(Query("select * from Xs_ContractBillMain where HBillNo='" + sBillNo + "'").Rows);
            f.Close();
        }

        [Fact]
        public void ContractBill_SchemeDateIsPickedFromTheCalendarWithF7()
        {
            Xs_ContractBill f = NewBillForm();
            DataGridViewTextBoxEditingControl oEdit = new DataGridViewTextBoxEditingControl();
            // Sub_GridKeySec gets key F7, row 0 and the plan's date column. The handler casts the
            // first dialog to FrmMonthCalendar and sets 2027-02-28 on its MC1. The form is
            // expected to write that back as 2027/2/28 to both the cell and the editing control
            // passed in.
            Dialogs.Answer(() => Reflect.Call(f, "Sub_GridKeySec", (int)Keys.F7, 0, (int)Xs_ContractBill.SecHDateCol, oEdit), d =>
            {
                ((BLL.FrmMonthCalendar)d).MC1.SetDate(new DateTime(2027, 2, 28));
                return false;
            });
            Assert.Equal("2027/2/28", Reflect.Get<DataGridView>(f, "grdMainSec").Rows[0].Cells[Xs_ContractBill.SecHDateCol].Value);
            Assert.Equal("2027/2/28", oEdit.Text);
            f.Close();
        }

        [Fact]
        public void ContractBill_PrintPreviewGivesHeadAndLines()
        {
            Xs_ContractBill f = NewBillForm();
            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            EnterAndSave(f, "合同" + sBillNo);
            // yl_Click shows the Gy_OpenTmp template chooser. The handler presses its cmdOK and
            // passes over any other dialog.
            Dialogs.Answer(() => Reflect.Click(f, "yl_Click"), d =>
            {
                if (!(d is BLL.Gy_OpenTmp)) return false;
                ((Button)d.Controls["cmdOK"]).PerformClick();
                return true;
            });
            // ReportTemplate.Output writes the preview beside the template as
            // <template>.preview.txt. Header fields appear as name=value lines, then each detail
            // record follows as one tab-separated line. So the bill number here is a header field,
            // and the material number and name are neighbouring detail columns.
            string sOut = System.IO.File.ReadAllText(ClsPub.AppPath + "/Report/1400/销售合同.grf.preview.txt");
            Assert.Contains("单据号=" + sBillNo, sOut);
            Assert.Contains("M002\t闸阀", sOut);
            f.Close();
        }

        [Fact]
        public void ContractBill_CopySavesANewBillWithTheSameLinesAndScheme()
        {
            Xs_ContractBill f = NewBillForm();
            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            EnterAndSave(f, "合同" + sBillNo);
            // fz_Click turns the saved bill into a new one in the same form with a fresh number.
            // bc_Click then saves it under its own HInterID with both lines and the plan amount.
            Reflect.Click(f, "fz_Click");
            string sCopyNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            Assert.NotEqual(sBillNo, sCopyNo);
            Dialogs.Answer(() => Reflect.Click(f, "bc_Click"));
            long lID = IDOf(sCopyNo);
            Assert.Equal(2L, ClsPub.isLong(Query("select count(*) from Xs_ContractBillSub where HInterID=" + lID).Rows[0][0]));
            Assert.Equal(1000.0, ClsPub.isDoule(Query("select HMoney from Xs_ContractBillScheme where HInterID=" + lID).Rows[0][0]));
            f.Close();
        }

        [Fact]
        public void ContractBillList_ShowsTheLines_ClosesAndVoidsTheContract()
        {
            Xs_ContractBill b = NewBillForm();
            string sBillNo = Reflect.Get<TextBox>(b, "txtHBillNo").Text;
            EnterAndSave(b, "合同" + sBillNo);
            b.Close();
            long lID = IDOf(sBillNo);

            Xs_ContractBillList f = new Xs_ContractBillList();
            f.sDlgWhere = " and 单据号='" + sBillNo + "'";
            f.Show();
            Reflect.Call(f, "timer1_Tick", null, EventArgs.Empty);
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal(2, grd.Rows.Count);
            Assert.Equal("球阀", grd.Rows[0].Cells["物料名称"].Value);
            // The close and void menu actions act on the current row, so it is set first.
            // Afterwards HCloseMan and HDeleteMan both hold the current user.
            grd.CurrentCell = grd.Rows[0].Cells["单据号"];
            Dialogs.Answer(() => Reflect.Click(f, "关闭ToolStripMenuItem_Click"));
            Dialogs.Answer(() => Reflect.Click(f, "作废ToolStripMenuItem_Click"));
            Assert.Equal("admin|admin", Query("select concat(HCloseMan,'|',HDeleteMan) from Xs_ContractBillMain where HInterID=" + lID).Rows[0][0]);
            f.Close();
        }

        [Fact]
        public void ContractReport_SetsEachLineAgainstOrdersDeliveriesAndInvoicesOfItsCustomerAndMaterial()
        {
            // Every record here hangs off one NewID value: customer, material, contract and the
            // follow-up documents for that customer and material. This keeps other test data out
            // of the figures.
            long lID = NewID();
            long lContract = NewContract(lID, "2026-03-01");
            //订单 6（另有合同日期前的 100 与作废的 50 不计），发货 4，发票 3（专用发票再 1）
            Query("insert into Xs_SeOrderBillMain (HBillNo,HDate,HCusID) values ('HTO" + lID + "','2026-03-05'," + lID + ");insert into Xs_SeOrderBillSub (HInterID,HEntryID,HMaterID,HQty,HlineTotal) values (LAST_INSERT_ID(),1," + lID + ",6,678)");
            // Each pair runs as two statements in one call, with LAST_INSERT_ID() linking the Sub
            // row to the Main row just added. The order dated before the contract and the voided
            // one (HDeleteMan set) must not count.
            Query("insert into Xs_SeOrderBillMain (HBillNo,HDate,HCusID) values ('HTP" + lID + "','2026-02-05'," + lID + ");insert into Xs_SeOrderBillSub (HInterID,HEntryID,HMaterID,HQty) values (LAST_INSERT_ID(),1," + lID + ",100)");
            Query("insert into Xs_SeOrderBillMain (HBillNo,HDate,HCusID,HDeleteMan) values ('HTV" + lID + "','2026-03-05'," + lID + ",'admin');insert into Xs_SeOrderBillSub (HInterID,HEntryID,HMaterID,HQty) values (LAST_INSERT_ID(),1," + lID + ",50)");
            Query("insert into Xs_SeOutStockBillMain (HBillNo,HDate,HCusID) values ('HTF" + lID + "','2026-03-06'," + lID + ");insert into Xs_SeOutStockBillSub (HInterID,HEntryID,HMaterID,HQty) values (LAST_INSERT_ID(),1," + lID + ",4)");
            Query("insert into Xs_InvoiceBillMain (HBillNo,HDate,HCusID) values ('HTI" + lID + "','2026-03-07'," + lID + ");insert into Xs_InvoiceBillSub (HInterID,HEntryID,HMaterID,HQty,HlineTotal) values (LAST_INSERT_ID(),1," + lID + ",3,339)");
            Query("insert into Xs_InvoiceSpecBillMain (HBillNo,HDate,HCusID) values ('HTS" + lID + "','2026-03-08'," + lID + ");insert into Xs_InvoiceSpecBillSub (HInterID,HEntryID,HMaterID,HQty,HlineTotal) values (LAST_INSERT_ID(),1," + lID + ",1,113)");

            Xs_ContractReport f = new Xs_ContractReport();
            f.Show();
            Xs_ContractReportDlg oDlg = Reflect.Get<Xs_ContractReportDlg>(f, "oDlg");
            // The dialog is filled directly and Display is called by name. The filters are March
            // 2026, this customer number as both ends of the range, and this contract's name.
            oDlg.dtpHBDate.Value = new DateTime(2026, 3, 1);
            oDlg.dtpHEDate.Value = new DateTime(2026, 3, 31);
            oDlg.txtHBCusID.Text = oDlg.txtHECusID.Text = "HC" + lID;
            oDlg.txtHContractName.Text = "合同" + lID;
            Reflect.Call(f, "Display");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Single(grd.Rows);
            DataGridViewRow r = grd.Rows[0];
            Assert.Equal(lContract, ClsPub.isLong(r.Cells["hmainid"].Value));
            // Contract quantity 10 and line total 1130 fix the rest. Ordered 6 leaves 4 unordered,
            // and delivered 4 leaves 6 undelivered. Invoiced is 3 + 1 = 4 across both invoice
            // kinds, and unbilled is 1130 − 339 − 113 = 678.
            Assert.Equal(6.0, ClsPub.isDoule(r.Cells["订货数量"].Value));
            Assert.Equal(4.0, ClsPub.isDoule(r.Cells["未订货数量"].Value));
            Assert.Equal(6.0, ClsPub.isDoule(r.Cells["未发货数量"].Value));
            Assert.Equal(4.0, ClsPub.isDoule(r.Cells["开票数量"].Value));
            Assert.Equal(1130.0 - 339 - 113, ClsPub.isDoule(r.Cells["未开票金额"].Value));
            //双击打开合同
            grd.CurrentCell = r.Cells["单据号"];
            Assert.StartsWith("销售合同|", Dialogs.Answer(() => Reflect.Call(grd, "OnDoubleClick", EventArgs.Empty))[0]);
            // Two direct calls of the report procedure follow. One uses a contract name that
            // matches nothing. The other keeps this customer but uses an April range, after every
            // document inserted above. Both must return no rows.
            f.Close();
            //合同名称不符、日期不在范围内时没有行
            Assert.Empty(Query("exec h_p_Xs_ContractReport '2026/3/1','2026/3/31','','','','','','','别的合同" + lID + "','','','','',3").Rows);
            Assert.Empty(Query("exec h_p_Xs_ContractReport '2026/4/1','2026/4/30','','','HC" + lID + "','HC" + lID + "','','','','','','','',3").Rows);
        }
    }
}
