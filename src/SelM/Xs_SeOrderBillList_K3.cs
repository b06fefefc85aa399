/*
 * Lists sales order bills and runs per-row actions on them. On load the designer-enabled timer2
 * fires once and opens the query dialog; an "OK" result enables timer1, whose tick rebuilds the
 * grid columns and calls Display. Display runs the dialog's SQL against ViewName, binds the result
 * to grdMain, and then refreshes the row shading, the count labels and the totals grid. Bill-level
 * actions (view, delete, check, uncheck, review) each read the hmainid of the current row, reload
 * the bill through a DAL object and act on it. Confirm and change instead loop over all selected
 * rows and pass each row's main and sub ids.
 */
using System;
using Pub_Class;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SelM
{
    public partial class Xs_SeOrderBillList_K3 : Form
    {
        public string ModCaption = "销售订单列表";
        /// <summary>
        /// Passed both to RunProcReturn in Display and to the query dialog, so the dialog's SQL and
        /// the result set refer to the same view.
        /// </summary>
        private const string ViewName = "h_v_Xs_SeOrderBillList_K3";
        /// <summary>
        /// Given to the print-template dialog as sBillName in yl_Click, which selects the templates
        /// offered for this list.
        /// </summary>
        public const string ModName = "81";
        public const string ModRightName = "Xs_SeOrderBill_K3";
        public const string ModRightNameEdit = "Xs_SeOrderBill_K3_Edit";
        /// <summary>
        /// Security_Log checks this right before both check and uncheck, so one right covers both
        /// directions.
        /// </summary>
        public const string ModRightNameCheck = "Xs_SeOrderBill_K3_Check";
        public const string ModRightNameClose = "Xs_SeOrderBill_K3_Close";
        public const string ModRightNameDelete = "Xs_SeOrderBill_K3_Delete";

        private DAL.ClsXs_SeOrderBill_K3 oBill = new DAL.ClsXs_SeOrderBill_K3();

        /// <summary>
        /// Its ogrdMain and oGridsum are assigned in the Load handler; Total depends on those
        /// links, so they must be set before Display first runs.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();

        /// <summary>
        /// Replaced with a new dialog by Load, cx_Click and timer2_Tick; Display and GraphLine read
        /// its SqlStr, frozen-column text and completion combo, so refresh reuses the last accepted
        /// query.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        public Xs_SeOrderBill_K3 oFrm;
        public K3_SeOrderBill_CheckExtend oFrmPS;
        /// <summary>
        /// Created once with the form and reused by every change action, so its IsOk and date carry
        /// over from the previous dialog.
        /// </summary>
        private Xs_SeOrderBill_K3_Extend oExtend = new Xs_SeOrderBill_K3_Extend();
        private grproLib.GridppReport Report;

        public Xs_SeOrderBillList_K3()
        {
            InitializeComponent();
        }
        
        #region 查找记录及相关操作
        //建立浏览框列名
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        //显示
        private void Display()
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            DataSet dsTmp;
            string SqlTmp;
            string MyStr;
            MyStr = "";

            // With no accepted query, for example before the first dialog has returned "OK",
            // nothing is run and the grid keeps its old contents.
            if (frmCondition.SqlStr.Trim().Length == 0)
            {
                return;
            }

            // MyStr is always empty here, so the query is the dialog's SQL plus a sort by bill
            // number (newest first) and then by hsubid, which keeps the detail lines of each bill
            // together.
            SqlTmp = frmCondition.SqlStr + MyStr + " order by 单据号 desc,hsubid ";

            dsTmp = oCn.RunProcReturn(SqlTmp, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);

            if (dsTmp == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            grdMain.DataSource = dsTmp.Tables[0].DefaultView;

            string TotalCol = "";
            TotalCol = DBUtility.Gy_BaseFun.GetTotalCols(dsTmp);

            // GetTotalCols returns a comma-joined list of column names; splitting "数量,金额" gives
            // two entries for the sum grid to total.
            string[] TColumns = TotalCol.Split(Convert.ToChar(","));
            this.oSumGrid.BuildTotalCols(TColumns);

            // isInt turns the dialog text into the number of frozen columns; the value and the
            // completion flag both go to DisplayGrid.
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string cmpFlag = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, cmpFlag, iFrozenCol);
            // Runs after DisplayGrid has laid out the columns, because GraphLine and Total look
            // columns up by name.
            GraphLine();
            Total();
        }

        #endregion

        //timer1_Tick
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is only a one-shot trigger: it is switched off first so the reload runs
            // once per enable, no matter how long Display takes.
            timer1.Enabled = false;
            initGrid();
            Display();
        }
        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //刷新
        private void sx_Click(object sender, EventArgs e)
        {
            // Reuses the current frmCondition, so refresh re-runs the last accepted query without
            // showing the dialog.
            timer1.Enabled = true;
        }
        //单据
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        

        //显示单据
        private void Sub_ShowBill()
        {
            long lBillID = 0;

            if (this.grdMain.CurrentRow == null)
                return;

            // The bill id comes from the hmainid column of the current row; an empty or
            // non-numeric cell makes isLong give 0, and the method stops.
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0)
                return;

            DAL.ClsXs_SeOrderBill_K3 oReadBill = new DAL.ClsXs_SeOrderBill_K3();
            // ShowBill loads the full bill into oReadBill, which is then handed to the edit form
            // as BillOld in view mode.
            if (oReadBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {                
                oFrm = new Xs_SeOrderBill_K3();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.VIEW_BILL;
                
                oFrm.BillOld = oReadBill;
                oFrm.ShowDialog();

                // BillChange is read after the modal form closes; if the user agrees, enabling
                // timer1 reloads the list on its next tick.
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
            oReadBill = null;
        }
        
        //读取列
        private int Fun_GetCol(string sCol)
        {
            // Returns the index of the named column in grdMain, and the result is used directly as
            // a cell index.
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        private void Xs_SeOrderBillList_K3_Load(object sender, EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();

            this.Text = ModCaption;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            lblCaption.Text = this.ModCaption;
            // Only the column layout is built here; the data load waits for the query dialog
            // opened by timer2.
            initGrid();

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
            // SetCondition resets Tag to "", so the list reloads only when the dialog itself sets
            // Tag to "OK"; cancelling leaves the grid unchanged.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Must run before ShowDialog, because the dialog builds its SQL from ViewName and ModName.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";//对话框关闭时设置Tag，这里先初始化为""
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Xs_SeOrderBill_K3();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        //删除单据
        private void Sub_DeleteBill()
        {
            // The delete right is checked before any row is read, so a user without it gets no
            // confirmation prompt.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long lBillID;

            if (this.grdMain.CurrentRow == null)
                return;

            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0)
                return;

            DAL.ClsXs_SeOrderBill_K3 oReadBill = new DAL.ClsXs_SeOrderBill_K3();
            if (oReadBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // A non-empty HChecker marks the bill as checked; such bills are refused
                    // before DeleteBill is called.
                    if (oReadBill.omodel.HChecker != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }
                    // HInterID of the loaded model is passed rather than the grid value; on
                    // failure the DAL's message in sExeReturnInfo is shown.
                    if (!oReadBill.DeleteBill(oReadBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    // Display is called directly instead of through timer1, so the deleted bill
                    // disappears before the handler returns.
                    Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled at once so the query dialog opens a single time; on "OK" the actual load is
            // handed to timer1.
            timer2.Enabled = false;
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths of grdMain under this form's Name; mrlk_Click
            // restores the default layout under the same key.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void GraphLine()
        {
            int hmainid; int i;
            string cmpFlag;
            hmainid = Fun_GetCol("hmainid");
            i = Fun_GetCol("hsubid");
            cmpFlag = this.frmCondition.cmbHComplete.Text;
            long num = 0;
            // num is filled by reference with the number of distinct bills; the second label shows
            // grid rows, which are detail lines, so 2 bills with 5 lines read "2 张单据" and "5 条记录".
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, hmainid, i, cmpFlag, ref num);
            lbldj.Text = "查询出 " + (num).ToString() + " 张单据";
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }

        /// <summary>
        /// The button wired here, like the uncheck button, is hidden at design time.
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        #region 审核
        //审核
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long lBillID;

            if (this.grdMain.CurrentRow == null)
                return;

            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0)
                return;

            DAL.ClsXs_SeOrderBill_K3 oReadBill = new DAL.ClsXs_SeOrderBill_K3();
            if (oReadBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                // HChecker is trimmed, so a checker made only of spaces counts as unchecked and
                // the bill may be checked.
                if (oReadBill.omodel.HChecker.Trim() != "")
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
            // CheckBill runs only after the bill was found and is still unchecked; both failure
            // paths return before reaching it.
            if (oReadBill.CheckBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion


        #region 反审核
        //反审核
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long lBillID;

            if (this.grdMain.CurrentRow == null)
                return;

            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0)
                return;

            DAL.ClsXs_SeOrderBill_K3 oReadBill = new DAL.ClsXs_SeOrderBill_K3();
            if (oReadBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                // Mirror of the check path: only a bill with a non-blank checker can be unchecked.
                if (oReadBill.omodel.HChecker.Trim() == "")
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
            if (oReadBill.AbandonCheck(lBillID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        #endregion

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void GraphicsGrid()//刷绿
        {
            // Runs on every Paint of grdMain, so the shading is redrawn whenever the grid
            // repaints.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();

            // Only an OK result loads the chosen template; the template name is a path relative to
            // ClsPub.AppPath.
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportFetchRecordByDataTable()
        {
            // Called by the report for its records; it fills from grdMain through the hidden
            // grdPrint grid and passes the HMaterID column index.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("HMaterID"));
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            // A new report object is built for each preview, so each one gets its own FetchRecord
            // handler.
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        private void Total()
        {
            // With no rows or no columns the sum grid is left as is, because there is nothing to
            // total.
            if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
            {
                this.oSumGrid.SetGridsum();
                this.oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Recalculated on column resize and on mouse-up, which keeps the sum grid lined up
            // with grdMain's columns.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void qr_Click(object sender, EventArgs e)
        {
            DAL.ClsXs_SeOrderBill_K3 breqpermit = new DAL.ClsXs_SeOrderBill_K3();
            long lReqPermitID = 0;
            long lReqPermitSubID = 0;


            // Confirm passes this fixed date and mode 1 to ConFirmBill; the change action passes
            // the chosen date and mode 2.
            DateTime curdate = ClsPub.isDate("1900-01-01");
            bool errflag = false;

            if (this.grdMain.CurrentRow == null)
            {

                return;
            }

            // Each selected row is sent as its own main and sub id pair. A row with a zero id ends
            // the whole loop silently, and rows already processed stay processed.
            for (int i = 0; i <= grdMain.SelectedRows.Count - 1; i++)
            {
                lReqPermitID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hmainid")].Value);
                lReqPermitSubID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hsubid")].Value);

                if (lReqPermitID == 0 || lReqPermitSubID == 0)
                {
                    return;
                }

                // A failure is only reported on the next pass: with three rows where the second
                // fails, the third pass shows the error and returns without processing the third
                // row. A failure on the last row is reported after the loop.
                if (!errflag)
                {
                    if (breqpermit.ConFirmBill(lReqPermitID, lReqPermitSubID, curdate, 1, ref ClsPub.sExeReturnInfo))
                    {
                        errflag = false;
                    }
                    else
                    {
                        errflag = true;
                    }
                }
                else
                {
                    MessageBox.Show("确认失败!原因:" + ClsPub.sExeReturnInfo, "提示");

                    return;
                }
            }

            if (errflag == false)
            {
                MessageBox.Show("确认成功!", "提示");
            }
            else
            {
                MessageBox.Show("确认失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }


        private void gg_Click(object sender, EventArgs e)
        {
            DAL.ClsXs_SeOrderBill_K3 breqpermit = new DAL.ClsXs_SeOrderBill_K3();
            long lReqPermitID = 0;
            long lReqPermitSubID = 0;

            bool errflag = false;

            DateTime curdate = ClsPub.isDate("1900-01-01");
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }



            // The dialog is modal; only IsOk equal to 1 goes on, taking the new date from its date
            // picker.
            this.oExtend.ShowDialog();

            if (this.oExtend.IsOk == 1)
            {
                curdate = this.oExtend.dtpHBDate.Value;


                for (int i = 0; i <= grdMain.SelectedRows.Count - 1; i++)
                {

                    lReqPermitID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hmainid")].Value);
                    lReqPermitSubID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hsubid")].Value);
                    if (lReqPermitID == 0 || lReqPermitSubID == 0)
                    {
                        return;
                    }
                    if (!errflag)
                    {
                        if (breqpermit.ConFirmBill(lReqPermitID, lReqPermitSubID, curdate, 2, ref ClsPub.sExeReturnInfo))
                        {
                            errflag = false;
                        }
                        else
                        {
                            errflag = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("更改失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                }

                if (errflag == false)
                {
                    MessageBox.Show("更改成功!", "提示");
                }
                else
                {
                    MessageBox.Show("更改失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        private void ps_Click(object sender, EventArgs e)
        {
            long lBillID = 0;

            if (this.grdMain.CurrentRow == null)
                return;

            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0)
                return;

            // Review uses its own DAL class and opens the review form in CHECK_BILL status; it
            // reads only the current row, not the whole selection.
            DAL.ClsK3_SeOrderBill_CheckExtend_Ctl oReadBill = new DAL.ClsK3_SeOrderBill_CheckExtend_Ctl();
            if (oReadBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                oFrmPS = new K3_SeOrderBill_CheckExtend();
                oFrmPS.BillStatus = ClsPub.Enum_BillStatus.CHECK_BILL;

                oFrmPS.BillOld = oReadBill;
                oFrmPS.ShowDialog();

                // The same refresh prompt as in Sub_ShowBill, so a changed bill can reload the
                // list through timer1.
                if (oFrmPS.BillChange)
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
            oReadBill = null;
        }
    }    

}
