/*
 * Shows sales invoice lines from a database view in grdMain and runs bill actions on the selected
 * row. After Load wires the totals helper and creates a condition dialog, the designer-enabled
 * timer2 ticks once and either opens the query dialog or, when sDlgWhere was preset, goes straight
 * on; it then enables timer1, whose tick sets up the columns and calls Display. Display builds the
 * SQL, binds the result, colours rows, updates the count labels and fills the totals grid. Each
 * bill action reads hmainid from the current row, returns on no row or id 0, and works through a
 * fresh DAL.ClsXs_InvoiceBill. Print and preview load a chosen template into a new GridppReport
 * whose FetchRecord event pulls rows from grdMain.
 */
using System;
using System.Data;
using System.Windows.Forms;
using grproLib;

namespace SelM
{
    public partial class Xs_InvoiceBillList : Form
    {
        /// <summary>
        /// View queried directly when sDlgWhere is set; also handed to the condition dialog through
        /// SetCondition.
        /// </summary>
        private const string ViewName = "h_v_Xs_InvoiceBillList";
        private const string ModCaption = "销售发票";
        /// <summary>
        /// Passed as sBillName to the template dialog in set, dy and yl.
        /// </summary>
        public const string ModName = "1404";
        public const string ModRightName = "Xs_InvoiceBill";
        public const string ModRightNameEdit = "Xs_InvoiceBill_Edit";
        /// <summary>
        /// The Check right gates both check and uncheck, the Close right gates close and reopen,
        /// and the Delete right gates delete, void and undo-void.
        /// </summary>
        public const string ModRightNameCheck = "Xs_InvoiceBill_Check";
        public const string ModRightNameClose = "Xs_InvoiceBill_Close";
        public const string ModRightNameDelete = "Xs_InvoiceBill_Delete";
        public const string ModRightNameMoney = "Xs_InvoiceBill_Money";
        public const string ModRightNameQty = "Xs_InvoiceBill_Qty";
        private DAL.ClsXs_InvoiceBill oBill = new DAL.ClsXs_InvoiceBill();
        /// <summary>
        /// When non-empty, timer2 skips the condition dialog and Display queries ViewName with this
        /// text appended after "Where 1=1" and the common filters, so it must begin with a
        /// conjunction such as " and ...".
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Bound to grdMain and grdSum in Load; Total relies on that wiring.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        /// <summary>
        /// Replaced by Sub_SetReport on every print or preview; null until the first one.
        /// </summary>
        private GridppReport Report;

