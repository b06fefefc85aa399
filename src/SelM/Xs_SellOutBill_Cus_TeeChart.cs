/*
 * Runs a customer sales query and shows it in a grid with a totals row beneath it. A dialog
 * collects the year, ranges of material, customer, type and region codes, a level and a summary
 * flag. Those values become the arguments of a stored procedure, whose first result table fills
 * grdMain, and oSumGrid sums selected columns into grdSum. Control passes through timers: timer2
 * shows the dialog once, and either accepting it or pressing Enter enables timer1, whose tick runs
 * Display behind a wait window. Print and preview load a GridppReport template named after the
 * form and fill it from grdMain.
 */
using System;
using System.Data;
using System.Windows.Forms;
using grproLib;

using Pub_Class;
using System.Data.SqlClient;
using SQLHelper;
using DAL;
using Model;
using DBUtility;
namespace SelM
{
    public partial class Xs_SellOutBill_Cus_TeeChart : Form
    {
        public Xs_SellOutBill_Cus_TeeChart()
        {
            InitializeComponent();
        }

        #region 字段
        public string ModName = "";
        public string ModCaption = "销售分析";
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// One dialog instance lives as long as the form, so its field values stay between queries
        /// and are read directly by Display and mx_Click.
        /// </summary>
        public Xs_SellOutBill_Cus_TeeChartDlg oDlg = new Xs_SellOutBill_Cus_TeeChartDlg();
        #endregion

        #region GRID函数
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(grdMain , this.Name);
        }
        private int Fun_GetCol(string sColName)
        {
            return Xt_BaseBillFun.Fun_GetCol(sColName, grdMain);
        }
        #endregion

        #region 界面初始化函数
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            // An accepted dialog only arms timer1. The query itself runs on the next tick, not
            // inside this click handler.
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
        private void SetFormCaption()
        {
            this.Text = this.ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
        }
        #endregion

        #region 事件
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            // Total works through these two references, so they must be set before any query
            // result is totalled.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each tick run only once. The timer starts again only when the
            // dialog is accepted or Enter is pressed.
            timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                initGrid();
                Xt_Wait oWait = new Xt_Wait();
                oWait.Show();
                // DoEvents lets the wait window paint before Display blocks the UI thread while it
                // queries.
                Application.DoEvents();
                Display();
                Application.DoEvents();
                oWait.Close();
                oWait.Dispose();
            }
        }
        private void Xs_SellOutDayReport_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter. The form has KeyPreview set, so Enter pressed in child
            // controls reaches here too.
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }
        #endregion

        #region 表格菜单
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 别用函数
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
        #endregion

        #region 自定义函数---------------------------------------------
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

        private void Display()
        {
            ClsCN oCn = new ClsCN();
            System.Data.DataSet oDataSet = new DataSet();
            string strFilter = "";
            // Builds the argument list in the procedure's parameter order, with a comma before
            // every value. Numbers go through isLong, and text is quoted with any embedded single
            // quote doubled. For example, year 2023 and a start material code of M'1 give
            // ",2023,'M''1'".
            strFilter = strFilter + "," + ClsPub.isLong(oDlg.cmbYear.Text).ToString();
            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHBMaterID.Text).Replace("'", "''") + "'";
            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHEMaterID.Text).Replace("'", "''") + "'";

            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHBCusID.Text).Replace("'", "''") + "'";
            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHECusID.Text).Replace("'", "''") + "'";

            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHBTypeID.Text).Replace("'", "''") + "'";
            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHETypeID.Text).Replace("'", "''") + "'";
            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHBRegionID.Text).Replace("'", "''") + "'";
            strFilter = strFilter + ",'" + ClsPub.isStrNull(oDlg.txtHERegionID.Text).Replace("'", "''") + "'";
            strFilter = strFilter + "," +ClsPub.isLong(oDlg.cmbHLevel.Text);
            strFilter = strFilter + "," + ClsPub.BoolToString(oDlg.chkHSumFlag.Checked) + "";
            // Drops the leading comma, so the list starts 2023,'M''1',... .
            if (strFilter.Trim().Length > 0)
            {
                strFilter = strFilter.Substring(1, strFilter.Length - 1);
            }
            // The procedure name and the filter are sent as one exec string. A null DataSet means
            // the call failed, and sExeReturnInfo, filled by ref, is shown to the user.
            oDataSet = oCn.RunProcReturn("exec h_p_Xs_SellOutBill_Cus " + strFilter, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            if (oDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            this.grdMain.DataSource = oDataSet.Tables[0].DefaultView;

            string ColsTotal = "";
            ColsTotal = Gy_BaseFun.GetTotalCols(oDataSet);
            // The comma-separated result of GetTotalCols is split into entries that tell oSumGrid
            // which columns to sum.
            string[] Totals = ColsTotal.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(Totals);

                // After binding, the saved layout for this form's Name is reapplied and rows are
                // numbered, so column widths survive each new query.
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
                Xt_BaseBillFun.SetColNo(grdMain,true);
                Xt_BaseBillFun.GetGrid(grdMain , this.Name);

               
            

            Total();
        }
        private void ReportBeforePostRecord()
        {
        }

        private void ReportFetchRecordByDataTable()
        {
            //用表格数据直接填充
            DataTable oDataTable = new DataTable();
            // Report records are copied straight from grdMain. The index of the column headed 合计
            // is also passed to the fill routine.
            BLL.Utility.FillRecordToReport(Report, grdMain, oDataTable, Fun_GetCol("合计"));
        }

        //加载以窗体名命名的模板，挂上取数事件
        private void Sub_SetReport()
        {
            // A new report object is built on each print or preview. The template path joins
            // AppPath, /Report/ and the form's Name, so the .grf file must carry the form's name.
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        private void yc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabling first means the dialog opens only once, after the form has started.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
        private void Total()
        {
            // When the grid has no rows or columns, the totals grid is left unchanged, for example
            // before the first query has bound any data.
            if (grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A column width change or a finished cell click both refresh the totals through the
            // same guarded call.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain );
        }

        private void mx_Click(object sender, EventArgs e)
        {
            // Without a current row there is no customer code to pass on, so nothing opens.
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            Xs_SellOutBill_Mx_TeeChart frmMdi = new Xs_SellOutBill_Mx_TeeChart();
            frmMdi.oDlg.cmbYear.Text = this.oDlg.cmbYear.Text;
            // When the summary flag is checked, the dialog's own customer range is passed on.
            // Otherwise the current row's 客户代码 cell becomes both the start and the end of the
            // range, so the detail form covers that one customer.
            if (oDlg.chkHSumFlag.Checked)
            {
                frmMdi.oDlg.txtHBCusID.Text = this.oDlg.txtHBCusID.Text;
                frmMdi.oDlg.txtHECusID.Text = this.oDlg.txtHECusID.Text;
            }
            else
            {
                frmMdi.oDlg.txtHBCusID.Text = ClsPub.isStrNull(this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("客户代码")].Value);
                frmMdi.oDlg.txtHECusID.Text = ClsPub.isStrNull(this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("客户代码")].Value);
            }
            // Before Show, timer1 on the new form and on its dialog is switched off and timer2 is
            // switched on, which sets the handler that acts first on the detail form.
            frmMdi.oDlg.timer1.Enabled = false;
            frmMdi.timer1.Enabled = false;
            frmMdi.timer2.Enabled = true;
            frmMdi.Show();
        }
    }
}
