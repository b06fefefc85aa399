/*
 * A report form that runs the h_p_Xs_ContractReport stored procedure with filter values from
 * Xs_ContractReportDlg, shows the rows in grdMain with totals in grdSum below, and prints through
 * a Grid++ report. Timer ticks drive the control flow. timer2 is enabled at design time, so it
 * fires once after the form opens and shows the dialog. Confirming the dialog enables timer1,
 * whose tick runs Display behind a wait window. The query button, the Enter key and a changed bill
 * can each re-enable timer1 to rerun the query.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace  SelM
{
	/// <summary>
	/// 简易报表
	/// </summary>
	public partial class Xs_ContractReport : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.ToolStripButton view;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private Panel pPic;
        private Label lblCaption;
        private Button cmdHCusID;
        private Label label3;
        private TextBox txtHCusID;
        private DateTimePicker dtpHEDate;
        private Label label2;
        private DateTimePicker dtpHBDate;
        private Label label1;
        private System.Windows.Forms.Timer timer2;
        private DataGridView grdMain;
        private DataGridView grdSum;
        public String ModName = "";	//遍历调用
        /// <summary>
        /// Load copies this text into the window title and the caption label through
        /// SetFormCaption.
        /// </summary>
        public String ModCaption = "销售合同执行情况";	//遍历调用
        /// <summary>
        /// Load binds this to grdMain and grdSum, and Total depends on that binding.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();

		public Xs_ContractReport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lays out grdMain using settings keyed by the form's Name. It runs at load and again
		/// before each query.
		/// </summary>
		private void initGrid()
		{
            DBUtility.Xt_BaseBillFun.initGridRpt(grdMain, Name);
		}
		/// <summary>
		/// Returns the index of a named column in grdMain. Sub_ShowBill uses it to find "hmainid".
		/// </summary>
		private int Fun_GetCol(String sCol)
		{
			return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol,grdMain);
		}


        #region GridppReport1事件
        private void ReportBeforePostRecord()
        {
        }

        /// <summary>
        /// Sub_SetReport attaches this to FetchRecord. It passes grdMain, an empty DataTable and 0
        /// to the record filler.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, new DataTable(), 0);
        }

        #endregion


		#region 点击按钮控制

		private void tc_Click(object sender, System.EventArgs e)
		{
			Close();
		}

        /// <summary>
        /// One dialog instance is kept for the form's lifetime, so the filter values persist
        /// between queries. Display reads its controls directly.
        /// </summary>
        Xs_ContractReportDlg oDlg = new Xs_ContractReportDlg();

        private void cx_Click(object sender, System.EventArgs e)
        {
            // ShowDialog blocks until the user closes the dialog. The query starts on the next
            // timer1 tick, not inline.
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }
		#endregion

		private void SetFormCaption()
		{
			Text = ModCaption;
			lblCaption.Text = Text;
            initGrid();
            initHeadCaption();
		}

        private void Frm_EasyReport_Load(object sender, System.EventArgs e)
        {
            SetFormCaption();

            // Both grids must be assigned before the first Total call.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first means each request causes exactly one query.
            timer1.Enabled = false;

            if (Fun_AllowQuery())
            {
                initGrid();

                DBUtility.Xt_Wait dlg = new DBUtility.Xt_Wait();
                // DoEvents lets the wait window paint before Display blocks the UI thread.
                dlg.Show();
                Application.DoEvents();
                Display();
                Application.DoEvents();
                dlg.Close();
                dlg.Dispose();
            }
        }

		private void Xs_ContractReport_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // Key 13 is Enter. KeyPreview is set on the form, so Enter pressed inside any child
            // control reaches this handler too.
            if (e.KeyValue == 13)
            {
				timer1.Enabled = true;
			}
		}
		private void mrlk_Click(object sender, System.EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain,Name);
		}

		private void bclk_Click(object sender, System.EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.SaveGrid(grdMain,Name);
		}

		private void dy_Click(object sender, System.EventArgs e)
		{
            // The report is rebuilt before each print so it uses the current grdMain contents.
            Sub_SetReport();
            Report.Print(true);
		}

		private void view_Click(object sender, System.EventArgs e)
		{
            Sub_SetReport();
            Report.PrintPreview(true);
		}


		#region ------- 查询函数过程 --------
		private void initHeadCaption()
		{
            // The date range defaults to the last 30 days, ending today.
            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;
		}

		private Boolean Fun_AllowQuery()
		{
            return true;
		}

		/// <summary>
		/// Builds a comma-separated argument string for the procedure from the dialog's fields. The
		/// result is bound to grdMain, and then the totals row is refreshed.
		/// </summary>
		private void Display()
		{
            SQLHelper.ClsCN oRe = new SQLHelper.ClsCN();

            DataSet oExeReturn;
			String sExeParams = "";

            sExeParams += ",'" + oDlg.dtpHBDate.Value.ToShortDateString() + "'";
            sExeParams += ",'" + oDlg.dtpHEDate.Value.ToShortDateString() + "'";
            // Each single quote is doubled so that text containing an apostrophe stays inside its
            // SQL string literal. For example, O'Neil becomes 'O''Neil'.
            sExeParams += ",'" + oDlg.txtHBMaterID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHEMaterID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHBCusID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHECusID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHBEmpID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHEEmpID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHContractName.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHBCurID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHECurID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHBDeptID.Text.Trim().Replace("'", "''") + "'";
            sExeParams += ",'" + oDlg.txtHEDeptID.Text.Trim().Replace("'", "''") + "'"; 
            
            // The fixed final argument 3 is passed after the thirteen filter values.
            sExeParams += ",3";


			if (sExeParams.Trim().Length > 0)
			{
				// Each piece starts with a comma, so the first character is dropped. For example,
				// ",'a','b',3" becomes "'a','b',3".
				sExeParams = sExeParams.Substring(1, sExeParams.Length - 1);
			}

            String sConParams = "";

            sConParams += ",'" + dtpHBDate.Value.ToShortDateString() + "'";
            sConParams += ",'" + dtpHEDate.Value.ToShortDateString() + "'";
            sConParams += "," + Pub_Class.ClsPub.isLong(txtHCusID.Tag) + "";


            sConParams += ",3";


            if (sConParams.Trim().Length > 0)
            {
                sConParams = sConParams.Substring(1, sConParams.Length - 1);
            }

            oExeReturn = oRe.RunProcReturn("exec h_p_Xs_ContractReport " + sExeParams, "Gy_Czygl");
			
			// On a null result, a message shows sExeReturnInfo and the grid keeps its earlier
			// data.
			if (oExeReturn == null)
			{
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
				return;
			}
            grdMain.DataSource = oExeReturn.Tables[0].DefaultView;

            string sTotalCols = "";
            // GetTotalCols returns a comma-separated list of columns, which is split and handed to
            // the sum grid.
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(oExeReturn);
            string[] aTotalCols = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(aTotalCols);

            // The grid is displayed, then its saved layout for this form Name is applied, before
            // totals are computed.
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, Name, "是", 0);
            DBUtility.Xt_BaseBillFun.GetGrid(grdMain, Name);

            Total();
        }

        #endregion

		
		private void yc_Click(object sender, System.EventArgs e)
		{
            DBUtility.Gy_BaseFun.DataToExcel(Text, grdMain);
		}

        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            // The customer chooser fills txtHCusID. Display later reads the chosen id from its Tag
            // through isLong.
            BLL.ClsBaseSelect.SetTextByCus(txtHCusID); 
        }

        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            {
                // Clearing the text resets the id to "0", the same default the designer sets, so
                // no stale customer id remains.
                txtHCusID.Tag = "0";
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer disables itself so the dialog opens automatically only once.
            timer2.Enabled = false;
            oDlg.ShowDialog();
            if (oDlg.IsOk == 1)
            {
                timer1.Enabled = true;
            }
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the bill for the current row in browse mode. The bill id comes from the "hmainid"
        /// column, and the method returns quietly when there is no current row or the id is 0.
        /// </summary>
        private void Sub_ShowBill( )
        {
            long lngId = 0;
            if (grdMain.CurrentRow == null) return;
            lngId = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngId == 0) return;
            DAL.ClsXs_ContractBill oldBill = new DAL.ClsXs_ContractBill();
            if (oldBill.ShowBill(lngId, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Xs_ContractBill oFrm = new Xs_ContractBill();
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBrowsing;
                oFrm.BillOld = oldBill;
                oFrm.ShowDialog();
                // If the bill form reports a change, the user is asked whether to requery.
                // Agreeing re-enables timer1.
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        /// <summary>
        /// Skipped when there are no rows or no columns, because the sum grid has nothing to align
        /// with. It runs after a query, after a mouse-up on a cell and after a column width
        /// changes, keeping grdSum in step with grdMain.
        /// </summary>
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
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of grdMain.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        #region 打印设置
        private void Sub_SetReport()
        {
            // A new report object is created on each call and loaded from
            // AppPath/Report/<Name>.grf. The event handlers are attached to that new instance.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Report/" + Name + ".grf");
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

	}
}
