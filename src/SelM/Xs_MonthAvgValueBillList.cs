/*
 * Lists monthly per-capita output bills in a grid and runs bill actions on the selected row. Rows
 * come from Display, which runs either the SQL built by the query-condition dialog or a filter set
 * by the caller in sDlgWhere, then lays out the grid, marks bill boundaries and refreshes the
 * totals row in grdSum. Loading is deferred through two timers: timer2 fires once after the form
 * opens to ask for conditions, and timer1 does the actual reload, so refresh and post-edit reloads
 * only switch timer1 on. Delete, check, close and void actions each check a right, read the bill
 * id from the current row's "hmainid" cell and call DAL.ClsXs_MonthAvgValueBill; print and preview
 * first pick a template, then feed the grid rows to a Grid++ report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace  SelM
{
    public partial class Xs_MonthAvgValueBillList : Form
    {
        /// <summary>
        /// View queried directly when sDlgWhere is set; also handed to the condition dialog so it
        /// builds its SQL against the same view.
        /// </summary>
        private const string ViewName = "h_v_Xs_MonthAvgValueBillList";
        /// <summary>
        /// Passed as sBillName to the print-template dialog, so set, print and preview all look up
        /// templates under this key.
        /// </summary>
        public const string ModName = "1414";
        public const string ModRightName = "Xs_MonthAvgValueBill";
        /// <summary>
        /// Right names checked through ClsPub.Security_Log: Check guards both check and uncheck,
        /// Close guards close and reopen, Delete guards delete, void and unvoid.
        /// </summary>
        public const string ModRightNameEdit = "Xs_MonthAvgValueBill_Edit";
        public const string ModRightNameCheck = "Xs_MonthAvgValueBill_Check";
        public const string ModRightNameClose = "Xs_MonthAvgValueBill_Close";
        public const string ModRightNameDelete = "Xs_MonthAvgValueBill_Delete";
        public const string ModRightNameMoney = "Xs_MonthAvgValueBill_Money";
        public const string ModRightNameQty = "Xs_MonthAvgValueBill_Qty";

        /// <summary>
        /// Used for the window title, the caption label and as sBillModel in the template dialog.
        /// </summary>
        public string ModCaption = "月度人均产值表";

        /// <summary>
        /// Replaced by a new instance on load, on each query and on the first timer2 tick; Display
        /// and GraphLine read its SqlStr, txtFrozenCol and cmbHComplete, so they see whichever
        /// dialog was shown last.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;

        DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
        /// <summary>
        /// Kept after the edit dialog closes so Sub_ShowBill can read its BillChange flag.
        /// </summary>
        public Xs_MonthAvgValueBill oFrm;//声明表单实例

        /// <summary>
        /// Caller-supplied extra WHERE text, appended after " Where 1=1 " and the shared filter, so
        /// it must start with a connector such as " and ". When non-empty the condition dialog is
        /// skipped entirely.
        /// </summary>
        public string sDlgWhere = "";

        /// <summary>
        /// Created afresh by Sub_SetReport on each print or preview; it stays null until the first
        /// one.
        /// </summary>
        grproLib.GridppReport Report;	//报表控件

        /// <summary>
        /// Bound to grdMain and grdSum in the Load handler; BuildTotalCols must run after each
        /// rebind so its column list matches the new data.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();//列表统计

    

        public Xs_MonthAvgValueBillList()
        {
            InitializeComponent ();
        }

        private void initGrid()
        {
            // Sets up grdMain's columns from the layout stored under this form's Name, the same
            // key used by the save-width and default-width buttons.
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// Runs the list query and rebinds the grid. The order matters: frozen columns are
        /// cancelled before DataSource changes, totals columns are built from the new DataSet, then
        /// DisplayGrid, GraphLine and Total run against the bound rows.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oSQL = new SQLHelper.ClsCN();
            DataSet oDs;
            string sSql = "";
            string SqlWhere = "";
            // Fills SqlWhere by reference with the shared filter text that is added to both query
            // forms below.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref SqlWhere);

            if (sDlgWhere == "")
            {
                // With no caller filter and an empty dialog SQL, such as after the dialog was
                // cancelled, the grid keeps its old rows.
                if (frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                sSql = frmCondition.SqlStr + SqlWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // Example: sDlgWhere = " and x=1" gives "Select * from
                // h_v_Xs_MonthAvgValueBillList Where 1=1 " + SqlWhere + " and x=1 order by 单据号
                // desc,hsubid ".
                sSql = "Select * from " + ViewName + " Where 1=1 " + SqlWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }

            // The error text comes back through the shared ClsPub.sExeReturnInfo, which is why the
            // null branch appends it to the message.
            oDs = oSQL.RunProcReturn(sSql, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = oDs.Tables[0].DefaultView;

            //创建合计列
            string sList;
            // Returns a comma-separated column list; splitting on ',' gives the names whose values
            // the sum grid totals.
            sList = DBUtility.Gy_BaseFun.GetTotalCols(oDs);
            string[] aFieldNames = sList.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(aFieldNames);

            int iFrozeCount;
            string sBillComplete;


            // Frozen column count is read from the dialog's text box through ClsPub.isInt, and the
            // completion filter text is passed on to DisplayGrid.
            iFrozeCount = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            sBillComplete = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sBillComplete, iFrozeCount);

            GraphLine();

            Total();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the reload runs once per enable; sx_Click, timer2 and the
            // post-edit prompt all reload by enabling this timer again.
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            // The bill's main id is read from the "hmainid" column of the current row;
            // ClsPub.isLong's zero result is treated as no bill and ends the action.
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            // A true result from ShowBill is taken as the bill being found; the loaded object is
            // handed to the edit form as BillOld with status BillChange.
            if (oBill.ShowBill(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_MonthAvgValueBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.BillChange;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // The list is reloaded only when the edit form reports a change and the user
                // confirms.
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
            oBill = null;
        }

        /// <summary>
        /// Column index by name in grdMain, used to reach the hidden "hmainid" and "hsubid" cells
        /// whatever the current column order.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Xs_MonthAvgValueBillList_Load(object sender, EventArgs e)
        {
            // Created here so Display and GraphLine have a dialog to read even before the first
            // query.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid(); //初始化GridView列
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // Tag is cleared to "" by SetCondition, so only a dialog that sets it to "OK" triggers
            // a reload.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Resets Tag before showing, so a closed or cancelled dialog never leaves an old "OK" in
        /// place.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Xs_MonthAvgValueBill();
            oFrm.ShowDialog();
        }




        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
            // A false result from Security_Log ends the action before any row or database access.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            if (oBill.ShowBill(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                // Bills whose HBillStatus is above 1, or that have a checker name, cannot be
                // deleted; both are checked after reloading the bill, not from the grid cells.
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
                    // Deletes by the loaded model's HInterID; on success the list is requeried at
                    // once rather than through timer1.
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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
        /// Enabled in the designer, so it fires once after the form is shown (default interval 100
        /// ms) and switches itself off. Without sDlgWhere the user must confirm the condition
        /// dialog before the first load; with it the load starts straight away.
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
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void GraphLine()
        {
            int iMainID = Fun_GetCol("hmainid");
            int iSubID = Fun_GetCol("hsubid");
            string sBillComplete = frmCondition.cmbHComplete.Text;
            long lRecordCount = 0;
            // Fills lRecordCount by reference with the number of distinct bills, which can be
            // lower than the row count when one bill has several detail rows sharing an hmainid.
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iMainID, iSubID, sBillComplete, ref lRecordCount);
            lbldj.Text = "查询出 " + lRecordCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            if (oBill.ShowBill(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {

                // Check is refused when a checker, closer or voider name is already set; names are
                // trimmed so whitespace-only values count as empty.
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
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // Checks by the id read from the grid; the list is not reloaded afterwards, so the
            // grid shows the old state until a refresh.
            if (oBill.CheckBill(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }

        }

        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            if (oBill.ShowBill(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {

                // Uncheck needs a checker name and, like check, is refused for closed or voided
                // bills.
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
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.AbandonCheck(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }


        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
          
        }

        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// Runs on every repaint of grdMain, so the drawing done by GraphicsGrid follows scrolling
        /// and resizing.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        /// <summary>
        /// Skips the sum grid when there are no rows or no columns, which covers the state before
        /// the first query.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

       

        /// <summary>
        /// Recomputes totals after column resizes and mouse clicks so the sum row stays in step
        /// with the main grid.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // The form caption is passed as the export title along with grdMain.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Opens the template dialog only for choosing or managing templates; its result is not
        /// used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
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
            // Only a confirmed template choice builds the report; Sub_SetReport must run before
            // Print because it creates Report.
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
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
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        void ReportFetchRecordByDataTable()
        {
            // Fills the report's records from grdMain's rows, using grdPrint as a helper grid;
            // called by the report each time it fetches records.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            // Close and reopen go straight to the DAL without loading the bill first, so any state
            // rules for them are left to CloseBill and CancelClose.
            if (oBill.CloseBill(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }

        }

        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            if (oBill.CancelClose(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voiding is guarded by the delete right, not the close right, and like close it calls the
        /// DAL without a prior state check.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            if (oBill.Cancelltion(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long lngID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;
            DAL.ClsXs_MonthAvgValueBill oBill = new DAL.ClsXs_MonthAvgValueBill();
            if (oBill.AbandonCancelltion(lngID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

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

        void Sub_SetReport(string sOpenTmp)
        {
            Report = new grproLib.GridppReport();
            // The template path is the application folder plus the file name chosen in the dialog,
            // joined with "/".
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            // Hooked on each new Report instance, so the data source stays the current contents of
            // grdMain at print time.
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

      



    }
}
