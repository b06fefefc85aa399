/*
 * A sales-detail report form: loading sets the caption, a default date range of the last 30 days
 * and the grid layout, and attaches grdMain and grdSum to the shared totals helper. The query
 * button or Enter only enables timer1, and its tick runs Display behind a wait window. Display
 * sends the dates and the customer and product ranges to a stored procedure, binds the first
 * result table to grdMain, then applies saved column widths and totals. Print and preview build a
 * report object from a template named after the form, and its FetchRecord event copies rows from
 * grdMain.
 */
using System;
using System.Windows.Forms;
using System.Data;
using SQLHelper;
using BLL;
using Pub_Class;
using DAL;

namespace SelM
{
    public partial class Xs_XsDetailReport : Form
    {
        //公共类
        public string ModName = "";     //窗体名称
        public string ModCaption = "销售明细表";   //窗体标题
        /// <summary>
        /// Shared totals helper; its grids are attached on Load, so totalling before the form loads
        /// would find no grids.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        
        public Xs_XsDetailReport()
        {
            InitializeComponent();
        }
        //初始化表格 //
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, this.Name);
            grdMain.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }
        //获取指定列的列号 //
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        //关闭 //
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //查询 //
        private void cx_Click(object sender, EventArgs e)
        {
            // The query is deferred to the timer tick, which returns control to the button's click
            // event first.
            timer1.Enabled = true;
        }
        //设置标题 //
        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            initGrid();
            initHeadCaption();
        }
        //打开窗体 //
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            // Runs initGrid and sets the default dates before any query, so the first query uses
            // the last 30 days.
            SetFormCaption();

            //设置汇总表实例的基本网格和汇总网格//
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }

        //执行查询操 //
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off first so that each tick runs exactly one query until the timer is enabled
            // again.
            timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                initGrid();
                DBUtility.Xt_Wait W = new DBUtility.Xt_Wait();
                W.Show();
                // DoEvents lets the wait window paint before Display blocks the UI thread, and
                // lets it redraw before it is closed.
                Application.DoEvents();
                this.Display();
                Application.DoEvents();
                W.Close();
                W.Dispose();
            }
        }
        
        //按Enter,执行查询 //
        private void Xs_XsDetailReport_KeyUp(object sender, KeyEventArgs e)
        {
            // 13 is Enter; with KeyPreview on, this also fires after Enter in a filter box, so the
            // lookup runs on KeyDown and the query then starts on KeyUp.
            if (e.KeyValue == 13)
                timer1.Enabled = true;
        }
        //恢复默认列宽 //
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        //保存列宽 //
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        //打印 //
        private void dy_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.Print(true);
        }

        //预览 //
        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        //初始化帐套表头 //
        private void initHeadCaption()
        {
            // The default range runs from 30 days ago to today, both at midnight from
            // DateTime.Today.
            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;
        }

        //检查一些必要条件是否已经准备好 //
        private bool Fun_AllowQuery()
        {
            return true;
        }

        //查询基本网上的数据 //
        private void Display()
        {
            ClsCN OCn = new ClsCN();
            DataSet Ds = new DataSet();
            string aa = "";
            // Each argument is appended as ",'value'"; ToShortDateString uses the current
            // culture's short date format, and quotes in the text boxes are doubled.
            aa = aa + ",'" + dtpHBDate.Value.ToShortDateString() + "'";
            aa = aa + ",'" + dtpHEDate.Value.ToShortDateString() + "'";
            aa = aa + ",'" + txtHBCusID.Text.Trim().Replace("'", "''") + "'";
            aa = aa + ",'" + txtHECusID.Text.Trim().Replace("'", "''") + "'";
            aa = aa + ",'" + txtHBMaterID.Text.Trim().Replace("'", "''") + "'";
            aa = aa + ",'" + txtHEMaterID.Text.Trim().Replace("'", "''") + "'";
            // After six appends the string always begins with a comma, so with every box empty it
            // is ",'d1','d2','','','',''" and Substring(1) yields "'d1','d2','','','',''".
            if (aa.Trim().Length > 0)
            {
                aa = aa.Substring(1, aa.Length - 1);
            }
            Ds = OCn.RunProcReturn("exec h_p_Xs_XsDetailReport " + aa, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            // A null DataSet means the call failed or returned nothing; the message appends the
            // error text stored in ClsPub.sExeReturnInfo.
            if (Ds == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = Ds.Tables[0].DefaultView;

            string aaa = "";
            string[] Cols;
            aaa = DBUtility.Gy_BaseFun.GetTotalCols(Ds);
            // GetTotalCols returns a comma-separated list, split here into the column names the
            // helper will total.
            Cols = aaa.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(Cols);  //建立合计列数组//

            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 100);
            // Saved column widths are applied after the grid is bound, because binding rebuilds
            // the columns.
            DBUtility.Xt_BaseBillFun.GetGrid(grdMain, this.Name);
            TotalAll();
        }

        private void ReportBeforePostRecord()
        {
        }

        private void ReportFetchRecordByDataTable()
        {
            // Called by the report for each fetch; the grid's rows, not the query's DataSet, are
            // the report's data.
            Utility.FillRecordToReport(Report, grdMain, null, 0);
        }
        //Excel文件输出 //
        private void yc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text,grdMain);
        }

        //定时器操作 //
        private void timer2_Tick(object sender, EventArgs e)
        {
            // timer2 starts enabled and switches itself off on its first tick, doing nothing else.
            timer2.Enabled = false;
        }

        //调用视图合计方法 将进行合计操作
        private void TotalAll()
        {
            // Skips totalling when the query returned no rows or no columns.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                // TotalAll recalculates the totals, while Total (used by F7) refreshes the sum
                // grid without recalculating.
                oSumGrid.TotalAll();
            }
        }

        //调用视图合计方法 不进行合计操作
        private void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtHBCusID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int Width = 0; int Height = 0;
                // SetXY fills Width and Height through ref for the lookup, based on the text box's
                // place within pPic on the form.
                ClsPub_BLL.SetXY(this, pPic, txtHBCusID, ref Width, ref Height);
                ClsBaseDownSelect.SetTextByCustomerNum(txtHBCusID, Width, Height);
                // Filling an empty end box makes a single customer entry a one-item range; the Tag
                // is copied along with the text.
                if (txtHECusID.Text.Trim() == "")
                {
                    txtHECusID.Tag = txtHBCusID.Tag;
                    txtHECusID.Text = txtHBCusID.Text;                    
                }
            }
        }

        private void txtHECusID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int Width = 0; int Height = 0;
                ClsPub_BLL.SetXY(this, pPic, txtHECusID, ref Width, ref Height);
                // Unlike the start box, entering an end customer never changes the start box.
                ClsBaseDownSelect.SetTextByCustomerNum(txtHECusID, Width, Height);
            }
        }

        private void txtHBMaterID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int Width = 0; int Height = 0;
                ClsPub_BLL.SetXY(this, pPic, txtHBMaterID, ref Width, ref Height);
                ClsBaseDownSelect.SetTextByMaterNum(txtHBMaterID, Width, Height);

                // Same one-item range rule as for customers, copying both Tag and Text.
                if (txtHEMaterID.Text.Trim() == "")
                {
                    txtHEMaterID.Tag = txtHBMaterID.Tag;
                    txtHEMaterID.Text = txtHBMaterID.Text;
                }
            }
        }

        private void txtHEMaterID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int Width = 0; int Height = 0;
                ClsPub_BLL.SetXY(this, pPic, txtHEMaterID, ref Width, ref Height);
                ClsBaseDownSelect.SetTextByMaterNum(txtHEMaterID, Width, Height);
            }
        }

        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            // F7 on the grid refreshes the sum row without a full recalculation.
            if(e.KeyCode==Keys.F7)
            {
                this.Total();
            }
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            // Only Text is copied to the end box on this path, not Tag.
            BLL.ClsBaseSelect.SetTextByMaterial(txtHBMaterID);
            if (txtHEMaterID.Text == "")
            {
                txtHEMaterID.Text = txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByMaterial(txtHEMaterID);
        }

        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            ClsGy_Customer_View oGridView = new ClsGy_Customer_View();
            // When the picker returns false the start text is cleared; the end box is left
            // unchanged.
            if (oGridView.RefreshView())
            {
                txtHBCusID.Text = oGridView.oModel.HNumber;
                txtHBCusID.Tag = oGridView.oModel.HItemID.ToString();
                if (txtHECusID.Text == "")
                {
                    txtHECusID.Text = oGridView.oModel.HNumber;
                }
            }
            else
            {
                txtHBCusID.Text = "";
            }
        }

        /// <summary>
        /// 设置报表：加载以窗体名命名的模板，挂上取数事件
        /// </summary>
        private void Sub_SetReport()
        {
            // A new report object is created on every print or preview, so events are never
            // attached twice to the same object.
            Report = new gregn6Lib.GridppReport();
            // The template path is the application folder plus Report/ and the form's Name, here
            // Xs_XsDetailReport.grf.
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new gregn6Lib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
