/*
 * Shows a sales analysis report: a query dialog collects a year and from/to ranges for material,
 * customer, type and region, and a stored procedure returns rows that are bound to grdMain, with
 * totals shown in grdSum. timer2 is enabled at design time, so its first tick opens the dialog. A
 * confirmed dialog, the query button or the Enter key only enable timer1, and timer1's tick runs
 * the query. Column widths are saved or reset under the form's Name, and print or preview loads a
 * template named after the form and fills it from the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;


namespace SelM
{
    /// <summary>
    /// 销售分析报表

    /// </summary>
    public partial class Xs_SellOutBill_Mx2_TeeChart : global::System.Windows.Forms.Form
    {

        public Xs_SellOutBill_Mx2_TeeChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化报表网格

        /// </summary>
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }


        /// <summary>
        /// 根据列名，查询其列序号

        /// </summary>
        /// <param name="sColName">列名</param>
        /// <returns>返回序号</returns>
        private int Fun_GetCol(string sColName)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sColName, grdMain);
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            // The query is not run here. Enabling timer1 defers it to timer1_Tick, the same path
            // used by timer2 and the Enter key.
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 设置Form的Caption
        /// </summary>
        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            this.initGrid();
            this.initHeadCaption();
        }




        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();

            // Total and the grid event handlers depend on oSumGrid holding both grids, and they
            // are set here.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }



        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first, so each enable of timer1 runs the query once rather than on every
            // interval.
            timer1.Enabled = false;

            if (Fun_AllowQuery())
            {
                this.initGrid();
                DBUtility.Xt_Wait og = new DBUtility.Xt_Wait();
                og.Show();
                // DoEvents lets the wait window paint before Display blocks the UI thread.
                Application.DoEvents();
                Display();
                Application.DoEvents();
                og.Close();
                og.Dispose();
            }
        }

        private void Xs_SellOutDayReport_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter (key value 13) anywhere on the form reruns the query with
            // the dialog's current values.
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
        }

        private bool Fun_AllowQuery()
        {
            return true;
        }

        private void Display_TeeChart()
        {

        }

        #region  查询数据

        private void Display()
        {
            SQLHelper.ClsCN DBCnn = new SQLHelper.ClsCN();
            DataSet ods = new DataSet();

            string sid = "";
            // Arguments follow the procedure's parameter order, each prefixed by a comma. Text
            // values are quoted with embedded quotes doubled, so a material code A'1 becomes
            // 'A''1'.
            sid = sid + "," + ClsPub.isLong(oDlg.cmbYear.Text).ToString(); //0
            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHBMaterID.Text).Replace("'", "''") + "'"; //1
            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHEMaterID.Text).Replace("'", "''") + "'"; //2
            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHBCusID.Text).Replace("'", "''") + "'"; //3
            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHECusID.Text).Replace("'", "''") + "'"; //4

            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHBTypeID.Text).Replace("'", "''") + "'"; //5
            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHETypeID.Text).Replace("'", "''") + "'"; //6
            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHBRegionID.Text).Replace("'", "''") + "'"; //7
            sid = sid + ",'" + ClsPub.isStrNull(oDlg.txtHERegionID.Text).Replace("'", "''") + "'"; //8
            // The first append always adds a leading comma, so this strips it: ",0,'A',..."
            // becomes "0,'A',...".
            if (sid.Trim().Length > 0)
            {
                sid = sid.Substring(1, sid.Length - 1);
            }
            // On a null result the message shows ClsPub.sExeReturnInfo, which this call fills by
            // reference, and the grid keeps the state initGrid left it in.
            ods = DBCnn.RunProcReturn("exec h_p_Xs_SellOutBill_Mx2 " + sid, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            if (ods == null)
            {
                System.Windows.Forms.MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Only the first returned table is displayed.
            this.grdMain.DataSource = ods.Tables[0].DefaultView;

            string stotal = "";
            // GetTotalCols yields a comma-separated column list, which is split here to tell the
            // summary grid which columns to total.
            stotal = DBUtility.Gy_BaseFun.GetTotalCols(ods);
            string[] oin = stotal.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(oin);


            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
            DBUtility.Xt_BaseBillFun.SetColNo(grdMain, true);
            DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);
            Total();
        }

        /// <summary>
        /// 因是查询性质的数据报表,因此该方法将留空
        /// </summary>
        private void ReportBeforePostRecord()
        {
        }

        private void ReportFetchRecordByDataTable()
        {
            //用表格数据直接填充
            DataTable oDataTable = new DataTable();
            // Records come straight from grdMain. The index of the 合计 column from Fun_GetCol is
            // passed along with an empty DataTable.
            BLL.Utility.FillRecordToReport(Report, grdMain, oDataTable, Fun_GetCol("合计"));
        }

        /// <summary>
        /// 加载以窗体名命名的模板，挂上取数事件
        /// </summary>
        private void Sub_SetReport()
        {
            // A new report object is built on every print or preview, so the handlers below attach
            // only to it. The template path is AppPath/Report/ plus the form Name and .grf.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        private void yc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled on its first tick, so this opening of the dialog happens once.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }

        private void Total()
        {
            // Skipped when the grid has no rows or no columns, such as before the first query.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
              oSumGrid.SetGridsum();
              oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Re-totals after width changes and mouse releases so grdSum stays aligned with
            // grdMain.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

    }
}
