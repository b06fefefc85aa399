/*
 * Edits one sales contract at a time: a header, product lines in grdMain and a collection schedule
 * in grdMainSec. It also moves the contract through add, edit, save, delete, check, close and void
 * actions. BillOld holds the bill read back from the database and feeds Sub_ShowBill, while
 * BillNew is rebuilt from the controls on every save. BillStatus records whether the form is
 * browsing, adding or editing, and Sub_OperStatus turns it into enabled buttons and editable
 * fields. Each grid is paired with a ClsGridViewSum helper whose sum grid is repositioned after
 * scrolls, resizes and edits, and F7 in a grid cell opens lookups that fill ID, code and name
 * columns together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Pub_Class;
using BLL;
using DAL;
using Model;
using DBUtility;
using System.Data.SqlClient;


 
namespace SelM
{
    public partial class Xs_ContractBill : Form
    {
        /// <summary>
        /// Column indexes of grdMain. initGrid sets ColumnCount to 22, so these must stay within 0
        /// to 21. Every cell read and write on the product grid goes through these constants, so
        /// moving a column means changing the number here and keeping the count in initGrid in
        /// step.
        /// </summary>
        public const short HTagCol = 0;
        /// <summary>
        /// Same index as the NoCol value of 1 given to both sum helpers in Xs_ContractBill_Load.
        /// </summary>
        public const short HSnoCol = 1;

        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HUnitIDCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        public const short HQtyCol = 9;
        public const short HPriceCol = 10;
        public const short HMoneyCol = 11;
        public const short HTaxRateCol = 12;
        public const short HTaxMoneyCol = 13;
        public const short HlineTotalCol = 14;
        public const short HRemarkCol = 15;
        public const short HSourceInterIDCol = 16;
        public const short HSourceEntryIDCol = 17;
        public const short HSourceBillNoCol = 18;
        public const short HSourceBillTypeCol = 19;
        public const short HRelationQtyCol = 20;
        public const short HRelationMoneyCol = 21;

        /// <summary>
        /// Column indexes of grdMainSec, the collection schedule grid. initGridSec sets 15 columns,
        /// covering 0 to 14. The tag and serial columns sit at 0 and 1 as in the product grid.
        /// </summary>
        public const short SecHTagCol = 0;
        public const short SecHSnoCol = 1;

        public const short SecHDateCol = 2;
        public const short SecHMoneyCol = 3;
        public const short SecHCurIDCol = 4;
        public const short SecHCurNumberCol = 5;
        public const short SecHCurNameCol = 6;
        public const short SecHExRateCol = 7;
        public const short SecHRemarkCol = 8;
        public const short SecHSourceInterIDCol = 9;
        public const short SecHSourceEntryIDCol = 10;
        public const short SecHSourceBillNoCol = 11;
        public const short SecHSourceBillTypeCol = 12;
        public const short SecHRelationQtyCol = 13;
        public const short SecHRelationMoneyCol = 14;
        /// <summary>
        /// Passed as the bill name to the template chooser for preview, print and template setup,
        /// together with ModCaption.
        /// </summary>
        public const string ModName = "1400";
        public const string ModCaption = "销售合同";
        /// <summary>
        /// Raised after each successful save, check, uncheck, close, reopen, void and unvoid, and
        /// also when a delete attempt fails.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Drives Sub_OperStatus. In Sub_SaveBill it decides whether AddBill or ModifyBill runs and
        /// whether the stored header ID is carried over.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        //单据状态
        public long KeyID;				                //单据内码
        /// <summary>
        /// Replaced with a fresh object at the start of each save, so header values and detail
        /// lists come only from the current controls. Sub_AddBill and the bill-number check also go
        /// through it.
        /// </summary>
        public ClsXs_ContractBill BillNew = new ClsXs_ContractBill();
        /// <summary>
        /// Holds the bill last read or navigated to. Its HInterID is the key for ShowBill,
        /// DeleteBill, CheckBill and the other status calls. After a new bill is saved it receives
        /// BillNew's ID, so that Sub_ShowBill reloads the saved copy.
        /// </summary>
        public ClsXs_ContractBill BillOld = new ClsXs_ContractBill();
        /// <summary>
        /// Helper tying grdMain to the sum grid grdSum; it is wired in Xs_ContractBill_Load. It is
        /// used by row add and delete, edit checks, lookups and sum-grid repositioning.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private ClsGridViewSum oSumGridSec = new ClsGridViewSum();
        /// <summary>
        /// One calendar dialog kept for the form's lifetime and reused by each F7 on the schedule
        /// date column; its sDate is reset before every showing.
        /// </summary>
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();
        /// <summary>
        /// Text box editor of whichever grid cell is being edited. Both grids share this one field.
        /// Each grid attaches its own KeyDown handler when the editor appears and detaches it when
        /// the edit ends.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Replaced by Sub_SetReport before each preview or print; its event handlers read the
        /// current form controls at print time.
        /// </summary>
        private grproLib.GridppReport Report;
        /// <summary>
        /// Also assigned as the form's Name in InitializeComponent. It is therefore the key under
        /// which grid layouts are saved, restored and hidden, with Sec appended for the schedule
        /// grid.
        /// </summary>
        public const string ModRightName = "Xs_ContractBill";
        /// <summary>
        /// Right names checked through ClsPub.Security_Log: Edit for modify, Check for check and
        /// uncheck, Close for close and reopen, and Delete for delete, void and unvoid. Qty and
        /// Money only decide which grdMain columns are visible.
        /// </summary>
        public const string ModRightNameEdit = "Xs_ContractBill_Edit";
        public const string ModRightNameCheck = "Xs_ContractBill_Check";
        public const string ModRightNameClose = "Xs_ContractBill_Close";
        public const string ModRightNameDelete = "Xs_ContractBill_Delete";
        public const string ModRightNameMoney = "Xs_ContractBill_Money";
        public const string ModRightNameQty = "Xs_ContractBill_Qty";

        public Xs_ContractBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// True only while adding or editing, as set by Sub_OperStatus. When false, F7 lookups and
        /// the CellLeave refresh return at once, and AllowEdit receives it when deciding whether a
        /// cell edit is cancelled.
        /// </summary>
        public bool grdStatus = false;
        //网格设置状态

        public void Sub_ClearBill()
        {
            // Callers are Sub_AddBill, Sub_ShowBill and the delete fallback. The maker label is
            // preset to the current user; Sub_ShowBill later fills the signature labels again from
            // the stored bill.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            // Rebuilding both grids drops the rows of the previous bill. It also reapplies the
            // layout keys and the quantity and money column permissions.
            initGrid();
            initGridSec();
        }
        /// <summary>
        /// 修改单据
        /// </summary>
        private void Sub_EditBill()
        {
            // The Edit right is required; without it the method returns and the form stays in
            // browsing.
            if (!ClsPub.Security_Log(ModRightNameEdit, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            // The bill is read again from the database rather than relying on the displayed copy.
            // The checker and status tested below therefore reflect changes made since it was
            // shown.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sMessage) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Only HBillStatus values of 0 and 1 pass here; a stored value of 2 or more stops the
            // edit with a message.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许修改", "提示");
                return;
            }
            // The form switches to editing only after every check has passed. Sub_OperStatus then
            // unlocks the header and row buttons and disables navigation until the bill is saved
            // or abandoned.
            BillStatus = ClsPub.Enum_BillStatus.bsEditing;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number is locked while editing, so Sub_SaveBill writes the same number
            // under the same HInterID.
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Same gatekeeping as Sub_EditBill but against the Delete right: reload, reject
            // checked bills, reject HBillStatus above 1, apply the shared Fun_AllowDeleteBill
            // rule, and finally ask for confirmation.
            if (!ClsPub.Security_Log(ModRightNameDelete, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sMessage) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许删除", "提示");
                return;
            }

            DialogResult result = MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            if (result == DialogResult.OK)
            {
                // ClsPub.sExeReturnInfo is a shared string filled by the data calls and shown in
                // the failure message. Every status action in this class reuses it the same way.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                MessageBox.Show("删除成功", "提示");
                // After deletion a blank BillOld is navigated from the bill number still shown in
                // txtHBillNo, so Sub_Next looks for the bill after the deleted one.
                BillOld = new ClsXs_ContractBill();

                Sub_Next();
                // An HInterID still at 0 is taken to mean that no next bill was loaded, so the
                // previous bill is tried. If that also leaves 0, the form is cleared instead.
                // Sub_Next and Sub_Prev call Sub_ShowBill only on success.
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                // Browsing is set explicitly here because the cleared-form path never goes through
                // Sub_ShowBill.
                BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;
                Sub_OperStatus();
                return;
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Saves the current column layout of both grids. The schedule grid uses the form name plus
        /// Sec as its key, matching initGridSec and mrlk_Click.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            Xt_BaseBillFun.SaveGrid(grdMainSec, this.Name + "Sec");
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Only a grid that is the form's active control gets a new row; with focus anywhere
            // else the click does nothing.
            if (this.ActiveControl.Name == "grdMain")
            {
                Xt_BaseBillFun.AddRow(oSumGrid);
                return;
            }
            if (this.ActiveControl.Name == "grdMainSec")
            {
                Xt_BaseBillFun.AddRow(oSumGridSec);
            }
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            if (this.ActiveControl.Name == "grdMain")
            {
                Xt_BaseBillFun.DelRow(oSumGrid);
                return;
            }
            if (this.ActiveControl.Name == "grdMainSec")
            {
                Xt_BaseBillFun.DelRow(oSumGridSec);
            }
        }

        /// <summary>
        /// Restores the default layout of both grids under the same keys that bclk_Click saves to.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            Xt_BaseBillFun.DefaultGridView(grdMainSec, this.Name + "Sec");
        }
        private void Sub_AbandonBill()
        {
            // Only unsaved adding or editing asks for confirmation. Confirming calls Sub_First,
            // which discards the input by loading the first bill, or starts a new bill when none
            // exist.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdding || BillStatus == ClsPub.Enum_BillStatus.bsEditing)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }



        /// <summary>
        /// Draws a gray underline beneath each signature label in panel2, from its left edge to its
        /// right edge at its bottom. For example, txtHMaker at (71,13) sized 98x15 gets a line from
        /// (71,28) to (169,28). The drawing uses panel2's graphics, so the label coordinates apply
        /// directly.
        /// </summary>
        private void Xs_ContractBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g;
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;
            g = panel2.CreateGraphics();
            g.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }



        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Binds each sum helper to its data grid and its sum grid. NoCol 1 is the same index as
        /// HSnoCol and SecHSnoCol.
        /// </summary>
        private void Xs_ContractBill_Load(object sender, EventArgs e)
        {
            
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            oSumGridSec.NoCol = 1;
            oSumGridSec.ogrdMain = grdMainSec;
            oSumGridSec.oGridsum = grdSumSec;


            // The caption constant overrides both the designer's window title and the caption
            // label.
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        /// <summary>
        /// 第一条记录
        /// </summary>
        private void Sub_First()
        {
            // Starts from a blank BillOld so the lookup does not depend on the bill being shown.
            // An empty bill table drops straight into adding a new bill.
            BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;

            BillOld = new ClsXs_ContractBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        /// <summary>
        /// 上一条记录
        /// </summary>
        private void Sub_Prev()
        {
            // Navigation is relative to the number in txtHBillNo and runs on the current BillOld.
            // The status becomes browsing even if no previous bill exists; in that case nothing is
            // redrawn and the buttons stay as they were.
            BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;

            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 下一条记录
        /// </summary>
        private void Sub_Next()
        {
            // Mirror of Sub_Prev in the other direction. Sub_DeleteBill relies on it with a blank
            // BillOld.
            BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;

            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 最后一条记录
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;

            // Unlike Sub_First, finding no bill leaves the form as it is rather than starting a
            // new one.
            BillOld = new ClsXs_ContractBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Needs the Check right and the shared Fun_AllowCheckBill rule. On success the reload
            // fills the checker label, and Sub_OperStatus then shows the checked stamp and leaves
            // only uncheck enabled.
            if (!ClsPub.Security_Log(ModRightNameCheck, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Uses the same Check right as checking. A successful reload empties the checker
            // label, which returns the buttons to the unchecked set.
            if (!ClsPub.Security_Log(ModRightNameCheck, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Close and reopen share the Close right. After a close, the reload fills the close
            // labels, and Sub_OperStatus turns them into the closed stamp with check, uncheck,
            // edit and delete all disabled.
            if (!ClsPub.Security_Log(ModRightNameClose, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 恢复单据
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopens a closed bill through CancelClose under the Close right; the reload then
            // clears the close labels.
            if (!ClsPub.Security_Log(ModRightNameClose, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding uses the Delete right. Once the reload fills the void labels, Sub_OperStatus
            // disables edit, delete, check and the row buttons and shows the voided stamp,
            // whatever the check or close state.
            if (!ClsPub.Security_Log(ModRightNameDelete, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 恢复作废单据
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Also runs under the Delete right. A successful reload clears the void labels, so the
            // check and close state decide the buttons again.
            if (!ClsPub.Security_Log(ModRightNameDelete, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMessage = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sMessage) == false)
            {
                MessageBox.Show(sMessage + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 按钮重写函数
        /// <summary>
        /// The toolbar handlers only forward to the Sub_ methods; the items in the Other drop-down
        /// further down call the same methods.
        /// </summary>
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
        /// <summary>
        /// gb, hf, zf and zc forward to the close, reopen, void and unvoid actions that the Other
        /// menu items also call.
        /// </summary>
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
        /// <summary>
        /// Closing runs Xs_ContractBill_FormClosing, which saves the product grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// Enables or locks the whole header group and colors grdMain to show whether it is
        /// editable; the schedule grid keeps its color.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        private void Sub_CopyBill()
        {
            // Keeps every header field and grid row of the shown bill and only switches to adding.
            // Because the status is adding, Sub_SaveBill calls AddBill and does not carry
            // BillOld's ID over, so the copy is stored as a separate bill.
            BillStatus = ClsPub.Enum_BillStatus.bsAdding;
            Sub_OperStatus();

            // A fresh number from CreateBillCode for this bill type replaces the copied one, as in
            // Sub_AddBill.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);

            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            // The signatures are reset as in Sub_ClearBill, so the copy starts unchecked, unclosed
            // and unvoided under the current user.
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }
        #endregion

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// Runs once: the timer disables itself on its first tick. With BillStatus at browsing, the
        /// bill whose ID is in BillOld is shown; any other status starts a new bill and places the
        /// sum grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsBrowsing)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }


        /// <summary>
        /// Only the product grid layout is saved on close; the schedule layout is saved only
        /// through bclk_Click.
        /// </summary>
        private void Xs_ContractBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsAdding;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }


        /// <summary>
        /// Both bill objects are replaced, so no ID or detail list from a previously shown bill is
        /// carried into the new one.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsXs_ContractBill();
            BillOld = new ClsXs_ContractBill();

            BillStatus = ClsPub.Enum_BillStatus.bsAdding;
            Sub_OperStatus();
            Sub_ClearBill();


            // The number is generated after clearing because Sub_ClearBill blanks the header
            // group, txtHBillNo included. The field is left unlocked so the number can be changed
            // before saving.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        public void Sub_OperStatus()
        {
            // Maps BillStatus to toolbar and field states. Browsing enables navigation and the
            // edit actions, then narrows them by the signature labels. Adding and editing set
            // identical states: navigation off, and rows, save and abandon on. Any other status
            // leaves every control as it was.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.bsBrowsing:
                    //浏览状态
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
                    // Three cases come from the labels. No checker means unchecked. A checker
                    // without a closer shows the checked stamp. Otherwise both are filled, the
                    // closed stamp appears, and check, uncheck, edit and delete are all disabled.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        //未审核
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        //已审核,没有关闭
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Stamp images are loaded from the Pic folder under the application path
                        // each time the status is refreshed.
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        //已审核，已关闭
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // Voiding is tested last, so it overrides the buttons and stamp chosen by the
                    // branch above.
                    if (txtHDeleteMan.Text.Trim() != "")
                    {
                        //已作废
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
                    // Browsing always locks the header and sets grdStatus to false, which stops F7
                    // lookups and lets AllowEdit refuse edits in both grids.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.bsAdding:
                    //新增状态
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
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                case ClsPub.Enum_BillStatus.bsEditing:
                    //修改状态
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
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }
        /// <summary>
        /// 检查是否可以进行单据的保存操作
        /// </summary>
        /// <returns>如果可以操作返回true，否则返回false</returns>
        private bool Sub_AllowSave()
        {
            //判断单据头不能为空
            //判断单据体数量不能为空

            //业务员没选择不允许保存
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                // Required references are tested by Tag, not by the text shown. The lookup buttons
                // and Sub_ShowBill write the ID into Tag, so text typed by hand without a lookup
                // does not change the ID checked here.
                MessageBox.Show("业务员没有选择！", "提示");
                return false;
            }
            //部门没选择不允许保存
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            //客户没选择不允许保存
            if (ClsPub.isLong(txtHCusID.Tag) == 0)
            {
                MessageBox.Show("客户没有选择！", "提示");
                return false;
            }
            //合同名称
            if (ClsPub.isStrNull(txtHContractName.Text) == "")
            {
                MessageBox.Show("合同名称没有输入！", "提示");
                return false;
            }

            //单据号重复不允许保存
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // At least one product row must hold a material ID. IsNullRow looks only at
            // HMaterIDCol, so a row with just a quantity or price filled still counts as empty.
            bool bNullRow = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bNullRow = true;//存在非空行
                    break;
                }
            }
            if (bNullRow == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            // Settlement style, currency, exchange rate and the collection schedule are not
            // checked before saving.
            return true;
        }
        /// <summary>
        /// 保存单据
        /// </summary>
        /// <returns>成功保存返回True，否则返回False</returns>
        private bool Sub_SaveBill()
        {
            ClsXs_ContractBillSub oColModel;
            ClsXs_ContractBillScheme oColModelSec;
            // A new BillNew is made for each attempt, so values from a failed save are not carried
            // into the next one.
            BillNew = new ClsXs_ContractBill();
            lblCaption.Focus();
            //单据检查
            if (Sub_AllowSave() == false)
            {
                return false;
            }
            //新增单据的时候单据内码为0,修改的时候单据内码读取出来
            #region 写入数据
            if (BillStatus == ClsPub.Enum_BillStatus.bsEditing)
            {
                // Editing and the changing status keep the stored ID so that ModifyBill updates
                // that bill. Adding leaves the fresh object's ID for AddBill.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.bsChanging)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            string sMessage = "";
            int Year = 0, Period = 0;

            // The bill date determines the accounting year and period. A date the rule rejects
            // stops the save before anything is written.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref Year, ref Period, ref sMessage) == false)
            {
                //不允许回存到已关闭的期间
                MessageBox.Show(sMessage, "提示");
                return false;
            }
            BillNew.omodel.HYear = Year;
            BillNew.omodel.HPeriod = Period;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();


            // Reference IDs come from the Tags set by the lookup buttons. HSSID and HCurID may be
            // 0 because Sub_AllowSave does not require them.
            BillNew.omodel.HSSID = ClsPub.isLong(txtHSSID.Tag);
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HContractDate = ClsPub.isDate(dtpHContractDate.Value);
            BillNew.omodel.HContractName = ClsPub.isStrNull(txtHContractName.Text);
            BillNew.omodel.HAddress = ClsPub.isStrNull(txtHAddress.Text);
            BillNew.omodel.HExRate = ClsPub.isDoule(txtHExRate.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            //表体明细
            BillNew.DetailColl = new List<ClsXs_ContractBillSub>();
            // Only rows with a material ID are saved. HEntryID is the grid position plus one, so
            // blank rows leave gaps: filled rows 0 and 2 become entries 1 and 3. Sub_ShowBill
            // later matches list-view rows by this entry number.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    oColModel = new ClsXs_ContractBillSub();
                    oColModel.HEntryID = i + 1;
                    oColModel.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oColModel.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oColModel.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oColModel.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oColModel.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oColModel.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oColModel.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oColModel.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oColModel.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    oColModel.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // A quantity of 0 or below in any kept row aborts the whole save with a
                    // 1-based row number; grid index 3 is reported as row 4.
                    if (oColModel.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    // Price, money, tax and total are stored as they appear in the grid, not
                    // recomputed here; RowCount keeps them in step when a product cell edit ends.
                    oColModel.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    oColModel.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    oColModel.HTaxRate = ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxRateCol].Value);
                    oColModel.HTaxMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                    oColModel.HlineTotal = ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);

                    BillNew.DetailColl.Add(oColModel);
                }
            }

            //收款计划
            BillNew.DetailEmpColl = new List<ClsXs_ContractBillScheme>();
            // Schedule rows are kept only when a currency ID is present, so a row with a date and
            // amount but no currency is left out. Entry numbers follow the grid position as above.
            for (int i = 0; i <= grdMainSec.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHCurIDCol].Value) != 0)
                {
                    oColModelSec = new ClsXs_ContractBillScheme();
                    oColModelSec.HEntryID = i + 1;
                    oColModelSec.HRemark = ClsPub.isStrNull(grdMainSec.Rows[i].Cells[SecHRemarkCol].Value);
                    oColModelSec.HDate = ClsPub.isDate(grdMainSec.Rows[i].Cells[SecHDateCol].Value);
                    oColModelSec.HMoney = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHMoneyCol].Value);
                    oColModelSec.HCurID = ClsPub.isLong(grdMainSec.Rows[i].Cells[SecHCurIDCol].Value);
                    oColModelSec.HExRate = ClsPub.isDoule(grdMainSec.Rows[i].Cells[SecHExRateCol].Value);
                    BillNew.DetailEmpColl.Add(oColModelSec);
                }
            }

            #endregion
            //执行保存操作，分别执行新增和修改操作
            bool Result = false;
            // Only adding calls AddBill; editing and any other status go to ModifyBill with the ID
            // carried over above.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdding)
            {
                //新增,执行保存操作
                Result = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                //修改操作
                Result = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            //操作成功显示提示，否则显示错误信息
            if (Result)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                //根据操作类型,保存操作成功后设置转入浏览状态或者转入修改状态
                if (BillStatus == ClsPub.Enum_BillStatus.bsAdding)
                {
                    // After adding, BillOld takes the ID held by BillNew after AddBill, and the
                    // saved bill is reloaded. After editing only the status changes, and the
                    // fields keep what was typed.
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    //显示保存后的单据
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.bsEditing)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowsing;
                }
                //控制操作按钮状态
                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure the status stays adding or editing, so the input can be corrected and
                // saved again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #region 网格操作
        /// <summary>
        /// 初始化网格表头
        /// </summary>
        private void initGrid()
        {
            // The column count must reach index 21. initGridFst receives the form name, the same
            // key that SaveGrid and DefaultGridView use for this grid.
            grdMain.ColumnCount = 22;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HUnitIDCol].HeaderText = "单位ID";
            grdMain.Columns[HUnitNumberCol].HeaderText = "单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "原币单价";
            grdMain.Columns[HMoneyCol].HeaderText = "原币金额";
            grdMain.Columns[HTaxRateCol].HeaderText = "税率";
            grdMain.Columns[HTaxMoneyCol].HeaderText = "税额";
            grdMain.Columns[HlineTotalCol].HeaderText = "价税合计";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";

            // Tag and ID columns are hidden. The IDs are what Sub_SaveBill reads; the codes and
            // names are there for display.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;

            // These permission checks pass false as the third argument, where the actions pass
            // true. Without the Qty right the quantity is hidden; without the Money right price
            // and money are hidden, while tax and line total stay visible.
            if (!ClsPub.Security_Log(ModRightNameQty, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }
            if (!ClsPub.Security_Log(ModRightNameMoney, (short)ClsPub.SecurityLog_Style.SecuritystyleWrite, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
            }
            string HColName, SumCol;
            // Both lists are comma-separated column indexes: HColName becomes "9,3,8,10,11,12,15"
            // and SumCol becomes "9,13,14,11". initGridLast receives them along with the sum
            // helper.
            HColName = HQtyCol + "," + HMaterNumberCol + "," + HUnitNameCol + "," + HPriceCol + "," + HMoneyCol + "," +
                    HTaxRateCol + "," + HRemarkCol;
            SumCol = HQtyCol + "," + HTaxMoneyCol + "," + HlineTotalCol + "," + HMoneyCol;
            Xt_BaseBillFun.initGridLast(HColName, SumCol, oSumGrid);
        }
        private void initGridSec()
        {
            // Same setup for the schedule grid, 15 columns wide, under the key form name plus Sec.
            grdMainSec.ColumnCount = 15;
            Xt_BaseBillFun.initGridFst(grdMainSec, this.Name + "Sec");

            grdMainSec.Columns[SecHDateCol].HeaderText = "收款日期";
            grdMainSec.Columns[SecHMoneyCol].HeaderText = "原币金额";
            grdMainSec.Columns[SecHCurIDCol].HeaderText = "货币ID";
            grdMainSec.Columns[SecHCurNumberCol].HeaderText = "货币代码";
            grdMainSec.Columns[SecHCurNameCol].HeaderText = "币别";
            grdMainSec.Columns[SecHExRateCol].HeaderText = "汇率";
            grdMainSec.Columns[SecHSnoCol].HeaderText = "序号";
            grdMainSec.Columns[SecHRemarkCol].HeaderText = "备注";
            grdMainSec.Columns[SecHSourceInterIDCol].HeaderText = "源单主内码";
            grdMainSec.Columns[SecHSourceBillNoCol].HeaderText = "源单单号";
            grdMainSec.Columns[SecHSourceEntryIDCol].HeaderText = "源单子内码";
            grdMainSec.Columns[SecHSourceBillTypeCol].HeaderText = "源单类型";
            grdMainSec.Columns[SecHRelationQtyCol].HeaderText = "关联数量";
            grdMainSec.Columns[SecHRelationMoneyCol].HeaderText = "关联金额";

            grdMainSec.Columns[SecHTagCol].Visible = false;
            grdMainSec.Columns[SecHCurIDCol].Visible = false;

            string HColName, SumCol;
            // These give "2,3,4,7,8" and "3", so only the amount column is in the sum list.
            HColName = SecHDateCol + "," + SecHMoneyCol + "," + SecHCurIDCol + "," + SecHExRateCol + "," + SecHRemarkCol;
            SumCol = SecHMoneyCol.ToString();
            Xt_BaseBillFun.initGridLast(HColName, SumCol, oSumGridSec);
        }
        /// <summary>
        /// 计算表格中的行的金额
        /// </summary>
        /// <param name="sRow">行号</param>
        /// <param name="sTag">标识</param>
        private void RowCount(int sRow, int sTag)
        {
            // Only tag 0 recomputes, and only on grdMain; a call with any other tag returns
            // without changes.
            if (sTag == 0)
            {
                //数量改变后重新计算主表
                double Money =0;
                // Runs when price or quantity is non-zero: money = price × quantity, tax = money ×
                // rate / 100, and total = money + the tax just written. For example, price 12.5,
                // quantity 4 and rate 13 give 50, 6.5 and 56.5. With both zero, only money is
                // blanked and tax and total keep their old values.
                if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) != 0 ||
                    ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value) != 0)
                {
                    Money = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = Money.ToString();
                    grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isStrNull(Money * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100);
                    grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isStrNull(Money + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value));
                }
                else
                {
                    grdMain.Rows[sRow].Cells[HMoneyCol].Value = "";
                }
            }
        }
        /// <summary>
        /// 检查网格中一个单元格，检查是否可以退出
        /// </summary>
        /// <param name="oCell">单元格</param>
        /// <returns>检查合格返回True，否则返回False</returns>
        public bool CheckGridCell(Cell oCell)
        {
            int Row;
            int Col;
            Row = oCell.Row;
            Col = oCell.Col;
            // Leaving the material code column is refused. Any other column clears the helper's
            // edit flag and is accepted.
            if (Col == HMaterNumberCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        /// <summary>
        /// 检查网格中一行是否填写完整
        /// </summary>
        /// <param name="Row">行号</param>
        /// <returns>检查合格返回True，否则返回False</returns>
        private bool CheckGridRow(int Row)
        {
            // Accepts every row.
            Cell oCell = new Cell();
            return true;
        }
        /// <summary>
        /// 单元格事件响应，使用事件Cells_KeyDown
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">单元格参数</param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_SettleStyle_View oSettle = new ClsGy_SettleStyle_View();
            ClsIF_Department_View oDept = new ClsIF_Department_View();
            ClsIF_Customer_View oCustomer = new ClsIF_Customer_View();
            ClsGy_Currency_View oCur = new ClsGy_Currency_View();
            ClsIF_Employee_View oEmp = new ClsIF_Employee_View();
            ClsIF_Material_View oIMat = new ClsIF_Material_View();
            ClsIF_Unit_View oUnit = new ClsIF_Unit_View();
            // Lookups run only while adding or editing. Once past this check, the helper's edit
            // flag is raised for any key, not only F7.
            if (grdStatus == false)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            //F7检索数据
            if (sKeyCode == (int)Keys.F7)
            {
                switch (sCol)
                {
                    // F7 on the material code opens the material list. A chosen item fills ID,
                    // code, name and model, and its default unit fills the unit columns, or they
                    // are blanked if that unit is not found.
                    case HMaterNumberCol:
                        oIMat.WherePart = "";
                        if (oIMat.RefreshView())
                        {
                            if (oIMat.GetInfoByID(oIMat.omodel.HItemID))
                            {
                                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oIMat.omodel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oIMat.omodel.HNumber;
                                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oIMat.omodel.HName;
                                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oIMat.omodel.HModel;
                                //显示计量单位
                                if (oUnit.GetInfoByID(oIMat.omodel.HUnitID))
                                {
                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                }
                                // The editor's text is set as well, because the editor's value is
                                // written back into the cell when editing ends and would otherwise
                                // replace the code just set.
                                oEdit.Text = oIMat.omodel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                            }
                        }
                        else
                        {
                            // Cancelling the list clears the material columns and the unit ID but
                            // leaves the unit code and name.
                            grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                            grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                            grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                            grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                            grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                        }
                        break;
                    // F7 on the unit code lets a unit be chosen other than the material's default.
                    case HUnitNumberCol:
                        oUnit.WherePart = "";
                        if (oUnit.RefreshView())
                        {
                            if (oUnit.GetInfoByID(oUnit.oModel.HItemID))
                            {
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                oEdit.Text = oUnit.omodel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                            }
                        }
                        else
                        {
                            grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                            grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                            grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                        }
                        break;
                }

            }
        }
        private void Sub_GridKeySec(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Currency_View oCur = new ClsGy_Currency_View();
            if (grdStatus == false)
            {
                return;
            }
            oSumGridSec.EditStatus = true;
            //F7检索数据
            if (sKeyCode == (int)Keys.F7)
            {
                switch (sCol)
                {
                    // F7 on the currency code fills ID, code and name the same way. The schedule
                    // row is saved only when this ID is set.
                    case SecHCurNumberCol:
                        oCur.WherePart = "";
                        if (oCur.RefreshView())
                        {
                            if (oCur.GetInfoByID(oCur.oModel.HItemID))
                            {
                                grdMainSec.Rows[sRow].Cells[SecHCurIDCol].Value = oCur.oModel.HItemID.ToString();
                                grdMainSec.Rows[sRow].Cells[SecHCurNumberCol].Value = oCur.oModel.HNumber;
                                grdMainSec.Rows[sRow].Cells[SecHCurNameCol].Value = oCur.oModel.HName;
                                oEdit.Text = oCur.oModel.HNumber;
                            }
                            else
                            {
                                grdMainSec.Rows[sRow].Cells[SecHCurIDCol].Value = 0;
                                grdMainSec.Rows[sRow].Cells[SecHCurNumberCol].Value = "";
                                grdMainSec.Rows[sRow].Cells[SecHCurNameCol].Value = "";
                            }
                        }
                        else
                        {
                            grdMainSec.Rows[sRow].Cells[SecHCurIDCol].Value = 0;
                            grdMainSec.Rows[sRow].Cells[SecHCurNumberCol].Value = "";
                            grdMainSec.Rows[sRow].Cells[SecHCurNameCol].Value = "";
                        }
                        break;
                    // F7 on the date column opens the shared calendar seeded with the cell's date.
                    // Only a confirmed pick writes the short date string to both the cell and the
                    // editor.
                    case SecHDateCol:
                        oSelectDate.sDate = ClsPub.isDate(grdMainSec.Rows[sRow].Cells[SecHDateCol].Value);
                        oSelectDate.ShowDialog();
                        if (oSelectDate.isSelected)
                        {
                            grdMainSec.Rows[sRow].Cells[SecHDateCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                        }
                        break;
                }

            }
        }
        /// <summary>
        /// A row counts as empty by its material ID column alone.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }
        /// <summary>
        /// 网格事件响应，再编辑前检测是否允许编辑
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">事件参数</param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            // The edit is cancelled when AllowEdit returns true for this column, given grdStatus
            // and the sum helper.
            int Col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Scrolling repositions the sum grid and has the helper show the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ending an edit recomputes the row and detaches the F7 handler. DataGridView reuses
            // its editing control, so without the removal each new edit would add another handler,
            // and one F7 press would open the lookup several times.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// The F7 handler is attached to text editors only. The reference is kept so that
        /// CellEndEdit can remove the same handler.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Row and column come from the grid's current cell, which is the cell being edited.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        private void EditingControl_KeyDownSec(object sender, KeyEventArgs e)
        {
            // Passes the shared EditingControl, which at this point is the schedule grid's editor.
            Sub_GridKeySec(e.KeyValue, grdMainSec.CurrentRow.Index, grdMainSec.CurrentCell.ColumnIndex, EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }


        #endregion

        /// <summary>
        /// Preview asks for a template through the chooser. Only on OK is the report built from
        /// that file and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OKYes)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void ReportBeforePostRecord()
        {
            // These field names must match fields defined in the chosen template. The date uses
            // DateTime's default string form, and the department is written as its displayed name.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        private void ReportFetchRecordByDataTable()
        {
            // The report rows are taken from grdMain through the hidden grdPrint grid.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }
        /// <summary>
        /// Opens the template chooser for the same bill name and caption without printing.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }
        /// <summary>
        /// Same flow as preview, but prints instead.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OKYes)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.Print(true);
            }

        }
        /// <summary>
        /// A pick writes the name to Text and the ID to Tag. Cancelling only empties Text. The
        /// customer, currency, department and salesperson buttons below follow the same pattern.
        /// </summary>
        private void cmdHSSID_Click(object sender, EventArgs e)
        {
            ClsGy_SettleStyle_View oData = new ClsGy_SettleStyle_View();
            if (oData.RefreshView() == true)
            {
                txtHSSID.Text = oData.oModel.HName;
                txtHSSID.Tag = oData.oModel.HItemID.ToString();
            }
            else
            {
                txtHSSID.Text = "";
            }
        }
        /// <summary>
        /// Keeps Tag in step with an emptied box, so that a cleared lookup field reads as
        /// unselected in Sub_AllowSave.
        /// </summary>
        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            if (txtHSSID.Text.Trim() == "")
            {
                txtHSSID.Tag = "0";
            }
        }
        /// <summary>
        /// The customer is required by Sub_AllowSave, so this is the usual way its Tag gets a
        /// non-zero ID.
        /// </summary>
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsIF_Customer_View oData = new ClsIF_Customer_View();
            if (oData.RefreshView() == true)
            {
                txtHCusID.Text = oData.oModel.HName;
                txtHCusID.Tag = oData.oModel.HItemID.ToString();
            }
            else
            {
                txtHCusID.Text = "";
            }
        }
        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            {
                txtHCusID.Tag = "0";
            }
        }
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            ClsGy_Currency_View oData = new ClsGy_Currency_View();
            if (oData.RefreshView() == true)
            {
                txtHCurID.Text = oData.oModel.HName;
                txtHCurID.Tag = oData.oModel.HItemID.ToString();
            }
            else
            {
                txtHCurID.Text = "";
            }
        }
        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCurID.Text.Trim() == "")
            {
                txtHCurID.Tag = "0";
            }
        }
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsIF_Department_View oData = new ClsIF_Department_View();
            if (oData.RefreshView() == true)
            {
                txtHDeptID.Text = oData.oModel.HName;
                txtHDeptID.Tag = oData.oModel.HItemID.ToString();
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
            ClsIF_Employee_View oData = new ClsIF_Employee_View();
            if (oData.RefreshView() == true)
            {
                txtHEmpID.Text = oData.oModel.HName;
                txtHEmpID.Tag = oData.oModel.HItemID.ToString();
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



        /// <summary>
        /// RowCount with tag 1 makes no change, so ending a schedule edit only refreshes the sum
        /// grid and detaches the schedule F7 handler.
        /// </summary>
        private void grdMainSec_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            RowCount(e.RowIndex, 1);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDownSec);
                EditingControl = null;
            }
        }
        private void grdMainSec_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            if (!CheckGridRow(oSumGridSec.OldCell.Row))
            {
            }
        }
        private void grdMainSec_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }
        /// <summary>
        /// Attaches EditingControl_KeyDownSec instead of the product handler, so F7 reaches the
        /// schedule lookups.
        /// </summary>
        private void grdMainSec_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMainSec.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDownSec);
                }
            }
        }
        private void grdMainSec_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
        }

        private void grdMainSec_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            oSumGridSec.DisplayCurRow();
        }
        /// <summary>
        /// Recomputes grid row index 1, the second product row, with tag 0.
        /// </summary>
        private void txtHOtherSubsidy_TextChanged(object sender, EventArgs e)
        {
            RowCount(1, 0);
        }

        private void txtHOtherDeduct_TextChanged(object sender, EventArgs e)
        {
            RowCount(1, 0);
        }

        private void Sub_LoadEmployee()
        {
        }
        private void Sub_LoadProcPrice(int i)
        {
        }

        /// <summary>
        /// The items of the Other menu call the same actions as the toolbar handlers.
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
        /// Opens the column-hiding dialog for grdMain under the form name, then applies the result;
        /// the schedule grid is not offered here.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oForm = new BLL.Gy_GridView_Hide();
            oForm.KeyItem = this.Name;
            oForm.oGrd = this.grdMain;
            oForm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        #region 单据显示
        /// <summary>
        /// 显示单据：表头、表体与收款计划取自 BillOld，名称取自列表视图与币别资料
        /// </summary>
        public void Sub_ShowBill()
        {
            System.Data.DataSet ds;
            System.Data.DataRow oRow;
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            ClsGy_Currency_View oCur = new ClsGy_Currency_View();
            // Reloads BillOld from the database by its ID so the form shows the stored bill; a
            // failure leaves the form as it was.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            //名称取自列表视图（每个合同行一条）
            ds = oCN.RunProcReturn("select * from h_v_Xs_ContractBillList where hmainid=" + BillOld.omodel.HInterID.ToString() + " order by hsubid", "h_v_Xs_ContractBillList", ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing happens only after both reads succeed, so a failed load keeps the previous
            // bill on screen.
            Sub_ClearBill();
            // Changelock stays true on both helpers while rows are filled and is released just
            // before the sum grids are placed.
            oSumGrid.Changelock = true;
            oSumGridSec.Changelock = true;
            //表头
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            dtpHContractDate.Value = BillOld.omodel.HContractDate;
            txtHContractName.Text = BillOld.omodel.HContractName;
            txtHAddress.Text = BillOld.omodel.HAddress;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Header names come from the first view row. A bill with no detail lines yields no
            // rows, so these boxes stay empty while their Tags still receive the IDs below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                oRow = ds.Tables[0].Rows[0];
                txtHCusID.Text = ClsPub.isStrNull(oRow["客户"]);
                txtHSSID.Text = ClsPub.isStrNull(oRow["结算方式"]);
                txtHCurID.Text = ClsPub.isStrNull(oRow["币别"]);
                txtHEmpID.Text = ClsPub.isStrNull(oRow["业务员"]);
                txtHDeptID.Text = ClsPub.isStrNull(oRow["部门"]);
            }
            // Tags are written after the names because the TextChanged handlers reset Tag to "0"
            // when a box is emptied. Setting Tag last keeps the stored ID whatever text arrived.
            txtHCusID.Tag = BillOld.omodel.HCusID.ToString();
            txtHSSID.Tag = BillOld.omodel.HSSID.ToString();
            txtHCurID.Tag = BillOld.omodel.HCurID.ToString();
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHExRate.Text = BillOld.omodel.HExRate.ToString();
            //签名栏
            Xt_BaseBillFun.Sub_ShowSign(this, BillOld.omodel);
            //表体
            int i = 0;
            // Rows are added only when the fill reaches the grid's last row, so one spare row
            // remains after the data. For example, starting with 1 row, 3 detail lines end with 4
            // rows.
            foreach (ClsXs_ContractBillSub oSub in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                // Display columns are matched where hsubid equals the entry's HEntryID; an entry
                // with no match keeps empty code and name cells.
                System.Data.DataRow[] oRows = ds.Tables[0].Select("hsubid=" + oSub.HEntryID.ToString());
                if (oRows.Length > 0)
                {
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = ClsPub.isStrNull(oRows[0]["物料代码"]);
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = ClsPub.isStrNull(oRows[0]["物料名称"]);
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = ClsPub.isStrNull(oRows[0]["规格型号"]);
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = ClsPub.isStrNull(oRows[0]["计量单位代码"]);
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = ClsPub.isStrNull(oRows[0]["计量单位"]);
                }
                grdMain.Rows[i].Cells[HQtyCol].Value = oSub.HQty;
                grdMain.Rows[i].Cells[HPriceCol].Value = oSub.HPrice;
                grdMain.Rows[i].Cells[HMoneyCol].Value = oSub.HMoney;
                grdMain.Rows[i].Cells[HTaxRateCol].Value = oSub.HTaxRate;
                grdMain.Rows[i].Cells[HTaxMoneyCol].Value = oSub.HTaxMoney;
                grdMain.Rows[i].Cells[HlineTotalCol].Value = oSub.HlineTotal;
                grdMain.Rows[i].Cells[HRemarkCol].Value = oSub.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                i++;
            }
            //收款计划
            i = 0;
            foreach (ClsXs_ContractBillScheme oScheme in BillOld.DetailEmpColl)
            {
                if (i >= grdMainSec.RowCount - 1)
                {
                    grdMainSec.Rows.Add();
                }
                grdMainSec.Rows[i].Cells[SecHTagCol].Value = "*";
                grdMainSec.Rows[i].Cells[SecHDateCol].Value = oScheme.HDate.ToShortDateString();
                grdMainSec.Rows[i].Cells[SecHMoneyCol].Value = oScheme.HMoney;
                grdMainSec.Rows[i].Cells[SecHCurIDCol].Value = oScheme.HCurID.ToString();
                // Schedule currency names are looked up row by row; an ID that is not found leaves
                // code and name blank.
                if (oCur.GetInfoByID(oScheme.HCurID))
                {
                    grdMainSec.Rows[i].Cells[SecHCurNumberCol].Value = oCur.omodel.HNumber;
                    grdMainSec.Rows[i].Cells[SecHCurNameCol].Value = oCur.omodel.HName;
                }
                grdMainSec.Rows[i].Cells[SecHExRateCol].Value = oScheme.HExRate;
                grdMainSec.Rows[i].Cells[SecHRemarkCol].Value = oScheme.HRemark;
                i++;
            }
            oSumGrid.Changelock = false;
            oSumGridSec.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
            Xt_BaseBillFun.SetSumGrid(oSumGridSec);
            // Buttons are refreshed last, so the signature labels just filled decide the checked,
            // closed or voided stamp.
            Sub_OperStatus();
        }
        #endregion

        #region 打印设置
        private void Sub_SetReport(string sTmp)
        {
            // A new report object is created on each call, so handlers from an earlier template
            // are not carried over; the template path is relative to the application folder.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
    }
}
