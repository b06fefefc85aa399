/*
 * End-to-end tests of the sales invoice forms. Each test opens a bill form the way the main window
 * does, fills the head and lines through private controls, saves, and checks both the dialog texts
 * and the rows written to the database. They cover pulling lines from a sales-out source bill,
 * checking, closing and reopening, preview, red invoices stored negative and opened from the list,
 * refusal of a missing customer or a duplicate number, and the special invoice's browsing,
 * copying, query totals and check refusal. Pump gives form timers time to run, and Dialogs answers
 * message boxes so that blocking clicks return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class InvoiceTests
    {
        public InvoiceTests() { SelM.Program.Init(); }

        //让窗体的定时器等消息跑到 bDone 成立
        private static void Pump(Func<bool> bDone)
        {
            // Runs the message loop in 10 ms steps for at most 300 rounds, about three seconds. It
            // returns even if the condition never becomes true.
            for (int i = 0; i < 300 && !bDone(); i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        //像主窗口那样打开单据窗体：启动定时器新增一张单据
        private static T OpenBill<T>(T f) where T : Form
        {
            f.Show();
            // Waiting until timer1 is disabled lets the startup tick finish before the new-bill
            // handler is clicked.
            Pump(() => !Reflect.Get<System.Windows.Forms.Timer>(f, "timer1").Enabled);
            Reflect.Click(f, "xz_Click");
            return f;
        }

        //表头：结算方式、币别、业务员（客户由 bCus 决定）
        private static void SetHead(Form f, bool bCus)
        {
            Fixture.SetRef(f, "txtHSSID", "现金", 1);
            Fixture.SetRef(f, "txtHCurID", "人民币", 1);
            Reflect.Get<TextBox>(f, "txtHExRate").Text = "1";
            Fixture.SetRef(f, "txtHEmpID", "张三", 1);
            if (bCus) Fixture.SetRef(f, "txtHCusID", "上海宏达机电", 1);
        }

        //手工录入一行：物料、单位、数量、单价，金额由窗体计算
        private static void SetLine(Form f, int i, long lMater, double dQty, double dPrice)
        {
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            while (g.RowCount <= i + 1) g.Rows.Add();
            g.Rows[i].Cells[2].Value = lMater.ToString();
            g.Rows[i].Cells[3].Value = "M00" + lMater;
            g.Rows[i].Cells[6].Value = "1";
            g.Rows[i].Cells[9].Value = dQty.ToString();
            g.Rows[i].Cells[10].Value = dPrice.ToString();
            // Calls the form's own RowCount with the row index, so the form computes the line from
            // the values just typed.
            Reflect.Call(f, "RowCount", i, 0);
        }

        private static string Save(Form f)
        {
            // All dialog texts are joined by newlines, so callers check the outcome with Contains.
            return string.Join("\n", Dialogs.Answer(() => Reflect.Click(f, "bc_Click")));
        }

        [Fact]
        public void InvoiceBill_PullsSellOutLines_SavesChecksPrintsAndRefusesEdit()
        {
            // The source bill id falls between 900000000 and 989999999 and changes from run to
            // run.
            long lOut = 900000000 + DateTime.Now.Ticks % 90000000;
            Fixture.Query("insert into Kf_SellOutBillMain values (" + lOut + ",'TCK" + lOut + "','2026-12-01',2026,12,2,1,1,1,'admin','')");
            // The two source lines are 10 × 120 = 1200 and 4 × 260 = 1040.
            Fixture.Query("insert into Kf_SellOutBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney) values (" + lOut + ",1,1,1,10,120,1200),(" + lOut + ",2,2,1,4,260,1040)");

            Xs_InvoiceBill f = OpenBill(new Xs_InvoiceBill());
            // Selecting every listed row whose hmainid is this source bill and answering OK pulls
            // both lines into the invoice.
            Dialogs.Answer(() => Reflect.Click(f, "cmdSourceBillNo_Click"), d =>
            {
                DataGridView g = (DataGridView)d.Controls[0];
                g.ClearSelection();
                foreach (DataGridViewRow r in g.Rows)
                    r.Selected = ClsPub.isLong(((DataRowView)r.DataBoundItem)["hmainid"]) == lOut;
                d.DialogResult = DialogResult.OK;
                return true;
            });
            // The customer comes from the source bill, so SetHead is told not to set it.
            Assert.Equal("广州恒通贸易", Reflect.Get<TextBox>(f, "txtHCusID").Text);
            SetHead(f, false);
            Assert.Contains("单据存盘完毕", Save(f));

            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            DataTable dt = Fixture.Query("select s.HQty, s.HMoney, s.HSourceBillType from Xs_InvoiceBillMain m join Xs_InvoiceBillSub s on s.HInterID=m.HInterID where m.HBillNo='" + sBillNo + "' order by s.HEntryID");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(1040.0, ClsPub.isDoule(dt.Rows[1]["HMoney"]));
            Assert.Equal("1205", dt.Rows[0]["HSourceBillType"].ToString());
            //源单的开票数量已满，不再出现在选单条件“实发数量>开票数量”下
            Assert.Empty(Fixture.Query("select * from h_v_Kf_SellOutBillList where hmainid=" + lOut + " and 实发数量>开票数量").Rows);

            Xs_InvoiceBillQuery q = new Xs_InvoiceBillQuery();
            q.Show();
            Pump(() => !Reflect.Get<System.Windows.Forms.Timer>(q, "timer1").Enabled);
            Reflect.Get<TextBox>(q, "txtHBillNo").Text = sBillNo;
            Reflect.Click(q, "btnOK_Click");
            // The query sums the bill: 1200 + 1040 = 2240.
            Assert.Equal(2240.0, ClsPub.isDoule(Reflect.Get<DataGridView>(q, "grdMain").Rows[0].Cells["单据金额"].Value));
            q.Close();

            Dialogs.Answer(() => Reflect.Click(f, "sh_Click"));
            Assert.Equal(ClsPub.CurUserName, Reflect.Get<Label>(f, "txtHChecker").Text);
            // After checking, editing is refused with a message; closing and then reopening sets
            // and clears the closer label.
            Assert.Contains("已经被审核", string.Join("\n", Dialogs.Answer(() => Reflect.Click(f, "xg_Click"))));
            Dialogs.Answer(() => Reflect.Click(f, "gb_Click"));
            Assert.Equal(ClsPub.CurUserName, Reflect.Get<Label>(f, "txtHCloseMan").Text);
            Dialogs.Answer(() => Reflect.Click(f, "hf_Click"));
            Assert.Equal("", Reflect.Get<Label>(f, "txtHCloseMan").Text);

            // bChosen makes only the first template dialog receive OK; any later one returns false
            // and is closed by Dialogs.
            bool bChosen = false;
            Dialogs.Answer(() => Reflect.Click(f, "yl_Click"), d =>
            {
                if (!(d is BLL.Gy_OpenTmp) || bChosen) return false;
                bChosen = true;
                ((Button)d.Controls["cmdOK"]).PerformClick();
                return true;
            });
            // The preview text is written beside the template under the application path.
            string sOut = File.ReadAllText(ClsPub.AppPath + "/Report/1404/销售发票.grf.preview.txt");
            Assert.Contains(sBillNo, sOut);
            Assert.Contains("闸阀", sOut);
            f.Close();
        }
        [Fact]
        public void RedInvoice_IsStoredNegative_ListShowsItAndOpensItPositive_ListVoids()
        {
            Xs_InvoiceBill f = OpenBill(new Xs_InvoiceBill());
            // Switching to red asks for confirmation, and Dialogs answers it with OK.
            Dialogs.Answer(() => Reflect.Click(f, "redblue_Click"));       //确认更换为红字
            Assert.True(Reflect.Get<ToolStripButton>(f, "redblue").Checked);
            SetHead(f, true);
            SetLine(f, 0, 1, 2, 120);
            Reflect.Get<DataGridView>(f, "grdMain").Rows[0].Cells[Xs_InvoiceBill.HTaxMoneyCol].Value = "40.8";   //税额、价税合计手工录入
            Reflect.Get<DataGridView>(f, "grdMain").Rows[0].Cells[Xs_InvoiceBill.HlineTotalCol].Value = "280.8";
            SetLine(f, 1, 3, 10, 15);
            Assert.Contains("单据存盘完毕", Save(f));
            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            f.Close();
            DataTable dt = Fixture.Query("select m.HRedBlueFlag, sum(s.HQty) q, sum(s.HMoney) a, sum(s.HTaxMoney) x, sum(s.HlineTotal) t from Xs_InvoiceBillMain m join Xs_InvoiceBillSub s on s.HInterID=m.HInterID where m.HBillNo='" + sBillNo + "' group by m.HInterID");
            Assert.True(Convert.ToBoolean(dt.Rows[0]["HRedBlueFlag"]));
            // Stored sums are the negated form values: quantity 2 + 10 = 12, amount 2 × 120 + 10 ×
            // 15 = 390. Tax and total match the first line's typed values.
            Assert.Equal(-12.0, ClsPub.isDoule(dt.Rows[0]["q"]));
            Assert.Equal(-390.0, ClsPub.isDoule(dt.Rows[0]["a"]));
            Assert.Equal("-40.8|-280.8", ClsPub.isDoule(dt.Rows[0]["x"]) + "|" + ClsPub.isDoule(dt.Rows[0]["t"]));

            Xs_InvoiceBillList l = new Xs_InvoiceBillList();
            l.sDlgWhere = " and 单据号='" + sBillNo + "'";
            l.Show();
            DataGridView g = Reflect.Get<DataGridView>(l, "grdMain");
            // The list fills its grid after showing, so the test waits for both lines to appear.
            Pump(() => g.RowCount >= 2);
            Assert.Equal(2, g.RowCount);
            // The list shows the red line negative: -(2 × 120) = -240.
            Assert.Equal(-240.0, ClsPub.isDoule(g.Rows[0].Cells["金额"].Value));

            //打开单据：红字发票在窗体上显示为正数
            string sLine = null;
            // The bill opens modally from the list. While its timer is still enabled, the callback
            // returns true to keep it open. It then reads row 0 and returns false so that Dialogs
            // closes it.
            Dialogs.Answer(() => Reflect.Click(l, "dj_Click"), d =>
            {
                if (!(d is Xs_InvoiceBill)) return false;
                if (Reflect.Get<System.Windows.Forms.Timer>(d, "timer1").Enabled) return true;
                DataGridViewRow r = Reflect.Get<DataGridView>(d, "grdMain").Rows[0];
                sLine = r.Cells[9].Value + "|" + r.Cells[Xs_InvoiceBill.HTaxMoneyCol].Value + "|" + r.Cells[Xs_InvoiceBill.HlineTotalCol].Value;
                return false;
            });
            Assert.Equal("2|40.8|280.8", sLine);

            // Voiding from the list records the current user as the deleter.
            Dialogs.Answer(() => Reflect.Click(l, "作废ToolStripMenuItem_Click"));
            Assert.Equal(ClsPub.CurUserName, Fixture.Query("select HDeleteMan from Xs_InvoiceBillMain where HBillNo='" + sBillNo + "'").Rows[0][0]);
            l.Close();
        }

        [Fact]
        public void InvoiceBill_RefusesMissingCustomerAndDuplicateBillNo()
        {
            Xs_InvoiceBill f = OpenBill(new Xs_InvoiceBill());
            SetHead(f, false);
            SetLine(f, 0, 1, 1, 120);
            Assert.Contains("客户没有选择", Save(f));
            Fixture.SetRef(f, "txtHCusID", "上海宏达机电", 1);
            string sUsed = "TDUP" + DateTime.Now.Ticks;
            // A bare main row holding the number makes that number already taken for the form.
            Fixture.Query("insert into Xs_InvoiceBillMain (HBillNo,HDate) values ('" + sUsed + "','2026-12-01')");
            Reflect.Get<TextBox>(f, "txtHBillNo").Text = sUsed;
            Assert.Contains("单据号重复", Save(f));
            Reflect.Get<TextBox>(f, "txtHBillNo").Text = sUsed + "B";
            Assert.Contains("单据存盘完毕", Save(f));
            // Deleting the saved bill removes its main row.
            Dialogs.Answer(() => Reflect.Click(f, "sc_Click"));
            Assert.Empty(Fixture.Query("select * from Xs_InvoiceBillMain where HBillNo='" + sUsed + "B'").Rows);
            f.Close();
        }
        [Fact]
        public void InvoiceSpecBill_SavesAndBrowses_QueryTotalsAndRefusesCheckingWrittenOff()
        {
            Xs_InvoiceSpecBill f = OpenBill(new Xs_InvoiceSpecBill());
            SetHead(f, true);
            SetLine(f, 0, 2, 3, 260);
            SetLine(f, 1, 4, 5, 88);
            Assert.Contains("单据存盘完毕", Save(f));
            string sBillNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            // Stepping with sz_Click and then mz_Click ends back on the bill just saved, with its
            // head and lines reloaded into the form.
            Reflect.Click(f, "sz_Click");
            Reflect.Click(f, "mz_Click");
            Assert.Equal(sBillNo, Reflect.Get<TextBox>(f, "txtHBillNo").Text);
            Assert.Equal("上海宏达机电", Reflect.Get<TextBox>(f, "txtHCusID").Text);
            DataGridView g = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal("法兰组件", g.Rows[1].Cells[4].Value);
            // Cell 11 holds the line amount: 5 × 88 = 440.
            Assert.Equal(440.0, ClsPub.isDoule(g.Rows[1].Cells[11].Value));
            Reflect.Click(f, "fz_Click");                                    //复制为新单
            // The copy saves under a new number and carries both lines.
            Assert.Contains("单据存盘完毕", Save(f));
            Assert.Equal(2, Fixture.Query("select s.* from Xs_InvoiceSpecBillMain m join Xs_InvoiceSpecBillSub s on s.HInterID=m.HInterID where m.HBillNo='"
                + Reflect.Get<TextBox>(f, "txtHBillNo").Text + "'").Rows.Count);
            f.Close();

            Xs_InvoiceSpecBillList l = new Xs_InvoiceSpecBillList();
            l.sDlgWhere = " and 单据号='" + sBillNo + "'";
            l.Show();
            Pump(() => Reflect.Get<DataGridView>(l, "grdMain").RowCount >= 2);
            Assert.Equal(2, Reflect.Get<DataGridView>(l, "grdMain").RowCount);
            l.Close();

            Xs_InvoiceSpecBillQuery q = new Xs_InvoiceSpecBillQuery();
            q.Show();
            Pump(() => !Reflect.Get<System.Windows.Forms.Timer>(q, "timer1").Enabled);
            Reflect.Get<TextBox>(q, "txtHBillNo").Text = sBillNo;
            Reflect.Click(q, "btnOK_Click");
            g = Reflect.Get<DataGridView>(q, "grdMain");
            Assert.Equal(1, g.RowCount);
            // 3 × 260 + 5 × 88 = 780 + 440 = 1220.
            Assert.Equal(1220.0, ClsPub.isDoule(g.Rows[0].Cells["单据金额"].Value));

            // Setting HCheckStatus to 1 makes checking from the query refused as already written
            // off. Resetting it to 0 lets the check go through.
            Fixture.Query("update Xs_InvoiceSpecBillMain set HCheckStatus=1 where HBillNo='" + sBillNo + "'");
            Assert.Contains("已经核销", string.Join("\n", Dialogs.Answer(() => Reflect.Click(q, "sh_Click_1"))));
            Fixture.Query("update Xs_InvoiceSpecBillMain set HCheckStatus=0 where HBillNo='" + sBillNo + "'");
            Dialogs.Answer(() => Reflect.Click(q, "sh_Click_1"));
            Assert.Equal(ClsPub.CurUserName, Fixture.Query("select HChecker from Xs_InvoiceSpecBillMain where HBillNo='" + sBillNo + "'").Rows[0][0]);
            q.Close();
        }
    }
}
