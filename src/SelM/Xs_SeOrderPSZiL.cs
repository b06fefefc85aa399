/*
 * Shows a read-only grid of rows from a stored procedure for the customer id in HCusID, with a
 * summary grid of column totals beneath it. Load sets the caption and hands both grids to the sum
 * helper. The timer, enabled at construction, runs Display on its first tick and then turns itself
 * off; pressing Enter turns it back on to query again. Print and preview build a fresh report from
 * a .grf file named after the form and fill it from grdMain, while column widths are saved and
 * restored under the form's Name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using Pub_Class;
   
namespace SelM
{
    public partial class Xs_SeOrderPSZiL : Form   
    {
        public Xs_SeOrderPSZiL()
        {
            InitializeComponent();
        }

        public string ModName = "";
        public string ModCaption = "评审资料齐全详情";
        /// <summary>
        /// Receives its two grids only in the Load handler, so Total must not run before Load.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();   

        private void initGrid()
        {
            // Grid layout settings are stored and looked up by the form's Name, so renaming the
            // form detaches it from saved layouts.
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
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
            oSumGrid.oGridsum = this.grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the tick run only once; without this, Display would
            // run again on every interval.
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void Xs_SeOrderPSZiL_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; KeyPreview lets the form receive it even while the grid has
            // focus.
            if (e.KeyValue.ToString() == "13")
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

        /// <summary>
        /// The caller must set this before the first tick, or the query runs with the default 0;
        /// the value is placed straight into the exec text.
        /// </summary>
        public long HCusID;
        private grproLib.GridppReport Report;

        private bool Fun_AllowQuery()
        {
           
            return true ;
        }

        private void Display()
        {
            SQLHelper.ClsCN oc = new SQLHelper.ClsCN();
            DataSet oDSMain = oc.RunProcReturn("exec h_p_Xs_SeOrderPSZiL " + HCusID, "Gy_Czygl");
            if (oDSMain == null)
            {
                // A null DataSet means the call failed; ClsPub.sExeReturnInfo is appended to show
                // the reason.
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = oDSMain.Tables[0].DefaultView;
            string sTotalCols = ""; 
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(oDSMain);
            // A list such as "Qty,Amount" gives two column names for the sum grid to total.
            string[] sTotalCol = sTotalCols.Split(Convert.ToChar(","));  
            oSumGrid.BuildTotalCols(sTotalCol);
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
            DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);
            Total();
        }

        private void ReportBeforePostRecord()
        {
             
        }

        private void ReportFetchRecordByDataTable()
        {
            // Records come from grdMain's rows; the new DataTable passed here is empty.
            BLL.Utility.FillRecordToReport(Report, grdMain, new DataTable(), 0);
        }

        private void Sub_SetReport()
        {
            // A new report object on each call keeps event handlers from piling up on an earlier
            // instance.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void yc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {

        }
          
        private void grdMain_DblClick(object sender, EventArgs e)
        {
          
        }

        private void Total()
        {
            // Skips totals when nothing has been loaded yet, such as before the first query.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total(); 
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Recomputes the summary row after a column is resized.
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

    }
}
