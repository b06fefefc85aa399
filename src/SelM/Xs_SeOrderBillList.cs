/*
 * Lists sales order bills from the view and runs row-level actions on the selected bill. On load
 * the form builds a default query condition form and links the totals helper to grdMain and
 * grdSum, but fetches nothing. timer2, enabled in the designer, fires once and either shows the
 * condition dialog or uses a preset sDlgWhere. Either way it then enables timer1, whose single
 * tick reapplies the grid layout and calls Display. Display binds the result set, then redraws
 * separators, labels and totals. Delete, audit, close and void read hmainid from the current row
 * and call DAL.ClsXs_SeOrderBill, with ClsPub.sExeReturnInfo passed by reference to carry the
 * failure reason.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL;
using Pub_Class;
using SQLHelper;
using BLL;
using DBUtility;
using grproLib;
using Microsoft.Win32;
namespace SelM
{
    public partial class Xs_SeOrderBillList : Form
    {
        //单据授权表传参数
        private const string ViewName = "h_v_Xs_SeOrderBillList";
        /// <summary>
        /// Used as both the window title and the header label on load, and passed as the bill model
        /// to the template picker for print setup, printing and preview.
        /// </summary>
        private const string ModCaption = "销售订单";
        /// <summary>
        /// Bill name handed to Gy_OpenTmp when a print template is chosen; grid layouts are saved
        /// under the form's Name instead.
        /// </summary>
        public const string ModName = "1401";
        /// <summary>
        /// Right keys for ClsPub.Security_Log; within this form only the Check, Close and Delete
        /// keys are checked.
        /// </summary>
        public const string ModRightName = "Xs_SeOrderBill";
        public const string ModRightNameEdit = "Xs_SeOrderBill_Edit";
        public const string ModRightNameCheck = "Xs_SeOrderBill_Check";
        public const string ModRightNameClose = "Xs_SeOrderBill_Close";
        public const string ModRightNameDelete = "Xs_SeOrderBill_Delete";
        public const string ModRightNameMoney = "Xs_SeOrderBill_Money";
        public const string ModRightNameQty = "Xs_SeOrderBill_Qty";
   
     
        private DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
        /// <summary>
        /// When non-empty, the startup dialog is skipped and Display queries the view directly with
        /// this clause appended after StrWhere, so it must begin with its own connective such as "
        /// and ".
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this form, so it
        /// must exist before either runs; Load creates a default one for that reason.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Kept after ShowDialog returns so that BillChange can still be read from the closed
        /// editor.
        /// </summary>
        public Xs_SeOrderBill oFrm;
        /// <summary>
        /// Rebuilt by Sub_SetReport for every print or preview; the report event handlers read this
        /// field.
        /// </summary>
        private grproLib.GridppReport Report;
        /// <summary>
        /// Bound to grdMain and grdSum on Load; Display gives it the columns to total.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

       
        /// <summary>
        /// Only builds the controls; data loading waits for Load and the two timers.
        /// </summary>
        public Xs_SeOrderBillList()
        {
            InitializeComponent();
        }

        #region 初始化

        /// <summary>
        /// Applies the saved column layout keyed by the form's Name; runs on Load and again before
        /// each reload from timer1.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, Name);
        }
       

        /// <summary>
        /// StrWhere is filled by Sub_SQLWhere first and appended in both branches. With no preset
        /// sDlgWhere the query text comes from the condition form, and an empty SqlStr returns
        /// early, leaving the grid as it was.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCN = new ClsCN();
            System.Data.DataSet oS;
            string strSQL = "";
            string StrWhere = "";

            Xt_BaseBillFun.Sub_SQLWhere(ref StrWhere);

            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;
                // Highest bill numbers come first, and each bill's detail rows stay together in
                // hsubid order.
                strSQL = frmCondition.SqlStr + StrWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // The "1=1" base lets StrWhere and sDlgWhere each be empty or start with " and ".
                strSQL = "Select * from h_v_Xs_SeOrderBillList Where 1=1 " + StrWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null DataSet counts as failure; the reason written into sExeReturnInfo is added to
            // the message.
            oS=oCN.RunProcReturn(strSQL, ViewName, ref ClsPub.sExeReturnInfo);

            if (oS == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" +
                            Pub_Class.ClsPub.sExeReturnInfo);
                return;                
            }
            // Frozen columns are cleared before rebinding; DisplayGrid reapplies them using the
            // count typed in the condition form.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = oS.Tables[0].DefaultView;

            string sTotalCols = "";
            // The helper derives a comma-separated list of columns to total from the result set;
            // for example "A,B" splits into two column names.
            sTotalCols = Gy_BaseFun.GetTotalCols(oS);

            oSumGrid.BuildTotalCols(sTotalCols.Split(Convert.ToChar(",")));

            int IntFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string CmbHComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, Name, CmbHComplete, IntFrozenCol);

            // GraphLine and Total run only after binding and DisplayGrid, because both read the
            // bound rows and the final column layout.
            GraphLine();

            Total();

        }

        #endregion

        #region 页面事件

        #region 控件事件

        /// <summary>
        /// One-shot: it disables itself on the first tick, so enabling it queues exactly one reload
        /// after the current handler returns. Refresh, the edit dialog and the startup path all
        /// reload this way.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.initGrid();
            this.Display();
        }
      

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

     
        /// <summary>
        /// Reload with the current condition form, reapplying the layout as well.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

       
        private void dj_Click(object sender, EventArgs e)
        {
            this.Sub_ShowBill();
        }

        /// <summary>
        /// A missing current row, or an hmainid of 0 (an empty row), does nothing. The bill is
        /// reloaded through the DAL rather than read from the grid, then given to the editor in
        /// update mode. After the modal editor closes, BillChange decides whether to offer a
        /// reload.
        /// </summary>
        private void Sub_ShowBill()
        {
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            // Fun_GetCol resolves the column index by name, so the view must expose an hmainid
            // column.
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.ShowBill(i, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_SeOrderBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.UPDATE_;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                        DialogResult.OK)
                    {
                        timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }

        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        #endregion

        #region 页面加载事件

        /// <summary>
        /// The default condition form created here lets the rest of the form read it before any
        /// query is run. No data is fetched here; timer2 starts the first query after load.
        /// </summary>
        private void Xs_SeOrderBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.initGrid();
        }

        #endregion
        /// <summary>
        /// Same as the 单据 button: opens the selected bill.
        /// </summary>
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            this.Sub_ShowBill();
        }
        /// <summary>
        /// Each time, a fresh condition form replaces the previous one. Display runs directly,
        /// without initGrid, and only when the dialog leaves Tag as "OK".
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }

        }

        /// <summary>
        /// Resetting Tag to empty is what makes a cancelled or closed dialog fail the "OK" test in
        /// the callers.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

       
        /// <summary>
        /// Opens the editor in its default status; the list is not reloaded afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Xs_SeOrderBill();
            oFrm.ShowDialog();
        }

     

        private void sc_Click(object sender, EventArgs e)
        {
            this.Sub_DeleteBill();
        }

        /// <summary>
        /// Requires the delete right. The bill is reloaded and refused if HBillStatus is above 1 or
        /// HChecker is non-empty; for example, status 2 blocks deletion even on an unchecked bill.
        /// After confirmation it deletes by the reloaded HInterID and calls Display directly.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.ShowBill(i, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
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

        /// <summary>
        /// Runs once after the form starts and disables itself. With no preset sDlgWhere it asks
        /// for a condition, and cancelling leaves the grid empty. Both paths hand the reload to
        /// timer1.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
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

        /// <summary>
        /// Saves the current column widths under the form's Name; mrlk restores the default layout
        /// for the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {

            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }
        /// <summary>
        /// Passes the hmainid and hsubid column indexes and the completion filter text to the
        /// shared routine. The routine returns the bill count through DoneCount; the second label
        /// shows grid rows as the record count.
        /// </summary>
        private void GraphLine() //画线
        {
            int mainID = Fun_GetCol("hmainid");
            int subID = Fun_GetCol("hsubid");
            string CmbHComplete = frmCondition.cmbHComplete.Text;
            long DoneCount = 0;

            Xt_BaseBillFun.GraphLine(grdMain, mainID, subID, CmbHComplete, ref DoneCount);
            lbldj.Text = "查询出 " + DoneCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// Requires the check right. The reloaded bill must have blank checker, closer and voider
        /// fields after trimming. The audit call uses the grid's hmainid, and the grid is not
        /// refreshed afterwards.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.ShowBill(i, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }

            }
            else
            {

                // Here sExeReturnInfo holds the reason reported by ShowBill.
                MessageBox.Show("单据不存在!原因:"+ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.CheckBill(i, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
                return;
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Reverse of Sub_CheckBill under the same check right: it needs a non-blank HChecker and
        /// still refuses closed or voided bills.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.ShowBill(i, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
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
            if (oBill.AbandonCheck(i, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
                return;
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        private void GraphicsGrid()//美化Grid
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// Runs on every repaint of grdMain, so whatever GraphicsGrid does runs that often.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Skipped when the grid has no rows or no columns; otherwise it rebuilds and recomputes
        /// the summary grid. It is also called after a column resize and after a mouse-up in a
        /// cell.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Exports grdMain, using the window title as the name.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Opens the template picker for this bill for setup only; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        /// <summary>
        /// Sub_SetReport must run before Print because it creates Report; nothing happens unless
        /// the picker returns OK.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// Wired up by Sub_SetReport. Fills the report's 单据号 field from the current grid row; with
        /// no current row the field is left unset.
        /// </summary>
        private void ReportBeforePostRecord()//打印前调用
        {
            if (grdMain.CurrentRow == null) return;
            Report.FieldByName("单据号").AsString = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("单据号")].Value);
        }

        /// <summary>
        /// Record-fetch handler: passes the report, grdMain and the hidden grdPrint to the shared
        /// fill routine.
        /// </summary>
        private void ReportFetchRecordByDataTable()//循环打印明细
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Unlike check and delete, close, reopen, void and unvoid do not reload the bill to
        /// inspect its state. They pass hmainid straight to the DAL and show its reason on failure.
        /// None of them refreshes the grid.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.CloseBill(i, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
                return;
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }


        /// <summary>
        /// Reopens a closed bill and is guarded by the same close right as closing.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.CancelClose(i, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
                return;
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Voiding is guarded by the delete right, not a separate key.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.Cancelltion(i, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
                return;
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Undoing a void also uses the delete right.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long i = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            i = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (i == 0)//表示为空行
            {
                return;
            }
            DAL.ClsXs_SeOrderBill oBill = new DAL.ClsXs_SeOrderBill();
            if (oBill.AbandonCancelltion(i, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
                return;
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        #endregion

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The 其他 dropdown items forward to the same routines; 审核 and 反审核 duplicate the sh and qsh
        /// buttons.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
            
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        #region 打印设置
        /// <summary>
        /// Each call creates a new report and loads the template from a path relative to
        /// ClsPub.AppPath. Both handlers are hooked before Print or PrintPreview runs. Because
        /// every print builds a new object, handlers never stack up on one instance.
        /// </summary>
        private void Sub_SetReport(string sTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
    }
}
