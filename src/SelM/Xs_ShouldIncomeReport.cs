/*
 * Shows a receivables balance report in a grid with a totals row beneath it. On load it sets the
 * caption and links the summing helper to grdMain and grdSum. timer2 fires once at start to open
 * the query dialog. Confirming that dialog, pressing Enter or clicking Query enables timer1, whose
 * tick runs Display behind a wait window. Display turns the dialog's fields into a
 * stored-procedure call, binds the first result table and recomputes totals. Print, preview and
 * the detail button all read whatever grdMain currently shows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Pub_Class;
using grproLib;

namespace SelM
{
    public partial class Xs_ShouldIncomeReport : Form
    {
        public string ModName = "";
        public string ModCaption = "应收账款余额表";
        /// <summary>
        /// Linked to grdMain and grdSum in Load, before any query can run, so Total can rely on
        /// both being set.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        private GridppReport Report;
        private Xs_ShouldIncomeEntryReport oFrm;
        /// <summary>
        /// One dialog instance lives as long as the form, so its filter values persist between
        /// queries and are read later by Display and mx_Click.
        /// </summary>
        private Xs_ShouldIncomeReportDlg oDlg = new Xs_ShouldIncomeReportDlg();
        public Xs_ShouldIncomeReport()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }
        /// <summary>
        /// Resolves a column name to its index in grdMain; mx_Click reads cells by name through
        /// this.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            int iReturn = 0;
            iReturn = DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
            return iReturn;
        }
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The query itself is not run here: accepting the dialog (IsOk == 1) only enables timer1,
        /// and the query runs on its next tick.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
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
            initHeadCaption();
        }
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }
        /// <summary>
        /// Disabling first makes each enable produce exactly one query. DoEvents lets the wait
        /// window paint before the blocking Display call and clears pending messages before it
        /// closes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (Fun_AllowQuery() == true)
            {
                initGrid();
                DBUtility.Xt_Wait frm = new DBUtility.Xt_Wait();
                frm.Show();
                Application.DoEvents();
                Display();
                Application.DoEvents();
                frm.Close();
                frm.Dispose();
            }

        }
        private void Xs_ShouldIncomeReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. KeyPreview is set on the form, so Enter pressed in any child
            // control re-runs the query.
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Sub_SetReport builds a new report object on every click, so Report is never null here.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.Print(true);
        }

        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }
        private void initHeadCaption()
        {

            // Gives the form's own hidden date pickers a 30-day range ending today.
            dtpHBDate.Value = System.DateTime.Today.AddDays(-30);
            dtpHEDate.Value = System.DateTime.Today;
        }
        private bool Fun_AllowQuery()
        {
            bool isCheck = true;
            return isCheck;
        }
        /// <summary>
        /// Reads the dialog's current values, so it must run after the dialog has been accepted at
        /// least once.
        /// </summary>
        private void Display()
        {
           
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            DataSet ds;
            string HeadParam;
             // Every argument gets a leading comma. Text values are wrapped in single quotes with
             // embedded quotes doubled, so each stays one string literal.
             HeadParam = "";

			HeadParam = HeadParam + ",2011";
 
			HeadParam = HeadParam + ",10";
 
			HeadParam = HeadParam + "," + "'" + oDlg.dtpHBDate.Value.ToShortDateString() + "'";
 
			HeadParam = HeadParam + "," + "'" + oDlg.dtpHEDate.Value.ToShortDateString() + "'";
 
			HeadParam = HeadParam + "," + "'" + oDlg.txtHBCusID.Text.Trim().Replace("'", "''") + "'";
 
			HeadParam = HeadParam + "," + "'" + oDlg.txtHECusID.Text.Trim().Replace("'", "''") + "'";

			HeadParam = HeadParam + "," + "'" + oDlg.txtHBEmpID.Text.Trim().Replace("'", "''") + "'";
 
			HeadParam = HeadParam + "," + "'" + oDlg.txtHEEmpID.Text.Trim().Replace("'", "''") + "'";

			HeadParam = HeadParam + "," + "'" + oDlg.txtHBCurID.Text.Trim().Replace("'", "''") + "'";
 
			HeadParam = HeadParam + "," + "'" + oDlg.txtHECurID.Text.Trim().Replace("'", "''") + "'";
 
			HeadParam = HeadParam + ",3";
 
   			HeadParam = HeadParam + ",1";
 
   			// Check boxes go through ClsPub.BoolToString unquoted; the summary type text is quoted
   			// like the other strings.
   			HeadParam = HeadParam + "," + ClsPub.BoolToString(oDlg.chkHSumFlag.Checked) + "";

			HeadParam = HeadParam + "," + "'" + oDlg.cmbHSumType.Text.Trim().Replace("'", "''") + "'";
 
   			HeadParam = HeadParam + "," + ClsPub.BoolToString(oDlg.chkShow.Checked) + "";


            if (HeadParam.Trim().Length > 0)
            {
               // Drops the leading comma, for example ",2011,10" becomes "2011,10".
               HeadParam = HeadParam.Substring(1, HeadParam.Length - 1);
            }
            string CondParam;
 
			CondParam = "";

			CondParam = CondParam + ",2011";
 
			CondParam = CondParam + ",10";
 
			CondParam = CondParam + "," + "'" + dtpHBDate.Value.ToShortDateString() + "'";
 
			CondParam = CondParam + "," + "'" + dtpHEDate.Value.ToShortDateString() + "'";
 
			CondParam = CondParam + ",3";
 
   			CondParam = CondParam + ",1";

            if (CondParam.Trim().Length > 0)
            {
               CondParam = CondParam.Substring(1, CondParam.Length - 1);
            }
            
            // On a null result the message adds ClsPub.sExeReturnInfo and the method returns,
            // leaving the previous grid contents and totals unchanged.
            ds = oCN.RunProcReturn("exec h_p_Xs_ShouldIncomeReport " + HeadParam, "Gy_Czygl");
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = ds.Tables[0].DefaultView;
            string TotalCol = "";
            TotalCol = DBUtility.Gy_BaseFun.GetTotalCols(ds);
            // The helper returns the total column names as one comma-separated string; it is split
            // into an array for the sum grid.
            string[] Sum_Arr = TotalCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(Sum_Arr);
            // The form's stored layout is applied only after binding, because binding regenerates
            // the columns.
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
            DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);
            Total();
        }
        private void ReportBeforePostRecord()
        {
        }
        private void ReportFetchRecordByDataTable()
        {
            // The report's rows are taken from grdMain, so print and preview reflect the last
            // query.
            BLL.Utility.FillRecordToReport(Report, grdMain, new DataTable(), 0);
        }
        private void yc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Opens a detail report for the selected row; with no current row it does nothing.
        /// </summary>
        private void mx_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
                return;
            oFrm = new Xs_ShouldIncomeEntryReport();
            oFrm.txtHCusID.Text = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HCusID")].Value);
            oFrm.txtHCusName.Text = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("客户")].Value);
            oFrm.txtHCurID.Text = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HCurID")].Value);
            oFrm.txtHEmpID.Text = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HEmpID")].Value);

            // The date range comes from the query dialog, not from this form's hidden pickers.
            oFrm.dtpHBDate.Value = oDlg.dtpHBDate.Value;
            oFrm.dtpHEDate.Value = oDlg.dtpHEDate.Value;
            oFrm.ShowDialog();
        }

        /// <summary>
        /// Fires once after the form appears, so the dialog opens over the visible form.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            
        }
        private void Total()
        {
            // With no rows or no columns the sum grid is left as it is.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are recomputed after mouse-up and after a column width change.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// 设置报表：加载以窗体名命名的模板，挂上取数事件
        /// </summary>
        private void Sub_SetReport()
        {
            // Template path example: AppPath + "/Report/Xs_ShouldIncomeReport.grf". Both handlers
            // are attached to this new instance only.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
