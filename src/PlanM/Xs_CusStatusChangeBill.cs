/*
 * Drives an editing form for a customer status change bill: a header with customer, department,
 * employee, old and new status and a reason, plus a nine-column detail grid. BillOld holds the
 * bill on screen, and its omodel.HInterID is the key for every load, edit, delete, check, close
 * and void call. BillNew is rebuilt from the controls on each save. BillStatus (view, add or edit)
 * is the shared mode: each action sets it and then calls Sub_OperStatus, which enables buttons
 * from that mode and from the sign labels in the bottom panel. A one-shot timer tick after Load
 * shows a bill or starts a new one, and preview fills a grproLib report from the header controls
 * and the grid.
 */
using System;
using System.Windows.Forms;
using BLL;
using DAL;
using DBUtility;
using Pub_Class;
using System.Drawing;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace PlanM
{
    public partial class Xs_CusStatusChangeBill : Form
    {
        public Xs_CusStatusChangeBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ModName is handed to the template chooser as the bill name. ModCaption becomes the
        /// window title, the caption label and the template model name.
        /// </summary>
        public String ModName = "1409";
        public String ModCaption = "客户状态变更单";
        /// <summary>
        /// Column indexes into grdMain. initGrid sets exactly 9 columns, so these values must stay
        /// within 0 to 8 and match the order of the header texts set there.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        /// <summary>
        /// HRemarkCol is the key column of a row: Sub_SaveBill keeps only rows whose remark is not
        /// blank, and IsNullRow and the report fill are also given this index.
        /// </summary>
        public const short HRemarkCol = 2;
        public const short HSourceInterIDCol = 3;
        public const short HSourceEntryIDCol = 4;
        public const short HSourceBillNoCol = 5;
        public const short HSourceBillTypeCol = 6;
        public const short HRelationQtyCol = 7;
        public const short HRelationMoneyCol = 8;

        /// <summary>
        /// BillNew is replaced by a fresh object at the start of every save and filled from the
        /// controls, so nothing in it outlives one save attempt.
        /// </summary>
        public ClsXs_CusStatusChangeBill BillNew = new ClsXs_CusStatusChangeBill();
        /// <summary>
        /// BillOld is the bill being shown. Navigation methods load into it, and Sub_EditBill,
        /// Sub_DeleteBill, Sub_ShowBill and the check, close and void methods all read its
        /// omodel.HInterID.
        /// </summary>
        public ClsXs_CusStatusChangeBill BillOld = new ClsXs_CusStatusChangeBill();
        /// <summary>
        /// Raised to true after a successful save, delete attempt or status change (check, close,
        /// void and their reversals).
        /// </summary>
        public Boolean BillChange = false;
        /// <summary>
        /// Current mode. Sub_OperStatus reads it to set the buttons, and timer1_Tick reads it once
        /// to choose between showing a bill and starting a new one.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// Links grdMain to the grdSum totals row. Load sets its grids and numbering column, and
        /// initGridLast sets the remark and quantity columns.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        public Int64 KeyID;
        /// <summary>
        /// True only in add and edit mode (set by Sub_OperStatus). The cell-leave handlers return
        /// at once while it is false, and it is passed to AllowEdit when a cell edit begins.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// Created anew by Sub_SetReport for each preview; its event handlers read the live
        /// controls, so the preview shows what is on screen, saved or not.
        /// </summary>
        private grproLib.GridppReport Report;

        /// <summary>
        /// Resets the header group through Xt_BaseBillFun, puts the current user in the maker
        /// label, blanks every other sign label and rebuilds the grid. Blanking the checker, closer
        /// and deleter labels matters because Sub_OperStatus decides button state from their text.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = ClsPub.CurUserName;

            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";

            this.initGrid();
        }

        #region 表头设置
        /// <summary>
        /// Reloads the bill from storage before allowing edits, so a bill checked by someone else
        /// since it was displayed is caught here. The bill number box is disabled so the number
        /// cannot change during an edit.
        /// </summary>
        private void Sub_EditBill()
        {
            String sErrInfo = "";

            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            BillStatus = ClsPub.Enum_BillStatus.ReportEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Reloads the bill, refuses a checked bill and asks for confirmation before deleting.
        /// After a delete, BillOld is replaced by an empty object and the code looks for a bill to
        /// show: first the next one, then the previous one, both searched from the number still in
        /// txtHBillNo. If both fail, the form is cleared. The HInterID == 0 tests rely on the fresh
        /// object still holding 0 when nothing was loaded into it.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sErrInfo = "";

            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许审核", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the reason comes back in the shared ClsPub.sExeReturnInfo string and
                // is shown. The form stays on the bill that could not be deleted.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                MessageBox.Show("删除成功", "提示");
                // This must come before Sub_Next, so that a failed search leaves an HInterID of 0
                // rather than the ID of the deleted bill.
                BillOld = new ClsXs_CusStatusChangeBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0) { Sub_Prev(); }
                if (BillOld.omodel.HInterID == 0) { Sub_ClearBill(); }
                BillStatus = ClsPub.Enum_BillStatus.ReportView;
                Sub_OperStatus();
            }
        }

        /// <summary>
        /// Stores the current column layout of grdMain under the form's Name. The default-width
        /// button restores the layout through DefaultGridView, keyed the same way.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        /// <summary>
        /// Row insert and delete act through oSumGrid, which holds grdMain.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!(CheckGridRow(oSumGrid.OldCell.Row))) ;
        }
        /// <summary>
        /// Only acts in add or edit mode. After the user confirms, unsaved changes are dropped by
        /// jumping to the first bill, which itself starts a new bill when no bill exists.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.ReportAdd | BillStatus == ClsPub.Enum_BillStatus.ReportEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Underlines each of the ten sign labels in panel2 with a 1-pixel gray line along its
        /// bottom edge. For example, txtHMaker at (71,13) with size 98x15 gets a line from (71,28)
        /// to (169,28).
        /// </summary>
        private void Xs_CusStatusChangeBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen pen = new Pen(Color.Gray);
            pen.Width = 1;
            g.DrawLine(pen, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(pen, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(pen, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(pen, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(pen, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(pen, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(pen, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(pen, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(pen, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(pen, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
        }

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Sets the date to today and wires oSumGrid to grdMain and grdSum. NoCol = 1 matches
        /// HSnoCol, the sequence-number column. No bill is loaded here; timer1_Tick does that once
        /// the form is running.
        /// </summary>
        private void Xs_CusStatusChangeBill_Load(object sender, EventArgs e)
        {
            this.dtpHDate.Value = DateTime.Today;
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }
        #endregion

        #region 表头设置
        /// <summary>
        /// Always starts from a fresh BillOld. If no first bill is found, the form switches to a
        /// new blank bill instead of staying empty.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.ReportView;
            BillOld = new ClsXs_CusStatusChangeBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }

        /// <summary>
        /// Searches from the bill number currently in txtHBillNo. The display is only replaced when
        /// a bill is found; otherwise the form keeps what it shows, while BillStatus is already set
        /// to view.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.ReportView;

            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.ReportView;

            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();

            }
        }

        /// <summary>
        /// Like Sub_First but stays as it is when no bill is found: BillOld is then an empty object
        /// while the screen still shows the old bill.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.ReportView;
            this.BillOld = new ClsXs_CusStatusChangeBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the bill in BillOld. On success it updates the checker labels locally instead of
        /// reloading, then calls Sub_OperStatus, which reads txtHChecker to lock edit and delete
        /// and to show the checked stamp.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = ClsPub.CurUserName;
                txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a check. Emptying txtHChecker makes Sub_OperStatus re-enable edit, delete and
        /// check.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = "";
                txtHCheckDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closes the bill. Once txtHCloseMan is filled (with the checker also filled),
        /// Sub_OperStatus shows the closed stamp and disables both check and uncheck.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = ClsPub.CurUserName;
                txtHCloseDate.Text = BillOld.omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a close by blanking the closer labels, so the button state falls back to
        /// checked or unchecked.
        /// </summary>
        private void Sub_Cancel()
        {
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = "";
                txtHCloseDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voids the bill. A filled txtHDeleteMan overrides the other states in Sub_OperStatus and
        /// disables every editing and checking button.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = ClsPub.CurUserName;
                txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a void by blanking the deleter labels, then lets Sub_OperStatus pick the state
        /// again from the checker and closer labels.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = "";
                txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the template chooser for this bill type. Only an OK result builds a report from
        /// the chosen template and opens a modal preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp OpenTmp = new Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;
            OpenTmp.ShowDialog();
            if (OpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(OpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// The template must contain header fields with exactly these names. The customer,
        /// department and employee fields get the names shown in the boxes, not the IDs kept in
        /// their Tag.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            //表头值逐行填入模板中的同名字段
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToShortDateString();
            Report.FieldByName("客户").AsString = txtHCusID.Text;
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("原状态").AsString = cmbHOldStatus.Text;
            Report.FieldByName("新状态").AsString = cmbHNewStatus.Text;
            Report.FieldByName("变更原因").AsString = txtHReason.Text;
            Report.FieldByName("审核人").AsString = txtHChecker.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Detail records come from grdMain, with grdPrint as the helper grid and HRemarkCol
            // passed along, the same column that decides which rows are saved.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HRemarkCol);
        }

        /// <summary>
        /// The template path is the application folder joined with the chosen file name. Both event
        /// handlers are attached before PrintPreview, which fires them while building the preview.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion


        private void Xs_CusStatusChangeBill_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Editing is controlled for the whole header group at once. The grid only changes colour
        /// here; whether its cells can be edited follows grdStatus instead.
        /// </summary>
        private void Sub_LrtextStatus(Boolean TextEnabled)
        {
            if (TextEnabled == true)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Keeps every header value and grid row on screen and switches to add mode with a new bill
        /// number, a fresh maker and make date, and blank sign labels. BillOld still holds the
        /// source bill, but saving in add mode goes through AddBill, so a separate bill is created.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.ReportAdd;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = ClsPub.GetServerDate();
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Runs once: it disables itself first, so the Enabled = true set in the designer only
        /// leads to a single tick after the form starts. A caller that sets BillStatus to
        /// ReportView and fills BillOld.omodel.HInterID before showing the form gets that bill
        /// displayed; any other mode opens a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.ReportView)
                Sub_ShowBill();
            else
                this.Sub_AddBill();

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Saves the grid's column layout under the form's Name whenever the form closes, so widths
        /// persist between sessions.
        /// </summary>
        private void Xs_CusStatusChangeBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.ReportAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        /// <summary>
        /// Replaces both bill objects so no ID from a previous bill reaches the save or
        /// duplicate-number check. Mode and buttons are set first, then the form is cleared and a
        /// new number is requested for this bill type.
        /// </summary>
        void Sub_AddBill()
        {
            BillNew = new ClsXs_CusStatusChangeBill();
            BillOld = new ClsXs_CusStatusChangeBill();
            BillStatus = ClsPub.Enum_BillStatus.ReportAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        #region 按钮设置
        /// <summary>
        /// Sets the toolbar from BillStatus. Add and edit use identical settings. View mode then
        /// refines the buttons from the sign labels in this order: no checker means unchecked; a
        /// checker without a closer means checked; a checker plus a closer means closed; a filled
        /// deleter overrides all three. The stamp images are read from Pic under ClsPub.AppPath
        /// with Image.FromFile, which throws FileNotFoundException when the file is missing.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.ReportView:
                    #region ReportView
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;

                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;

                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;

                    fz.Enabled = true;

                    // A bill with a closer but no checker also lands in this first branch and is
                    // treated as unchecked.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false; pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    //删除
                    if (this.txtHDeleteMan.Text.Trim() != "")
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // View mode always ends with the header locked and grdStatus false, so the
                    // cell-leave handlers return early.
                    Sub_LrtextStatus(false);
                    grdStatus = false;

                    break;

                #endregion
                case ClsPub.Enum_BillStatus.ReportAdd:
                    #region ReportAdd
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;

                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;

                    sh.Enabled = false;
                    qsh.Enabled = false;

                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);

                    grdStatus = true;

                    fz.Enabled = false;
                    pic1.Visible = false; pic1.Image = null;
                    break;
                #endregion
                case ClsPub.Enum_BillStatus.ReportEdit:
                    #region ReportEdit
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;

                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;

                    sh.Enabled = false;
                    qsh.Enabled = false;

                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);

                    grdStatus = true;

                    fz.Enabled = false;

                    pic1.Visible = false; pic1.Image = null;
                    break;
                    #endregion
            }
        }
        #endregion

        /// <summary>
        /// The trimmed bill number is checked together with the mode and BillOld's HInterID, so the
        /// data layer can tell an edited bill's own number from a clash with another bill.
        /// </summary>
        private Boolean Sub_AllowSave()
        {
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            return true;
        }

        #region 表头设置
        /// <summary>
        /// Builds BillNew from the screen and calls AddBill or ModifyBill depending on BillStatus.
        /// Edit mode reuses BillOld's HInterID so ModifyBill updates the same record. The bill date
        /// must map to an allowed year and period, otherwise nothing is saved. Any failure leaves
        /// the mode unchanged so the user can correct the values and save again.
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            Model.ClsXs_CusStatusChangeBillSub modelsub = new Model.ClsXs_CusStatusChangeBillSub();
            BillNew = new ClsXs_CusStatusChangeBill();

            lblCaption.Focus();

            if (!Sub_AllowSave()) return false;
            if (BillStatus == ClsPub.Enum_BillStatus.ReportEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            Int32 Ty; string sErrInfo = "";
            Boolean bSaved;
            int HYear = 0, HPeriod = 0;

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref HYear, ref HPeriod, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = HYear;
            BillNew.omodel.HPeriod = HPeriod;

            /*表头赋值*/
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = this.dtpHDate.Value;
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            // Customer, employee and department IDs come from each box's Tag, which the pickers
            // and Sub_ShowBill fill with the chosen item's ID as text, and which is "0" for a box
            // that has none.
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HOldStatus = ClsPub.isStrNull(cmbHOldStatus.Text);
            BillNew.omodel.HNewStatus = ClsPub.isStrNull(cmbHNewStatus.Text);
            BillNew.omodel.HReason = ClsPub.isStrNull(txtHReason.Text);

            /*TO 表身*/
            BillNew.DetailColl = new List<Model.ClsXs_CusStatusChangeBillSub>();
            // Only rows with a non-blank remark are saved. HEntryID is the grid position plus one,
            // not a running count: if rows 0 and 2 have remarks and row 1 is blank, the entries
            // get IDs 1 and 3.
            for (Ty = 0; Ty <= grdMain.RowCount - 1; Ty++)
            {
                Model.ClsXs_CusStatusChangeBillSub pp = new Model.ClsXs_CusStatusChangeBillSub();
                if (ClsPub.isStrNull(grdMain.Rows[Ty].Cells[HRemarkCol].Value).Trim() != "")
                {
                    pp.HEntryID = Ty + 1;
                    pp.HRemark = ClsPub.isStrNull(grdMain.Rows[Ty].Cells[HRemarkCol].Value);
                    pp.HSourceInterID = ClsPub.isLong(grdMain.Rows[Ty].Cells[HSourceInterIDCol].Value);
                    pp.HSourceEntryID = ClsPub.isLong(grdMain.Rows[Ty].Cells[HSourceEntryIDCol].Value);
                    pp.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[Ty].Cells[HSourceBillTypeCol].Value);
                    pp.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[Ty].Cells[HSourceBillNoCol].Value);
                    pp.HRelationQty = ClsPub.isDoule(grdMain.Rows[Ty].Cells[HRelationQtyCol].Value);
                    pp.HRelationMoney = ClsPub.isDoule(grdMain.Rows[Ty].Cells[HRelationMoneyCol].Value);
                    BillNew.DetailColl.Add(pp);
                }
            }

            if (BillStatus == ClsPub.Enum_BillStatus.ReportAdd)
            {
                bSaved = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bSaved = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bSaved)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the HInterID held in BillNew after AddBill, and
                // Sub_ShowBill reloads the bill from storage. After an edit, the screen is kept as
                // typed and only the mode changes.
                if (BillStatus == ClsPub.Enum_BillStatus.ReportAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ReportView;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.ReportEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ReportView;
                }
                Sub_OperStatus();

                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion

        #region 表身
        /// <summary>
        /// ColumnCount must be set before initGridFst so the helper sees all nine columns. The tag
        /// column is hidden because it only carries the "*" row marker.
        /// </summary>
        private void initGrid()
        {
            this.grdMain.ColumnCount = 9;
            Xt_BaseBillFun.initGridFst(grdMain, Name);

            this.grdMain.Columns[HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";

            this.grdMain.Columns[HTagCol].Visible = false;

            // The remark and quantity column indexes are passed as strings; for example,
            // HRelationQtyCol becomes "7".
            Xt_BaseBillFun.initGridLast(HRemarkCol.ToString(), HRelationQtyCol.ToString(), oSumGrid);

        }

        private void RowCount(Int32 sRow, Int32 sTag)
        {
            if (sTag == HTagCol)
            {
            }
        }

        /// <summary>
        /// Marks the cell's row as touched by writing "*" into the hidden tag column, the same
        /// marker Sub_ShowBill puts on loaded rows, and clears oSumGrid's edit flag. It always
        /// returns true.
        /// </summary>
        public Boolean CheckGridCell(Cell oCell)
        {
            Int32 Row = oCell.Row; Int32 Col = oCell.Col;
            this.grdMain.Rows[Row].Cells[HTagCol].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }

        private Boolean IsNullRow(Int32 Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HRemarkCol, grdMain);
        }

        private Boolean CheckGridRow(Int32 Row)
        {
            Cell oCell = new Cell();
            Int32 Col = 0;
            for (Col = 0; Col < this.grdMain.ColumnCount; Col++)
            {
                oCell.Row = Row; oCell.Col = Col;
            }
            return true;
        }


        /// <summary>
        /// The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true, so a true result
        /// from that helper means the cell stays locked for the current grdStatus and column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            Int32 Col = this.grdMain.CurrentCell.ColumnIndex;

            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Refreshes the totals after each edit. The KeyDown handler added in
        /// grdMain_EditingControlShowing is removed here, so repeated edits do not stack handlers
        /// on the same editing control.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, HTagCol);

            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!(CheckGridRow(oSumGrid.OldCell.Row))) ;

        }
        #endregion

        #region 表身
        #region 表身
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #region 表身设置

        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Only text box editors are tracked. The instance is kept in EditingControl so
        /// grdMain_CellEndEdit can detach the same handler it attached.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // 得到引发事件的DataGridViewTextBoxEditingControl实例
            if (this.grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown); // 添加事件处理程序
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Width, row header and scroll changes all call SetSumGrid, so the totals row can keep its
        /// columns lined up with grdMain.
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion
        #endregion


        /// <summary>
        /// Bound to the customer picker button. On a successful pick, the name goes into the box
        /// and the customer's ID, as text, into its Tag for Sub_SaveBill. Otherwise only the text
        /// is cleared.
        /// </summary>
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Customer_View oView = new DAL.ClsGy_Customer_View();
            if (oView.RefreshView())
            {
                txtHCusID.Text = oView.oModel.HName;
                txtHCusID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHCusID.Text = "";
            }
        }

        /// <summary>
        /// Resets Tag to "0" whenever the box is emptied, so a cleared customer is saved as ID 0
        /// rather than the last picked ID. The department and employee handlers below follow the
        /// same rule.
        /// </summary>
        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            {
                txtHCusID.Tag = "0";
            }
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
        /// After the hide-columns dialog closes, the saved hidden-column setting for this form's
        /// Name is applied to grdMain at once.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide Frm = new BLL.Gy_GridView_Hide();
            Frm.KeyItem = this.Name;
            Frm.oGrd = grdMain;
            Frm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, Name, Pub_Class.ClsPub.AppPath);
        }

        /// <summary>
        /// Same pattern as the customer picker: the department name goes into the box and its ID
        /// into Tag, which Sub_SaveBill reads.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
            if (oView.RefreshView())
            {
                txtHDeptID.Text = oView.oModel.HName;
                txtHDeptID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                txtHEmpID.Text = oView.oModel.HName;
                txtHEmpID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        #region 显示单据
        /// <summary>
        /// Reloads BillOld by HInterID. On failure it shows the reason and leaves the screen
        /// untouched. Otherwise it clears the form, fills the header (names of the linked customer,
        /// employee and department are looked up by ID, and a failed lookup leaves that box blank),
        /// sets the sign labels and then the rows. Sub_OperStatus runs last because it reads those
        /// sign labels.
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Customer_View CView = new DAL.ClsGy_Customer_View();
            DAL.ClsGy_Employee_View EView = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View DView = new DAL.ClsGy_Department_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }

            Sub_ClearBill();
            // Changelock is held true while values are written into the grid, then released before
            // the totals are refreshed.
            oSumGrid.Changelock = true;

            /*表头*/
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            if (CView.GetInfoByID(BillOld.omodel.HCusID))
            {
                txtHCusID.Text = CView.oModel.HName;
                txtHCusID.Tag = CView.oModel.HItemID.ToString();
            }
            if (EView.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = EView.oModel.HName;
                txtHEmpID.Tag = EView.oModel.HItemID.ToString();
            }
            if (DView.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = DView.oModel.HName;
                txtHDeptID.Tag = DView.oModel.HItemID.ToString();
            }
            cmbHOldStatus.Text = BillOld.omodel.HOldStatus;
            cmbHNewStatus.Text = BillOld.omodel.HNewStatus;
            txtHReason.Text = BillOld.omodel.HReason;

            Xt_BaseBillFun.Sub_ShowSign(this, BillOld.omodel);

            /*表身*/
            Int32 Ty = 0;
            foreach (Model.ClsXs_CusStatusChangeBillSub pp in BillOld.DetailColl)
            {
                // A row is added whenever the index reaches the last existing row, which keeps one
                // spare row after the details. Starting from one row: the first detail adds a row
                // and fills row 0, the second adds another and fills row 1, leaving three rows.
                if (Ty >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                grdMain.Rows[Ty].Cells[HTagCol].Value = "*";
                grdMain.Rows[Ty].Cells[HRemarkCol].Value = pp.HRemark;
                grdMain.Rows[Ty].Cells[HSourceInterIDCol].Value = pp.HSourceInterID.ToString();
                grdMain.Rows[Ty].Cells[HSourceEntryIDCol].Value = pp.HSourceEntryID.ToString();
                grdMain.Rows[Ty].Cells[HSourceBillNoCol].Value = pp.HSourceBillNo;
                grdMain.Rows[Ty].Cells[HSourceBillTypeCol].Value = pp.HSourceBillType;
                grdMain.Rows[Ty].Cells[HRelationQtyCol].Value = pp.HRelationQty;
                grdMain.Rows[Ty].Cells[HRelationMoneyCol].Value = pp.HRelationMoney;
                Ty++;
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }
        #endregion
    }
}
