/*
 * A generic bill-list window over one database view: it queries the view, shows the rows in a
 * read-only grid with a sum row, and counts the records. Construction builds the toolbar and both
 * grids. On its first tick, timer2 opens the condition dialog, or, when the caller has filled
 * sDlgWhere, starts timer1, whose tick formats the grid and runs Display. The dialog's SQL and
 * sDlgWhere are alternatives, and a confirmed dialog clears sDlgWhere.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using Pub_Class;

namespace DBUtility
{
    /// <summary>
    /// 其他模块（客户关系、生产、仓库）单据列表的共用窗体：显示视图 ViewName 的单据行并合计。
    /// 调用方设了 sDlgWhere 时按它直接显示，否则由 timer2 打开过滤框
    /// </summary>
    public class Xt_BaseBillList : Form
    {
        private readonly string ViewName;
        public string sDlgWhere = "";
        public frmBillQueryCondition_New frmCondition = new frmBillQueryCondition_New();
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        private IContainer components = new Container();
        public Timer timer1;
        public Timer timer2;
        private ToolStrip Tool = new ToolStrip();
        private DataGridView grdMain = new DataGridView();
        private DataGridView grdSum = new DataGridView();
        private Label lbljl = new Label();

        public Xt_BaseBillList(string sViewName, string sCaption)
        {
            ViewName = sViewName;
            // The class name is the window key for saved column layouts, so each derived list
            // keeps its own.
            Name = GetType().Name;
            Text = sCaption;
            Width = 900;
            Height = 560;
            timer1 = new Timer(components);
            timer1.Tick += timer1_Tick;
            timer2 = new Timer(components);
            timer2.Tick += timer2_Tick;
            // The tick fires only once the message loop runs, which leaves room to set sDlgWhere
            // after construction.
            timer2.Enabled = true;
            Tool.Items.Add("查询", null, cx_Click);
            Tool.Items.Add("刷新", null, (s, e) => timer1.Enabled = true);
            Tool.Items.Add("退出", null, (s, e) => Close());
            grdMain.Dock = DockStyle.Fill;
            grdSum.Dock = DockStyle.Bottom;
            grdSum.Height = 22;
            grdSum.ScrollBars = ScrollBars.None;
            grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            lbljl.Dock = DockStyle.Bottom;
            // Docking is applied from the last-added control back: the toolbar takes the top, the
            // label the bottom, the sum grid sits above the label and the main grid fills the
            // rest.
            Controls.Add(grdMain);
            Controls.Add(grdSum);
            Controls.Add(lbljl);
            Controls.Add(Tool);
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Xt_BaseBillFun.initGridList(grdMain, Name);
            Display();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                cx_Click(sender, e);
            }
            else
            {
                timer1.Enabled = true;
            }
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // Tag is reset so that closing the dialog any way other than OK does not rerun the
            // query.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                // A confirmed dialog replaces any preset condition.
                sDlgWhere = "";
                timer1.Enabled = true;
            }
        }

        private void Display()
        {
            string sSqlWhere = "";
            string sqlStr;
            Xt_BaseBillFun.Sub_SQLWhere(ref sSqlWhere);
            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0)
                {
                    // With neither a preset condition nor dialog SQL, the grid is left as it was.
                    return;
                }
                sqlStr = frmCondition.SqlStr + sSqlWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // sDlgWhere is appended after "1=1", so it must begin with its own AND. Sorting by
                // bill number, then hsubid, keeps each bill's lines adjacent.
                sqlStr = "Select * from " + ViewName + " Where 1=1 " + sSqlWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            DataSet oDs = new ClsCN().RunProcReturn(sqlStr, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = oDs.Tables[0].DefaultView;
            // Total columns are picked from each result's data types, so they follow the view's
            // columns.
            oSumGrid.BuildTotalCols(Gy_BaseFun.GetTotalCols(oDs).Split(','));
            Xt_BaseBillFun.DisplayGrid(grdMain, Name, frmCondition.cmbHComplete.Text, ClsPub.isInt(frmCondition.txtFrozenCol.Text));
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
            // The sum row is built only when rows exist.
            if (grdMain.RowCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns both timers.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
