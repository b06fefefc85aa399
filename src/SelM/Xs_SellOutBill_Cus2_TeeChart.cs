/*
 * Runs a sales query and shows the result in a grid with a totals row beneath it. After the form
 * loads, the enabled timer2 fires once and opens the filter dialog oDlg. When the dialog returns
 * IsOk == 1, timer1 is switched on, and its tick calls Display behind a wait window. Display
 * builds a positional argument list from the dialog's fields, runs a stored procedure, binds the
 * first table to grdMain and has oSumGrid total selected columns into grdSum. Print and preview
 * load a template named after the form and fill it from the grid, and the detail button opens a
 * second report form pre-filled from this one's filter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;

namespace SelM
{
    /// <summary>
    /// .NET 通用报表框架 
    /// </summary>
    public partial class Xs_SellOutBill_Cus2_TeeChart : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null until Sub_SetReport runs; each print or preview replaces it with a new report
        /// object.
        /// </summary>
        private grproLib.GridppReport Report;


        //　变量定义
        //模块名
        public string ModName = "";

        //模块标题
        public string ModCaption = "销售分析(金额)";

        /// <summary>
        /// Serves as a deferred, one-shot trigger for the query; it is public so another form can
        /// switch it off before showing this one.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton view;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Is usable only after Frm_EasyReport_Load attaches grdMain and grdSum; Total depends on
        /// that wiring.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        /// <summary>
        /// Holds the filter values that Display and mx_Click read, so it must be filled before the
        /// query runs.
        /// </summary>
        public Xs_SellOutBill_Cus2_TeeChartDlg oDlg = new Xs_SellOutBill_Cus2_TeeChartDlg();
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton mx;
        public Timer timer2;

        public Xs_SellOutBill_Cus2_TeeChart()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }


        /// <summary>
        /// Is called at setup and again before every query, so the grid is reset before new data is
        /// bound.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(this.grdMain,this.Name);
        }

        private int Fun_GetCol(string sColName)
        {
            return Xt_BaseBillFun.Fun_GetCol(sColName,this.grdMain);
        }
        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The dialog is modal, and only IsOk == 1 starts a query; the query runs on the next timer
        /// tick rather than directly.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {

            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
                this.timer1.Enabled = true;
        }

        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            //初始化表头说明
            initHeadCaption();
        }
        /// <summary>
        /// SetFormCaption runs before the sum grid is wired; nothing in it calls Total, so this
        /// order is safe.
        /// </summary>
        private void Frm_EasyReport_Load(object sender, System.EventArgs e)
        {
            SetFormCaption();
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        /// <summary>
        /// Turning the timer off first makes each enable produce exactly one query; otherwise the
        /// report would rerun on every interval.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {

            this.timer1.Enabled = false;

            if (!Fun_AllowQuery())
                return;
            initGrid();
            //创建并打开等待窗口
            Xt_Wait oWait = new Xt_Wait();
            // DoEvents lets the wait window paint before Display blocks the UI thread.
            oWait.Show();
            //强制处理掉windows消息，让其他控件显示
            System.Windows.Forms.Application.DoEvents();
            //显示报表
            this.Display();
            //强制处理掉windows消息，让其他控件显示
            System.Windows.Forms.Application.DoEvents();
            //关闭等待窗口
            oWait.Close();
            oWait.Dispose();
        }

        private void Xs_SellOutDayReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key 13 is Enter; with KeyPreview set, Enter from any control reruns the query using
            // the current dialog values without reopening the dialog.
            if (e.KeyValue == 13)
            {
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Column layouts are keyed by the form's Name, so renaming the form detaches its saved
        /// widths.
        /// </summary>
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Sub_SetReport must run first because it creates Report; calling Print on a null Report
        /// would throw.
        /// </summary>
        private void dy_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            Report.Print(true);
        }

        private void view_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }
        private void initHeadCaption()
        {
           

        }

        //是否允许查询
        private bool Fun_AllowQuery()
        {
            
            // Returns true in every case, so timer1_Tick never stops at this check.
            return true;
        }

        private void Display_TeeChart()
        {
            
        }
        //显示数据
        private void Display()
        {
            //数据库连接

            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            DataSet ds = new DataSet();

            //组织过程调用参数
            string sParameter = "";
            // Every piece is prefixed with a comma and the leading one is removed later; the order
            // must match the procedure's positional parameters.
            sParameter = sParameter + "," + Pub_Class.ClsPub.isLong(oDlg.cmbYear.Text);
            // Text values are wrapped in quotes with embedded single quotes doubled, so O'K
            // becomes 'O''K'.
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHBMaterID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHEMaterID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHBCusID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHECusID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHBTypeID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHETypeID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHBRegionID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + ",'" + Pub_Class.ClsPub.isStrNull(oDlg.txtHERegionID.Text).Replace("'", "''") + "'";
            sParameter = sParameter + "," + Pub_Class.ClsPub.isLong(oDlg.cmbHLevel.Text);
            // The flag is inserted unquoted, in whatever form BoolToString returns.
            sParameter = sParameter +","+ Pub_Class.ClsPub.BoolToString(oDlg.chkHSumFlag.Checked)+ "";
            // This test is always true because commas were appended, so Substring drops the first
            // comma: ",5,'A'" becomes "5,'A'".
            if (sParameter.Trim().Length > 0)
            {
                sParameter = sParameter.Substring(1, sParameter.Length - 1);
            }
            // Error text comes back through the shared ClsPub.sExeReturnInfo, which the null
            // branch below shows.
            ds=cn.RunProcReturn("exec h_p_Xs_SellOutBill_Cus2 " + sParameter , "Gy_Czygl", ref Pub_Class.ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                // The grid keeps its previous contents when no DataSet comes back.
                MessageBox.Show("没有返回任何结果,尝试再次查询！"+Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            // Only the first result table is shown; any further tables are ignored.
            grdMain.DataSource = ds.Tables[0].DefaultView;
            string scols = "";
            // The comma-separated list of columns to total is split and handed to the sum grid.
            scols = Gy_BaseFun.GetTotalCols(ds);
            string[] lscols = scols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(lscols);
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
            Xt_BaseBillFun.SetColNo(grdMain, true);
            Xt_BaseBillFun.GetGrid(grdMain, this.Name);
            // Totals are computed last, after the column display settings have been applied.
            Total();
        }


        //保存前调用
        private void ReportBeforePostRecord()
        {
            
        }

        private void ReportFetchRecordByDataTable()
        {
            //用表格数据直接填充
            DataTable oDataTable = new DataTable();
            // The "合计" column index is passed so the report fill can locate that column.
            BLL.Utility.FillRecordToReport(Report, grdMain, oDataTable, Fun_GetCol("合计"));
        }

        //加载以窗体名命名的模板，挂上取数事件
        private void Sub_SetReport()
        {
            // The template path is AppPath/Report/<form Name>.grf; FetchRecord supplies the data
            // when the report asks for records.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void yc_Click(object sender, System.EventArgs e)
        {
            // The export uses the window title, set from ModCaption.
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

       

        /// <summary>
        /// Runs once because it disables itself, so the filter dialog opens automatically only at
        /// startup.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
                this.timer1.Enabled = true;
        }

        private void Total()
        {
            // Skips totalling when the grid has no rows or no columns.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }            
        }

        /// <summary>
        /// Recomputes totals so grdSum keeps step with grdMain's column widths.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void mx_Click(object sender, EventArgs e)
        {
            // Without a selected row there is nothing to drill into.
            if (grdMain.CurrentRow == null) return;
            Xs_SellOutBill_Mx2_TeeChart oXs_SellOutBill_Mx2_TeeChart = new Xs_SellOutBill_Mx2_TeeChart();
            oXs_SellOutBill_Mx2_TeeChart.oDlg.cmbYear.Text = this.oDlg.cmbYear.Text;
            // In summary mode the whole customer range is passed on; otherwise the current row's
            // customer code becomes both the start and the end of the range.
            if (oDlg.chkHSumFlag.Checked == true)
            {
                oXs_SellOutBill_Mx2_TeeChart.oDlg.txtHBCusID.Text = this.oDlg.txtHBCusID.Text;
                oXs_SellOutBill_Mx2_TeeChart.oDlg.txtHECusID.Text = this.oDlg.txtHECusID.Text;
            }
            else
            {
                oXs_SellOutBill_Mx2_TeeChart.oDlg.txtHBCusID.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("客户代码")].Value);
                oXs_SellOutBill_Mx2_TeeChart.oDlg.txtHECusID.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("客户代码")].Value);
            }
            // The child form's timers are set before Show, so its dialog timer1 and query timer1
            // are off and only its timer2 is on when it appears.
            oXs_SellOutBill_Mx2_TeeChart.oDlg.timer1.Enabled = false;
            oXs_SellOutBill_Mx2_TeeChart.timer1.Enabled = false;
            oXs_SellOutBill_Mx2_TeeChart.timer2.Enabled = true;
            oXs_SellOutBill_Mx2_TeeChart.Show();
        }
    }
}
