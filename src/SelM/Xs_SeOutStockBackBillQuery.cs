/*
 * Lists return-notice bills from a header view in grdMain and, when a row is clicked, the detail
 * lines of that bill from a detail view in grdSub, with column totals shown in grdSum. Two query
 * paths feed Display. One is the quick-filter bar, which Sub_FastQuery turns into a temporary
 * sDlgWhere fragment. The other is the condition dialog held in frmCondition, whose SqlStr is used
 * when sDlgWhere is empty. Refreshes go through timer1: enabling it makes its next tick rebuild
 * the grid headers and rerun the quick query. Each bill action reads hmainid from the current
 * grdMain row, reloads the bill through the DAL class, checks its state fields, and then calls the
 * matching DAL operation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using Pub_Class;
using SQLHelper;
namespace SelM
{
    /// <summary>
    /// 退货通知单列表
    /// </summary>
    public partial class Xs_SeOutStockBackBillQuery : Form
    {
        /// <summary>
        /// Created in Load and replaced on every query-button click; Display, DisplayEntry,
        /// GraphLine and GraphLineSub read its SqlStr, txtFrozenCol and cmbHComplete, so it must
        /// exist before any of them run.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        private DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
        /// <summary>
        /// Header view that Display queries directly when a quick-filter fragment is present; it is
        /// also handed to the condition dialog as its view.
        /// </summary>
        private const string ViewName = "h_v_Xs_SeOutStockBackBillQuery";
        /// <summary>
        /// Detail view, filtered by HMainID in DisplayEntry.
        /// </summary>
        private const string ViewNameSub = "h_v_Xs_SeOutStockBackBillQuerySub";
        /// <summary>
        /// Used as the window title, the caption label text and the bill model name passed to the
        /// template dialog.
        /// </summary>
        private const string ModCaption = "退货通知单";
        /// <summary>
        /// Passed as sBillName to the template dialog used by the setup, print and preview buttons.
        /// </summary>
        public const string ModName = "1403";
        /// <summary>
        /// 模块权限
        /// </summary>
        ///退货通知单列表权限
        public const string ModRightName = "Xs_SeOutStockBackBill";
        ///修改
        public const string ModRightNameEdit = "Xs_SeOutStockBackBill_Edit";
        ///审核
        public const string ModRightNameCheck = "Xs_SeOutStockBackBill_Check";
        ///终审
        public const string ModRightNameLastCheck = "Xs_SeOutStockBackBill_LastCheck";
        ///关闭
        public const string ModRightNameClose = "Xs_SeOutStockBackBill_Close";
        ///作废
        public const string ModRightNameDelete = "Xs_SeOutStockBackBill_Delete";
        ///查看金额
        public const string ModRightNameMoney = "Xs_SeOutStockBackBill_Money";
        ///查看数量
        public const string ModRightNameQty = "Xs_SeOutStockBackBill_Qty";

        /// <summary>
        /// Holds a WHERE fragment whose conditions each begin with " and ". Sub_FastQuery sets it,
        /// calls Display and clears it again, so any later Display call, such as the one after a
        /// delete, falls back to the dialog SQL.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Wired in Load to read grdSub and write into grdSum; DisplayEntry gives it the total
        /// columns and Total runs the summing.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// First visible row from the last vertical scroll; GraphicsGrid draws the row range from
        /// here to 50 rows further.
        /// </summary>
        public int iTopRow = 0;
        /// <summary>
        /// Scroll position that Display restores after rebinding, so a refresh keeps the list where
        /// the user left it.
        /// </summary>
        private int _ScrollValue = 0;
        /// <summary>
        /// 退货通知单
        /// </summary>
       public  Xs_SeOutStockBackBill oFrm;
        public Xs_SeOutStockBackBillQuery()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The detail grid uses the form name plus "grdSub" as its layout key so the two grids keep
        /// separate settings; bclk_Click and mrlk_Click use the same two keys.
        /// </summary>
        private void initGrid()
        {
            //显示表头
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
            DBUtility.Xt_BaseBillFun.initGridList(grdSub, this.Name + "grdSub");
        }
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet oDs;
            string sSql = "";
            string sSqlWhere = "";
            // The shared helper fills an extra fragment that is appended in both branches below.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sSqlWhere);
            if (sDlgWhere == "")
            {
                // With no quick filter and no dialog SQL, nothing is queried and the grid keeps
                // its current rows.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                sSql = frmCondition.SqlStr + sSqlWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets every fragment start with " and ". For example, the fragment "
                // and 审核人='' " yields "Select * from h_v_Xs_SeOutStockBackBillQuery Where 1=1
                // <extra> and 审核人='' order by 单据号 desc,hsubid ".
                sSql = "Select * from " + ViewName + " Where 1=1 " + sSqlWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null DataSet is treated as a failed query; the message includes the text the
            // helper left in ClsPub.sExeReturnInfo.
            oDs = oCN.RunProcReturn(sSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Frozen columns are cleared before rebinding, and DisplayGrid freezes iFrozenCol
            // columns again afterwards.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
            int selectedindex = 0;
            if (grdMain.CurrentRow != null)
            {
                selectedindex = ClsPub.isInt(grdMain.CurrentRow.Index);
            }
            //绑定数据
            grdMain.DataSource = oDs.Tables[0].DefaultView;
            // The guard keeps FirstDisplayedScrollingRowIndex within range, since DataGridView
            // rejects an index past the last row. For example, with a saved value of 40 and only
            // 30 rows, the list stays at the top.
            if (grdMain.Rows.Count > _ScrollValue)
            {
                this.grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
            }
            if (grdMain.Rows.Count > 0 && grdMain.Rows.Count > selectedindex)
            {

            }
            // The frozen-column count comes from the dialog text box, even when the quick filter
            // drove the query.
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);

            string sHStatus = frmCondition.cmbHComplete.Text;

            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sHStatus, iFrozenCol);
            // These steps run in order after the binding, because each one reads the rows just
            // bound: bill count label, row colours, then the money total.
            GraphLine();
            SetColor();
            Sub_ShowSumMoney();
        }

        /// <summary>
        /// Rebuilds the detail grid for one header id. It queries the detail view, rebinds,
        /// rebuilds the list of total columns from the result, lays out the grid and sums it.
        /// </summary>
        private void DisplayEntry(Int64 HMainID)
        {
            ClsCN oCN = new ClsCN();
            DataSet oDs;
            string sSql = "";
            // The id is a number formatted into the SQL, so no quoting is needed.
            sSql = "Select * from " + ViewNameSub + " Where HMainID=" + HMainID.ToString() +" order by HMainID desc,hsubid ";
            oDs = oCN.RunProcReturn(sSql, ViewNameSub, ref ClsPub.sExeReturnInfo);
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            //清空冻结列
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdSub);
            //绑定数据
            grdSub.DataSource = oDs.Tables[0].DefaultView;

            string sTotalCols = "";
            // The helper returns the names of the columns to total as one comma-separated string.
            // That string is split here and handed to the sum helper.
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(oDs);
            string[] aTotalCols = sTotalCols.Split(new char[] { Convert.ToChar(",") });
            oSumGrid.BuildTotalCols(aTotalCols);//放到合计方法中去处理

            // The detail grid always freezes one column, unlike grdMain, which takes its count
            // from the dialog.
            int iFrozenCol = 1;
            string sHStatus = frmCondition.cmbHComplete.Text;
            //显示表头
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdSub, this.Name + "grdSub", sHStatus, iFrozenCol);
            Total();
        }

        /// <summary>
        /// Colours whole rows by state: checked rows are SkyBlue and closed rows are PeachPuff. The
        /// closed test runs second, so a row that is both checked and closed ends up PeachPuff. The
        /// column indexes are looked up before the empty-grid check.
        /// </summary>
        public void SetColor()
        {
            int iCol = Fun_GetCol("审核状态");
            int iCol1 = Fun_GetCol("关闭状态");
            if (grdMain.RowCount == 0) return;
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[iCol].Value) == "审核")
                {
                    grdMain.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                }
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[iCol1].Value) == "是")
                {
                    grdMain.Rows[i].DefaultCellStyle.BackColor = Color.PeachPuff;
                }
            }
        }
        /// <summary>
        /// Works as a one-shot: it disables itself first, so each enable gives exactly one refresh.
        /// The designer starts it enabled with a 500 ms interval, so it also fires once after the
        /// form loads. It refreshes through the quick-filter bar, not the condition dialog.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();//显示表头
            Sub_FastQuery();//显示查询数据 
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refreshes by re-arming timer1 rather than querying directly.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the selected bill read-only. The hmainid of the current row is loaded through the
        /// DAL class, and an id of 0 stops early. The bill form gets the loaded object and runs
        /// modally. A refresh is scheduled only if that form reports BillChange.
        /// </summary>
        private void Sub_ShowBill()
        {
            Int64 iHMainID = 0;

            if (grdMain.CurrentRow == null) return;
            iHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.ShowBill(iHMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_SeOutStockBackBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.BrowseBill;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange)
                {
                        timer1.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }
        /// <summary>
        /// Looks up a column index by header name, always in grdMain.
        /// </summary>
        private int  Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        /// <summary>
        /// The condition dialog is created here so that Display and GraphLine have one before any
        /// query runs. The sum helper is wired to grdSub and grdSum. The quick filter defaults to
        /// the last 30 days up to today with status 全部, which the first timer1 tick then uses.
        /// </summary>
        private void Xs_SeOutStockBackBillQuery_Load(object sender, EventArgs e)
        {
           frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = this.grdSub;
            oSumGrid.oGridsum = this.grdSum;
            initGrid();//显示表头
            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;
            cmbHStatus.Text = "全部";
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// A fresh dialog is used for every query. SetCondition resets its Tag to "", so only a
        /// dialog that sets Tag to "OK" leads to Display.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens an empty bill form modally; no refresh follows.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Xs_SeOutStockBackBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletes the selected bill after checking permission and state. A bill with HBillStatus
        /// above 1 is refused, and so is a bill with a checker. The user must then confirm in a
        /// dialog.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            Int64 iHMainID = 0;


            if (grdMain.CurrentRow == null) return;
            iHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.ShowBill(iHMainID, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HBillStatus > 1)//小于已产生 审核、关闭、拒绝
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
                    // The delete uses HInterID from the reloaded model, not the grid value.
                    if (!(oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo)))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    // Because sDlgWhere is empty here, the list reloads from the dialog SQL; if no
                    // dialog query has run yet, Display returns and the deleted row stays visible.
                    Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        /// <summary>
        /// Disables itself on its first tick and does nothing else.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
        }

        /// <summary>
        /// Saves the current column layout of both grids under their separate keys.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            DBUtility.Xt_BaseBillFun.SaveGrid(grdSub, this.Name + "grdSub");
        }

        /// <summary>
        /// Restores the default layout of both grids.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdSub, this.Name + "grdSub");
        }
        /// <summary>
        /// Passes the grid and the column indexes of hmainid and hsubid to the shared helper, which
        /// returns the bill count through iCount. For example, a count of 12 shows "查询出 12 张单据".
        /// </summary>
        private void GraphLine()
        {
            int iHMainID = Fun_GetCol("hmainid");//获取主ID

            int iHSubID = Fun_GetCol("hsubid");//获取子ID
            string sSatus = frmCondition.cmbHComplete.Text;
            Int64 iCount = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iHMainID, iHSubID, sSatus, ref iCount);
            lbldj.Text = "查询出 " + iCount.ToString() + " 张单据";
        }
        /// <summary>
        /// Adds 单据金额 over every row of grdMain and shows the result rounded to two places. For
        /// example, 100.5 and 200.25 give "总金额：300.75". The column index is looked up again for
        /// each row.
        /// </summary>
        public void Sub_ShowSumMoney()
        {
            double iTotalMoney = 0;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                iTotalMoney = iTotalMoney + ClsPub.isDoule(grdMain.Rows[i].Cells[Fun_GetCol("单据金额")].Value);
            }
            lbljl.Text = "总金额：" + ClsPub.isDoule(iTotalMoney, 2);

        }
        /// <summary>
        /// Does the same work as GraphLine for grdSub, but discards the count, and the column
        /// indexes come from grdMain.
        /// </summary>
        private void GraphLineSub()
        {
            int iHMainID = Fun_GetCol("hmainid");//获取主ID

            int iHSubID = Fun_GetCol("hsubid");//获取子ID
            string sSatus = frmCondition.cmbHComplete.Text;
            Int64 iCount = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdSub, iHMainID, iHSubID, sSatus, ref iCount);
        }
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Checks the selected bill. It requires ModRightNameCheck and refuses a bill that already
        /// has a checker, a close man or a delete man; the state fields are trimmed before
        /// comparison. It does not refresh the list itself; sh_Click_1 and Alt+S rerun the quick
        /// query afterwards.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;//没有审核权限对不起
            Int64 HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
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
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // The check call uses the id read from the grid, after the loaded bill has passed the
            // state tests.
            if (oBill.CheckBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Undoes a check. It requires the ModRightNameLastCheck right rather than the check right.
        /// The bill must have a checker and must be neither closed nor voided.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameLastCheck, 1, true, ClsPub.CurUserName)) return;//没有反审核权限对不起
            Int64 HMainID = 0;

            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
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

            if (oBill.AbandonCheck(HMainID, ref ClsPub.sExeReturnInfo))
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
        /// <summary>
        /// Runs on every paint of grdMain and redraws only rows iTopRow to iTopRow + 50, using the
        /// hmainid column.
        /// </summary>
        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
            DBUtility.Xt_BaseBillFun.GraphicsRowGrid(grdMain, this.iTopRow, this.iTopRow + 50, Fun_GetCol("hmainid"));
        }
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Sums only when grdSub has both rows and columns; SetGridsum prepares grdSum, then
        /// TotalAll fills it.
        /// </summary>
        private void Total()
        {
            if (grdSub.Rows.Count > 0 && grdSub.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.TotalAll();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// Loads the detail lines of the clicked header row. The id is not checked for 0 here, so a
        /// row without a valid id queries the detail view with HMainID=0. DisplayEntry already
        /// totals, so the sum runs twice.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Int64 HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
          
            DisplayEntry(HMainID);
            Total();
        }

      
        /// <summary>
        /// Exports grdMain, using the window title as the name.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// Shows only the template dialog; it does not print.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        /// <summary>
        /// If the user confirms a template, Sub_SetReport builds a new report from that file before
        /// printing, so Report is set before Print is called.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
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
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// Fills the report from the rows of grdMain, using the hidden grdPrint grid as the
        /// helper's second grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// Closes the selected bill under the close right. There is no state check before the DAL
        /// call, so its result and message decide the outcome.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;//没有关闭权限
            Int64 HMainID = 0;
          
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.CloseBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Reopens a closed bill, using the same close right as closing.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;//没有关闭权限
            Int64 HMainID = 0;
           
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.CancelClose(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
        /// <summary>
        /// Voids the selected bill under the delete right, relying on the DAL result alone.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;//没有作废权限
            Int64 HMainID = 0;
       
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.Cancelltion(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }
     
        /// <summary>
        /// Reverses a void under the delete right, again relying on the DAL result.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;//没有作废权限
            Int64 HMainID = 0;
           
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            DAL.ClsXs_SeOutStockBackBill oBill = new DAL.ClsXs_SeOutStockBackBill();
            if (oBill.AbandonCancelltion(HMainID, ref ClsPub.sExeReturnInfo))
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
        /// Lets the user choose which columns of grdMain to hide, then applies that choice under
        /// the form name key.
        /// </summary>
        private void yc_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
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

        /// <summary>
        /// Only vertical scrolling is tracked, and both the paint range and the position restored
        /// after refresh follow it.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                this.iTopRow = e.NewValue;
                _ScrollValue = e.NewValue;
            }           
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
     
            Sub_FastQuery();
        }
        /// <summary>
        /// Builds the WHERE fragment from the quick-filter bar, runs Display with it and then
        /// clears it. Since the status combo holds one value, at most one status condition is
        /// added.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sSqlWhere = "";
            // The value 全部 or an empty selection adds no status condition.
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sSqlWhere = sSqlWhere + " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    sSqlWhere = sSqlWhere + " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sSqlWhere = sSqlWhere + " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sSqlWhere = sSqlWhere + " and 关闭人<>'' ";
                }
            }

            if (dtpHBDate.Checked)
            {
                // The date is formatted with the current culture's short date pattern and compared
                // as a quoted literal.
                sSqlWhere = sSqlWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sSqlWhere = sSqlWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                // Single quotes in the input are doubled before it goes into the LIKE pattern. For
                // example, A'1 becomes " and 单据号 like '%A''1%'".
                sSqlWhere = sSqlWhere + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHSupID.Text.Trim() != "")
            {
                sSqlWhere = sSqlWhere + " and 客户 like '%" + txtHSupID.Text.Replace("'", "''") + "%'";
            }
            // With status 全部, both dates unchecked and both text boxes empty, no query runs and
            // the user is told no condition was given.
            if (sSqlWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            sDlgWhere = sSqlWhere;
            Display();
            sDlgWhere = "";
        }

        private void fsh_Click(object sender, EventArgs e)
        {

        }

        private void grdSub_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// The designer sets KeyPreview, so these Alt shortcuts reach the form before the focused
        /// control. Alt+A adds a bill, Alt+F refreshes, Alt+C opens the bill, Alt+S checks it and
        /// Alt+X closes the form.
        /// </summary>
        private void Xs_SeOutStockBackBillQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt)
            {
                if (e.KeyCode == Keys.A)//alt+a 新增
                {
                    oFrm = new Xs_SeOutStockBackBill();
                    oFrm.ShowDialog();
                }
                if (e.KeyCode == Keys.F)//Alt+F 刷新
                {
                    timer1.Enabled = true;
                }
                if (e.KeyCode == Keys.C)//Alt+C 单据
                {
                    Sub_ShowBill();
                }
                if (e.KeyCode == Keys.S)//Alt+S 审核
                {
                    this.Sub_CheckBill();
                    Sub_FastQuery();
                }
                if (e.KeyCode == Keys.X)//Alt+X 退出
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// The quick query reruns whether or not the check succeeded.
        /// </summary>
        private void sh_Click_1(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
            Sub_FastQuery();
        }

        /// <summary>
        /// Unchecks the bill and then reruns the quick query.
        /// </summary>
        private void fsh_Click_1(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
            Sub_FastQuery();
        }

        /// <summary>
        /// Creates a new report object on every print or preview. It loads the template from the
        /// application path and attaches the fetch handler that fills rows from grdMain.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.FetchRecord += new gregn6Lib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

    }
}
