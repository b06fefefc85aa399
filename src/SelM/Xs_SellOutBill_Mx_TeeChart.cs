/*
 * A sales analysis report form that fetches rows through a stored procedure into grdMain, keeps
 * column totals in grdSum and prints through a grid report template. On first show timer2 opens
 * the filter dialog oDlg, and an OK result, the Query button or the Enter key enables timer1,
 * whose tick runs Display. Display reads oDlg's fields, binds the first returned table to grdMain
 * and refreshes the totals through oSumGrid. Print and preview build a new report from a template
 * file named after the form and fill it from grdMain rows when the report asks for records.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using SQLHelper;

namespace SelM
{
    public partial class Xs_SellOutBill_Mx_TeeChart : System.Windows.Forms.Form
    {

        /// <summary>
        /// Left null until Sub_SetReport creates it, and replaced on every print or preview.
        /// </summary>
        grproLib.GridppReport Report;
        public string ModName = "";
        public string ModCaption = "销售分析";
        /// <summary>
        /// Its two grids are assigned in the Load handler, and Total relies on that having
        /// happened.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton view;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        /// <summary>
        /// One dialog instance is reused, so its field values are still there on the next query and
        /// Display reads them after the dialog closes.
        /// </summary>
        public Xs_SellOutBill_Mx_TeeChartDlg oDlg = new Xs_SellOutBill_Mx_TeeChartDlg();
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Used as a one-shot trigger: enabling it defers the query to the next tick, and the tick
        /// disables it first so each trigger runs Display once.
        /// </summary>
        public Timer timer1;
        private ToolStripButton cx;
        public System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;



        public Xs_SellOutBill_Mx_TeeChart()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }

        private int Fun_GetCol(string sColName)
        {
            return Xt_BaseBillFun.Fun_GetCol(sColName, grdMain);
        }


        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            // Any other result leaves the grids unchanged.
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }

        }

        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            this.initHeadCaption();

        }
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            oSumGrid.ogrdMain = this.grdMain;

            oSumGrid.oGridsum =grdSum;
            
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling before the work stops the timer firing again while Display blocks.
            timer1.Enabled = false;
            if (Fun_AllowQuery() == true)
            {
                initGrid();
                Xt_Wait oDlg = new Xt_Wait();
                oDlg.Show();
                // DoEvents lets the wait window paint before the blocking query starts, and the
                // second call lets the UI catch up before the window closes.
                System.Windows.Forms.Application.DoEvents();
                Display();
                System.Windows.Forms.Application.DoEvents();
                oDlg.Close();
                oDlg.Dispose();
            }
        }

        private void Xs_SellOutDayReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; KeyPreview is set on the form, so this also catches Enter
            // pressed inside child controls.
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void dy_Click(object sender, EventArgs e)
        {
            // Sub_SetReport must run first because Report is only created there.
            Sub_SetReport();
            Report.Print(true);
        }
        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        #region 标题
        private void initHeadCaption()
        {
        }
        #endregion

        #region 系统模块

        private bool Fun_AllowQuery()
        {
            // Always true, so every timer1 tick runs the query.
            return true;
        }

        private void Display_TeeChart()
        {
        }
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            string SQL = "";
            DataSet ds = new DataSet();
            SQL = "";
            // Each argument is prefixed with a comma and the first comma is stripped below; for
            // example, year 2024 and materials A01 to A09 start the string as ",2024,'A01','A09'"
            // and it becomes "2024,'A01','A09'".
            SQL = SQL + "," + ClsPub.isLong(oDlg.cmbYear.Text).ToString();
            // Single quotes are doubled so the text stays inside its SQL string literal.
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHBMaterID.Text).Replace("'", "''") + "'";
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHEMaterID.Text).Replace("'", "''") + "'";
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHBCusID.Text).Replace("'", "''") + "'";
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHECusID.Text).Replace("'", "''") + "'";
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHBTypeID.Text).Replace("'", "''") + "'";
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHETypeID.Text).Replace("'", "''") + "'";
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHBRegionID.Text).Replace("'", "''") + "'";
            SQL = SQL + ",'" + ClsPub.isStrNull(oDlg.txtHERegionID.Text).Replace("'", "''") + "'";
            // Drops the leading comma added by the first argument.
            if (SQL.Trim().Length > 0)
                SQL = SQL.Substring(1, SQL.Length - 1);
            ds = oCN.RunProcReturn("exec h_p_Xs_SellOutBill_Mx " + SQL, "Gy_Czygl", ref  ClsPub.sExeReturnInfo);
            // On a null result the message includes ClsPub.sExeReturnInfo, filled by RunProcReturn
            // through the ref argument, and the grids keep their previous data.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
             grdMain.DataSource = ds.Tables[0].DefaultView;
             string sCols = "";
             // The column list comes back comma-separated and is split before being passed to the
             // summary helper.
             sCols = Gy_BaseFun.GetTotalCols(ds);
             string[] sCol = sCols.Split(Convert.ToChar(","));
             oSumGrid.BuildTotalCols(sCol);
             Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是");
             Xt_BaseBillFun.SetColNo(grdMain);
             Xt_BaseBillFun.GetGrid(grdMain, this.Name);
             // Totals are computed last, after the layout calls above have applied the saved grid
             // settings.
             this.Total();
              
        }

        private void ReportBeforePostRecord()
        { }
        private void ReportFetchRecordByDataTable()
        {
            //用表格数据直接填充
            DataTable oDataTable = new DataTable();
            // Fills the report from grdMain rows, passing the index of the column found by
            // Fun_GetCol for "合计".
            BLL.Utility.FillRecordToReport(Report, grdMain, oDataTable, Fun_GetCol("合计"));
        }

        //加载以窗体名命名的模板，挂上取数事件
        private void Sub_SetReport()
        {
            Report = new grproLib.GridppReport();
            // The template path is AppPath/Report/ plus the form's Name and ".grf", so renaming
            // the form requires renaming the template file.
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void yc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        #endregion

        private void timer2_Tick(object sender, EventArgs e)
        {
            // timer2 is enabled by the designer, so it opens the filter dialog once when the form
            // starts, and disabling it first keeps it from reopening.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
        private void Total()
        {
            // Skips totals while the grid is empty or has no columns, such as before the first
            // query.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Totals are recomputed whenever a main grid column is resized.
            this.Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of the main grid.
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }




    }

}
