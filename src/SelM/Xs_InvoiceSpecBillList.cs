/*
 * Lists sales special invoices and runs bill actions on the selected row. On load the form builds
 * a query-condition dialog and links the totals helper to grdMain and grdSum. timer2, enabled in
 * the designer, fires once, shows the condition dialog, and arms timer1. timer1 rebuilds the grid
 * and calls Display, which runs the query, binds the result, draws group lines and refreshes
 * totals. Each action reads hmainid from the current row, checks a right through
 * ClsPub.Security_Log, loads or acts through ClsXs_InvoiceSpecBill, and reports the outcome
 * through ClsPub.sExeReturnInfo, a field every action shares.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SQLHelper;
using Pub_Class;
using DAL;
using DBUtility;
using Model;
using BLL;
namespace SelM
{
    public partial class Xs_InvoiceSpecBillList : Form
    {
        #region 参数 
        /// <summary>
        /// Display reads from this view directly when sDlgWhere is set, and the condition dialog
        /// also receives it as its ViewName.
        /// </summary>
        private const string ViewName = "h_v_Xs_InvoiceSpecBillList";
        /// <summary>
        /// Sets the window title and caption label, and is the template model name passed to
        /// Gy_OpenTmp for print setup, print and preview.
        /// </summary>
        private const string ModCaption = "销售专用发票";
        ////////////////////子类权限内容
        //静态权限
        public const string ModName = "1406";

        //数据库表格权限名称()
        public const string ModRightName = "Xs_InvoiceSpecBill";
        //列表的权限标志
        public const string ModRightNameEdit = "Xs_InvoiceSpecBill_Edit";
        /// <summary>
        /// Guards both audit and reverse audit.
        /// </summary>
        public const string ModRightNameCheck = "Xs_InvoiceSpecBill_Check";
        /// <summary>
        /// Guards both close and reopen.
        /// </summary>
        public const string ModRightNameClose = "Xs_InvoiceSpecBill_Close";
        /// <summary>
        /// Guards delete, void and undo void.
        /// </summary>
        public const string ModRightNameDelete = "Xs_InvoiceSpecBill_Delete";
        public const string ModRightNameMoney = "Xs_InvoiceSpecBill_Money";
        public const string ModRightNameQty = "Xs_InvoiceSpecBill_Qty";
        ////////////////////子类权限内容

        #endregion

        #region 初始化全局变量
        private ClsXs_InvoiceSpecBill oBill = new ClsXs_InvoiceSpecBill();
        /// <summary>
        /// Display reads SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it must exist
        /// before Display runs. Load creates one, and every query replaces it.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// When non-empty, Display appends it directly after "Where 1=1" plus the Sub_SQLWhere
        /// filter, so it must begin with a connective such as " and ". timer2 then skips the
        /// condition dialog.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Holds the bill form most recently opened, so Sub_ShowBill can read BillChange after the
        /// dialog closes.
        /// </summary>
        public Xs_InvoiceSpecBill oFrm;
        /// <summary>
        /// Null until Sub_SetReport runs, which builds a new report for each print or preview.
        /// </summary>
        private grproLib.GridppReport Report;
        /// <summary>
        /// Linked to grdMain and grdSum in Load, given its total columns in Display, and recomputed
        /// by Total.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        #endregion
        public Xs_InvoiceSpecBillList()
        {
            InitializeComponent();
        }
        #region 显示用相关子程序
        private void initGrid()
        {
            // Column layout is keyed by the form Name, the same key that SaveGrid and
            // DefaultGridView use.
            Xt_BaseBillFun.initGridList(grdMain, Name);
        }
        /// <summary>
        /// Picks one of two SQL sources: the condition dialog's SqlStr, or the view filtered by
        /// sDlgWhere. The extra filter from Sub_SQLWhere is appended to either one. Sorting by bill
        /// number descending, then hsubid, keeps the detail rows of one bill together.
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet ds;
            string StrSql = "";
            string cWhere = "";
            Xt_BaseBillFun.Sub_SQLWhere(ref cWhere);

            if (sDlgWhere == "")
            {
                // An empty SqlStr means no query was chosen, so the grid keeps its current
                // contents.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                StrSql = frmCondition.SqlStr + cWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                //指定范围内的查询
                StrSql = "Select * from " + ViewName + " Where 1=1 " + cWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null DataSet counts as failure, and the error text left in sExeReturnInfo is added
            // to the message.
            ds = oCN.RunProcReturn(StrSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cleared before rebinding, and DisplayGrid below freezes the
            // number entered in the condition dialog again.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = ds.Tables[0].DefaultView;

            //统计列
            string stotalcols = "";
            stotalcols = Gy_BaseFun.GetTotalCols(ds);
            // Splits the comma list of summable columns; for example "数量,金额" yields two names, one
            // for each totals column.
            string[] sTotalCols = stotalcols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalCols);

            int iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sps = frmCondition.cmbHComplete.Text;//取数
            Xt_BaseBillFun.DisplayGrid(grdMain, Name, sps, iFrozen);
            // Runs after DisplayGrid, so the line drawing, counts and sums use the final column
            // layout.
            GraphLine();
            Total();
        }

        /// <summary>
        /// Disables itself first, so each arming gives exactly one reload. Refresh, timer2 and
        /// Sub_ShowBill arm it to defer the reload to the next tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // Re-runs the last query, because Display still reads the current frmCondition.
            timer1.Enabled = true;
        }
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Does nothing without a current row or when hmainid converts to 0. Otherwise it opens the
        /// bill read-only in Show status and offers a reload if the bill form reports BillChange.
        /// </summary>
        private void Sub_ShowBill()
        {
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.ShowBill(ID, ref ClsPub.sExeReturnInfo) == true)
            {
                oFrm = new Xs_InvoiceSpecBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Show;
                oFrm.BillOld = myBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange == true)//判断刷新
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
            myBill = null;
        }
        /// <summary>
        /// Finds a grid column index by column name; every action uses it to locate hmainid.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        #endregion
        #region 单据的显示方式
        //窗体第一次显示时,
        private void Xs_InvoiceSpecBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        //过滤界面
        private void cx_Click(object sender, EventArgs e)
        {
            // A fresh dialog per query, with Tag reset in SetCondition, so only an explicit "OK"
            // from this dialog triggers Display.
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        //单据查询界面定制化
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Clears Tag, so a dialog closed without confirming is not read as "OK".
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        #endregion
        #region 增删改查处理
        /// <summary>
        /// Opens a blank bill form. The list is not reloaded afterward.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Xs_InvoiceSpecBill();
            oFrm.ShowDialog();
        }
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Deletion needs the delete right, a status no higher than Input, and no checker. After a
        /// confirmed successful delete, Display runs at once rather than through timer1.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) { return; }
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.ShowBill(ID, ref ClsPub.sExeReturnInfo) == true)
            {
                // Compares the stored status numerically with Enum_BillStatus.Input, so any later
                // status in the enum blocks deletion.
                if (myBill.omodel.HBillStatus > (int)ClsPub.Enum_BillStatus.Input)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (myBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (myBill.DeleteBill(myBill.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        #endregion
        /// <summary>
        /// Because the designer enables it, this fires once after the form opens. It disables
        /// itself, then either asks for conditions or, when sDlgWhere is preset, goes straight to
        /// loading.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                timer1.Enabled = true;
            }
        }
        //保存列的位置和宽度
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        //使用列表系统默认宽度
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }
        #region 修改后显示时添加画线
        /// <summary>
        /// Passes the main and detail id column indexes and the completion filter text. The count
        /// returned through cnt is shown as the bill count, next to the raw row count. For example,
        /// 3 bills with 7 detail rows give "查询出 3 张单据" and "共有 7 条记录".
        /// </summary>
        private void GraphLine()
        {
            int icol1 = Fun_GetCol("hmainid");
            int icol2 = Fun_GetCol("hsubid");
            string cPs = frmCondition.cmbHComplete.Text;
            long cnt = 0;

            Xt_BaseBillFun.GraphLine(grdMain, icol1, icol2, cPs, ref cnt);
            lbldj.Text = "查询出 " + cnt.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        #endregion
        #region 审核相关  
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Refuses a bill that already has a checker, close man or delete man, comparing the
        /// trimmed names with "". The grid is not reloaded after a successful audit.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) { return; }
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.ShowBill(ID, ref ClsPub.sExeReturnInfo) == true)
            {
                if (myBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (myBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (myBill.omodel.HDeleteMan.Trim() != "")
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
            if (myBill.CheckBill(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
                return;
            }
            MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        #endregion

        #region 反审核相关
        /// <summary>
        /// Uses the audit right, and requires a non-empty checker and a bill that is neither closed
        /// nor voided.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) { return; }
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.ShowBill(ID, ref ClsPub.sExeReturnInfo) == true)
            {
                if (myBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (myBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (myBill.omodel.HDeleteMan.Trim() != "")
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
            if (myBill.AbandonCheck(ID, ref ClsPub.sExeReturnInfo)) { MessageBox.Show("反审核成功!", "提示"); return; }
            MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #endregion
        #region 画线和设置列的显示
        /// <summary>
        /// Delegates all custom drawing to Xt_BaseBillFun.GraphicsGrid.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);

        }
        /// <summary>
        /// Called on every repaint of grdMain, so anything added to GraphicsGrid runs on every
        /// repaint.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        #endregion

        #region 统计当前列表区的内容----listGridSum-------------------------
        /// <summary>
        /// Skips when the grid has no rows or no columns. It resizes the totals grid with
        /// SetGridsum before summing.
        /// </summary>
        private void Total()
        {
            if ((grdMain.Rows.Count > 0) && (grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum(); ;
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are recomputed after a column resize, so the totals grid follows the new column
        /// widths.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Totals are recomputed after each mouse release on a cell.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        #endregion

        /// <summary>
        /// Exports the visible grid to Excel, using the window title as the name.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(Text, grdMain);
        }
        #region 打印相关 
        //打印设置
        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog; nothing is printed here.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();

        }

        //打印
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            // Report is built only after a template is confirmed, so Print never runs on a null
            // Report.
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.Print(true);
            }

        }

        //预览
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// FetchRecord handler that copies the rows of grdMain, through the hidden grdPrint, into
        /// the report.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            grproLib.GridppReport Rpt = Report;
            Utility.FillRecordToReport(Rpt, grdMain, grdPrint, 0);
        }
        #endregion
        #region 关闭相关
        /// <summary>
        /// Unlike audit, this runs no local status checks; CloseBill alone decides, and its reason
        /// is shown on failure.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) { return; }
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.CloseBill(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
                return;
            }
            MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Reopens a closed bill under the close right, with success or failure decided solely by
        /// CancelClose.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) { return; }
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.CancelClose(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
                return;
            }
            MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        #endregion
        #region 作废相关
        /// <summary>
        /// Voiding uses the delete right and leaves every status check to Cancelltion.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) { return; }
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.Cancelltion(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
                return;
            }
            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Undoing a void also uses the delete right and leaves status checks to
        /// AbandonCancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) { return; }
            long ID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            ID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0)
            {
                return;
            }
            ClsXs_InvoiceSpecBill myBill = new ClsXs_InvoiceSpecBill();
            if (myBill.AbandonCancelltion(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
                return;
            }
            MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        #endregion


        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The menu items share the toolbar's routines, so rights and checks are the same from
        /// either entry point.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }


        /// <summary>
        /// 报表设置：载入模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report per call, so the FetchRecord handler is attached to this instance
            // alone. The template path is the application path plus the chosen file name.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
