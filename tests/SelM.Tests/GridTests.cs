/*
 * Exercises the bill and grid helpers of Xt_BaseBillFun and the sum classes. Covered are which
 * actions a bill's state permits, the accounting-period lookup, saving, hiding and resetting
 * column layouts, and the totals and row numbers of bill and list grids. Grids are placed on a
 * shown Form so their columns and rows exist as they do in the application. The layout and period
 * tests write rows to the database and delete them at the end.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class GridTests
    {
        public GridTests() { SelM.Program.Init(); }

        /// <summary>
        /// A minimal bill whose BaseMain returns a public model, so each case can set the bill's
        /// state directly.
        /// </summary>
        private class TestBill : ClsXt_BaseBill
        {
            public ClsXt_BaseBillMain omodel = new ClsXt_BaseBillMain();
            public TestBill() : base("0000", "none", null) { }
            public override ClsXt_BaseBillMain BaseMain => omodel;
        }

        /// <summary>
        /// Each row gives the action, the bill id, checker, closer, deleter, status and the
        /// expected message. An empty message means the action is allowed.
        /// </summary>
        [Theory]
        [InlineData("Edit", 1, "", "", "", 1, "")]
        [InlineData("Edit", 0, "", "", "", 1, "单据不存在")]
        [InlineData("Edit", 1, "", "", "", 2, "单据已审核")]
        [InlineData("Delete", 1, "", "admin", "", 1, "单据已关闭")]
        [InlineData("Check", 1, "", "", "admin", 1, "单据已作废")]
        [InlineData("Check", 1, "admin", "", "", 2, "单据已审核")]
        [InlineData("AbandonCheck", 1, "admin", "", "", 2, "")]
        [InlineData("AbandonCheck", 1, "", "", "", 1, "单据未审核")]
        [InlineData("Close", 1, "admin", "", "", 2, "")]
        [InlineData("Close", 1, "admin", "admin", "", 2, "单据已关闭")]
        [InlineData("Cancel", 1, "admin", "admin", "", 2, "")]
        [InlineData("Cancel", 1, "admin", "", "", 2, "单据未关闭")]
        [InlineData("Cancelltion", 1, "", "", "", 1, "")]
        [InlineData("Cancelltion", 1, "admin", "", "", 2, "单据已审核")]
        [InlineData("AbandonCancelltion", 1, "", "", "admin", 1, "")]
        [InlineData("AbandonCancelltion", 1, "", "", "", 1, "单据未作废")]
        public void Fun_AllowBill_FollowsBillState(string sAction, long lID, string sChecker, string sCloser, string sDeleter, int iStatus, string sExpected)
        {
            TestBill b = new TestBill();
            b.omodel.HInterID = lID;
            b.omodel.HChecker = sChecker;
            b.omodel.HCloseMan = sCloser;
            b.omodel.HDeleteMan = sDeleter;
            b.omodel.HBillStatus = iStatus;
            // The message is a ref parameter, so reflection writes it back into args[1]. That is
            // why the array is kept and read after Invoke.
            object[] args = { b, "x" };
            // The method is looked up by name as "Fun_Allow" + action + "Bill", so each action
            // string must match a helper name exactly.
            bool bOK = (bool)typeof(Xt_BaseBillFun).GetMethod("Fun_Allow" + sAction + "Bill").Invoke(null, args);
            // For example, Edit with id 0 returns false with 单据不存在. Edit with id 1, no checker,
            // closer or deleter and status 1 returns true with an empty message.
            Assert.Equal(sExpected == "", bOK);
            Assert.Equal(sExpected, args[1]);
        }

        [Fact]
        public void Fun_AllowYearPeriod_GivesOpenPeriod_RefusesClosedOrMissing()
        {
            int iYear = 0, iPeriod = 0;
            string sErr = "";
            // For the test date, the returned year and period equal the date's calendar year and
            // month.
            Assert.True(Xt_BaseBillFun.Fun_AllowYearPeriod(new DateTime(2026, 12, 10), ref iYear, ref iPeriod, ref sErr));
            Assert.Equal(2026, iYear);
            Assert.Equal(12, iPeriod);
            ClsCN oCN = new ClsCN();
            // The inserted row covers one month. A date inside it is refused as already closed
            // (已结账), and a date in the following month lies in no period.
            oCN.RunProcReturn("replace into Gy_Period values (2001,1,'2001-01-01','2001-01-31',1)", "t");
            try
            {
                Assert.False(Xt_BaseBillFun.Fun_AllowYearPeriod(new DateTime(2001, 1, 15), ref iYear, ref iPeriod, ref sErr));
                Assert.Contains("已结账", sErr);
                Assert.False(Xt_BaseBillFun.Fun_AllowYearPeriod(new DateTime(2001, 2, 15), ref iYear, ref iPeriod, ref sErr));
                Assert.Contains("不在任何会计期间", sErr);
            }
            finally
            {
                // Deleting in finally keeps the period row from reaching other tests when an
                // assertion fails.
                oCN.RunProcReturn("delete from Gy_Period where HYear=2001", "t");
            }
        }

        private static DataGridView NewGrid(Form f)
        {
            DataGridView grd = new DataGridView { Dock = DockStyle.Fill };
            f.Controls.Add(grd);
            return grd;
        }

        [Fact]
        public void Layout_SavedRestoredHiddenAndReset()
        {
            // A fresh key per run keeps layouts saved by earlier runs from applying.
            string sKey = "GridTest" + DateTime.Now.Ticks;
            using (Form f = new Form())
            {
                DataGridView g1 = NewGrid(f), g2 = NewGrid(f);
                f.Show();
                foreach (DataGridView g in new[] { g1, g2 })
                {
                    g.ColumnCount = 3;
                    for (int i = 0; i < 3; i++) g.Columns[i].HeaderText = "列" + i;
                }
                g1.Columns[0].Width = 50;
                g1.Columns[2].Width = 70;
                // Only g1's widths change. When g2 later shows 50, 100, 70, the values came from
                // storage; 100 is the width of the untouched column.
                Xt_BaseBillFun.SaveGrid(g1, sKey);
                //隐藏列设置：勾选“列1”
                Dialogs.Answer(() => new BLL.Gy_GridView_Hide { KeyItem = sKey, oGrd = g1 }.ShowDialog(), d =>
                {
                    CheckedListBox lst = (CheckedListBox)d.Controls["lstCol"];
                    lst.SetItemChecked(lst.Items.IndexOf("列1"), true);
                    ((Button)d.Controls["cmdOK"]).PerformClick();
                    return true;
                });
                ClsPub.HideGridView(g1, sKey, ClsPub.AppPath);
                Assert.False(g1.Columns[1].Visible);

                // g2's widths and visibility were never set, so both come from the saved layout.
                Xt_BaseBillFun.GetGrid(g2, sKey);
                Assert.Equal(new[] { 50, 100, 70 }, new[] { g2.Columns[0].Width, g2.Columns[1].Width, g2.Columns[2].Width });
                Assert.False(g2.Columns[1].Visible);

                // Resetting gives column 0 the default width back and clears the stored widths for
                // the key, which the count query checks.
                Xt_BaseBillFun.DefaultGridView(g2, sKey);
                Assert.Equal(100, g2.Columns[0].Width);
                DataSet ds = new ClsCN().RunProcReturn("select count(*) from Xt_GridLayout where HKeyItem='" + sKey + "' and HWidth is not null", "t");
                Assert.Equal(0L, ClsPub.isLong(ds.Tables[0].Rows[0][0]));
                new ClsCN().RunProcReturn("delete from Xt_GridLayout where HKeyItem='" + sKey + "'", "t");
            }
        }

        [Fact]
        public void BillGrid_TotalsRowNumbersAndInvertedAllowEdit()
        {
            using (Form f = new Form())
            {
                DataGridView grd = NewGrid(f), sum = NewGrid(f);
                f.Show();
                // NoCol 1 is the column that receives row numbers; row 10 shows 11.
                ClsGridViewSum o = new ClsGridViewSum { NoCol = 1, ogrdMain = grd, oGridsum = sum };
                grd.ColumnCount = 4;
                Xt_BaseBillFun.initGridFst(grd, "GridTestBill");
                Xt_BaseBillFun.initGridLast("2,3", "3", o);
                grd.Rows[0].Cells[3].Value = 2.5;
                grd.Rows[1].Cells[3].Value = "3";
                grd.CurrentCell = grd.Rows[1].Cells[2];
                // AddRow inserts at the current row, so the "3" moves from row 1 to row 2, and row
                // 1 then receives 4.
                Xt_BaseBillFun.AddRow(o);
                grd.Rows[1].Cells[3].Value = 4;
                Xt_BaseBillFun.SetSumGrid(o);
                Assert.Equal(11, grd.RowCount);
                Assert.Equal("3", grd.Rows[2].Cells[3].Value.ToString());
                Assert.Equal(11, ClsPub.isInt(grd.Rows[10].Cells[1].Value));
                // The total is 2.5 + "3" + 4 = 9.5, which mixes a double, a string and an int, and
                // it is written to the sum grid as text.
                Assert.Equal("9.5", sum.Rows[0].Cells[3].Value);
                Assert.Equal("合计", sum.Rows[0].Cells[0].Value);

                Assert.False(Xt_BaseBillFun.AllowEdit(true, o, 3));
                Assert.True(Xt_BaseBillFun.AllowEdit(true, o, 1));
                Assert.True(Xt_BaseBillFun.AllowEdit(false, o, 3));
            }
        }

        [Fact]
        public void ListGrid_CountsBillsAndTotalsByColumnName()
        {
            // Two lines belong to bill 1 and one to bill 2, so the bill count is 2 and the
            // quantity total is 2 + 3 + 4 = 9.
            DataTable t = new DataTable();
            t.Columns.Add("hmainid", typeof(long));
            t.Columns.Add("单据号");
            t.Columns.Add("hsubid", typeof(long));
            t.Columns.Add("数量", typeof(decimal));
            t.Rows.Add(1, "A1", 1, 2m);
            t.Rows.Add(1, "A1", 2, 3m);
            t.Rows.Add(2, "A2", 1, 4m);
            using (Form f = new Form())
            {
                DataGridView grd = NewGrid(f), sum = NewGrid(f);
                f.Show();
                ClsGridListSum o = new ClsGridListSum { ogrdMain = grd, oGridsum = sum };
                Xt_BaseBillFun.initGridList(grd, "GridTestList");
                grd.DataSource = t.DefaultView;
                // The trailing comma makes Split yield 数量 followed by an empty name.
                o.BuildTotalCols("数量,".Split(','));
                Xt_BaseBillFun.DisplayGrid(grd, "GridTestList", "否");
                long lCount = 0;
                // Main ids 1, 1, 2 give a count of 2, written back through the ref argument.
                Xt_BaseBillFun.GraphLine(grd, Xt_BaseBillFun.Fun_GetCol("HMAINID", grd), Xt_BaseBillFun.Fun_GetCol("hsubid", grd), "否", ref lCount);
                o.SetGridsum();
                o.Total();
                Assert.Equal(2L, lCount);
                Assert.False(grd.Columns["hmainid"].Visible);
                // The quantity total lands in column index 3 of the sum grid, the same index as in
                // the data.
                Assert.Equal("9", sum.Rows[0].Cells[3].Value);
            }
        }
    }
}
