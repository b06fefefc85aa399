/*
 * A report form that runs a stored procedure and shows its first result table in grdMain, with
 * column totals in grdSum. The designer starts timer1 enabled, so the first tick runs the query
 * without user action. The query button and the Enter key each only re-enable the timer, and the
 * tick handler turns it off before querying, so each request runs one query. Printing and preview
 * load a Grid++ template named after the form and fill its records from grdMain, adding the date
 * range and customer name as report fields.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DBUtility;
using Pub_Class;
using BLL;
using grproLib;
using SQLHelper;



namespace SelM
{
    public partial class Xs_ShouldIncomeEntryReport : Form
    {
        public Xs_ShouldIncomeEntryReport()
        {
            InitializeComponent();
        }

        #region "变量设置"
        public string ModName = "";
        public string ModCaption = "应收账款余额明细";
        /// <summary>
        /// Totals helper; Load hands it grdMain and grdSum, and Total relies on that wiring.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();


        #endregion

        #region "窗体权限"

        /// <summary>
        /// Formats grdMain by the form's Name; it runs at load and again before every query.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(this.grdMain, this.Name); //格式化表格            
        }
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        #endregion

        #region "关闭、查询"

        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only re-enables the timer, so the query runs on the next tick after this handler
        /// returns.
        /// </summary>
        private void cx_Click(object sender, System.EventArgs e)
        {
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// ModCaption becomes both the window title and the caption label's text.
        /// </summary>
        private void SetFormCaption()
        {


            this.Text = ModCaption;

            lblCaption.Text = this.Text;

            initGrid();
            initHeadCaption();

        }
        private void Frm_EasyReport_Load(object sender, System.EventArgs e)
        {
            //重设窗体标题
            SetFormCaption();

            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off first so one enable yields one query; left on, the timer would rerun the
            // query every interval.
            this.timer1.Enabled = false;
            if (Fun_AllowQuery() == true)
            {
                initGrid();
                DBUtility.Xt_Wait oPublicWait = new DBUtility.Xt_Wait();
                oPublicWait.Show();
                Application.DoEvents();  //防止进程未完全停止就显示等待窗口

                Display();

                Application.DoEvents(); //防止进程未完全停止就关闭等待窗口

                oPublicWait.Close();
                oPublicWait.Dispose();
            }
        }

        private void Xs_ShouldIncomeEntryReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; KeyPreview is set, so Enter pressed in any child control
            // reaches this handler.
            if (e.KeyValue == 13)
            {
                this.timer1.Enabled = true;
            }
        }

        #endregion

        #region "显示列所设置"
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        #endregion
        #region "打印处理"

        private void dy_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            this.Report.Print(true);
        }

        private void view_Click(object sender, System.EventArgs e)
        {
            Sub_SetReport();
            this.Report.PrintPreview(true);
        }
        #endregion

        #region "初始化窗体元素显示值"

        private void initHeadCaption()
        {
        }
        #endregion

        #region "查询前，检查录入是否合法"
        private bool Fun_AllowQuery()
        {
            return true;
        }
        #endregion

        #region "显示资料"
        /// <summary>
        /// Builds the procedure's argument list as comma-joined text: fixed numbers, both picker
        /// dates quoted as short date strings, then the hidden customer, currency and employee ID
        /// boxes unquoted after ClsPub.isLong.
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();

            DataSet oExeDS;


            string sProcName;

            //组织存储过程参数
            string sParStr = "";
            sParStr += ",2011";
            sParStr += ",10";
            sParStr += ",'" + dtpHBDate.Value.ToShortDateString() + "'";
            sParStr += ",'" + dtpHEDate.Value.ToShortDateString() + "'";
            sParStr += ",3";
            sParStr += "," + ClsPub.isLong(txtHCusID.Text.Trim());
            sParStr += "," + ClsPub.isLong(txtHCurID.Text.Trim());
            sParStr += "," + ClsPub.isLong(txtHEmpID.Text.Trim());
            sParStr += ",1";
            // Every piece is prefixed with a comma, so this drops the first one: ",2011,10,..."
            // becomes "2011,10,...".
            if (sParStr.Trim().Length > 0)
            {
                sParStr = sParStr.Substring(1, sParStr.Length - 1);
            }

         //在数据库中执行存储过程计算报表数据
            sProcName = "exec h_p_YSYF_ShouldIncomeEntryReport " + sParStr;

         // A null result shows a message with ClsPub.sExeReturnInfo and leaves the grids as they
         // were.
         oExeDS = ((ClsSqlHelper)oCN).RunProcReturn(sProcName, "Gy_Czygl");

         if (oExeDS == null)
         {
             MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
             return;
         }

         grdMain.DataSource = oExeDS.Tables[0].DefaultView;
         string HJCols = "";
         // The helper's comma-separated column list, for example "a,b", splits into {"a","b"} to
         // mark the columns grdSum totals.
         HJCols = Gy_BaseFun.GetTotalCols(oExeDS);
         string[] oHJCols = HJCols.Split(Convert.ToChar(","));

         oSumGrid.BuildTotalCols(oHJCols);

         //格式化表格
         Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, "是", 0);
         Xt_BaseBillFun.GetGrid(this.grdMain, this.Name);

         // Runs last, after the grid has been bound and formatted.
         Total();
        }//end sub Display()

        void ReportBeforePostRecord()
        {
            //将自定义的值赋值到报表对应参数上
            //参数必须在报表中先进行定义
            this.Report.FieldByName("HBeginTime").AsString = this.dtpHBDate.Value.ToShortDateString();
            this.Report.FieldByName("HEndTime").AsString = this.dtpHEDate.Value.ToShortDateString();
            this.Report.FieldByName("HCusName").AsString = this.txtHCusName.Text;
        }

        void ReportFetchRecordByDataTable()
        {
            //用表格数据直接填充
            DataTable oDataTable = new DataTable();
            // The DataTable starts empty; the report's rows come from grdMain.
            Utility.FillRecordToReport(this.Report, this.grdMain, oDataTable, 0);
        }
        #endregion

        private void yc_Click(object sender, System.EventArgs e)
        {
            // The export uses the window title, ModCaption after load.
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {

        }

        private void grdPrint_SelChange(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void Total()
        {
            // Skips totalling when the result has no rows or no columns.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        //列拖动后，确保表格滚动条，以及列总计对齐....
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Column resizing also re-totals so grdSum stays lined up with grdMain.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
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
            Report = new grproLib.GridppReport();
            // A new report object is built on each print or preview, from AppPath/Report/ plus the
            // form Name plus ".grf", and both data events are attached to that new object.
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
