/*
 * Lists bills from a database view in a read-only grid, with a summary grid below it, and acts on
 * the bill in the selected row. On load the form creates a query dialog, links the sum helper to
 * both grids and lays out the columns, but loads no data itself. The designer-enabled timer2 fires
 * once, shows the query dialog unless sDlgWhere was preset, then enables timer1, whose tick runs
 * initGrid and Display. Display builds and runs the SQL, binds grdMain, then draws bill grouping
 * and totals. Delete, check and uncheck first reload the bill by its hmainid through
 * ClsXs_SellPlanBill, while print and preview load a template into a GridppReport that pulls rows
 * from grdMain.
 */
using System;
using System.Data;
using System.Windows.Forms;
using grproLib;
using BLL;
using DAL;
using DBUtility;
using SQLHelper;
using Pub_Class;

namespace SelM
{
    public partial class Xs_SellPlanBillList : Form
    {
        //+++++++++++++++++++++++第一步:修改如下模块定义+++++++++++++++++++++++++++
        public const string ModName = "1415";//用于 打印模板的选择，自定义打印列，保存列宽
        public const string ModRightName = "Xs_SellPlanBill";//模块权限名
        public const string ModRightNameEdit = "Xs_SellPlanBill_Edit";//修改模块权限名
        public const string ModRightNameCheck = "Xs_SellPlanBill_Check";//审核反审核模块权限名
        public const string ModRightNameClose = "Xs_SellPlanBill_Close";//关闭反关闭模块权限名
        /// <summary>
        /// Security_Log is called with the delete name before deleting, and with the check name for
        /// both checking and unchecking.
        /// </summary>
        public const string ModRightNameDelete = "Xs_SellPlanBill_Delete";//作废反作废模块权限名
        public const string ModRightNameMoney = "Xs_SellPlanBill_Money";//查看模块金额权限名
        public const string ModRightNameQty = "Xs_SellPlanBill_Qty";//查看模块数量权限名
        /// <summary>
        /// Used as the source table when sDlgWhere is set, as the table name given to
        /// RunProcReturn, and passed to the query dialog by SetCondition.
        /// </summary>
        public string ViewName = "h_v_Xs_SellPlanBillList";//视图名，查询条件存取时用到，明细过滤在初始化表格时用到
        public string ModCaption = "销售计划列表";
        ClsXs_SellPlanBill oBill = new ClsXs_SellPlanBill();
        /// <summary>
        /// When non-empty, timer2 skips the dialog and Display appends this text after " Where 1=1
        /// " and the global condition, so it has to read as a continuation of that where clause.
        /// </summary>
        public string sDlgWhere = "";//过滤条件
        /// <summary>
        /// Replaced by a new instance on each query; Display and GraphLine read SqlStr,
        /// txtFrozenCol and cmbHComplete from whichever instance is current, and Load creates one
        /// so these reads do not hit null.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;//过滤框
        public Xs_SellPlanBill oFrm;
        /// <summary>
        /// Null until Sub_SetReport runs; print and preview call it just before using the report.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// 总计处理
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        public Xs_SellPlanBillList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void initGrid()
        {
            // The column layout is looked up under the form's Name, the same key used when saving
            // and resetting widths.
            Xt_BaseBillFun.initGridList(grdMain,this.Name);
        }
        /// <summary>
        /// 显示
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet ds;
            string sSql = "";
            string sSQLWhere = "";
            // Sub_SQLWhere fills sSQLWhere, which both branches below append before the ordering.
            Xt_BaseBillFun.Sub_SQLWhere(ref sSQLWhere);
            if (sDlgWhere == "")
            {
                // With no preset filter and no SQL from the dialog there is nothing to run, so the
                // grid keeps its current contents.
                if (frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                // The dialog's SqlStr serves as the whole select, with sSQLWhere appended
                // directly; ordering by 单据号 descending, then hsubid, keeps the rows of one bill
                // number next to each other.
                sSql = frmCondition.SqlStr + sSQLWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                sSql = "Select * from " + ViewName + " Where 1=1 " + sSQLWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null result means the query failed; the reason left in ClsPub.sExeReturnInfo is
            // shown with the message.
            ds = oCN.RunProcReturn(sSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are released before rebinding, and DisplayGrid applies the frozen
            // count again from the dialog.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = ds.Tables[0].DefaultView;

            string[] TotalCols;
            string sTotalCols = "";
            // GetTotalCols returns a comma-separated list that is split for oSumGrid, e.g. "a,b"
            // gives {"a","b"}; an empty string gives one empty entry.
            sTotalCols = Gy_BaseFun.GetTotalCols(ds);
            TotalCols = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(TotalCols);

            int iFrozen = 0;
            string sBillStatus = "";

            iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            sBillStatus = frmCondition.cmbHComplete.Text;

            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sBillStatus, iFrozen);
            
                
            // Runs only after binding and DisplayGrid, because both steps work on the columns and
            // rows now in grdMain.
            GraphLine();
            Total();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off first, so each enable by refresh, the bill dialog or
            // timer2 causes exactly one reload, with the column setup done again before Display.
            this.timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            //单据列表--行 刷新 事件处理
            //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            this.timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
            long iMainID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            // The bill id comes from the current row's hmainid column; a value of 0 is taken to
            // mean no bill and stops here.
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0)
            {
                return;
            }
            // This local shadows the field of the same name, so the field is not changed.
            ClsXs_SellPlanBill oBill = new ClsXs_SellPlanBill();
            // ShowBill loads the bill into oBill; on success it is handed to the detail form as
            // BillOld in FormShow mode.
            if (oBill.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_SellPlanBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.FormShow;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // BillChange is read after the modal form closes; if the user agrees, the list
                // reloads through timer1.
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
        /// Finds the index of the named column in grdMain, used to read hmainid and hsubid from
        /// rows.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            //获取列数
            //++++++++++++++++++++++++++++++++++++++
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// No data is loaded here; the designer enables timer2, whose first tick runs the first
        /// query after the form has loaded.
        /// </summary>
        private void Xs_SellPlanBillList_Load(object sender, EventArgs e)
        {
            //窗口加载事件
            //+++++++++++++++++++++++++++++++++++++++++++++++++++++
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

        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
             SetCondition(frmCondition,ViewName,this.Name);
            frmCondition.ShowDialog();
            // SetCondition clears Tag and the dialog must set "OK" for a query to run; Display is
            // called directly here, so initGrid is not run again.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// The parameters shadow the fields of the same names; only the dialog passed in is set up.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            //查询过滤设置
            //+++++++++++++++++++++++++++++++++++++++++++
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            //新增单据
            //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            oFrm = new Xs_SellPlanBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        private void Sub_DeleteBill()
        {
            // If the current user lacks the delete right, Security_Log returns false and nothing
            // else happens.
            if (!ClsPub.Security_Log(ModRightNameDelete,1,true,ClsPub.CurUserName))
            {
                return;
            }
            long iMainID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0)
            {
                return;
            }

            ClsXs_SellPlanBill oBill = new ClsXs_SellPlanBill();
            if (oBill.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                // Deletion needs HBillStatus of 1 or less and an empty HChecker; for example
                // status 1 with no checker goes on to the confirmation, while status 2 stops here.
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                // Unlike the check and uncheck paths, HChecker is not trimmed here, so a value of
                // only spaces counts as checked.
                if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // DeleteBill is given the HInterID of the loaded model rather than the grid
                    // id; on success the list reloads at once through Display.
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
        /// <summary>
        /// Runs once at startup, since it disables itself on the first tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            // A caller that sets sDlgWhere before the form loads skips the dialog and goes
            // straight to the reload.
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

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths under the form's Name; mrlk restores the defaults
            // under the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Xt_BaseBillFun.GraphLine sets lBillCount through ref; for example 3 bills spread over 7
        /// detail rows show "查询出 3 张单据" and "共有 7 条记录".
        /// </summary>
        private void GraphLine()
        {
            int iMain = 0;
            int iSub = 0;
            string sStatus = "";
            long lBillCount = 0;
            iMain = Fun_GetCol("hmainid");
            iSub = Fun_GetCol("hsubid");
            sStatus = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.GraphLine(grdMain, iMain, iSub, sStatus, ref lBillCount);
            lbldj.Text = "查询出 " + lBillCount.ToString() + " 张单据";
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
            long iMainID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0)
            {
                return;
            }

            ClsXs_SellPlanBill oBill = new ClsXs_SellPlanBill();
            if (oBill.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                // Checking is refused when the bill is already checked, closed or voided; the
                // fields are trimmed, so a blank value counts as empty.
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
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // CheckBill works on the grid id; the list is not reloaded after a successful check.
            if (oBill.CheckBill(iMainID, ref ClsPub.sExeReturnInfo))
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
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            long iMainID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            iMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iMainID == 0)
            {
                return;
            }

            ClsXs_SellPlanBill oBill = new ClsXs_SellPlanBill();
            if (oBill.ShowBill(iMainID, ref ClsPub.sExeReturnInfo))
            {
                // Unchecking requires a checker to be set and uses the same close and void guards
                // and the same check right as checking.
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
            if (oBill.AbandonCheck(iMainID, ref ClsPub.sExeReturnInfo))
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

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        /// <summary>
        /// GraphicsGrid runs on every repaint of grdMain.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        private void Total()
        {
            //界面总计处理
            //+++++++++++++++++++++++++++++++++++++++++++++++++
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// Totals are recalculated when a column width changes and after a mouse-up in a cell,
        /// keeping grdSum in step with grdMain.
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
            //导出Excel
            //++++++++++++++++++++++++++++++++++++++++++++++++++++
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }


        /// <summary>
        /// Only opens the template dialog for ModName, so templates can be chosen or edited;
        /// nothing is printed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            //设置打印模板
            //+++++++++++++++++++++++++++++++++++++++++++++
            Gy_OpenTmp gg = new Gy_OpenTmp();
            gg.sBillName = ModName;
            gg.sBillModel = ModCaption;
            gg.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp gg = new Gy_OpenTmp();
            gg.sBillName = ModName;
            gg.sBillModel = ModCaption;
            gg.ShowDialog();
            // The report is built and printed only when the dialog returns OK; sOpenTmp is the
            // template file path relative to ClsPub.AppPath.
            if (gg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(gg.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
        //预览设置参数
        //+++++++++++++++++++++++++++++++++++++++++
        Gy_OpenTmp gg = new Gy_OpenTmp();
        gg.sBillName = ModName;
        gg.sBillModel = ModCaption;
        gg.ShowDialog();
        if (gg.OKTag == ClsPub.Enum_OKTag.OK)
        {
            Sub_SetReport(gg.sOpenTmp);
            Report.PrintPreview(true);
        }
        }
        private void ReportFetchRecordByDataTable()
        {
            // The report raises FetchRecord to get its data, and this handler fills it from
            // grdMain using grdPrint, a hidden grid on the form.
            Utility.FillRecordToReport(this.Report, grdMain, grdPrint, 0);
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        private void Sub_SetReport(string sOpenTmp)
        {
            //载入打印模板并挂上取数事件
            //+++++++++++++++++++++++++++++++++++++++++
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}
