/*
 * Shows a sales analysis report: filter values from a query dialog are passed to a stored
 * procedure, and the result fills a read-only grid with a totals grid docked under it. Once the
 * form is loaded, the always-enabled timer2 opens the dialog. Confirming the dialog, the query
 * button or the Enter key arms timer1, whose tick runs Display. Display binds the data, applies
 * the saved layout and refreshes totals through oSumGrid, which Load links to both grids. Export,
 * print and preview all read grdMain, and the form's Name is the key for saved column layouts and
 * the report template file.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using SQLHelper;
using grproLib;
using System.Data;

#endregion

namespace SelM
{
    public class Xs_SellOutBill_Type_TeeChart : Form
    {
        private IContainer components;
        public Timer timer1;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton dy;
        private ToolStripButton view;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton cx;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator9;
        private Panel pPic;
        private Label lblCaption;
        private ToolStripSeparator toolStripSeparator5;
        private Timer timer2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGridView grdSum;
        private DataGridView grdMain;
        private GridppReport Report;

        public string ModName = "";
        public string ModCaption = "销售分析";
        /// <summary>
        /// Computes the totals row; it holds references to grdMain and grdSum only after Load sets
        /// them.
        /// </summary>
        private readonly ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// One dialog instance is kept for the form's lifetime, so filter values typed earlier are
        /// still there when it is opened again.
        /// </summary>
        private readonly Xs_SellOutBill_Type_TeeChartDlg oDlg = new Xs_SellOutBill_Type_TeeChartDlg();

        public Xs_SellOutBill_Type_TeeChart()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(Xs_SellOutBill_Type_TeeChart));
            timer1 = new Timer(components);
            Tool = new ToolStrip();
            yl = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            dy = new ToolStripButton();
            view = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            cx = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            tc = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripSeparator8 = new ToolStripSeparator();
            mrlk = new ToolStripButton();
            toolStripSeparator7 = new ToolStripSeparator();
            bclk = new ToolStripButton();
            toolStripSeparator9 = new ToolStripSeparator();
            pPic = new Panel();
            lblCaption = new Label();
            timer2 = new Timer(components);
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            grdMain = new DataGridView();
            grdSum = new DataGridView();
            tabPage2 = new TabPage();
            Tool.SuspendLayout();
            pPic.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)grdMain).BeginInit();
            ((ISupportInitialize)grdSum).BeginInit();
            tabPage2.SuspendLayout();
            SuspendLayout();
            //
            // timer1
            //
            timer1.Tick += timer1_Tick;
            //
            // Tool
            //
            Tool.AutoSize = false;
            Tool.BackColor = SystemColors.Control;
            Tool.BackgroundImage = (Image)resources.GetObject("Tool.BackgroundImage");
            Tool.BackgroundImageLayout = ImageLayout.Stretch;
            Tool.ImageScalingSize = new Size(22, 22);
            Tool.Items.AddRange(new ToolStripItem[]
            {
                yl,
                toolStripSeparator4,
                dy,
                view,
                toolStripSeparator2,
                cx,
                toolStripSeparator5,
                tc,
                toolStripSeparator3,
                toolStripSeparator8,
                mrlk,
                toolStripSeparator7,
                bclk,
                toolStripSeparator9
            });
            Tool.Location = new Point(0, 0);
            Tool.Name = "Tool";
            Tool.Padding = new Padding(0);
            Tool.Size = new Size(932, 47);
            Tool.Stretch = true;
            Tool.TabIndex = 16;
            Tool.Text = "toolStrip1";
            //
            // yl
            //
            yl.AutoSize = false;
            yl.Image = (Image)resources.GetObject("yl.Image");
            yl.ImageAlign = ContentAlignment.BottomCenter;
            yl.ImageScaling = ToolStripItemImageScaling.None;
            yl.ImageTransparentColor = Color.Magenta;
            yl.Name = "yl";
            yl.Size = new Size(35, 42);
            yl.Text = "引出";
            yl.TextAlign = ContentAlignment.BottomCenter;
            yl.TextImageRelation = TextImageRelation.ImageAboveText;
            yl.Click += yc_Click;
            //
            // toolStripSeparator4
            //
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 47);
            //
            // dy
            //
            dy.AutoSize = false;
            dy.Image = (Image)resources.GetObject("dy.Image");
            dy.ImageAlign = ContentAlignment.BottomCenter;
            dy.ImageScaling = ToolStripItemImageScaling.None;
            dy.ImageTransparentColor = Color.Magenta;
            dy.Name = "dy";
            dy.Size = new Size(35, 42);
            dy.Text = "打印";
            dy.TextAlign = ContentAlignment.BottomCenter;
            dy.TextImageRelation = TextImageRelation.ImageAboveText;
            dy.Click += dy_Click;
            //
            // view
            //
            view.AutoSize = false;
            view.Image = (Image)resources.GetObject("view.Image");
            view.ImageAlign = ContentAlignment.BottomCenter;
            view.ImageScaling = ToolStripItemImageScaling.None;
            view.ImageTransparentColor = Color.Magenta;
            view.Name = "view";
            view.Size = new Size(35, 42);
            view.Text = "预览";
            view.TextAlign = ContentAlignment.BottomCenter;
            view.TextImageRelation = TextImageRelation.ImageAboveText;
            view.Click += view_Click;
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 47);
            //
            // cx
            //
            cx.AutoSize = false;
            cx.Image = (Image)resources.GetObject("cx.Image");
            cx.ImageAlign = ContentAlignment.BottomCenter;
            cx.ImageScaling = ToolStripItemImageScaling.None;
            cx.ImageTransparentColor = Color.White;
            cx.Name = "cx";
            cx.Size = new Size(35, 42);
            cx.Text = "查询";
            cx.TextAlign = ContentAlignment.BottomCenter;
            cx.TextImageRelation = TextImageRelation.ImageAboveText;
            cx.Click += cx_Click;
            //
            // toolStripSeparator5
            //
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 47);
            //
            // tc
            //
            tc.AutoSize = false;
            tc.Image = (Image)resources.GetObject("tc.Image");
            tc.ImageAlign = ContentAlignment.BottomCenter;
            tc.ImageScaling = ToolStripItemImageScaling.None;
            tc.ImageTransparentColor = Color.White;
            tc.Name = "tc";
            tc.Size = new Size(35, 42);
            tc.Text = "退出";
            tc.TextAlign = ContentAlignment.BottomCenter;
            tc.TextImageRelation = TextImageRelation.ImageAboveText;
            tc.Click += tc_Click;
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 47);
            //
            // toolStripSeparator8
            //
            toolStripSeparator8.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(6, 47);
            //
            // mrlk
            //
            mrlk.Alignment = ToolStripItemAlignment.Right;
            mrlk.Image = (Image)resources.GetObject("mrlk.Image");
            mrlk.ImageAlign = ContentAlignment.BottomCenter;
            mrlk.ImageScaling = ToolStripItemImageScaling.None;
            mrlk.ImageTransparentColor = Color.White;
            mrlk.Name = "mrlk";
            mrlk.Size = new Size(60, 44);
            mrlk.Text = "默认列宽";
            mrlk.TextAlign = ContentAlignment.BottomCenter;
            mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
            mrlk.Click += mrlk_Click;
            //
            // toolStripSeparator7
            //
            toolStripSeparator7.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(6, 47);
            //
            // bclk
            //
            bclk.Alignment = ToolStripItemAlignment.Right;
            bclk.Image = (Image)resources.GetObject("bclk.Image");
            bclk.ImageAlign = ContentAlignment.BottomCenter;
            bclk.ImageScaling = ToolStripItemImageScaling.None;
            bclk.ImageTransparentColor = Color.White;
            bclk.Name = "bclk";
            bclk.Size = new Size(60, 44);
            bclk.Text = "保存列宽";
            bclk.TextAlign = ContentAlignment.BottomCenter;
            bclk.TextImageRelation = TextImageRelation.ImageAboveText;
            bclk.Click += bclk_Click;
            //
            // toolStripSeparator9
            //
            toolStripSeparator9.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(6, 47);
            //
            // pPic
            //
            pPic.BackColor = Color.White;
            pPic.BackgroundImage = (Image)resources.GetObject("pPic.BackgroundImage");
            pPic.BackgroundImageLayout = ImageLayout.None;
            pPic.Controls.Add(lblCaption);
            pPic.Dock = DockStyle.Top;
            pPic.Location = new Point(0, 47);
            pPic.Name = "pPic";
            pPic.Size = new Size(932, 55);
            pPic.TabIndex = 17;
            //
            // lblCaption
            //
            lblCaption.AutoSize = true;
            lblCaption.BackColor = Color.Transparent;
            lblCaption.Cursor = Cursors.No;
            lblCaption.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblCaption.Location = new Point(12, 16);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(152, 19);
            lblCaption.TabIndex = 4;
            lblCaption.Text = "ReportTemplet";
            //
            // timer2
            //
            timer2.Enabled = true;
            timer2.Tick += timer2_Tick;
            //
            // tabControl1
            //
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 102);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(932, 351);
            tabControl1.TabIndex = 20;
            //
            // tabPage1
            //
            tabPage1.Controls.Add(grdMain);
            tabPage1.Controls.Add(grdSum);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(924, 325);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "报表";
            tabPage1.UseVisualStyleBackColor = true;
            //
            // grdMain
            //
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToDeleteRows = false;
            grdMain.BackgroundColor = Color.White;
            grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdMain.Dock = DockStyle.Fill;
            grdMain.Location = new Point(3, 3);
            grdMain.Name = "grdMain";
            grdMain.ReadOnly = true;
            grdMain.RowTemplate.Height = 23;
            grdMain.Size = new Size(918, 300);
            grdMain.TabIndex = 49;
            grdMain.CellMouseUp += grdMain_CellMouseUp;
            grdMain.Paint += grdMain_Paint;
            grdMain.ColumnWidthChanged += grdMain_ColumnWidthChanged;
            //
            // grdSum
            //
            grdSum.AllowUserToAddRows = false;
            grdSum.AllowUserToDeleteRows = false;
            grdSum.BackgroundColor = SystemColors.Control;
            grdSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdSum.Dock = DockStyle.Bottom;
            grdSum.Location = new Point(3, 303);
            grdSum.Name = "grdSum";
            grdSum.ReadOnly = true;
            grdSum.RowTemplate.Height = 23;
            grdSum.ScrollBars = ScrollBars.None;
            grdSum.Size = new Size(918, 19);
            grdSum.TabIndex = 48;
            //
            // tabPage2
            //
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(924, 325);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "图表";
            tabPage2.UseVisualStyleBackColor = true;
            //
            // Xs_SellOutBill_Type_TeeChart
            //
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(932, 453);
            Controls.Add(tabControl1);
            Controls.Add(pPic);
            Controls.Add(Tool);
            KeyPreview = true;
            Name = "Xs_SellOutBill_Type_TeeChart";
            Text = "ReportTemplet";
            WindowState = FormWindowState.Maximized;
            Load += Frm_EasyReport_Load;
            KeyUp += Xs_SellOutDayReport_KeyUp;
            Tool.ResumeLayout(false);
            Tool.PerformLayout();
            pPic.ResumeLayout(false);
            pPic.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ((ISupportInitialize)grdMain).EndInit();
            ((ISupportInitialize)grdSum).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ResumeLayout(false);
        }

        private void initGrid()
        {

            // Layouts are stored under the form's Name, which is also used by the default-width,
            // save-width and display calls below.
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain,this.Name);

        }

        private int Fun_GetCol(string sColName)
        {
            return 0;
        }


        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            oDlg.ShowDialog();
            // Only an OK result (IsOk == 1) starts a query; cancelling leaves the grid unchanged.
            if (oDlg.IsOk == 1)
            {
                // The query is deferred to timer1 instead of being run here, so the dialog has
                // closed before the work starts.
                timer1.Enabled = true;
            }
        }



        private void SetFormCaption()
        {
            Text = ModCaption;
            lblCaption.Text = Text;
            initGrid();

            initHeadCaption();

        }

       

        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            // The sum helper is linked here, after the caption and grid setup, and before timer2
            // can trigger the first Display and Total.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switched off first, so each arming gives exactly one query run.
            timer1.Enabled = false;

            if (Fun_AllowQuery())
            {
                initGrid();
                var oWait = new Xt_Wait();
                oWait.Show();
                // Lets the wait window paint before Display blocks the UI thread.
                Application.DoEvents();
                Display();
                Application.DoEvents();
                oWait.Close();
                oWait.Dispose();

            }
        }

        private void Xs_SellOutDayReport_KeyUp(object sender, KeyEventArgs e)
        {
            // Key code 13 is Enter; KeyPreview on the form lets it see the key whichever control
            // has focus.
            if (e.KeyValue == 13)
            {
                timer1.Enabled = true;
            }
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            // A fresh report object is built before each print and preview, so the template is
            // re-read every time.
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

        private void Display()
        {
            ClsCN oCn = new ClsCN();
            DataSet ods = new DataSet();
            string sTxt = "";
            // Each value is added after a leading comma, and the quotes in text values are doubled
            // so they stay inside their SQL string literal; for example ",5,'A'" ends up as
            // "5,'A'" after the trim below.
            sTxt = sTxt + "," + ClsPub.isLong(oDlg.cmbYear.Text);
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHBMaterID.Text).Replace("'", "''") + "'";
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHEMaterID.Text).Replace("'", "''") + "'";
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHBCusID.Text).Replace("'", "''") + "'";
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHECusID.Text).Replace("'", "''") + "'";
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHBTypeID.Text).Replace("'", "''") + "'";
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHETypeID.Text).Replace("'", "''") + "'";
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHBRegionID.Text).Replace("'", "''") + "'";
            sTxt = sTxt + "," + "'" + ClsPub.isStrNull(oDlg.txtHERegionID.Text).Replace("'", "''") + "'";
            // The checkbox is converted into the procedure's flag argument.
            sTxt = sTxt + "," + ClsPub.BoolToString(oDlg.chkHSumFlag.Checked) + "";
            if (sTxt.Trim().Length > 0)
            {
                // Drops the leading comma left by the first value.
                sTxt = sTxt.Substring(1, sTxt.Length - 1);
            }
            ods = oCn.RunProcReturn("exec h_p_Xs_SellOutBill_Type " + sTxt, "Gy_Czygl", ref ClsPub.sExeReturnInfo);
            // A null result means the call failed; the message appends ClsPub.sExeReturnInfo, and
            // the grid keeps whatever it showed before.
            if (ods == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            grdMain.DataSource = ods.Tables[0].DefaultView;

            string sTotalCols = "";
            // The total column names arrive as one comma-separated string and are split into the
            // array that BuildTotalCols takes.
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ods);

            string[] asTotalCols = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(asTotalCols);
            // Layout is applied after binding, because the columns only exist once DataSource is
            // set.
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name,"是", 0);
            DBUtility.Xt_BaseBillFun.SetColNo(grdMain, true);
            DBUtility.Xt_BaseBillFun.GetGrid(grdMain,this.Name);
            // Totals are computed last, once columns, widths and order are final.
            Total();

        }


        private void ReportBeforePostRecord()
        {
            
        }

        private void ReportFetchRecordByDataTable()
        {
            //用表格数据直接填充（本窗体的 Fun_GetCol 恒返回 0，合计列按列名找）
            DataTable oDataTable = new DataTable();
            // The row source is the visible grid instead of the query's DataSet, so printed rows
            // match what is shown on screen.
            BLL.Utility.FillRecordToReport(Report, grdMain, oDataTable, DBUtility.Xt_BaseBillFun.Fun_GetCol("合计", grdMain));
        }

        //加载以窗体名命名的模板，挂上取数事件
        private void Sub_SetReport()
        {
            Report = new GridppReport();
            // The template path is AppPath/Report/<form Name>.grf, so renaming the form also
            // changes which file is loaded.
            Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void yc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

       

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled on its first tick, so the dialog opens automatically only once, after the
            // form is shown.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
        #region 报表合计

        private void Total()
        {
            // Skipped on an empty grid or before any data is bound, since there is nothing to sum.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }


        #endregion

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Re-run after column widths change so the totals grid stays in step with the main
            // grid.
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