        public Xs_InvoiceBillList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 初始化表格列的相关显示
        /// </summary>
        private void initGrid()
        {
            // Keyed by the form's Name, the same key that SaveGrid and DefaultGridView use, so
            // column settings are stored per form.
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// 数据查询事件
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            DataSet odsItem;
            string sSql = "";
            string StrWhere = "";
            // Filled by ref and appended in both branches below.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref StrWhere); // 基础单据各种共同的过滤条件

            if (sDlgWhere == "")
            {
                // An empty SqlStr, as when the dialog was never confirmed, leaves the grid as it
                // was.
                if (frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                // StrWhere and the ordering go straight after the dialog's SqlStr, so that text
                // must accept more conditions; rows sort by descending bill number, then by hsubid
                // within a bill.
                sSql = frmCondition.SqlStr + StrWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                sSql = "Select * from " + ViewName + " Where 1=1 " + StrWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // Failure text lands in the shared sExeReturnInfo, which the message below appends.
            odsItem = oCn.RunProcReturn(sSql, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (odsItem == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cleared before the new view is bound; DisplayGrid reapplies
            // freezing from nFrozenCol.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = odsItem.Tables[0].DefaultView;

            //对于字符串中字段的合计特殊处理
            string strTemp = "";
            // The total columns come back as one comma-separated string; for example "数量,金额"
            // splits into two names, while an empty string still yields one empty entry.
            strTemp = DBUtility.Gy_BaseFun.GetTotalCols(odsItem);

            string[] TmpCols = strTemp.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(TmpCols);


            // Both values come from frmCondition, so it must be non-null here; Load guarantees
            // that.
            int nFrozenCol = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string SetType = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, SetType, nFrozenCol);

            // Runs after DisplayGrid so column lookups and row colours see the final layout;
            // totals are computed last.
            GraphLine();
            Total(); // 合计
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the timer acts as a one-shot; any code that wants a reload just
            // sets Enabled to true again.
            this.timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // The reload is deferred to timer1, which also re-runs initGrid, unlike a direct
            // Display call.
            this.timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the selected bill read-only; the bill is loaded through ShowBill first, and a
        /// missing record only shows a message.
        /// </summary>
        private void Sub_ShowBill()
        {
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;

            // Same row-to-id step as every action here: the column is found by name, and an id of
            // 0 stops the action.
            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;

            DAL.ClsXs_InvoiceBill oUpd = new DAL.ClsXs_InvoiceBill();
            if (oUpd.ShowBill(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_InvoiceBill();
                // The bill form gets the already-loaded object as BillOld and opens in browse
                // mode, modally.
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.eBS_Browse;
                oFrm.BillOld = oUpd;
                oFrm.ShowDialog();
                // Short-circuit: the refresh prompt appears only when the bill form reports a
                // change.
                if (oFrm.BillChange && MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    timer1.Enabled = true;
            }
            else
                MessageBox.Show("单据未找到", "提示");

            oUpd = null;
        }

        /// <summary>
        /// 获取列索引
        /// </summary>
        /// <param name="sCol"></param>
        /// <returns></returns>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Holds the last bill form opened from this list, whether through Sub_ShowBill or xz.
        /// </summary>
        public Xs_InvoiceBill oFrm;

        /// <summary>
        /// 窗体加载时出发产生  调用并初始化相关数据列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Xs_InvoiceBillList_Load(object sender, EventArgs e)
        {
            // Created here so Display and GraphLine can read txtFrozenCol and cmbHComplete even
            // when sDlgWhere skips the dialog.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // Each query replaces frmCondition with a new dialog, which Display then reads.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // Display is called directly here, so initGrid is not re-run as it would be through
            // timer1.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        public DBUtility.frmBillQueryCondition_New frmCondition;

        /// <summary>
        /// 设置筛选条件
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Resetting Tag to "" keeps the Tag.ToString() comparison after ShowDialog valid when
            // the dialog closes without setting it.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // A new bill opens with no status or BillOld set, and no refresh prompt follows,
            // unlike Sub_ShowBill.
            oFrm = new Xs_InvoiceBill();
            oFrm.ShowDialog();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, (int)Pub_Class.ClsPub.Enum_Log_Type.EL_Right_Check, true, Pub_Class.ClsPub.CurUserName))
                return;
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;

            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;

            DAL.ClsXs_InvoiceBill oUpd = new DAL.ClsXs_InvoiceBill();
            if (oUpd.ShowBill(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                // Deletion passes only when HBillStatus is 0 or 1 and HChecker is empty; HChecker
                // is not trimmed here, unlike in the check methods.
                if (oUpd.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (oUpd.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    // Deletes by the loaded record's HInterID; on success Display re-runs the
                    // current query.
                    if (!oUpd.DeleteBill(oUpd.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    Display();
                }
            }
            else
                MessageBox.Show("单据未找到", "提示");
        }

        /// <summary>
        /// Enabled in the designer, so it fires once, roughly 100 ms after the form starts (the
        /// default interval), and then disables itself. A cancelled dialog leaves the grid empty
        /// until the user queries.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name);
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

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current column layout under the form's Name; mrlk restores the default
            // under the same key.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// 变色
        /// </summary>
        private void GraphLine()
        {
            int iCol = Fun_GetCol("hmainid");
            int hSubID = Fun_GetCol("hsubid");
            string SetType = frmCondition.cmbHComplete.Text;
            long lHLog = 0;
            // lHLog comes back by ref and is shown as the bill count, while the record count is
            // grdMain.RowCount, so a 6-row result reads 共有 6 条记录.
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iCol, hSubID, SetType, ref lHLog);

            //赋值操作
            this.lbldj.Text = "查询出 " + lHLog.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void Sub_CheckBill()
        {
            // Guards run in a fixed order: checked, then closed, then voided. Each uses Trim, so a
            // whitespace-only name counts as empty.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, (int)Pub_Class.ClsPub.Enum_Log_Type.EL_Right_Check, true, Pub_Class.ClsPub.CurUserName))
                return;
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;

            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;

            DAL.ClsXs_InvoiceBill oMod = new DAL.ClsXs_InvoiceBill();
            if (oMod.ShowBill(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (oMod.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oMod.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oMod.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Reached only after all guards pass; the outcome message uses sExeReturnInfo on
            // failure.
            if (oMod.CheckBill(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
                MessageBox.Show("审核成功!", "提示");
            else
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Uses the Check right as well; this path requires a non-empty HChecker, and closed or
            // voided bills are still refused.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, (int)Pub_Class.ClsPub.Enum_Log_Type.EL_Right_Check, true, Pub_Class.ClsPub.CurUserName))
                return;
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;

            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;

            DAL.ClsXs_InvoiceBill oMod = new DAL.ClsXs_InvoiceBill();
            if (oMod.ShowBill(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (oMod.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oMod.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oMod.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oMod.AbandonCheck(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
                MessageBox.Show("反审核成功!", "提示");
            else
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        #region  设置整个GridView的框

        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// Runs on every repaint of grdMain, so the drawing in GraphicsGrid is redone each time.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        #endregion

        #region  合计
        private void Total()
        {
            // Skipped for an empty grid or one with no columns; otherwise SetGridsum runs before
            // Total. It runs after each query and again on column resize and cell mouse-up.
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
        #endregion

        private void dc_Click(object sender, EventArgs e)
        {

            // Exports using the form title, which Load sets to ModCaption.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog for this bill type; nothing is printed, unlike dy and
            // yl.
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            // Proceeds only when the dialog returns OK; the chosen template is loaded and then
            // printed.
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                // Same flow as dy, but ends in a preview instead of a print.
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// 报表数据绑定
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            // FetchRecord handler that fills report rows from grdMain, with grdPrint, the hidden
            // grid, also passed in.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        #region 关闭相关

        /// <summary>
        /// 关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            // No state checks are made in this form; CloseBill decides, and its reason is shown on
            // failure.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, (int)Pub_Class.ClsPub.Enum_Log_Type.EL_Right_Check, true, Pub_Class.ClsPub.CurUserName))
                return;
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;

            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;

            DAL.ClsXs_InvoiceBill oExecMod = new DAL.ClsXs_InvoiceBill();
            if (oExecMod.CloseBill(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
                MessageBox.Show("关闭成功!", "提示");
            else
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// 反关闭
        /// </summary>
        private void Sub_Cancel()
        {
            // Mirrors Sub_CloseBill but calls CancelClose, under the same Close right.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, (int)Pub_Class.ClsPub.Enum_Log_Type.EL_Right_Check, true, Pub_Class.ClsPub.CurUserName))
                return;
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;
            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;
            DAL.ClsXs_InvoiceBill oExecMod = new DAL.ClsXs_InvoiceBill();
            if (oExecMod.CancelClose(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
                MessageBox.Show("反关闭成功!", "提示");
            else
                MessageBox.Show("反关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        #endregion

        #region 作废相关

        /// <summary>
        /// 作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding is gated by the Delete right and, like closing, leaves all state checks to
            // the DAL call.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, (int)Pub_Class.ClsPub.Enum_Log_Type.EL_Right_Check, true, Pub_Class.ClsPub.CurUserName))
                return;
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;
            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;

            DAL.ClsXs_InvoiceBill oExecMod = new DAL.ClsXs_InvoiceBill();
            if (oExecMod.Cancelltion(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
                MessageBox.Show("作废成功!", "提示");
            else
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// 反作废
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Undoes a void under the Delete right, through AbandonCancelltion.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, (int)Pub_Class.ClsPub.Enum_Log_Type.EL_Right_Check, true, Pub_Class.ClsPub.CurUserName))
                return;
            long lngMainID = 0;
            if (grdMain.CurrentRow == null)
                return;
            lngMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngMainID == 0)
                return;
            DAL.ClsXs_InvoiceBill oExecMod = new DAL.ClsXs_InvoiceBill();
            if (oExecMod.AbandonCancelltion(lngMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
                MessageBox.Show("反作废成功!", "提示");
            else
                MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        #endregion

        private void shc_Click(object sender, EventArgs e)
        {
        }

        private void xc_Click(object sender, EventArgs e)
        {
        }
        #region 右键菜单
        /// <summary>
        /// These drop-down items route to the same methods as the toolbar buttons, so both paths
        /// share every right check and guard.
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
        #endregion

        /// <summary>
        /// 报表设置：载入模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object per call means the FetchRecord handler is attached once to each
            // report, and the template path is AppPath joined with the chosen file name.
            Report = new GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/" + sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
