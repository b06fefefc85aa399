/*
 * Lists delivery-notice bills from a database view in grdMain and, when a row is clicked, loads
 * that bill's entry rows into grdSub, whose numeric columns are totalled in grdSum. On load the
 * form creates the filter dialog and sets the default quick-filter values (the last 30 days,
 * status "全部"). timer1 is enabled in the designer at 500 ms, so its first tick sets up the grids
 * and runs Sub_FastQuery. Sub_FastQuery builds a WHERE fragment into sDlgWhere, calls Display and
 * then clears sDlgWhere. Refresh, Alt+F and a changed bill all re-enable timer1 to repeat that
 * tick. Audit, unaudit, delete, close and void actions all act on the bill whose hmainid is in the
 * current grdMain row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using gregn6Lib;
using Pub_Class;
using DAL;
using DBUtility;
using SQLHelper;
namespace SelM
{
	public partial class Xs_SeOutStockBillQuery : Form
	{
		/// <summary>
		/// Filter dialog. It is recreated on load and on every query click; Display, GraphLine and
		/// DisplayEntry read its SQL text, frozen-column box and completeness combo, so it must
		/// exist before any of them run.
		/// </summary>
		public frmBillQueryCondition_New frmCondition;
		DAL.ClsXs_SeOutStockBill oBill=new DAL.ClsXs_SeOutStockBill();
		/// <summary>
		/// Header view. The condition dialog queries it, and Display queries it directly on the
		/// quick-filter path.
		/// </summary>
		private const string ViewName="h_v_Xs_SeOutStockBillQuery";//查询的视图名称
        private const string ViewNameSub = "h_v_Xs_SeOutStockBillQuerySub";//子表查询视图的名称

        /// <summary>
        /// Quick-filter WHERE fragment. It is non-empty only while Sub_FastQuery is calling
        /// Display; at every other time Display falls back to the condition dialog's SQL.
        /// </summary>
        public string sDlgWhere = "";
		private const string ModCaption="发货通知单";//模块名称
        /// <summary>
        /// Template key that set, dy and yl pass to the print-template dialog.
        /// </summary>
        public const string ModName = "1402";//模块代码
		/// <summary>
		/// Permission names checked through ClsPub.Security_Log. The close right also covers
		/// reopening, and the delete right also covers voiding and unvoiding.
		/// </summary>
		public const string ModRightName="Xs_SeOutStockBill" ;		//权限名称
		public const string ModRightNameEdit="Xs_SeOutStockBill_Edit" ;		//权限名称
		public const string ModRightNameCheck= "Xs_SeOutStockBill_Check" ;	//权限名称
		public const string ModRightNameLastCheck="Xs_SeOutStockBill_LastCheck";	//权限名称
		public const string ModRightNameClose="Xs_SeOutStockBill_Close" ;			//权限名称
		public const string ModRightNameDelete= "Xs_SeOutStockBill_Delete";	//权限名称
		public const string ModRightNameMoney= "Xs_SeOutStockBill_Money";	//权限名称
		public const string ModRightNameQty= "Xs_SeOutStockBill_Qty";	//权限名称
		/// <summary>
		/// Last bill form opened from this list. Sub_ShowBill reads its BillChange flag after the
		/// dialog closes.
		/// </summary>
		public Xs_SeOutStockBill oFrm;
        private GridppReport Report;
		#region 统计界面
		/// <summary>
		/// Totals helper. Load binds it to grdSub (source) and grdSum (footer), so its totals cover
		/// entry rows, not header rows.
		/// </summary>
		ClsGridListSum oSumGrid=new ClsGridListSum();
		#endregion 
		/// <summary>
		/// Top visible row from the last vertical scroll. GraphicsGrid uses it to limit custom
		/// painting to about 50 rows from this point.
		/// </summary>
		public int iTopRow =0;
		/// <summary>
		/// Scroll offset that Display restores after rebinding, so a refresh keeps the user's
		/// place.
		/// </summary>
		private int _ScrollValue=0;
		public Xs_SeOutStockBillQuery()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Loads saved column layouts. The sub grid's key is the form name plus "grdSub", and the
		/// save and default column-width buttons use the same two keys.
		/// </summary>
		private void initGrid()
		{
			Xt_BaseBillFun.initGridList(grdMain,this.Name);
            Xt_BaseBillFun.initGridList(grdSub, this.Name + "grdSub");

		}
		/// <summary>
		/// Rebinds grdMain. With sDlgWhere set, it queries the view with that fragment; otherwise
		/// it uses the condition dialog's SQL. Either way the extra fragment from Sub_SQLWhere is
		/// appended, and rows are ordered by bill number descending, then hsubid.
		/// </summary>
		private void Display()//显示单据列表
		{
			ClsCN oCN=new SQLHelper.ClsCN();
			DataSet MyDataSet;
			string MyWhere="";
            string sMyWhere = "";

            #region 获取查询条件

            Xt_BaseBillFun.Sub_SQLWhere(ref sMyWhere);
            if (sDlgWhere == "")
            {

                // If the dialog has produced no SQL, the list stays as it is and no query runs.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                MyWhere = frmCondition.SqlStr + sMyWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // The "1=1" base lets each fragment start with " and ". For example, sDlgWhere "
                // and 审核人='' " gives "...Where 1=1 <sMyWhere> and 审核人='' order by 单据号
                // desc,hsubid".
                MyWhere = "Select * from h_v_Xs_SeOutStockBillQuery Where 1=1 " + sMyWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            #endregion 获取查询条件
            #region 查询
            MyDataSet = oCN.RunProcReturn(MyWhere, ViewName, ref ClsPub.sExeReturnInfo);
			// A null DataSet means the query failed; the message adds ClsPub.sExeReturnInfo, and
			// the old binding is left in place.
			if (MyDataSet==null)
			{
				MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！"+ClsPub.sExeReturnInfo);
				return;	
			}
			// Frozen columns are released before rebinding, and DisplayGrid refreezes them below
			// using the dialog's frozen-column count.
			Xt_BaseBillFun.CancelFrozenCol(grdMain);							//解冻列
			
			grdMain.DataSource=MyDataSet.Tables[0].DefaultView;
            // The scroll position is restored only when the new result is longer than the saved
            // offset. For example, an offset of 120 with 80 rows returned leaves the grid at the
            // top.
            if (grdMain.Rows.Count > _ScrollValue)
            {
                grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
            }
						
			int FrozenCol=Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);//冻结列
			string HComplete=frmCondition.cmbHComplete.Text;//完整性
			Xt_BaseBillFun.DisplayGrid(grdMain,this.Name,HComplete,FrozenCol);
			// These run after DisplayGrid because they look up columns by name and colour or read
			// the bound rows: the bill-count label, then the status colours, then the amount
			// label.
			GraphLine();
			SetColor();
			Sub_ShowSumMoney();
            #endregion 查询
		}
        /// <summary>
        /// Loads one bill's entries into grdSub. The id is a long, so the query text contains only
        /// digits. The set of total columns is rebuilt from this result's columns each time, and
        /// the first column is always frozen.
        /// </summary>
        private void DisplayEntry(long HMainID)
        {
            ClsCN oCN = new SQLHelper.ClsCN();
            DataSet MyDataSet;
            string MyWhere = ""; string sMyWhere = "";
            MyWhere = "Select * from h_v_Xs_SeOutStockBillQuerySub Where HMainID=" + HMainID + " order by HMainID desc,hsubid ";
            MyDataSet = oCN.RunProcReturn(MyWhere, ViewNameSub, ref ClsPub.sExeReturnInfo);
            if (MyDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            Xt_BaseBillFun.CancelFrozenCol(grdSub);							//解冻列
            grdSub.DataSource = MyDataSet.Tables[0].DefaultView;
            string sTotalCol = "";
            sTotalCol = Gy_BaseFun.GetTotalCols(MyDataSet);
            // GetTotalCols returns a comma-separated list of column names; each one becomes a
            // column that oSumGrid sums.
            string[] cols = sTotalCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(cols);
            int FrozenCol = 1;//冻结列
            string HComplete = frmCondition.cmbHComplete.Text;//完整性
            Xt_BaseBillFun.DisplayGrid(grdSub, this.Name + "grdSub", HComplete, FrozenCol);
            Total();
        }
		//=====Form加载的时候执行的Sub过程=====
		private void timer1_Tick(object sender, EventArgs e)//Form加载的时候执行的函数
		{
			
			timer1.Enabled=false;
            // Layouts are reloaded before querying so the first quick query and every refresh
            // apply the saved column settings.
            initGrid();
            Sub_FastQuery();//快速显示单据列表
		}
		private void Xs_SeOutStockBillQuery_Load(object sender, EventArgs e)
		{
			// The dialog is created here so Display can read its frozen-column and completeness
			// fields even before the user opens it.
			frmCondition = new frmBillQueryCondition_New();
			this.Text = ModCaption;
			lblCaption.Text = ModCaption;
			oSumGrid.ogrdMain = grdSub;
			oSumGrid.oGridsum = grdSum;
			initGrid();
			// Quick-filter defaults: the date range runs from 30 days ago to today, and the status
			// is "全部".
			dtpHBDate.Value = System.DateTime.Today.AddDays(-30);
			dtpHEDate.Value = System.DateTime.Today;
			cmbHStatus.Text = "全部";
		}
		/// <summary>
		/// Does nothing except switch itself off on its first tick.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			timer2.Enabled = false;
		}
        #region 工具栏

		#region 退出
		private void tc_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region 刷新
		/// <summary>
		/// Refresh is deferred to the timer tick, which reloads layouts and reruns the quick filter
		/// rather than the dialog query.
		/// </summary>
		private void sx_Click(object sender, EventArgs e)
		{
			timer1.Enabled=true;
		}
		#endregion
		#region 查询
		/// <summary>
		/// A fresh dialog is used each time. SetCondition clears its Tag, so only a dialog that
		/// sets Tag to "OK" triggers Display. Because sDlgWhere is empty here, Display takes the
		/// dialog's SQL.
		/// </summary>
		private void cx_Click(object sender, EventArgs e)
		{
			frmCondition = new frmBillQueryCondition_New();
			SetCondition(frmCondition, ViewName, this.Name);
			frmCondition.ShowDialog();
			if (frmCondition.Tag.ToString() == "OK")
			{
				Display();
			}
		}
		#endregion 查询
		#region 新增
		private void xz_Click(object sender, EventArgs e)
		{
			oFrm = new Xs_SeOutStockBill();
			oFrm.ShowDialog();
		}
		#endregion 新增
		#region 删除
		private void sc_Click(object sender, EventArgs e)
		{
			Sub_DeleteBill();
		}
		/// <summary>
		/// Deletion requires the delete right and a selected row with a non-zero hmainid. The bill
		/// is reloaded from the database, and it is refused when its status is above 1 or it has an
		/// auditor. The user must then confirm, and the list reloads only after a successful
		/// delete.
		/// </summary>
		private void Sub_DeleteBill()
		{
			//检查权限
			if (!ClsPub.Security_Log(Xs_SeOutStockBillQuery.ModRightNameDelete, 1, true, ClsPub.CurUserName))
			{
				return;
			}
			long nID = 0;
			if (grdMain.CurrentRow == null) return;
			nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (nID == 0) return;
			ClsXs_SeOutStockBill oBill = new ClsXs_SeOutStockBill();

			if (oBill.ShowBill(nID, ref ClsPub.sExeReturnInfo))
			{
				if (((ClsXt_BaseBillMain)oBill.omodel).HBillStatus > 1)
				{
					MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
				}
				else if (((ClsXt_BaseBillMain)oBill.omodel).HChecker != "")
				{
					MessageBox.Show("单据已经审核,不能删除！", "提示");
				}
				else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					if (!oBill.DeleteBill(((ClsXt_BaseBillMain)oBill.omodel).HInterID, ref ClsPub.sExeReturnInfo))
					{
						MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
					}
					else
					{
						Display();
					}
				}
			}
			else
			{
				MessageBox.Show("单据未找到", "提示");
			}
		}
		#endregion 删除
		#region 单据
		private void dj_Click(object sender, EventArgs e)
		{
			Sub_ShowBill();
		}
		private void grdMain_DblClick(object sender, EventArgs e)
		{
			Sub_ShowBill();
		}
		/// <summary>
		/// Opens the selected bill read-only in a modal dialog. If the dialog reports a change,
		/// timer1 is re-enabled so the list reloads about 500 ms later.
		/// </summary>
		private void Sub_ShowBill()
		{
			long MyCode=0;
			if (grdMain.CurrentRow==null) return;

			MyCode=Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			// A zero id, such as from an empty or non-numeric hmainid cell, opens nothing.
			if (MyCode==0) return;
			ClsXs_SeOutStockBill sBill=new ClsXs_SeOutStockBill();

			if (sBill.ShowBill(MyCode,ref ClsPub.sExeReturnInfo))
			{
				oFrm=new Xs_SeOutStockBill();
				oFrm.BillStatus=ClsPub.Enum_BillStatus.ReadOnly;//只读打开单据
				oFrm.BillOld=sBill;
				oFrm.ShowDialog();
				
				if (oFrm.BillChange)
				{
					timer1.Enabled=true;
				}

			}
			else
			{
				MessageBox.Show("单据未找到","提示");
			}
			sBill=null;
		}
		/// <summary>
		/// Finds a column index by name in grdMain only; every row action reads hmainid through it.
		/// </summary>
		private int Fun_GetCol(string sCol)
		{
			return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
		}
			
		#endregion
		#region  printcode
		
		#region 模板
			#region 设置	
		private void set_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp fOpenTmp = new BLL.Gy_OpenTmp();
			fOpenTmp.sBillName = Xs_SeOutStockBillQuery.ModName;
			fOpenTmp.sBillModel = Xs_SeOutStockBillQuery.ModCaption;
			fOpenTmp.ShowDialog();
		}
			#endregion 设置
			#region 打印
		/// <summary>
		/// Printing goes through the template dialog. Only when it returns ok is the chosen
		/// template loaded and printed; Print(true) shows the printer dialog first.
		/// </summary>
		private void dy_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp fOpenTmp = new BLL.Gy_OpenTmp();
			fOpenTmp.sBillName = Xs_SeOutStockBillQuery.ModName;
			fOpenTmp.sBillModel = Xs_SeOutStockBillQuery.ModCaption;
			fOpenTmp.ShowDialog();
            if (fOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.ok)
            {
                Sub_SetReport(fOpenTmp.sOpenTmp);
                Report.Print(true);
            }
		}
			#endregion 打印
			#region 预览
		private void yl_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp fOpenTmp = new BLL.Gy_OpenTmp();
			fOpenTmp.sBillName = Xs_SeOutStockBillQuery.ModName;
			fOpenTmp.sBillModel = Xs_SeOutStockBillQuery.ModCaption;
			fOpenTmp.ShowDialog();
            if (fOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.ok)
            {
                Sub_SetReport(fOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
		}
			#endregion 预览
		#endregion 模板
		#region 装入数据源
        /// <summary>
        /// Called by the report once the template is loaded. The records come from the grdMain
        /// rows, and the hidden grdPrint is passed to the helper as a working grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }
		#endregion 装入数据源
		#endregion printcode
        #region 关闭
        /// <summary>
        /// Closes the selected bill under the close right. The list is not reloaded here, so the
        /// closed state shows after the next refresh.
        /// </summary>
        private void Sub_CloseBill()
        {
            //检查权限
            if (!ClsPub.Security_Log(Xs_SeOutStockBillQuery.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long nID = 0;
            if (grdMain.CurrentRow == null) return;
            nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (nID == 0) return;
            DAL.ClsXs_SeOutStockBill oBill = new DAL.ClsXs_SeOutStockBill();

            if (oBill.CloseBill(nID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion 关闭
        #region 反关闭
        /// <summary>
        /// Reopens a closed bill. It checks the same close right as closing, and it also leaves the
        /// list unrefreshed.
        /// </summary>
        private void Sub_Cancel()
        {
            //检查权限
            if (!ClsPub.Security_Log(Xs_SeOutStockBillQuery.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long nID = 0;
            if (grdMain.CurrentRow == null) return;
            nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (nID == 0) return;
            ClsXs_SeOutStockBill oBill = new ClsXs_SeOutStockBill();
                
            if (oBill.CancelClose(nID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion 反关闭
        #region 作废
        /// <summary>
        /// Voids the selected bill under the delete right; the result comes back through
        /// sExeReturnInfo.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //检查权限
            if (!ClsPub.Security_Log(Xs_SeOutStockBillQuery.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long nID = 0;
            if (grdMain.CurrentRow == null) return;
            nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (nID == 0) return;
            ClsXs_SeOutStockBill oBill = new ClsXs_SeOutStockBill();

            if (oBill.Cancelltion(nID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion 作废
        #region 反作废

        /// <summary>
        /// Reverses a void under the delete right, following the same id lookup and message pattern
        /// as voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //检查权限
            if (!ClsPub.Security_Log(Xs_SeOutStockBillQuery.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long nID = 0;
            if (grdMain.CurrentRow == null) return;
            nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (nID == 0) return;
            ClsXs_SeOutStockBill oBill = new ClsXs_SeOutStockBill();
            

            if (oBill.AbandonCancelltion(nID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion 反作废
        #region 上下

		private void shc_Click(object sender, EventArgs e)
		{
		}

		private void xc_Click(object sender, EventArgs e)
		{
		}
        #endregion  
        #region 列宽
        /// <summary>
        /// Saves both grids' column layouts under the same keys that initGrid loads from.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            Xt_BaseBillFun.SaveGrid(grdSub, this.Name + "grdSub");
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            Xt_BaseBillFun.DefaultGridView(grdSub, this.Name + "grdSub");
        }
        #endregion 列宽
        #endregion 工具栏

        #region 菜单
        #region 隐藏列
        /// <summary>
        /// After the hide-columns dialog closes, the saved hidden-column settings for this form are
        /// applied to grdMain again.
        /// </summary>
        private void yc_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide fGridView_Hide = new BLL.Gy_GridView_Hide();
            fGridView_Hide.KeyItem = Name;
            fGridView_Hide.oGrd = grdMain;
            fGridView_Hide.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
        #endregion
		#region 关闭
		private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_CloseBill();
		}

		private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_Cancel();
		}
		#endregion 关闭
		#region 审核
		private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Sub_CheckBill();	
		}

		private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Sub_AbandonCheck();
		}
		#endregion 审核
		#region 作废
		private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Sub_Cancelltion();
		}

		private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Sub_AbandonCancelltion();
		}
		#endregion 作废
        #region 设置和保存Grid定位值

		/// <summary>
		/// Only vertical scrolling is recorded. Horizontal scrolling leaves both the saved offset
		/// and the paint range unchanged.
		/// </summary>
		private void grdMain_Scroll(object sender, ScrollEventArgs e)
		{
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
                _ScrollValue = e.NewValue;
            }				
		}
        #endregion 设置和保存Grid定位值
        #region 快速查询
		private void btnOK_Click(object sender, EventArgs e)
		{
            Sub_FastQuery();//快速显示单据列表
		}
        #endregion
        #region 过滤框确定
        /// <summary>
        /// Builds the quick-filter fragment. Each status choice adds one blank or non-blank test,
        /// on the auditor for the audit states or on the closer for the closed states. For example,
        /// "已关闭" with only the end date checked gives " and 关闭人&lt;&gt;'' " followed by " and
        /// 日期&lt;='&lt;end date&gt;'".
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sWhere += " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    sWhere += " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sWhere += " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sWhere += " and 关闭人<>'' ";
                }

            }

            if (dtpHBDate.Checked)
            {
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                // Single quotes are doubled so typed text stays inside the LIKE literal. The
                // search matches bill numbers containing the text.
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHSupID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 客户 like '%" + txtHSupID.Text.Replace("'", "''") + "%'";
            }
            
            // With status "全部", both dates unchecked and both text boxes blank, no query runs;
            // this also applies when Sub_FastQuery is called after an audit or unaudit.
            if (sWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!"); 
      
            }
            else
            {

                sDlgWhere = sWhere;

                Display();
                // Cleared right after use, so later Display calls, such as one after a delete, go
                // back to the condition dialog's SQL.
                sDlgWhere = "";
            }
        }
        #endregion 过滤框确定
        #region 设置单据列表的过滤窗口
        /// <summary>
        /// Prepares the dialog for a query. Clearing Tag means a closed dialog counts as OK only if
        /// it sets Tag itself. The parameters shadow the class's own fields of the same names.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";

            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
		#endregion 设置单据列表的过滤窗口

        #region 点击显示子表记录
        /// <summary>
        /// Every mouse-up on a header cell reloads the entry grid for the current row's hmainid,
        /// then recomputes the footer totals.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            long nID = 0;
            if (grdMain.CurrentRow == null) return;
            nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            DisplayEntry(nID);
            Total();
        }
        private void grdSub_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        #endregion 点击显示子表记录
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void fsh_Click(object sender, EventArgs e)
        {
            
        }
        #region 设置快捷键

        /// <summary>
        /// KeyPreview is on in the designer, so these Alt shortcuts fire whichever control has
        /// focus: A new bill, F refresh, C open bill, S audit then quick query, X close.
        /// </summary>
        private void Xs_SeOutStockBillQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt)
            {
                if (e.KeyCode == Keys.A)
                {
                    oFrm = new Xs_SeOutStockBill();
                    oFrm.ShowDialog();
                }
                if (e.KeyCode == Keys.F)
                {
                    timer1.Enabled = true;
                }
                if (e.KeyCode == Keys.C)
                {
                    Sub_ShowBill();
                }
                if (e.KeyCode == Keys.S)
                {
                    Sub_CheckBill();
                    Sub_FastQuery();
                }
                if (e.KeyCode == Keys.X)
                {
                    Close();
                }
            }
        }

        #endregion
        private void sh_Click(object sender, EventArgs e)//审核单据
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// The toolbar audit button audits the bill and then reruns the quick filter, so the row
        /// shows its new state when a filter is set.
        /// </summary>
        private void sh_Click_1(object sender, EventArgs e)//审核单据
        {
            Sub_CheckBill();
            Sub_FastQuery();//快速显示单据列表
        }
        /// <summary>
        /// //审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long nID = 0;
            if (grdMain.CurrentRow == null) return;
            nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (nID == 0) return;
            ClsXs_SeOutStockBill oBill = new ClsXs_SeOutStockBill();

            if (oBill.ShowBill(nID, ref ClsPub.sExeReturnInfo))
            {
                if (((ClsXt_BaseBillMain)oBill.omodel).HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (((ClsXt_BaseBillMain)oBill.omodel).HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (((ClsXt_BaseBillMain)oBill.omodel).HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.CheckBill(nID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Mirrors Sub_CheckBill under the last-check right, except that the bill must already have
        /// an auditor. A closed or voided bill is still refused.
        /// </summary>
        private void Sub_AbandonCheck()
        {

            if (!ClsPub.Security_Log(ModRightNameLastCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long nID = 0;
            if (grdMain.CurrentRow == null) return;
            nID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (nID == 0) return;
            ClsXs_SeOutStockBill oBill = new ClsXs_SeOutStockBill();

            if (oBill.ShowBill(nID, ref ClsPub.sExeReturnInfo))
            {
                if (((ClsXt_BaseBillMain)oBill.omodel).HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (((ClsXt_BaseBillMain)oBill.omodel).HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (((ClsXt_BaseBillMain)oBill.omodel).HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.AbandonCheck(nID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void fsh_Click_1(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
            Sub_FastQuery();//快速显示单据列表
        }
		#region 隔行变色函数
		/// <summary>
		/// Xt_BaseBillFun.GraphLine shades the rows and counts the distinct bills by hmainid and
		/// hsubid; that count goes to the bill label.
		/// </summary>
		private void GraphLine()		//隔行变色函数
		{
			int HMainIDCol=Fun_GetCol("hmainid");
			int hSubIdCol=Fun_GetCol("hsubid");
			string HComplete=frmCondition.cmbHComplete.Text;
			long iBillCount=0;
			Xt_BaseBillFun.GraphLine(grdMain,HMainIDCol,hSubIdCol,HComplete,ref iBillCount);
			lbldj.Text="查询出 "+iBillCount.ToString()+" 张单据";
		}
		#endregion
		#region 变换颜色
		/// <summary>
		/// Rows whose audit-status text is "审核" turn sky blue. Rows whose closed-status text is "是"
		/// turn peach, and this is applied second, so an audited and closed row ends up peach.
		/// </summary>
		public void  SetColor()					//变换颜色
		{
		
			int iCol=Fun_GetCol("审核状态");
			int jCol=Fun_GetCol("关闭状态");
			if (grdMain.RowCount==0) { return;}

			Color aRowBackColor;

			aRowBackColor=System.Drawing.Color.SkyBlue;
			for (int i=0;i<=grdMain.RowCount-1;i++)
			{
				if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[iCol].Value)=="审核")
				{
					grdMain.Rows[i].DefaultCellStyle.BackColor=aRowBackColor;
				}
				if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[jCol].Value)=="是")
				{
					grdMain.Rows[i].DefaultCellStyle.BackColor=System.Drawing.Color.PeachPuff;;
				}
			}
			
		}
		#endregion
		#region 计算合计金额
		/// <summary>
		/// Adds the 单据金额 cell of every grdMain row. isDoule turns empty or non-numeric cells into
		/// numbers, and the sum is passed through isDoule with 2 before display. For example, 100.5
		/// + 20.25 shows 120.75.
		/// </summary>
		public void Sub_ShowSumMoney()
		{
			double dTotalMoney=0;
			for(int j=0;j<grdMain.RowCount;j++)
			{
				dTotalMoney+=Pub_Class.ClsPub.isDoule(grdMain.Rows[j].Cells[Fun_GetCol("单据金额")].Value);
			}
			lbljl.Text="总金额："+Pub_Class.ClsPub.isDoule(dTotalMoney,2);
		}
		#endregion			
		#region  子表隔行变色函数
		private void GraphLineSub()		
		{
			int HMainIDCol=Fun_GetCol("hmainid");
			int hSubIdCol=Fun_GetCol("hsubid");
			string HComplete=frmCondition.cmbHComplete.Text;
			long iBillCount=0;
			Xt_BaseBillFun.GraphLine(grdSub,HMainIDCol,hSubIdCol,HComplete,ref iBillCount);
		}
		#endregion
        /// <summary>
        /// Runs on every paint of grdMain and limits row drawing to the range from iTopRow to
        /// iTopRow + 50, which grdMain_Scroll keeps current.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)//Grid绘图函数
        {
            GraphicsGrid();
        }
        #region 计算表格自动合计
        /// <summary>
        /// An empty or column-less entry grid skips totalling, leaving grdSum as it was.
        /// </summary>
        private void Total()
        {
            if (grdSub.Rows.Count > 0 && grdSub.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                //'列求合
                oSumGrid.TotalAll();
            }
        }
        #endregion 
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }
        #region 载入打印模板
        /// <summary>
        /// A new report object is made for each print or preview. The template is read from the
        /// application path, and FetchRecord is hooked so that data is pulled from grdMain only
        /// when the report asks for records.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion 载入打印模板

        #endregion
    }
	
}
