/*
 * Lists sales contract bills in a read-only grid and runs per-bill actions on the selected row. At
 * startup the self-disabling timer2 shows the query-condition dialog, or skips it when sDlgWhere
 * is preset, and enables timer1, whose tick reloads the grid through Display; the refresh button
 * and the bill viewer reuse timer1 the same way. Display runs the query, binds the result,
 * reapplies frozen columns, and updates the bill and row counts and the summary row in grdSum. The
 * delete, check, close and void actions each read hmainid from the current row, pass a permission
 * name to ClsPub.Security_Log, and report failures through the shared ClsPub.sExeReturnInfo text.
 * Print and preview load a report template chosen in a dialog and fill it from the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL;
using DBUtility;
using Pub_Class;
using SQLHelper;

using System.Drawing.Drawing2D;
namespace SelM
{
    public partial class Xs_ContractBillList : System.Windows.Forms.Form
    {
        private ClsXs_ContractBill oBill = new ClsXs_ContractBill();
        /// <summary>
        /// Extra SQL filter set by the caller before timer2's first tick. When it is non-empty,
        /// timer2 skips the condition dialog and Display queries the view directly. The text is
        /// appended after 'Where 1=1' and the standard condition, so it has to begin with its own
        /// connector, such as ' and '.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Keeps the summary row in grdSum in step with grdMain. Load wires both grids into it,
        /// Display gives it the columns to total, and Total recalculates it.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// View name handed to the condition dialog and used as the table name in RunProcReturn;
        /// Display's direct query names the same view literally.
        /// </summary>
        const string ViewName="h_v_Xs_ContractBillList";
        const string ModCaption="销售合同";
        /// <summary>
        /// Passed as the template key to the print-template dialog in set_Click, dy_Click and
        /// yl_Click.
        /// </summary>
        public const string ModName = "1400";
        /// <summary>
        /// Permission names passed to ClsPub.Security_Log. In this form, Delete gates deleting,
        /// voiding and unvoiding; Check gates checking and unchecking; Close gates closing and
        /// reopening.
        /// </summary>
        public const string ModRightName = "Xs_ContractBill";
        public const string ModRightNameEdit = "Xs_ContractBill_Edit";
        public const string ModRightNameCheck = "Xs_ContractBill_Check";
        public const string ModRightNameClose = "Xs_ContractBill_Close";
        public const string ModRightNameDelete = "Xs_ContractBill_Delete";
        public const string ModRightNameMoney = "Xs_ContractBill_Money";
        public const string ModRightNameQty = "Xs_ContractBill_Qty";
        public Xs_ContractBillList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the grid layout stored under this form's Name. It runs on load and again before
        /// every reload driven by timer1.
        /// </summary>
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        /// <summary>
        /// Builds and runs the list query, then rebinds grdMain and refreshes the counts and
        /// totals. Without sDlgWhere, the SQL comes from the condition dialog's SqlStr. Both
        /// branches append the condition that Sub_SQLWhere fills by reference. Both sort by 单据号
        /// descending, then by hsubid, so the rows of one bill stay together.
        /// </summary>
        private void Display()       //显示
        {
            ClsCN oCn = new ClsCN();
            System.Data.DataSet ds; string myStr = "";
            string sCondition="";
            Xt_BaseBillFun.Sub_SQLWhere(ref sCondition);
            if (sDlgWhere == "")
            {
                // frmCondition is created in Load, so this depends on Load having run. An empty
                // SqlStr means no query has been defined yet, and the current grid is kept.
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;
                myStr = frmCondition.SqlStr + sCondition + " order by 单据号 desc,hsubid ";
            }
            else
            {
                myStr = "Select * from h_v_Xs_ContractBillList Where 1=1 " + sCondition + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null result means the query failed. ClsPub.sExeReturnInfo then holds the reason,
            // which is appended to the message, and the grid is left unchanged.
            ds = oCn.RunProcReturn(myStr, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cleared before the new DataSource is bound. DisplayGrid below
            // reapplies them using the count typed in the dialog.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = ds.Tables[0].DefaultView;

            #region 设置合计列
            string sCols = "";
            // GetTotalCols returns a comma-separated list of the column names to sum. For example,
            // "a,b" splits into two entries for BuildTotalCols.
            sCols = Gy_BaseFun.GetTotalCols(ds);
            string[] sTotalCols = sCols.Split(System.Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalCols);
            #endregion         

            // isInt turns the frozen-column text box into a number. The text of cmbHComplete goes
            // to both DisplayGrid and GraphLine.
            int iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sComplete, iFrozen);
            GraphLine();
            Total();
        }
        /// <summary>
        /// Deferred reload. The timer disables itself first, so one enable produces exactly one
        /// reload, and then reapplies the saved layout and redisplays.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            //初始化
            initGrid();
            //显示数据
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refresh only re-enables timer1. The reload runs on its next tick with the current
        /// conditions.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// The 单据 button and a double-click on grdMain both open the selected bill.
        /// </summary>
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the current row's bill in browse mode. The hmainid cell is parsed with
        /// ClsPub.isLong, and a missing current row or an ID of 0 exits without a message. The
        /// loaded bill is handed over as BillOld. After the modal form closes, its BillChange flag
        /// decides whether to offer a refresh, which is queued through timer1.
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
            var bill = new ClsXs_ContractBill();
            if (bill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_ContractBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Browse;
                oFrm.BillOld = bill;
                oFrm.ShowDialog();
                //对单据进行了修改的话,直接提示刷新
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
            bill = null;
        }
        /// <summary>
        /// Resolves a column name to its index in grdMain. Every action uses it to read hmainid,
        /// the bill header ID, from the current row.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        /// <summary>
        /// The most recently opened bill form; Sub_ShowBill and xz_Click replace it on each open.
        /// </summary>
        public Xs_ContractBill oFrm;
        /// <summary>
        /// Creates the condition dialog before anything reads it and sets both titles to
        /// ModCaption. That title is also what dc_Click uses when exporting. It then connects
        /// oSumGrid to grdMain and grdSum. No data is loaded here; timer2 starts that afterwards.
        /// </summary>
        private void Xs_ContractBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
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

        /// <summary>
        /// Each query gets a fresh dialog. SetCondition resets Tag to empty, so only an explicit
        /// 'OK' from the dialog triggers Display. Cancelling keeps the current list.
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
        /// <summary>
        /// Read by Display and GraphLine for SqlStr, the frozen-column box and cmbHComplete. It is
        /// replaced on each query, so those reads reflect the latest dialog.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens an empty bill form modally; the list is not refreshed afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Xs_ContractBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the current row's bill after a permission check, a fresh load and a
        /// confirmation. It refuses an HBillStatus above 1 or any non-empty HChecker; a bill with
        /// status 1 and an empty checker reaches the confirmation. The delete uses HInterID from
        /// the loaded model. On success, Display runs at once instead of going through timer1.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;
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
            ClsXs_ContractBill bill = new ClsXs_ContractBill();
            if (bill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                if (bill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (bill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    if (!bill.DeleteBill(bill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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

        /// <summary>
        /// Runs once at startup and disables itself first. Without sDlgWhere it asks for query
        /// conditions and enables timer1 only on 'OK'; with sDlgWhere set it enables timer1
        /// directly. Cancelling the dialog leaves the grid unloaded.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New();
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

        /// <summary>
        /// Saves grdMain's column widths under this form's Name, the same key that initGrid and
        /// mrlk_Click use.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);

        }


        /// <summary>
        /// Passes the hmainid and hsubid column indexes to the shared helper, which fills
        /// iCountBill; that value is shown as the number of bills next to the raw row count. For
        /// example, iCountBill 2 over 7 rows gives "查询出 2 张单据" and "共有 7 条记录".
        /// </summary>
        private void GraphLine()
        {
            long iCountBill = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, Fun_GetCol("hmainid"), Fun_GetCol("hsubid"), frmCondition.cmbHComplete.Text, ref iCountBill);
            lbldj.Text = "查询出 " + iCountBill.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }


        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Checks the current row's bill. After the permission check, the bill is reloaded and
        /// refused if it has a checker, a closer or a voider. These are tested in that order, so
        /// only the first reason is shown, and the names are trimmed first. CheckBill then runs by
        /// ID. The list is not reloaded, so its status columns stay as they were until the next
        /// refresh.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(Xs_ContractBillList.ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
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
            ClsXs_ContractBill oBill = new ClsXs_ContractBill();
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                //是否已经审核过
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                else if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                else if (oBill.omodel.HDeleteMan.Trim() != "")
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
            if (oBill.CheckBill(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Reverses a check and uses the same check permission as Sub_CheckBill. It needs a
        /// non-blank checker and refuses closed or voided bills before calling AbandonCheck. Like
        /// checking, it does not reload the list.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(Xs_ContractBillList.ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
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
            ClsXs_ContractBill oBill = new ClsXs_ContractBill();
            if (oBill.ShowBill(ID, ref ClsPub.sExeReturnInfo))
            {
                //是否已经审核过
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                else if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                else if (oBill.omodel.HDeleteMan.Trim() != "")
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
            if (oBill.AbandonCheck(ID, ref ClsPub.sExeReturnInfo))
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
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        /// <summary>
        /// Every Paint of grdMain calls the shared GraphicsGrid helper, so that helper runs on each
        /// repaint.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Recomputes grdSum only when grdMain has both rows and columns, so an empty result skips
        /// the helper. SetGridsum is called before Total on each pass.
        /// </summary>
        private void Total()
        {
            if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }
        /// <summary>
        /// Resizing a column and releasing the mouse over a cell both rerun Total, so grdSum
        /// follows the grid's current state.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Exports grdMain to Excel under the window title, which Load sets to ModCaption.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {

            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Opens the template dialog for this module. Unlike dy_Click and yl_Click, its OK result
        /// is not read here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp otmp = new BLL.Gy_OpenTmp();
            otmp.sBillName = ModName;
            otmp.sBillModel = ModCaption;
            otmp.ShowDialog();
        }

        /// <summary>
        /// Prints only when the template dialog returns OK. The chosen file goes to Sub_SetReport,
        /// which builds a new report before Print is called.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {

            BLL.Gy_OpenTmp otmp = new BLL.Gy_OpenTmp();
            otmp.sBillName = ModName;
            otmp.sBillModel = ModCaption;
            otmp.ShowDialog();
            if (otmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(otmp.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Same flow as dy_Click but ends in PrintPreview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {

            BLL.Gy_OpenTmp otmp = new BLL.Gy_OpenTmp();
            otmp.sBillName = ModName;
            otmp.sBillModel = ModCaption;
            otmp.ShowDialog();
            if (otmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(otmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// FetchRecord handler attached in Sub_SetReport. It copies grdMain's rows into the report
        /// through the hidden grdPrint grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 0);

        }
        /// <summary>
        /// Closes the current row's bill under the close permission. Unlike delete and check, it
        /// does not load the bill first. Any refusal comes back from CloseBill through
        /// ClsPub.sExeReturnInfo, and the list is not reloaded.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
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
            ClsXs_ContractBill bill = new ClsXs_ContractBill();
            if (bill.CloseBill(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Reopens a bill. It shares the close permission and the same no-preload, no-reload flow
        /// as Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;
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
            ClsXs_ContractBill bill = new ClsXs_ContractBill();
            if (bill.CancelClose(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Voids the current row's bill under the delete permission. State checks are left to
        /// Cancelltion, whose message is shown on failure.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;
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
            ClsXs_ContractBill bill = new ClsXs_ContractBill();
            if (bill.Cancelltion(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Undoes a void under the same delete permission and with the same flow as
        /// Sub_Cancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;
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
            ClsXs_ContractBill bill = new ClsXs_ContractBill();
            if (bill.AbandonCancelltion(ID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The 其他 drop-down items map one-to-one onto the Sub_ actions; 审核 and 反审核 reach the same
        /// code as the sh and qsh buttons.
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

        private void toolStripSeparator10_Click(object sender, EventArgs e)
        {

        }

        #region 打印设置
        /// <summary>
        /// Creates a fresh report for every print or preview, so FetchRecord is attached once per
        /// report object. The template path is ClsPub.AppPath and the chosen file name joined by
        /// '/'.
        /// </summary>
        private void Sub_SetReport(string sTmp)
        {
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sTmp);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion


    }
}
