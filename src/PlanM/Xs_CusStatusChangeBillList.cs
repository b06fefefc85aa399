/*
 * Shows a filterable list of customer status change bills and runs actions on the bill in the
 * selected row. On load it only sets captions and wires the totals grid. The designer-enabled
 * timer2 then opens the query dialog once, and an OK there enables timer1, whose tick rebuilds the
 * grid and calls Display. Display runs the dialog's SQL against ViewName, binds the result to
 * grdMain, then applies freezing, row grouping and totals. The open, delete, check and
 * reverse-check actions each read the row's hmainid, reload that bill with ShowBill, and only then
 * act on it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using DAL;
using Pub_Class;
using SQLHelper;
using BLL;

namespace PlanM
{
    /// <summary>
    /// 客户状态变更单列表
    /// </summary>
    public partial class Xs_CusStatusChangeBillList : Form
    {
        /// <summary>
        /// Passed as sBillName to the template picker in yl_Click, so the print templates offered
        /// are those stored under this key.
        /// </summary>
        public const string ModName = "1409";               //Mod名称
        public const string ModRightName = "Xs_CusStatusChangeBill";        //客户状态变更单单表名称
        public const string ModRightNameEdit = "Xs_CusStatusChangeBill_Edit";        //客户状态变更单单表名称
        /// <summary>
        /// Checked by both Sub_CheckBill and Sub_AbandonCheck, so checking and reverse-checking
        /// need the same right.
        /// </summary>
        public const string ModRightNameCheck = "Xs_CusStatusChangeBill_Check"; //客户状态变更单单表名称
        public const string ModRightNameClose = "Xs_CusStatusChangeBill_Close"; //客户状态变更单单表名称
        /// <summary>
        /// Checked in Sub_DeleteBill before any row is read, so a user without this right gets no
        /// further.
        /// </summary>
        public const string ModRightNameDelete = "Xs_CusStatusChangeBill_Delete"; //客户状态变更单单表名称

        //风格及事件定义 
        public string ViewName = "h_v_Xs_CusStatusChangeBillList";        //视图名称
        /// <summary>
        /// Used as the window title and caption label, and as sBillModel for the template picker;
        /// dc_Click later exports under this.Text, which Load sets to this value.
        /// </summary>
        public string ModCaption = "客户状态变更列表";              //标题
      
        ClsXs_CusStatusChangeBill oBill = new ClsXs_CusStatusChangeBill();    //A表模块
        /// <summary>
        /// Replaced by a new instance on load, on each query and in timer2. Display and GraphLine
        /// read SqlStr, txtFrozenCol and cmbHComplete from whichever instance is current.
        /// </summary>
        public frmBillQueryCondition_New frmCondition; //单据过滤条件 //客户状态变更单单表过滤条件
        /// <summary>
        /// Holds the last opened bill form; Sub_ShowBill reads its BillChange after the modal
        /// dialog closes.
        /// </summary>
        public Xs_CusStatusChangeBill oFrm;
        public Xs_CusStatusChangeBillList()
        {
            InitializeComponent();
        }

        #region 总计事件
        /// <summary>
        /// Connected to grdMain and grdSum in Load. Display gives it the total columns for each new
        /// result, and Total recomputes the sums.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        #endregion



        #region 初始化Grid

        /// <summary>
        /// Runs on load and again before every timer1 display, so the grid layout is re-read by
        /// form name each time.
        /// </summary>
        private void initGrid()
        {
            //20120107 主要是处理列添加的情况
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        #endregion

        /// <summary>
        /// 主要显示
        /// </summary>
        private void Display()
        {
            // ClsCN runs the query. The reason for any failure is left in ClsPub.sExeReturnInfo.
            SQLHelper.ClsCN oCN = new ClsCN();
            DataSet dsSource;
            string sReturn = "";
            string sCondition = "";

            // An empty condition stops before querying, and grdMain keeps whatever it showed
            // before.
            if (frmCondition.SqlStr.Trim().Length == 0)
            {
                return;
            }
            // sCondition is still empty at this point. The ordering clause goes straight after the
            // dialog's SQL, e.g. "...where X" becomes "...where X order by 单据号 desc,hsubid ".
            // Newest bill numbers come first, with each bill's detail rows ordered by hsubid.
            sReturn = frmCondition.SqlStr + sCondition + " order by 单据号 desc,hsubid ";
            // A null DataSet counts as failure; the message appends sExeReturnInfo so the user
            // sees why.
            dsSource = oCN.RunProcReturn(sReturn, ViewName, ref ClsPub.sExeReturnInfo);
            if (dsSource == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Freezing is cleared before the rebind. DisplayGrid re-applies it below from
            // txtFrozenCol.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
            this.grdMain.DataSource = dsSource.Tables[0].DefaultView;
            String columns = "";
            // GetTotalCols returns one comma-separated string, e.g. "数量,金额", which is split into
            // two names for the sum grid.
            columns = DBUtility.Gy_BaseFun.GetTotalCols(dsSource);
            String[] ColName = columns.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(ColName);

            //列加冻结功能
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            // The same cmbHComplete text is passed to DisplayGrid here and to the row-grouping
            // helper in GraphLine.
            String sDefaultOpen = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sDefaultOpen, iFrozenCol);

            // Sets the bill and record count labels first, then fills the totals row.
            GraphLine();
            Total();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so each enable leads to exactly one reload. sx_Click, Sub_ShowBill
            // and timer2_Tick enable it to defer the reload to the next tick.
            timer1.Enabled = false;
            this.initGrid();
            this.Display();
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sx_Click(object sender, EventArgs e)
        {
            // Reruns the current condition's SQL without reopening the query dialog.
            timer1.Enabled = true;
        }
        /// <summary>
        /// 单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the selected bill read-only. The current row's hmainid is converted to an ID, and
        /// an ID of 0 stops here. The bill is loaded with ShowBill and passed as BillOld to a modal
        /// editor with HasRead status. If the editor reports BillChange, the user is offered a
        /// reload through timer1.
        /// </summary>
        private void Sub_ShowBill()
        {
            Int64 iDispatchID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            iDispatchID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iDispatchID == 0)
            {
                return;
            }

            ClsXs_CusStatusChangeBill oDispatchBill = new ClsXs_CusStatusChangeBill();
            if (oDispatchBill.ShowBill(iDispatchID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_CusStatusChangeBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.HasRead;
                oFrm.BillOld = oDispatchBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange && MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oDispatchBill = null;
        }
        /// <summary>
        /// Finds the index of a named column in grdMain. Every row-based action uses it to locate
        /// hmainid.
        /// </summary>
        private int Fun_GetCol(String sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        private void Xs_CusStatusChangeBillList_Load(object sender, EventArgs e)
        {
            // Creates a condition form at load so Display and GraphLine have an instance to read
            // before the first query.
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.lblCaption.Text = ModCaption;
            initGrid();
        }
        //查询
        private void cx_Click(object sender, EventArgs e)
        {
            // Each query uses a fresh dialog, so fields changed in an earlier, cancelled dialog do
            // not carry over.
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // Display runs only if the dialog left Tag as "OK". SetCondition sets Tag to ""
            // beforehand, so ToString has a value to call on.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// Prepares a condition dialog: clears Tag and passes the view and form names it queries
        /// and stores settings under.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        //新增
        private void xz_Click(object sender, EventArgs e)
        {
            // Opens an empty bill editor. The list is not reloaded when it closes; 刷新 reloads it.
            oFrm = new Xs_CusStatusChangeBill();
            oFrm.ShowDialog();
        }
        //删除
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the selected bill. The order is: permission, row ID, ShowBill, confirmation, a
        /// check that HChecker is empty, then DeleteBill. An unchecked bill is deleted and the
        /// query reruns; a checked one is refused.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (ClsPub.Security_Log(Xs_CusStatusChangeBillList.ModRightNameDelete, ClsPub.SecurityLog.Edit, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            Int64 iDispatchID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            iDispatchID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iDispatchID == 0)
            {
                return;
            }
            ClsXs_CusStatusChangeBill oDispatchBill = new ClsXs_CusStatusChangeBill();
            if (oDispatchBill.ShowBill(iDispatchID, ref ClsPub.sExeReturnInfo))
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // A non-empty HChecker means the bill has been checked, which blocks deletion.
                    if (oDispatchBill.omodel.HChecker != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }
                    // Deletes by the HInterID of the loaded model, not by the grid's hmainid.
                    if (!oDispatchBill.DeleteBill(oDispatchBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    else
                    {
                        // Calls Display directly rather than through timer1, so initGrid is not
                        // rerun after a delete.
                        Display();
                        return;
                    }

                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        /// <summary>
        /// 从当前状态进入过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // timer2 starts enabled from the designer and disables itself, so the query dialog
            // opens once, after the form is shown. On OK it enables timer1 instead of calling
            // Display, so initGrid and Display run together on that tick.
            timer2.Enabled = false;
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }
        }
        /// <summary>
        /// 保存列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain's current column widths under this form's name; initGrid and
            // DisplayGrid read settings by the same name.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 默认列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column layout for this form name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// 画线
        /// </summary>
        private void GraphLine()
        {
            // Passes the indexes of the bill ID and detail ID columns to the helper, which groups
            // rows by bill and counts bills into iTotalBill. For example, 3 bills with 10 detail
            // rows show "查询出 3 张单据" and "共有 10 条记录".
            int iMaterID = Fun_GetCol("hmainid");
            int iSubID = Fun_GetCol("hsubid");

            String sDefaultOpen = frmCondition.cmbHComplete.Text;
            Int64 iTotalBill = 0;

            DBUtility.Xt_BaseBillFun.GraphLine(this.grdMain, iMaterID, iSubID, sDefaultOpen, ref iTotalBill);

            lbldj.Text = "查询出 " + iTotalBill.ToString() + " 张单据";
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void Sub_CheckBill()
        {
            // Checks the selected bill. It is reloaded first so its current HChecker is tested: a
            // trimmed non-empty value means already checked and stops. The list is not reloaded
            // afterwards.
            if (ClsPub.Security_Log(Xs_CusStatusChangeBillList.ModRightNameCheck, ClsPub.SecurityLog.Edit, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            Int64 iBillID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0)
            {
                return;
            }
            ClsXs_CusStatusChangeBill oBill = new ClsXs_CusStatusChangeBill();
            if (oBill.ShowBill(iBillID, ref ClsPub.sExeReturnInfo))
            {
                // The checker value is trimmed, so a value of spaces only counts as unchecked.
                if (oBill.omodel.HChecker.Trim() != "")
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
            if (oBill.CheckBill(iBillID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反审
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Reverse-check uses the check right, so any user allowed to check can also reverse.
            if (ClsPub.Security_Log(Xs_CusStatusChangeBillList.ModRightNameCheck, ClsPub.SecurityLog.Edit, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            Int64 iBillID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            iBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iBillID == 0)
            {
                return;
            }
            ClsXs_CusStatusChangeBill oBill = new ClsXs_CusStatusChangeBill();
            if (oBill.ShowBill(iBillID, ref ClsPub.sExeReturnInfo))
            {
                // The opposite test to Sub_CheckBill: a trimmed empty HChecker means the bill is
                // unchecked and there is nothing to reverse.
                if (oBill.omodel.HChecker.Trim() == "")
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
            if (oBill.AbandonCheck(iBillID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反审
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        //隔行变色 
        private void GraphicsGrid()
        {
            // Runs on every Paint of grdMain, so the alternating row colours are reapplied
            // whenever the grid redraws.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }
        /// <summary>
        /// 预览报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void yl_Click(object sender, EventArgs e)
        {
            // The template picker lists templates under ModName. Preview happens only if it
            // returns OK with a chosen template name.
            BLL.Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = Xs_CusStatusChangeBillList.ModName;
            ofrm.sBillModel = this.ModCaption;
            ofrm.ShowDialog();
            if (ofrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                // Sub_SetReport must run before PrintPreview so the template is loaded and the
                // FetchRecord handler is attached when the report asks for data.
                Sub_SetReport(ofrm.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// 将查询结果填充到报表中
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            //填充grdPrint是为了为了从相同的查询结果中获取数据
            //如果不是从相同的查询结果中获取数据,则直接填充this.grdMain
            //按商品编号对查询结果排序分组
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, grdPrint, Fun_GetCol("HMaterID"));
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        /// <summary>
        /// Skips totals when the grid has no rows or no columns. Otherwise it prepares grdSum, then
        /// sums.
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
        /// Totals are redone after a column width change and on each cell mouse-up, as well as
        /// after Display.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        //Excel in 
        private void dc_Click(object sender, EventArgs e)
        {
            // Exports grdMain's contents, with the window title used as the export title.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// 载入打印模板，挂上取数事件
        /// </summary>
        /// <param name="sOpenTmp"></param>
        private void Sub_SetReport(string sOpenTmp)
        {
            // Each preview builds a new report object from AppPath joined with "/" and the chosen
            // template name. It then attaches ReportFetchRecordByDataTable, which fills the report
            // from grdMain through grdPrint.
            this.Report = new grproLib.GridppReport();
            this.Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            this.Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
