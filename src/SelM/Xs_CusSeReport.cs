/*
 * A report window that lets the user pick criteria in a dialog, runs a stored procedure with them,
 * shows the rows in grdMain and their totals in grdSum. timer2 is enabled at design time, so it
 * fires once after loading and opens the dialog. Confirming the dialog, or pressing Enter, enables
 * timer1, whose tick runs the query. Display binds the result, prepares the total columns and
 * applies the saved layout. Load must wire oSumGrid to both grids before any totals are computed.
 * Printing and preview load a report template and fill it from grdMain.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;

namespace SelM
{
    public partial class Xs_CusSeReport : Form
    {
        public string ModName = "";

        public string ModCaption = "客户销售统计表";
        /// <summary>
        /// Gets its grids in Frm_EasyReport_Load, and Total depends on that wiring.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();

        /// <summary>
        /// One dialog instance is kept for the form's lifetime, so its controls keep the last
        /// criteria, which Display reads directly.
        /// </summary>
        public Xs_CusSeReportDlg oDlg = new Xs_CusSeReportDlg();

        public Xs_CusSeReport()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            //--------------一条语句------------------
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }

        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            // The query is deferred to timer1's next tick instead of running inside this click
            // handler.
            if (oDlg.IsOk == 1)
                timer1.Enabled = true;
        }


        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
        }

        private void Frm_EasyReport_Load(object sender, System.EventArgs e)
        {
            SetFormCaption();
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so that each request runs exactly one query.
            timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                initGrid();
                DBUtility.Xt_Wait owaitFrm = new DBUtility.Xt_Wait();
                owaitFrm.Show();
                // Lets the wait form paint before Display blocks the UI thread.
                Application.DoEvents();
                Display();
                Application.DoEvents();
                owaitFrm.Close();
                owaitFrm.Dispose();
            }
        }

        private void Xs_CusSeReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key value 13 is Enter; KeyPreview on the form catches it whatever control has focus.
            if (e.KeyValue == 13) timer1.Enabled = true;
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
            Sub_SetReport();
            // Report stays null until Sub_SetReport runs, so it must be called first.
            Report.Print(true);
        }

        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        private void initHeadCaption()
        {
        }

        private bool Fun_AllowQuery()
        {
            return true;
        }

        private void Display()
        {
            SQLHelper.ClsCN oCom = new SQLHelper.ClsCN();
            string sWhere = "";
            // Arguments are positional and must follow the procedure's parameter order. Each piece
            // starts with a comma, and text values double their quotes, so O'Neil is sent as
            // 'O''Neil'.
            sWhere += ",'" + oDlg.dtpHBDate.Value.ToShortDateString() + "'";
            sWhere += ",'" + oDlg.dtpHEDate.Value.ToShortDateString() + "'";
            sWhere += ",'" + oDlg.txtHBMaterID.Text.Trim().Replace("'", "''") + "'";
            sWhere += ",'" + oDlg.txtHEMaterID.Text.Trim().Replace("'", "''") + "'";
            sWhere += ",'" + oDlg.txtHBCusID.Text.Trim().Replace("'", "''") + "'";
            sWhere += ",'" + oDlg.txtHECusID.Text.Trim().Replace("'", "''") + "'";
            sWhere += ",3";
            sWhere += "," + Pub_Class.ClsPub.BoolToString(oDlg.chkHSumFlag.Checked) + "";
            sWhere += ",'" + oDlg.cmbHSumType.Text.Trim().Replace("'", "''") + "'";
            if (sWhere.Trim().Length > 0)
            {
                // Drops the leading comma, so ",'a',3" becomes "'a',3".
                sWhere = sWhere.Substring(1, sWhere.Length - 1);
            }

            DataSet dataSet = oCom.RunProcReturn("exec h_p_Xs_CusSeReport " + sWhere, "Gy_Czygl");
            if (dataSet == null)
            {
                // On a null result the grid keeps whatever it showed before.
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = dataSet.Tables[0].DefaultView;
            string sTotalCol = "";
            sTotalCol = Gy_BaseFun.GetTotalCols(dataSet);
            string[] sySum;
            // The total column names arrive as one comma-separated string.
            sySum = sTotalCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sySum);
            // Runs after DataSource is set, because grdMain's columns exist only once it is bound.
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
            Xt_BaseBillFun.GetGrid(grdMain, this.Name);
            // Totals are computed last, after the layout calls have run.
            this.Total();
        }

        private void ReportBeforePostRecord()
        {
        }

        private void ReportFetchRecordByDataTable()
        {
            // Fills the report from the rows currently in grdMain.
            BLL.Utility.FillRecordToReport(Report, grdMain, new DataTable(), 0);
        }

        private void yc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
                timer1.Enabled = true;
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {

        }

        private void Total()
        {
            // On an empty grid no totals are computed, so grdSum is left unchanged.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recomputes totals whenever the user releases the mouse over a cell.
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Recomputes totals whenever a grdMain column is resized.
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// 设置报表：加载以窗体名命名的模板，挂上取数事件
        /// </summary>
        private void Sub_SetReport()
        {
            // A new report is built on every print or preview. The template is found by the form's
            // Name, for example AppPath/Report/Xs_CusSeReport.grf.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
