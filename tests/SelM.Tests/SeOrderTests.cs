/*
 * Drives the sales order forms end to end against a live database: the bill editor, its list, its
 * query window with the price change dialog, and the order execution report. Orders are either
 * written straight through the DAL by AddOrder or entered in the editor opened by NewBillForm.
 * Private handlers are reached with Reflect, and Dialogs.Answer runs a call while answering the
 * message boxes and child forms it raises, returning their texts. Each test makes its own bill
 * number, then checks results both on the form and by querying the bill tables with Fixture.Query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DAL;
using Model;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class SeOrderTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. The current
        /// user is static, so a test that switches it must set it back itself.
        /// </summary>
        public SeOrderTests()
        {
            SelM.Program.Init();
            ClsPub.CurUserName = "admin";
        }

        /// <summary>
        /// Returns "TSO" followed by the first 12 hex digits of a new GUID, 15 characters in all,
        /// so each saved order gets its own number.
        /// </summary>
        private static string NewNo() { return "TSO" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        //经 DAL 存一张两行的订单（客户 1，物料 M001×10@100、M002×4@50，税率 13）
        private static ClsXs_SeOrderBill AddOrder(string sNo)
        {
            ClsXs_SeOrderBill o = new ClsXs_SeOrderBill();
            o.omodel.HBillNo = sNo; o.omodel.HDate = new DateTime(2026, 12, 10);
            o.omodel.HCusID = 1; o.omodel.HEmpID = 1; o.omodel.HCurID = 1; o.omodel.HExRate = 1; o.omodel.HDeptID = 1; o.omodel.HSSID = 1;
            // Amounts are filled in by hand rather than computed. 10×100=1000 plus 13% tax 130
            // gives 1130, and 4×50=200 plus 26 gives 226, so the order totals 1356, as the query
            // test expects.
            o.DetailColl.Add(new ClsXs_SeOrderBillSub { HMaterID = 1, HUnitID = 1, HQty = 10, HPrice = 100, HMoney = 1000, HTaxRate = 13, HTaxMoney = 130, HlineTotal = 1130, HlineTotalBB = 1130, HDate = o.omodel.HDate });
            o.DetailColl.Add(new ClsXs_SeOrderBillSub { HMaterID = 2, HUnitID = 1, HQty = 4, HPrice = 50, HMoney = 200, HTaxRate = 13, HTaxMoney = 26, HlineTotal = 226, HlineTotalBB = 226, HDate = o.omodel.HDate });
            string sErr = "";
            // If the save fails, the DAL's error text in sErr becomes the assertion message.
            Assert.True(o.AddBill(ref sErr), sErr);
            return o;
        }

        //如主窗口打开：载入后由定时器新增一张空单
        private static Xs_SeOrderBill NewBillForm()
        {
            Xs_SeOrderBill f = new Xs_SeOrderBill();
            // With timer1 disabled, the empty bill is created only by the explicit tick call
            // below, which runs after Load.
            Reflect.Get<Timer>(f, "timer1").Enabled = false;
            Reflect.Click(f, "Xs_SeOrderBill_Load");
            Reflect.Click(f, "timer1_Tick");
            return f;
        }

        /// <summary>
        /// Writes only the input cells of row r, always with unit 1, and computes no amounts. The
        /// tests call RowCount for the row afterwards.
        /// </summary>
        private static void SetLine(DataGridView g, int r, long lMater, string sNumber, double dQty, double dPrice, double dTax)
        {
            g.Rows[r].Cells[Xs_SeOrderBill.HMaterIDCol].Value = lMater;
            g.Rows[r].Cells[Xs_SeOrderBill.HMaterNumberCol].Value = sNumber;
            g.Rows[r].Cells[Xs_SeOrderBill.HUnitIDCol].Value = 1;
            g.Rows[r].Cells[Xs_SeOrderBill.HQtyCol].Value = dQty;
            g.Rows[r].Cells[Xs_SeOrderBill.HPriceCol].Value = dPrice;
            g.Rows[r].Cells[Xs_SeOrderBill.HTaxRateCol].Value = dTax;
        }

        [Fact]
        public void Bill_EnterSaveCheckCloseVoidDelete()
        {
            Xs_SeOrderBill f = NewBillForm();
            string sNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            // The form generates the new bill's number, and that number begins with XSDD.
            Assert.StartsWith("XSDD", sNo);
            Fixture.SetRef(f, "txtHCusID", "上海宏达机电", 1);
            Fixture.SetRef(f, "txtHEmpID", "张三", 1);
            // Currency 2 at rate 7.1 makes the stored base-currency total differ from the line
            // total.
            Fixture.SetRef(f, "txtHCurID", "美元", 2);
            Reflect.Get<TextBox>(f, "txtHExRate").Text = "7.1";
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            // Row 0 is 3 × 12.4 at 13% tax; row 1 is 2 × 80 with no tax.
            SetLine(g, 0, 1, "M001", 3, 12.4, 13);
            SetLine(g, 1, 2, "M002", 2, 80, 0);
            // RowCount with 0 recomputes each row's amounts from the entered quantity, price and
            // tax rate. The tax-price test passes 2 instead and gets the price derived from the
            // tax price.
            Reflect.Call(f, "RowCount", 0, 0);
            Reflect.Call(f, "RowCount", 1, 0);
            // The texts of the dialogs raised while saving are returned, and one of them must
            // report the save as finished.
            Assert.Contains(Dialogs.Answer(() => Reflect.Call(f, "Sub_SaveBill")), s => s.Contains("单据存盘完毕"));

            // Ordering by HEntryID makes the result rows line up with the grid rows.
            DataTable dt = Fixture.Query("select s.*,m.HChecker from Xs_SeOrderBillMain m join Xs_SeOrderBillSub s on s.HInterID=m.HInterID where m.HBillNo='" + sNo + "' order by s.HEntryID");
            Assert.Equal(2, dt.Rows.Count);
            // 3 × 12.4 = 37.2, and with 13% tax the line is 42.036. Since 42.04 × 7.1 = 298.484,
            // the asserted 298.48 matches a line total rounded to two places before conversion at
            // the rate.
            Assert.Equal(37.2, ClsPub.isDoule(dt.Rows[0]["HMoney"]), 6);
            Assert.Equal(298.48, ClsPub.isDoule(dt.Rows[0]["HlineTotalBB"]), 6);
            long lID = ClsPub.isLong(dt.Rows[0]["HInterID"]);
            //存盘后读回：名称取自列表视图
            Assert.Equal("闸阀", g.Rows[1].Cells[Xs_SeOrderBill.HMaterNameCol].Value);
            // The header currency and rate must survive the save and the reload unchanged.
            Assert.Equal("美元", Reflect.Get<TextBox>(f, "txtHCurID").Text);
            Assert.Equal("7.1", Reflect.Get<TextBox>(f, "txtHExRate").Text);

            Reflect.Call(f, "Sub_CheckBill");
            Assert.Equal("admin", Fixture.Query("select HChecker from Xs_SeOrderBillMain where HInterID=" + lID).Rows[0][0]);
            // Once checked, the bill refuses editing and says why.
            Assert.Contains(Dialogs.Answer(() => Reflect.Call(f, "Sub_EditBill")), s => s.Contains("已经被审核"));
            Reflect.Call(f, "Sub_CloseBill");
            Assert.Equal("admin", Fixture.Query("select HCloseMan from Xs_SeOrderBillMain where HInterID=" + lID).Rows[0][0]);
            // Sub_Cancel, Sub_AbandonCheck and the void/unvoid pair follow. The later query
            // expects checker, closer and voider all empty once they have run.
            Reflect.Call(f, "Sub_Cancel");
            Reflect.Call(f, "Sub_AbandonCheck");
            Reflect.Call(f, "Sub_Cancelltion");
            // Voiding puts the current user on the form's delete-man label.
            Assert.Equal("admin", Reflect.Get<Label>(f, "txtHDeleteMan").Text);
            Reflect.Call(f, "Sub_AbandonCancelltion");
            Assert.Equal("", Fixture.Query("select concat(HChecker,HCloseMan,HDeleteMan) from Xs_SeOrderBillMain where HInterID=" + lID).Rows[0][0]);
            //没有删除权限的用户删不掉
            ClsPub.CurUserName = "guest";
            // The refusal names the permission Xs_SeOrderBill_Delete. The user is set back to
            // admin right after, so the rest of this test runs with full rights.
            Assert.Contains(Dialogs.Answer(() => Reflect.Call(f, "Sub_DeleteBill")), s => s.Contains("没有[Xs_SeOrderBill_Delete]的权限"));
            ClsPub.CurUserName = "admin";
            // Both lines still exist after the refused delete, and they must be gone once admin
            // deletes with its dialogs answered.
            Assert.Equal(2L, ClsPub.isLong(Fixture.Query("select count(*) from Xs_SeOrderBillSub where HInterID=" + lID).Rows[0][0]));
            Dialogs.Answer(() => Reflect.Call(f, "Sub_DeleteBill"));
            Assert.Equal(0L, ClsPub.isLong(Fixture.Query("select count(*) from Xs_SeOrderBillSub where HInterID=" + lID).Rows[0][0]));
        }

        [Fact]
        public void Bill_RefusesMissingCustomerAndDuplicateNo()
        {
            // An order already saved provides a number to collide with.
            string sOld = NewNo();
            AddOrder(sOld);
            Xs_SeOrderBill f = NewBillForm();
            Fixture.SetRef(f, "txtHEmpID", "张三", 1);
            Fixture.SetRef(f, "txtHCurID", "人民币", 1);
            SetLine(Reflect.Get<DataGridView>(f, "grdMain"), 0, 1, "M001", 1, 10, 13);
            // Starting at true proves that the false comes from Sub_SaveBill's return value.
            bool bSaved = true;
            // The customer is the only header reference left unset, so this save must stop at the
            // customer check.
            Assert.Contains(Dialogs.Answer(() => bSaved = (bool)Reflect.Call(f, "Sub_SaveBill")), s => s.Contains("客户没有选择"));
            Assert.False(bSaved);
            Fixture.SetRef(f, "txtHCusID", "上海宏达机电", 1);
            // With the customer now set, reusing the existing number must be refused as a
            // duplicate. The count afterwards confirms no second header was written.
            Reflect.Get<TextBox>(f, "txtHBillNo").Text = sOld;
            Assert.Contains(Dialogs.Answer(() => bSaved = (bool)Reflect.Call(f, "Sub_SaveBill")), s => s.Contains("单据号重复"));
            Assert.False(bSaved);
            Assert.Equal(1L, ClsPub.isLong(Fixture.Query("select count(*) from Xs_SeOrderBillMain where HBillNo='" + sOld + "'").Rows[0][0]));
        }

        [Fact]
        public void Bill_RowCount_FromTaxPrice()
        {
            Xs_SeOrderBill f = NewBillForm();
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            // Price is 0 and tax price 11.3 at 13%. Mode 2 gives price 11.3 / 1.13 = 10, amount 4
            // × 10 = 40, tax 5.2 and total 45.2.
            SetLine(g, 0, 1, "M001", 4, 0, 13);
            g.Rows[0].Cells[Xs_SeOrderBill.HTaxPriceCol].Value = 11.3;
            Reflect.Call(f, "RowCount", 0, 2);
            Assert.Equal(10.0, ClsPub.isDoule(g.Rows[0].Cells[Xs_SeOrderBill.HPriceCol].Value), 6);
            Assert.Equal(40.0, ClsPub.isDoule(g.Rows[0].Cells[Xs_SeOrderBill.HMoneyCol].Value), 6);
            Assert.Equal(5.2, ClsPub.isDoule(g.Rows[0].Cells[Xs_SeOrderBill.HTaxMoneyCol].Value), 6);
            Assert.Equal(45.2, ClsPub.isDoule(g.Rows[0].Cells[Xs_SeOrderBill.HlineTotalBBCol].Value), 6);
        }

        [Fact]
        public void Bill_PullsLinesFromIcmoSortBill_PreviewsAndBrowses()
        {
            Xs_SeOrderBill f = NewBillForm();
            Reflect.Call(f, "FillSelectData", new List<DBUtility.BillSelect> { new DBUtility.BillSelect { BillType = "3708", BillMainID = 1, BillSubID = 2 } });
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal("M002", g.Rows[0].Cells[Xs_SeOrderBill.HMaterNumberCol].Value);
            Assert.Equal(452.0, ClsPub.isDoule(g.Rows[0].Cells[Xs_SeOrderBill.HlineTotalCol].Value), 6);
            Assert.Equal("销售一部", Reflect.Get<TextBox>(f, "txtHDeptID").Text);

            string sNo = NewNo();
            // Setting BillOld to a DAL-saved order and the status to Show lets Sub_ShowBill load
            // that order into the form for the preview.
            f.BillOld = AddOrder(sNo);
            f.BillStatus = ClsPub.Enum_BillStatus.Show;
            Reflect.Call(f, "Sub_ShowBill");
            // The preview button opens a dialog whose OK button is pressed. The preview output is
            // then read back from a text file under the report folder.
            Dialogs.Answer(() => Reflect.Click(f, "yl_Click"), d => { ((Button)d.Controls["cmdOK"]).PerformClick(); return true; });
            string sOut = File.ReadAllText(ClsPub.AppPath + "/Report/1401/销售订单.grf.preview.txt");
            Assert.Contains("单据号=" + sNo, sOut);
            Assert.Contains("M002", sOut);
            //翻页：末张、上张按单据号（另加一张，末张之前总有一张）
            AddOrder(NewNo());
            Reflect.Call(f, "Sub_Last");
            // max(HBillNo) follows the text order of bill numbers, and Last must land on it; Prev
            // must land on the largest number below it.
            Assert.Equal(Fixture.Query("select max(HBillNo) from Xs_SeOrderBillMain").Rows[0][0], Reflect.Get<TextBox>(f, "txtHBillNo").Text);
            Reflect.Call(f, "Sub_Prev");
            Assert.Equal(Fixture.Query("select max(HBillNo) from Xs_SeOrderBillMain where HBillNo<(select max(HBillNo) from Xs_SeOrderBillMain)").Rows[0][0], Reflect.Get<TextBox>(f, "txtHBillNo").Text);
        }

        [Fact]
        public void List_ShowsLinesAndClosesThroughOwnBill()
        {
            string sNo = NewNo();
            // AddBill fills HInterID, so it can key the queries below.
            long lID = AddOrder(sNo).omodel.HInterID;
            Xs_SeOrderBillList f = new Xs_SeOrderBillList();
            // timer2 is disabled and Load is called directly. The filter set before Display
            // restricts the list to this one bill.
            Reflect.Get<Timer>(f, "timer2").Enabled = false;
            Reflect.Click(f, "Xs_SeOrderBillList_Load");
            f.sDlgWhere = " and 单据号='" + sNo + "'";
            Reflect.Call(f, "Display");
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            // The bill shows as two grid rows, one per line, while the label counts bills.
            Assert.Equal(2, g.Rows.Count);
            Assert.Equal("查询出 1 张单据", Reflect.Get<Label>(f, "lbldj").Text);
            // Selecting the row makes the list's own check, close and void act on that bill. The
            // query expects admin in all three columns.
            Fixture.SelectRow(g, 0);
            Dialogs.Answer(() => Reflect.Call(f, "Sub_CheckBill"));
            Dialogs.Answer(() => Reflect.Call(f, "Sub_CloseBill"));
            Dialogs.Answer(() => Reflect.Call(f, "Sub_Cancelltion"));
            DataRow r = Fixture.Query("select HChecker,HCloseMan,HDeleteMan from Xs_SeOrderBillMain where HInterID=" + lID).Rows[0];
            Assert.Equal("admin|admin|admin", r[0] + "|" + r[1] + "|" + r[2]);
        }

        [Fact]
        public void Query_ChangesLinePrice()
        {
            string sNo = NewNo();
            long lID = AddOrder(sNo).omodel.HInterID;
            Xs_SeOrderBillQuery f = new Xs_SeOrderBillQuery();
            // Both timers are off, so only the explicit Load and query calls fill the grid.
            f.timer1.Enabled = false;
            f.timer2.Enabled = false;
            Reflect.Click(f, "Xs_SeOrderBillQuery_Load");
            Reflect.Get<TextBox>(f, "txtHBillNo").Text = sNo;
            Reflect.Call(f, "Sub_FastQuery");
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal(1, g.Rows.Count);
            // One header row, whose total is 1130 + 226 = 1356.
            Assert.Equal("总金额：1356", Reflect.Get<Label>(f, "lbljl").Text);
            // DisplayEntry fills the lines grid for this bill id; row 1 is the M002 line at price
            // 50.
            Reflect.Call(f, "DisplayEntry", lID);
            DataGridView gs = Reflect.Get<DataGridView>(f, "grdSub");
            Fixture.SelectRow(gs, 1);
            // The callback returns false for any form other than the price change dialog. In that
            // dialog it checks the shown material and old price, enters 60 and presses OK.
            List<string> texts = Dialogs.Answer(() => Reflect.Click(f, "xg_Click"), d =>
            {
                if (!(d is Xs_SeOrderBillChangePrice)) return false;
                Xs_SeOrderBillChangePrice p = (Xs_SeOrderBillChangePrice)d;
                Assert.Equal("M002|50", p.txtHMaterNumber.Text + "|" + p.txtHPrice.Text);
                p.txtHNewPrice.Text = "60";
                ((Button)p.Controls["cmdOK"]).PerformClick();
                return true;
            });
            Assert.Contains(texts, s => s.Contains("变更成功"));
            DataRow r = Fixture.Query("select HPrice,HMoney,HTaxMoney,HlineTotal from Xs_SeOrderBillSub where HInterID=" + lID + " and HEntryID=2").Rows[0];
            // New price 60 on 4 units gives 240, 13% tax 31.2 and line total 271.2, so money, tax
            // and total are recomputed, not only the price.
            Assert.Equal("60|240|31.2|271.2", string.Join("|", ClsPub.isDoule(r[0]), ClsPub.isDoule(r[1]), ClsPub.isDoule(r[2]), ClsPub.isDoule(r[3])));
        }

        [Fact]
        public void Report_ShowsDeliveredAgainstOrdered_AndDrillsToOrder()
        {
            string sNo = NewNo();
            long lID = AddOrder(sNo).omodel.HInterID;
            //发货 4（另有一张作废的发货 2 不计），出库 3
            string sErr = "";
            foreach (double dQty in new[] { 4.0, 2.0 })
            {
                ClsXs_SeOutStockBill o = new ClsXs_SeOutStockBill();
                o.omodel.HBillNo = NewNo(); o.omodel.HCusID = 1;
                o.DetailColl.Add(new ClsXs_SeOutStockBillSub { HMaterID = 1, HUnitID = 1, HQty = dQty, HSeOrderInterID = lID, HSeOrderEntryID = 1, HSeOrderBillNo = sNo });
                Assert.True(o.AddBill(ref sErr), sErr);
                if (dQty == 2.0) Assert.True(o.Cancelltion(o.omodel.HInterID, ref sErr), sErr);
            }
            Fixture.Query("insert into Kf_SellOutBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney,HSeOrderInterID,HSeOrderEntryID) values (" + (lID + 900000000L) + ",1,1,1,3,100,300," + lID + ",1)");
            Xs_SeOrderReport f = new Xs_SeOrderReport();
            Reflect.Get<Timer>(f, "timer2").Enabled = false;
            Reflect.Click(f, "Frm_EasyReport_Load");
            Xs_SeOrderReportDlg d = Reflect.Get<Xs_SeOrderReportDlg>(f, "oDlg");
            // The date and material ranges narrow the report to the seeded order date and M001.
            d.dtpHBDate.Value = new DateTime(2026, 12, 10);
            d.dtpHEDate.Value = new DateTime(2026, 12, 10);
            d.txtHBMaterID.Text = "M001";
            d.txtHEMaterID.Text = "M001";
            Reflect.Call(f, "Display");
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            DataRowView row = null;
            // Picks the grid row bound to this order by its hmainid.
            foreach (DataGridViewRow r in g.Rows)
                if (ClsPub.isLong(((DataRowView)r.DataBoundItem)["hmainid"]) == lID) row = (DataRowView)r.DataBoundItem;
            // Ordered 10 and delivered 4 leave 6 undelivered; 3 out leave 7 not yet out.
            Assert.Equal("10|4|6|3|7", string.Join("|", ClsPub.isDoule(row["订货数量"]), ClsPub.isDoule(row["发货数量"]), ClsPub.isDoule(row["未发货数量"]), ClsPub.isDoule(row["出库数量"]), ClsPub.isDoule(row["未出库数量"])));
            foreach (DataGridViewRow r in g.Rows)
                if (((DataRowView)r.DataBoundItem) == row) Fixture.SelectRow(g, r.Index);
            string sShown = "";
            // Double-clicking the selected row opens the order editor. The callback records the
            // bill number shown and closes the form only once that number is filled.
            Dialogs.Answer(() => Reflect.Call(g, "OnDoubleClick", EventArgs.Empty), o =>
            {
                if (!(o is Xs_SeOrderBill)) return false;
                sShown = Reflect.Get<TextBox>(o, "txtHBillNo").Text;
                if (sShown == "") return true;
                o.Close();
                return true;
            });
            Assert.Equal(sNo, sShown);
        }
    }
}
