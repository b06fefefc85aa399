/*
 * Shows a report of how sales orders were carried out. When the form loads, it sets the captions,
 * the default dates and the grid layout, and connects the summary helper to both grids. timer2
 * fires once to open the query dialog; confirming it enables timer1, and timer1's tick calls
 * Display. Display runs a stored procedure, binds the result to grdMain, builds the totals row in
 * grdSum and applies the saved column layout. The toolbar exports, prints or previews through a
 * report template, saves or restores column widths, and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using grproLib;
using Pub_Class;
using DBUtility;
using SQLHelper;
using Model;
using BLL;
using DAL;


namespace SelM
{
    public partial class Xs_SeOrderReport : System.Windows.Forms.Form
    {
        public Xs_SeOrderReport()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(this.grdMain, this.Name);
        }

        private int Fun_GetCol(String sCol)
        {
          return  Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

       

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the query dialog modally. Only when IsOk is 1 is timer1 enabled to run the query,
        /// so cancelling leaves the current grid untouched.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            if (oDlg.IsOk ==1)
            {
                timer1.Enabled = true;
            }
        }
        //窗体加载时格式化栏目格式
        private void SetFormCaption()
        {
            this.Text = this.ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
        }

        /// <summary>
        /// Points the summary helper at grdMain and grdSum. BuildTotalCols and Total rely on these
        /// references.
        /// </summary>
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }

        /// <summary>
        /// Turning the timer off first means each enable gives exactly one query. The DoEvents
        /// calls let the wait window paint before Display blocks and refresh after it returns.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                this.initGrid();
                Xt_Wait owt = new Xt_Wait();
                owt.Show();
                System.Windows.Forms.Application.DoEvents();
                this.Display();
                System.Windows.Forms.Application.DoEvents();
                owt.Close();
                owt.Dispose();
            }
        }

        /// <summary>
        /// KeyValue 13 is Enter. Because KeyPreview is true, pressing Enter in any control re-runs
        /// the query with the dialog's current criteria.
        /// </summary>
        private void Xs_SeOrderReport_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }
        //事件，点击按钮enMrLk,恢复网格默认布局
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        //事件，点击按钮bcLk,保存当前网格行列布局
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Sub_SetReport builds a new report object on every click, so the template is reloaded
        /// each time.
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
        /// <summary>
        /// The default range runs from 30 days before today to today. These header pickers are
        /// hidden in the designer.
        /// </summary>
        private void initHeadCaption()
        {
            dtpHBDate.Value = System.DateTime.Today.AddDays(-30);
            dtpHEDate.Value = System.DateTime.Today;
        }

        //查询前检查
        private bool Fun_AllowQuery()
        {
            return true;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted SQL literal; for example,
        /// ab'c becomes ab''c.
        /// </summary>
        private static string Fun_SqlStr(string sValue)
        {
            return sValue.Replace("'", "''");
        }

        private void Display()
        {
           
            ClsCN oClsCn = new ClsCN();
            String[] oStr;
            DataSet oSet;
            String strTj = "";

            // Each argument is added with a leading comma. The dates use ToShortDateString, so
            // their text follows the current culture. The order is: begin and end date, then
            // begin/end pairs for material, customer, employee, currency, department and SStyID,
            // then the literal 3, giving 15 arguments in all.
            strTj = strTj + ",'" + oDlg.dtpHBDate.Value.ToShortDateString() + "'";
            strTj = strTj + ",'" + oDlg.dtpHEDate.Value.ToShortDateString() + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHBMaterID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHEMaterID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHBCusID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHECusID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHBEmpID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHEEmpID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHBCurID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHECurID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHBDeptID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHEDeptID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHBSStyID.Text.Trim()) + "'";
            strTj = strTj + ",'" + Fun_SqlStr(oDlg.txtHESStyID.Text.Trim()) + "'";
            strTj = strTj + ",3";
            // strTj always starts with a comma here, so this branch always runs. Substring(1)
            // removes that comma, turning ",'a','b',3" into "'a','b',3".
            if (strTj.Trim().Length > 0)
            {
                strTj = strTj.Substring(1, strTj.Length - 1);
            }




            
            String strTj1 = "";
            strTj1 = strTj1 + ",'" + this.dtpHBDate.Value.ToShortDateString() + "'";
            strTj1 = strTj1 + ",'" + this.dtpHEDate.Value.ToShortDateString() + "'";
            strTj1 = strTj1 + "," + ClsPub.isLong(this.txtHCusID.Tag) + "";
            strTj1 = strTj1 + ",3";
            if (strTj1.Trim().Length > 0)
            {
                strTj1 = strTj1.Substring(1, strTj1.Length - 1);
            }

            // A null DataSet shows ClsPub.sExeReturnInfo and returns without rebinding, so the
            // previous rows stay in the grid.
            oSet = oClsCn.RunProcReturn("exec h_p_Xs_SeOrderReport " + strTj, "Gy_Czygl");
            if (oSet == null)
            { MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo); return; }
            grdMain.DataSource = oSet.Tables[0].DefaultView;

            String strTotalCols = "";
            // GetTotalCols returns a comma-separated string. It is split into an array for
            // BuildTotalCols, then DisplayGrid and GetGrid apply the saved layout before Total
            // fills the summary grid.
            strTotalCols = Gy_BaseFun.GetTotalCols(oSet);
                oStr = strTotalCols.Split(Convert.ToChar(","));

                //横向总计显示
            
                oSumGrid.BuildTotalCols(oStr);
                Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, "是", 0);
                Xt_BaseBillFun.GetGrid(this.grdMain, this.Name);
             Total();
        }

        /// <summary>
        /// Clearing the customer text resets Tag to "0", so no earlier customer id is left behind.
        /// </summary>
        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            { txtHCusID.Tag = "0"; }
        }

        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByCus(this.txtHCusID);
        }

        private void ReportBeforePostRecord()
        {
        }

        /// <summary>
        /// FetchRecord handler that fills the report from grdMain through
        /// Utility.FillRecordToReport.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, new DataTable(), 0);
        }

        private void yc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
       

        /// <summary>
        /// timer2 is enabled in the designer, so this runs soon after the form opens. Disabling it
        /// first means the dialog opens automatically only once.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
         //显示单据
        private void Sub_ShowBill()
        {

            // Reads hmainid from the current row, finding the column with Fun_GetCol. If there is
            // no current row or the id is 0, it returns without a message. The bill opens modally
            // in view mode. If BillChange is set afterwards, choosing OK re-runs the query through
            // timer1.
            long lngId = 0;
            if (grdMain.CurrentRow == null) return;
            lngId = ClsPub.isLong(grdMain.Rows[(grdMain.CurrentRow.Index)].Cells[Fun_GetCol("hmainid")].Value);
            if (lngId == 0) return;
            ClsXs_SeOrderBill oldBill = new ClsXs_SeOrderBill();
            if (oldBill.ShowBill(lngId, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_SeOrderBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.enView;
                oFrm.BillOld = oldBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange)
                {
                    DialogResult oRet;
                    oRet = MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (oRet == DialogResult.OK)
                    {
                        this.timer1.Enabled = true;
                     }
              }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oldBill = null;


        }
        //双击，显示单据
        private void grdMain_DblClick(object sender, EventArgs e)
        {
           
            Sub_ShowBill();
        }
        

        

       
       
       

        /// <summary>
        /// The summary is recomputed only when grdMain has both rows and columns. It is called
        /// after each query, on cell mouse-up and on column width changes, so grdSum follows
        /// grdMain's columns.
        /// </summary>
        void Total()
        {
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
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }

        /// <summary>
        /// Creates a new GridppReport on each call and loads the .grf file named after the form
        /// from the Report folder under ClsPub.AppPath. The two handlers attached here run while
        /// Print or PrintPreview fetches records.
        /// </summary>
        private void Sub_SetReport()
        {
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
 
    }

}
