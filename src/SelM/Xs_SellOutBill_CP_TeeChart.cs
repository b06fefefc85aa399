/*
 * Runs a yearly sales analysis report, shows it in a grid with a totals row beneath it, and offers
 * printing, preview, export and a drill-down into detail. Two timers drive the flow: timer2 is
 * enabled by the designer, so after the form opens it shows the criteria dialog once, and timer1
 * is switched on to run the query on its next tick. The criteria dialog oDlg is shared by every
 * query and by the drill-down, and oSumGrid keeps grdSum's totals in line with grdMain.
 */
using System;
using grproLib;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using System.Data;


namespace SelM
{
    public partial class Xs_SellOutBill_CP_TeeChart : Form
    {
        public string ModName = "";
        public string ModCaption = "销售分析";
        /// <summary>
        /// Totals helper that is bound to grdMain and grdSum in Load, before any call to Total.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

        /// <summary>
        /// Holds the query criteria between runs; Display and mx_Click read its fields directly.
        /// </summary>
        public Xs_SellOutBill_CP_TeeChartDlg oDlg = new Xs_SellOutBill_CP_TeeChartDlg();

        public Xs_SellOutBill_CP_TeeChart()
        {
            InitializeComponent();
        }
        #region 初始化
        private void initGrid()
        {
            //初始化表格
            Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
        }
        //根据栏位来找到GRID属性栏位排序号
        private Int32 Fun_GetCol(string sColName)
        {
            return Xt_BaseBillFun.Fun_GetCol(sColName, grdMain);
        }

        #endregion

        #region 事件
        private void tc_Click(object sender, EventArgs e)
		{
            this.Close();
		}
        private void cx_Click(object sender, EventArgs e)
        {
            //初始化查询条件

            oDlg.ShowDialog();
            // Only IsOk equal to 1 starts a query; any other value leaves the grid as it was.
            if (oDlg.IsOk == 1)
            {
                // Starts timer1 rather than calling Display, so the query runs on the next tick
                // after the modal dialog has closed.
                timer1.Enabled = true;
            }
        }
        #endregion

        #region 表格展示设计格式
        private void SetFormCaption() //设定表头
        {
            this.Text = ModCaption;  //抬头           
            lblCaption.Text = this.Text; //显示名称
            //初始化
            initGrid();
            initHeadCaption();


        }
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        #endregion

        #region 查询结果展示

