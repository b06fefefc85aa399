/*
 * A list window for customer credit-limit change bills: it builds a query from a condition dialog,
 * loads rows from a database view into grdMain, and keeps a bill count, a row count and a totals
 * row in grdSum up to date. timer2 is enabled at design time, so the condition dialog opens once
 * the form is shown. Accepting that dialog enables timer1, whose single tick rebuilds the grid and
 * calls Display. Each row action reads hmainid from the current row, usually checks a permission
 * name through ClsPub.Security_Log, then calls the matching DAL.ClsXs_CusRatingChangeBill method
 * and reports any failure text left in ClsPub.sExeReturnInfo.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using grproLib;
using SQLHelper;
using DBUtility;
using Pub_Class;
namespace SelM
{
    /// <summary>
    /// Xs_CusRatingChangeBillList 的摘要说明。
    /// </summary>
    public partial class Xs_CusRatingChangeBillList : System.Windows.Forms.Form
    {
        //销售信用额度单
        public const string ModName = "1112";
        //系统权限
        public const string ModRightName = "Xs_CusRatingChangeBill";   
        //系统权限
        public const string ModRightNameEdit = "Xs_CusRatingChangeBill_Edit"; //编辑
        //系统权限
        public const string ModRightNameCheck = "Xs_CusRatingChangeBill_Check"; //审核
        //系统权限
        public const string ModRightNameClose = "Xs_CusRatingChangeBill_Close"; //关闭
        //系统权限
        public const string ModRightNameDelete = "Xs_CusRatingChangeBill_Delete"; //作废

        /// <summary>
        /// 过滤的txt文件 + 查询条件过滤 + 预览工具条 + 保存和恢复列表
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// 链接表单类
        /// </summary>
        public Xs_CusRatingChangeBill oFrm;
        /// <summary>
        /// Print report engine object, null until the first preview; Sub_SetReport replaces it with
        /// a new instance each time a template is chosen.
        /// </summary>
        private grproLib.GridppReport Report;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pPic;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Deferred refresh trigger: enabling it schedules initGrid plus Display on the next tick,
        /// and the tick turns the timer off again so it fires once per request.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton sx;
        private System.Windows.Forms.ToolStripButton dj;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Enabled in the designer, so it ticks once after the form appears and opens the query
        /// condition dialog before any data is shown.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        /// <summary>
        /// Read-only result grid bound to the view's first table; its hmainid and hsubid columns
        /// identify the bill and detail row behind each line.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbljl;
        private System.Windows.Forms.Label lbldj;
        /// <summary>
        /// Hidden grid handed to the report filler together with grdMain when a preview pulls its
        /// records.
        /// </summary>
        private System.Windows.Forms.DataGridView grdPrint;
        /// <summary>
        /// Bottom-docked one-line grid that shows column totals; it is attached to oSumGrid in the
        /// Load handler.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.ToolStripButton dc;
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// 显示信息的表单
        /// </summary>
        public string ViewName = "h_v_Xs_CusRatingChangeBillList";
        /// <summary>
        /// 显示信息的表单Name
        /// </summary>
        public string ModCaption = "客户信用额度申请单列表";
        /// <summary>
        /// 定义一个单据的业务类
        /// </summary>
        DAL.ClsXs_CusRatingChangeBill oBill = new DAL.ClsXs_CusRatingChangeBill();
        /// <summary>
        /// 定义单据的合计功能
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        /// <summary>
        /// Only builds the controls; the condition form, caption and grid set-up come later in the
        /// Load handler.
        /// </summary>
        public Xs_CusRatingChangeBillList()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        /// <summary>
        /// Applies the column layout stored under this form's Name to grdMain; runs on load and
        /// again before each timer-driven reload.
        /// </summary>
        private void initGrid()
        {
            //初始化网格
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);

        }
        /// <summary>
        /// Runs the condition dialog's SQL against ViewName, binds the result to grdMain, then
        /// re-applies totals, hidden and frozen columns, the bill and row counts, and the sum row,
        /// in that order. It relies on frmCondition already existing, which the Load handler
        /// ensures.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            System.Data.DataSet myDataSet;
            string sqlstr = "";
            string sSubSql = "";
            // With no query text, the method returns at once and the grid keeps whatever it showed
            // before.
            if (frmCondition.SqlStr.Trim().Length == 0)
            {
                return;
            }
            //单据主表的排序
            sqlstr = frmCondition.SqlStr + sSubSql + " order by 单据号 desc,hsubid ";

            // The SQL ends with order by 单据号 desc,hsubid, so the newest bill numbers come first
            // and each bill's detail rows stay together. A null DataSet means the query failed;
            // the reason is added from sExeReturnInfo to the message.
            myDataSet = cn.RunProcReturn(sqlstr, this.ViewName, ref ClsPub.sExeReturnInfo);
            if (myDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are released before the new DataSource is bound, so DisplayGrid can
            // freeze the number of columns asked for in the dialog afresh.
            Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
            this.grdMain.DataSource = myDataSet.Tables[0].DefaultView;

            #region //显示统计消息
            string sTotalCols = "";
            // The view's total columns come back as one comma-separated string, which is split
            // into an array for the sum helper; this must happen before Total() runs.
            sTotalCols = Gy_BaseFun.GetTotalCols(myDataSet);
            oSumGrid.BuildTotalCols(sTotalCols.Split(Convert.ToChar(",")));
            #endregion
            #region 隐藏列的处理

            int iCol = 0;
            // Number of leading columns to freeze, read from the condition dialog's text box.
            iCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sHComplete;
            // The completion filter chosen in the dialog is passed on so DisplayGrid and GraphLine
            // handle rows the same way.
            sHComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sHComplete, iCol);
            #endregion

            // Counts are shown first, then totals; Total itself skips an empty grid.
            GraphLine();
            Total();
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Turned off first so that a slow reload cannot let the timer fire a second time.
            timer1.Enabled = false;
            //初始化网格
            initGrid();
           
            Display();
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, System.EventArgs e)
        {
            // Refresh reuses the last query by way of timer1 instead of reopening the condition
            // dialog.
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the bill on the current row in a modal view-mode editor. If that editor reports
        /// BillChange, the user is asked whether to reload the list. This path checks no permission
        /// name itself.
        /// </summary>
        private void Sub_ShowBill()
        {
            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            // The bill ID is read from the hmainid cell of the current row; a value of 0 is
            // treated as no bill and the method stops.
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oBill = new DAL.ClsXs_CusRatingChangeBill();

            // ShowBill loads the bill by ID; only a successful load is passed to the editor
            // through BillOld.
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_CusRatingChangeBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.BillShow;
                oFrm.BillOld = oBill; //传递数据给表单
                oFrm.ShowDialog();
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
            // Clears the local oBill, which is a separate object from the field of the same name.
            oBill = null;
        }
        private int Fun_GetCol(String sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        /// <summary>
        /// Creates an empty condition form at once, because Display and GraphLine read its controls
        /// even before the user has run a query. It also wires oSumGrid to the main and sum grids.
        /// </summary>
        private void Xs_CusRatingChangeBillList_Load(object sender, System.EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = this.ModCaption;//重载名称
            lblCaption.Text = this.ModCaption;

            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }
        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, System.EventArgs e)
        {
            // A new dialog is made for every query, so earlier dialog state is not carried over.
            // Only a Tag of "OK" after it closes triggers a reload.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (((Control)frmCondition).Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Clears Tag so that only an explicit OK from the dialog counts as accepted, and tells the
        /// dialog which view and which form name its conditions belong to.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            ((DBUtility.frmBillQueryCondition_New)frmCondition).Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, System.EventArgs e)
        {
            // Opens an empty bill editor modally; the list is not reloaded when it closes.
            oFrm = new Xs_CusRatingChangeBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the selected bill after the delete permission check, a reload of the bill and a
        /// user confirmation. Its toolbar button is hidden in the designer.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //删除权限检查
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oBill = new DAL.ClsXs_CusRatingChangeBill();
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // A non-empty HChecker marks the bill as checked, and deletion is refused.
                    if (oBill.omodel.HChecker != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }
                    // Deletion uses HInterID from the freshly loaded model, not the grid cell. On
                    // success the list is reloaded directly, without the timer.
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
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

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // Runs once at start-up: shows the condition dialog, and if it is accepted, hands the
            // reload to timer1.
            timer2.Enabled = false;
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (((Control)frmCondition).Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, System.EventArgs e)
        {
            // Stores the current column widths and layout under this form's Name, for initGrid to
            // apply later.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            // Restores the default column layout for this form's Name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Marks bill boundaries in grdMain using the main and detail ID columns and gets back a
        /// bill count through i. For example, 3 bills with 7 detail rows show 查询出 3 张单据 and 共有 7
        /// 条记录.
        /// </summary>
        private void GraphLine()
        {
            int iCol_MainID, iCol_SubID;
            iCol_MainID = Fun_GetCol("hmainid");
            iCol_SubID = Fun_GetCol("hsubid");
            string sHComplete;
            sHComplete = this.frmCondition.cmbHComplete.Text;
            long i = 0;
            Xt_BaseBillFun.GraphLine(this.grdMain, iCol_MainID, iCol_SubID, sHComplete, ref i);
            this.lbldj.Text = "查询出 " + i.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Checks the selected bill after the check permission test. The bill is reloaded first so
        /// that one whose trimmed HChecker is non-blank is rejected as already checked. The list is
        /// not refreshed afterwards.
        /// </summary>
        private void Sub_CheckBill()
        {
            //检查 审核权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oTempBill = new DAL.ClsXs_CusRatingChangeBill();
            if (oTempBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                if (oTempBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oTempBill.CheckBill(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Reverses a check. It uses the same permission name as checking and refuses a bill whose
        /// trimmed HChecker is blank, since there is nothing to undo.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //检查 审核权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oTempBill = new DAL.ClsXs_CusRatingChangeBill();
            //判断单据的合法性
            if (oTempBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                if (oTempBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oTempBill.AbandonCheck(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }

        /// <summary>
        /// Lets the user pick a print template registered under ModName; only an OK result loads
        /// that template and opens the preview.
        /// </summary>
        private void yl_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oFrmOpenTmp = new BLL.Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            if (oFrmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrmOpenTmp.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// FetchRecord handler: copies grdMain's rows into the report, passing grdPrint and the
        /// HMaterID column index to the filler.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, Fun_GetCol("HMaterID"));
        }

        /// <summary>
        /// Closes the selected bill under the close permission. No state is checked here;
        /// CloseBill's result and message decide what the user sees.
        /// </summary>
        private void Sub_CloseBill()
        {
            //检查 关闭权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oTempBill = new DAL.ClsXs_CusRatingChangeBill();
            if (oTempBill.CloseBill(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }


        /// <summary>
        /// Reopens a closed bill, checked against the same close permission name as closing.
        /// </summary>
        private void  Sub_Cancel()
        {
            //检查 关闭权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oTempBill = new DAL.ClsXs_CusRatingChangeBill();
            if (oTempBill.CancelClose(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }   
        }

        /// <summary>
        /// Voids the selected bill; voiding is checked against the delete permission name.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //检查 作废权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oTempBill = new DAL.ClsXs_CusRatingChangeBill();
            if (oTempBill.Cancelltion(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Undoes a void, again checked against the delete permission name.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //检查 作废权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long ID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            DAL.ClsXs_CusRatingChangeBill oTempBill = new DAL.ClsXs_CusRatingChangeBill();
            if (oTempBill.AbandonCancelltion(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Runs on every repaint of grdMain, so the drawing helper keeps its marks in place after
        /// scrolling or resizing.
        /// </summary>
        private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Rebuilds and fills the sum row only when grdMain has both rows and columns, so an empty
        /// result leaves grdSum untouched.
        /// </summary>
        private void Total()
        {
            //增加判断
            if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are recomputed so the sum row keeps lining up with the resized column.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Totals are recomputed after a mouse release on a cell, for example after a column is
        /// dragged or sorted.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, System.EventArgs e)
        {
            // Exports grdMain to Excel, using the window caption as the title.
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        private void 关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// Each preview loads a new report object from the chosen template file under AppPath, and
        /// wires the record-fetch handler to that new instance.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            //载入打印模板，挂上取数事件
            this.Report = new GridppReport();
            this.Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            this.Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The standard designer pattern: on an explicit dispose, components such as the two
            // timers are released before the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_CusRatingChangeBillList));
            this.pPic = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbljl = new System.Windows.Forms.Label();
            this.lbldj = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.dc = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.sx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.dj = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.SuspendLayout();
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.panel1);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 50);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(906, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(692, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 53);
            this.panel1.TabIndex = 7;
            // 
            // lbljl
            // 
            this.lbljl.AutoSize = true;
            this.lbljl.Location = new System.Drawing.Point(24, 30);
            this.lbljl.Name = "lbljl";
            this.lbljl.Size = new System.Drawing.Size(11, 12);
            this.lbljl.TabIndex = 1;
            this.lbljl.Text = " ";
            // 
            // lbldj
            // 
            this.lbldj.AutoSize = true;
            this.lbldj.Location = new System.Drawing.Point(24, 12);
            this.lbldj.Name = "lbldj";
            this.lbldj.Size = new System.Drawing.Size(0, 12);
            this.lbldj.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 15);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(98, 21);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "单据列表";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dc,
            this.yl,
            this.toolStripSeparator2,
            this.cx,
            this.sx,
            this.toolStripSeparator1,
            this.xz,
            this.dj,
            this.sc,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.qt,
            this.toolStripSeparator4,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator9,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(906, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 16;
            this.Tool.Text = "toolStrip1";
            // 
            // dc
            // 
            this.dc.AutoSize = false;
            this.dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
            this.dc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dc.ImageTransparentColor = System.Drawing.Color.White;
            this.dc.Name = "dc";
            this.dc.Size = new System.Drawing.Size(36, 47);
            this.dc.Text = "引出";
            this.dc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dc.Click += new System.EventHandler(this.dc_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(36, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // cx
            // 
            this.cx.AutoSize = false;
            this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
            this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cx.ImageTransparentColor = System.Drawing.Color.White;
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(36, 47);
            this.cx.Text = "查询";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // sx
            // 
            this.sx.AutoSize = false;
            this.sx.Image = ((System.Drawing.Image)(resources.GetObject("sx.Image")));
            this.sx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sx.Name = "sx";
            this.sx.Size = new System.Drawing.Size(36, 47);
            this.sx.Text = "刷新";
            this.sx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sx.Click += new System.EventHandler(this.sx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(36, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // dj
            // 
            this.dj.AutoSize = false;
            this.dj.Image = ((System.Drawing.Image)(resources.GetObject("dj.Image")));
            this.dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dj.ImageTransparentColor = System.Drawing.Color.White;
            this.dj.Name = "dj";
            this.dj.Size = new System.Drawing.Size(36, 47);
            this.dj.Text = "单据";
            this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dj.Click += new System.EventHandler(this.dj_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(36, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Visible = false;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator5.Visible = false;
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(36, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Visible = false;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(36, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator11,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(149, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(149, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(36, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 103);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(906, 409);
            this.grdMain.TabIndex = 19;
            this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
            this.grdMain.DoubleClick += new System.EventHandler(this.grdMain_DblClick);
            this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(772, 146);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 8;
            this.grdPrint.Visible = false;
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(0, 512);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(906, 19);
            this.grdSum.TabIndex = 47;
            // 
            // Xs_CusRatingChangeBillList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 531);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.Name = "Xs_CusRatingChangeBillList";
            this.Text = "单据列表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Xs_CusRatingChangeBillList_Load);
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