        /// <summary>
        /// Disables itself first so each Enable produces exactly one query run.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                // Resets the grid before loading data, so columns from an earlier result are
                // cleared.
                initGrid();
                Xt_Wait tWait = new Xt_Wait();
                tWait.Show();
                // Lets the wait window paint before Display blocks the UI thread with the query.
                Application.DoEvents();
                Display();
                Application.DoEvents();
                tWait.Close();
                tWait.Dispose();
            }
        }

        void Xs_SellOutDayReport_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Enter (key value 13) anywhere re-runs the query
            // with the current criteria.
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }

        #endregion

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
            Report.Print(true);
        }
        
        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        # region 初始化头

        private void initHeadCaption()
        {
        }

        #endregion


        #region 查询前检查

        bool Fun_AllowQuery()
        {
            bool Is_flag = true;

            
            return Is_flag;
        }

        #endregion

        #region 显示报表
        void Display_TeeChart()
        {

        }

        //显示表格
        void Display()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            DataSet oDS = new DataSet();
            string share = "";
            // Each argument is added with a leading comma, and the first comma is removed below.
            // Text fields are quoted with single quotes doubled, so a code A'1 becomes 'A''1'.
            share = share + "," + ClsPub.isLong(oDlg.cmbYear.Text).ToString();
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHBMaterID.Text).Replace("'", "''") + "'";
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHEMaterID.Text).Replace("'", "''") + "'";
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHBCusID.Text).Replace("'", "''") + "'";
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHECusID.Text).Replace("'", "''") + "'";
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHBTypeID.Text).Replace("'", "''") + "'";
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHETypeID.Text).Replace("'", "''") + "'";
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHBRegionID.Text).Replace("'", "''") + "'";
            share = share + ",'" + ClsPub.isStrNull(oDlg.txtHERegionID.Text).Replace("'", "''") + "'";
            share = share + "," + ClsPub.isLong(oDlg.cmbHLevel.Text).ToString();
            share = share + "," + ClsPub.BoolToString(oDlg.chkHSumFlag.Checked) + "";
            // Always true, because the year argument is always appended; Substring drops the
            // leading comma, so ",0,'a',..." becomes "0,'a',...".
            if (share.Trim().Length > 0)
            { share = share.Substring(1, share.Length - 1); }
             // Returns null on failure; the ref argument receives the message that is shown in the
             // else branch.
             oDS = oCN.RunProcReturn("exec h_p_Xs_SellOutBill_CP " + share, "Gy_Czygl", ref ClsPub.sExeReturnInfo);

            if (oDS != null)
            {
                grdMain.DataSource = oDS.Tables[0].DefaultView;

                string sNeedTotalCols = "";
                // The comma-separated column list is split into the array of columns that oSumGrid
                // totals.
                sNeedTotalCols = Gy_BaseFun.GetTotalCols(oDS);
                //设置栏位  是否                
                String[] strNeedTotalArray = sNeedTotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(strNeedTotalArray);

                // Layout is applied after DataSource is set because the columns exist only after
                // binding; Total runs last so it measures the final column widths.
                Xt_BaseBillFun.DisplayGrid(grdMain, Name, "是", 0);
                Xt_BaseBillFun.SetColNo(grdMain, true);
                Xt_BaseBillFun.GetGrid(grdMain, Name);
                //合計
                Total();
            }
            else
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
        }
        #endregion

        #region 字警
        void ReportBeforePostRecord()
        {

        }
        void ReportFetchRecordByDataTable()
        {
            //用表格数据直接填充
            DataTable oDataTable = new DataTable();
            // Passes the index of the 合计 column to the fill routine together with the grid and an
            // empty table.
            BLL.Utility.FillRecordToReport(Report, grdMain, oDataTable, Fun_GetCol("合计"));
        }

        //加载以窗体名命名的模板，挂上取数事件
        void Sub_SetReport()
        {
            // A new report object is built on each print or preview, loaded from
            // AppPath/Report/<form Name>.grf.
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        private void yc_Click(object sender, EventArgs e)
        {          
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
        void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }


        #region 计算合计
        private void Total()
        {
            // An empty result or a grid with no columns skips the totals row.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        #endregion
        #region 事件


        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Called again on column resize and mouse-up so grdSum stays aligned with grdMain's
            // columns.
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
        #endregion

        private void mx_Click(object sender, EventArgs e)
        {
            // With no current row there is no product code to drill into.
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            Xs_SellOutBill_Mx_TeeChart tfrm = new Xs_SellOutBill_Mx_TeeChart();

            tfrm.oDlg.cmbYear.Text = oDlg.cmbYear.Text;

            // In summary mode the material range from the criteria is passed on unchanged;
            // otherwise the current row's 产品代码 becomes both the start and the end of the range.
            if (oDlg.chkHSumFlag.Checked)
            {
                tfrm.oDlg.txtHBMaterID.Text = oDlg.txtHBMaterID.Text;
                tfrm.oDlg.txtHEMaterID.Text = oDlg.txtHEMaterID.Text;

            }
            else
            {
                tfrm.oDlg.txtHBMaterID.Text = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("产品代码")].Value);
                tfrm.oDlg.txtHEMaterID.Text = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("产品代码")].Value);
            }
            // The detail form's timer1 and its dialog's timer1 are switched off and its timer2 is
            // switched on, then the form is shown without a modal wait.
            tfrm.oDlg.timer1.Enabled = false;
            tfrm.timer1.Enabled = false;
            tfrm.timer2.Enabled = true;

            tfrm.Show();
         }
    }
}
