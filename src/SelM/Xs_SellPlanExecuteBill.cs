/*
 * Runs an editing form for sales plan execution bills. BillOld holds the bill last read from
 * storage, and BillNew is rebuilt from the controls on every save. BillStatus (browse, add or
 * edit) is turned into enabled toolbar buttons and an editable or locked header by Sub_OperStatus.
 * The status actions (check, uncheck, close, reopen, void, unvoid) act on BillOld.omodel.HInterID
 * and then call Sub_ShowBill, which rereads the header and detail lines and refills the controls
 * and grdMain. Detail rows can be typed in with F7 lookups or pulled from selected sales plan
 * lines. A one-shot timer decides, after the form opens, whether to show a bill or start a new
 * one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using System.Data.OleDb;
using BLL;
using DBUtility;
using DAL;
using Model;
using SQLHelper;

namespace SelM
{
    public partial class Xs_SellPlanExecuteBill : Form
    {
        /// <summary>
        /// ModName is passed as sBillName to the print template dialog. ModCaption becomes the
        /// window title, the caption label and the dialog's sBillModel.
        /// </summary>
        public string ModName="1416";
        public string ModCaption="销售计划执行";
        //新对象
        public ClsXs_SellPlanExecuteBill BillNew = new ClsXs_SellPlanExecuteBill();
        /// <summary>
        /// BillOld.omodel.HInterID is the key that every reload, check, close, void and delete call
        /// uses. Replacing BillOld with a fresh object is how first, last and post-delete lookups
        /// start over, and the delete path treats an HInterID of 0 as "no bill found".
        /// </summary>
        public ClsXs_SellPlanExecuteBill BillOld = new ClsXs_SellPlanExecuteBill();
        /// <summary>
        /// Set true by the save path and the status-change paths. It is public and never read
        /// inside this class.
        /// </summary>
        public bool BillChange=false;
        /// <summary>
        /// Created as the enum's zero member. timer1_Tick shows a bill only when this equals
        /// bsBrowse, so a caller opening an existing bill sets it to bsBrowse beforehand.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus = new ClsPub.Enum_BillStatus();
        public Int64 KeyID;
        /// <summary>
        /// Only Sub_OperStatus sets this: true in add and edit, false in browse. Sub_GridKey and
        /// grdMain_CellLeave return at once while it is false, and it is passed to AllowEdit when a
        /// cell edit starts.
        /// </summary>
        public bool grdStatus = false;//初始化时不触发编辑(单元格值发生更改)事件
        /// <summary>
        /// Wired in the Load handler to grdMain and grdSum. Changelock is raised around bulk row
        /// fills, and SetSumGrid is called after scrolling, resizing and editing.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();

        /// <summary>
        /// The designer uses this constant as the form's Name. Name is the key under which
        /// SaveGrid, DefaultGridView and initGridFst store and read grdMain's column layout.
        /// </summary>
        public const string ModRightName = "Xs_SellPlanExecuteBill";
        /// <summary>
        /// Permission names checked through ClsPub.Security_Log. Edit guards saving, Check guards
        /// check and uncheck, Close guards close and reopen, and Delete guards delete, void and
        /// unvoid; the Money and Qty names are not checked in this class.
        /// </summary>
        public const string ModRightNameEdit = "Xs_SellPlanExecuteBill_Edit";
        public const string ModRightNameCheck = "Xs_SellPlanExecuteBill_Check";
        public const string ModRightNameClose = "Xs_SellPlanExecuteBill_Close";
        public const string ModRightNameDelete = "Xs_SellPlanExecuteBill_Delete";
        public const string ModRightNameMoney = "Xs_SellPlanExecuteBill_Money";
        public const string ModRightNameQty = "Xs_SellPlanExecuteBill_Qty";

        /// <summary>
        /// Column indices into grdMain. initGrid sets ColumnCount to 24, which covers indices 0
        /// through 23, so adding a column means raising that count and keeping these numbers
        /// unique.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HUnitIDCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        public const short HPlanQtyCol = 9;
        public const short HQtyCol = 10;
        public const short HPriceCol = 11;
        public const short HMoneyCol = 12;
        public const short HRemarkCol = 13;
        public const short HSourceInterIDCol = 14;
        public const short HSourceEntryIDCol = 15;
        public const short HSourceBillNoCol = 16;
        public const short HSourceBillTypeCol = 17;
        public const short HRelationQtyCol = 18;//关联数量
        public const short HRelationMoneyCol = 19;//关联金额
        public const short HCloseManCol = 20;//行关闭人
        public const short HEntryCloseDateCol = 21;//关闭日期
        public const short HCloseTypeCol = 22;//手工关闭0或1
        public const short HEntryIDCol = 23;

        /// <summary>
        /// The text box DataGridView shows while a grdMain cell is being edited. Its KeyDown
        /// handler is attached in grdMain_EditingControlShowing and detached in
        /// grdMain_CellEndEdit, so each edit session has exactly one handler routing keys to
        /// Sub_GridKey.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Created anew by Sub_SetReport before every preview or print. It is null until the first
        /// one.
        /// </summary>
        private grproLib.GridppReport Report;

        /// <summary>
        /// Only builds the controls. Data is loaded on the first tick of timer1, which the designer
        /// enables, after the form is up.
        /// </summary>
        public Xs_SellPlanExecuteBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Resets the editable header through Xt_BaseBillFun over gbUp and stamps the current user
        /// as maker. Blanks every audit label in panel2, then rebuilds the detail columns with
        /// initGrid.
        /// </summary>
        public void Sub_ClearBill()
        {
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
            initGrid();

        }
        /// <summary>
        /// Rereads BillOld from storage before deciding, so the checks use the stored state rather
        /// than what the screen last showed. Refuses the edit if the bill is checked, if
        /// HBillStatus is 2 or more, or if the shared Fun_AllowEditBill rule objects; otherwise
        /// switches to edit mode.
        /// </summary>
        private void Sub_EditBill()
        {
            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID,ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Numeric threshold: a status of 0 or 1 may be edited, 2 or above may not. The delete
            // path blocks statuses above 1 in the same way.
            if (BillOld.omodel.HBillStatus >= 2)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                return;
            }
            // BillStatus has to be set before Sub_OperStatus, because that method reads it to
            // decide which buttons and fields to enable.
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();

            txtHUpDater.Text = ClsPub.CurUserName;
            // In edit mode the bill number box stays disabled even though the header group is
            // enabled. Only Sub_AddBill and Sub_CopyBill enable it.
            txtHBillNo.Enabled = false;
        }


        /// <summary>
        /// Order: permission, reread, checked and status tests, the shared delete rule, a
        /// confirmation prompt, and only then DeleteBill. Each failed step shows its reason and
        /// stops.
        /// </summary>
        private void Sub_DeleteBill()
        {

            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    MessageBox.Show("删除成功", "提示");
                    // After a delete, a fresh BillOld is used to look for the bill after the
                    // number still shown in txtHBillNo. If HInterID stays 0, the bill before it is
                    // tried, and if that also fails the form is cleared. For example, deleting the
                    // last of three bills moves the form to the second.
                    BillOld = new ClsXs_SellPlanExecuteBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Browse mode is forced here because the cleared-form branch never passes
                    // through Sub_ShowBill, which would otherwise refresh the buttons.
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    Sub_OperStatus();
                }

            }
        }
        /// <summary>
        /// Stores grdMain's current column layout under the form Name. The stored layout is what
        /// initGridFst applies the next time the grid is built.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        /// <summary>
        /// Row insertion and removal go through oSumGrid, the object that links grdMain with the
        /// totals grid grdSum.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Puts grdMain back to the default layout kept for this form Name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        /// <summary>
        /// Does anything only in add or edit mode. Confirming discards the unsaved changes by
        /// loading the first bill; Sub_First starts a blank new bill instead when none exists.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd || BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray underline along the bottom edge of each audit label in panel2.
        /// The labels are children of panel2, so their coordinates fit panel2's drawing surface.
        /// For example, txtHMaker at (71,13) sized 98 by 15 gets a line from (71,28) to (169,28).
        /// </summary>
        private void Xs_SellPlanExecuteBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1f;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));

            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));

            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));

            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));

            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));


            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));


        }
        void Sub_ControlLocation()
        {

        }
        /// <summary>
        /// Links oSumGrid to grdMain and grdSum before any grid work, and sets NoCol to 1, the same
        /// index as HSnoCol. Then copies ModCaption into the window title and the caption label.
        /// </summary>
        private void Xs_SellPlanExecuteBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = this.ModCaption;
            lblCaption.Text = this.ModCaption;
        }

        /// <summary>
        /// Always switches to browse and a fresh BillOld. If there is no first bill, it falls into
        /// add mode, so the form is never left without a bill to work on.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new ClsXs_SellPlanExecuteBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                return;
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Keeps the current BillOld and uses the bill number in txtHBillNo as the anchor for the
        /// lookup. If no earlier bill exists, the screen is left as it is.
        /// </summary>
        private void Sub_Prev()
        {

            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            if (BillOld.GetPrevousBill(ref  ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Same as Sub_Prev but looks for the bill after the shown number. Sub_DeleteBill also
        /// calls it, right after replacing BillOld.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            if (BillOld.GetNextBill(ref  ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Starts from a fresh BillOld like Sub_First. When no bill exists it does not fall back to
        /// add mode.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new ClsXs_SellPlanExecuteBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Check path: permission, the shared Fun_AllowCheckBill rule, then CheckBill by key. On
        /// success, Sub_ShowBill rereads the bill, so the checker label fills in and Sub_OperStatus
        /// moves the buttons to the checked state.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }


        /// <summary>
        /// Unchecking is guarded by the same Check right as checking. On success the reload clears
        /// the checker label, which re-enables edit and delete in browse mode.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Closing uses the Close right and the Fun_AllowCloseBill rule. The reload fills the
        /// closer label, so only the reopen button stays active among the status buttons.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose, guarded by the Close right and
        /// Fun_AllowCancelBill. On success the bill is reread so the closer label and buttons
        /// update.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Voids the bill through Cancelltion. This is guarded by the Delete right, the same right
        /// used for deleting.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Reverses a void through AbandonCancelltion, with the same Delete right and an
        /// Fun_AllowAbandonCancelltionBill check before the call.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                //BillChange为true表示单据状态改变,回到单据管理窗体,重读数据,刷新界面。
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// Each toolbar Click handler below forwards to one Sub_ routine. Which of those buttons
        /// can be pressed at a given moment is set in Sub_OperStatus.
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
        /// Closing raises FormClosing, which stores the column layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enables or disables the whole gbUp group, including its lookup buttons, and tints
        /// grdMain's background. Whether grid cells can be edited is governed separately through
        /// grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            //如果可编辑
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

        /// <summary>
        /// Leaves the shown header and rows in place, switches to add mode and generates a fresh
        /// bill number, and blanks the audit labels. Saving therefore goes down the add path and
        /// stores the copied content as a new bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCloseDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";

            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// The timer is switched off first, so this body runs only once, on the first tick after
        /// the form opens. In browse mode it shows the bill whose HInterID the caller placed in
        /// BillOld; otherwise it starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsBrowse)
            {
                Sub_ShowBill();
                // Returning here skips the SetSumGrid call below; Sub_ShowBill already makes that
                // call itself.
                return;
            }
            else
            {
                Sub_AddBill();

            }

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Every close stores grdMain's column layout under the form Name. BillStatus is also set
        /// to bsAdd at this point.
        /// </summary>
        private void Xs_SellPlanExecuteBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }


        /// <summary>
        /// Both bill objects are replaced, so no key from an earlier bill carries into the new one.
        /// Buttons are switched and the form is cleared before a new bill number is generated into
        /// the now-enabled, focused number box.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsXs_SellPlanExecuteBill();
            BillOld = new ClsXs_SellPlanExecuteBill();
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// Maps BillStatus to the toolbar. Add and edit set identical states. In browse the audit
        /// labels decide: unchecked allows check, edit and delete; checked and open allows uncheck
        /// and close; checked and closed allows only reopen. For example, with checker "A" and an
        /// empty closer, check is off, uncheck and close are on, and the Checked stamp image is
        /// shown.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.bsBrowse:
                    {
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

                        //2.按状态来设置按钮
                        if (txtHChecker.Text.Trim() == "")
                        {
                            sh.Enabled = true;
                            qsh.Enabled = false;
                            gb.Enabled = false;
                            hf.Enabled = false;
                            xg.Enabled = true;
                            sc.Enabled = true;

                            pic1.Visible =false;
                            pic1.Image=null;
                      
                        }
                        else
                        {
                            // This branch already means the checker is not blank, so the test
                            // effectively asks only whether a closer is recorded.
                            if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                            {
                                sh.Enabled = false;
                                qsh.Enabled = true;
                                gb.Enabled = true;
                                hf.Enabled = false;
                                xg.Enabled = false;
                                sc.Enabled = false;

                                pic1.Visible = true;
                                // Stamp images are read from the Pic folder under ClsPub.AppPath
                                // every time the browse state is refreshed.
                                pic1.Image= Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                               
                            }
                            else
                            {
                                sh.Enabled = false;
                                qsh.Enabled = false;
                                gb.Enabled = false;
                                hf.Enabled = true;
                                xg.Enabled = false;
                                sc.Enabled = false;

                                pic1.Visible = true;
                                pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                            
                            }

                        }

                        // The void test runs after the checked and closed logic, so a voided bill
                        // overrides those settings. Everything except unvoid, navigation, add,
                        // copy, preview and exit is switched off.
                        if (txtHDeleteMan.Text.Trim() == "")
                        {
                            zf.Enabled = true;
                            zc.Enabled = false;
                        }
                        else
                        {
                            zf.Enabled = false;
                            zc.Enabled = true;

                            xg.Enabled = false;
                            sc.Enabled = false;
                            AddRow.Enabled = false;
                            DelRow.Enabled = false;
                            bc.Enabled = false;
                            fq.Enabled = false;

                            sh.Enabled = false;
                            qsh.Enabled = false;
                            gb.Enabled = false;
                            hf.Enabled = false;

                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                        }


                        // In browse the header is locked and grdStatus is cleared, so F7 lookups
                        // and the CellLeave work stop.
                        Sub_LrtextStatus(false);
                        grdStatus = false;

                        break;
                    }
                // Navigation, preview, add, copy and all status actions are off while a bill is
                // being entered. Save, abandon and row add or delete are on, so the user must save
                // or abandon first.
                case ClsPub.Enum_BillStatus.bsAdd:
                    {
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
                        gb.Enabled = false;
                        hf.Enabled = false;
                        zf.Enabled = false;
                        zc.Enabled = false;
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
                case ClsPub.Enum_BillStatus.bsEdit:
                    {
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
                        gb.Enabled = false;
                        hf.Enabled = false;
                        zf.Enabled = false;
                        zc.Enabled = false;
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
        }
        /// <summary>
        /// Refuses the save when the department Tag converts to 0. It also refuses when
        /// IsExistBillNo reports the bill number as taken (it is given the mode and the current
        /// key), or when every grid row is empty by its material ID.
        /// </summary>
        private bool Sub_AllowSave()
        {

            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            
            //单据号重复
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus,this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            //判断表体是否有行
            bool lwOk = false;
            // Stops at the first non-empty row; one filled row anywhere is enough to pass.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    lwOk = true;
                    break;
                }
            }
            if (!lwOk)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Save flow: Edit permission, a fresh BillNew, Sub_AllowSave, the key in edit mode, the
        /// accounting year and period, then header fields and detail rows are copied from the
        /// controls. The save ends in AddBill or ModifyBill.
        /// </summary>
        private bool Sub_SaveBill()
        {

            ClsXs_SellPlanExecuteBillSub oSubModel = new ClsXs_SellPlanExecuteBillSub();
            if (!ClsPub.Security_Log(Xs_SellPlanExecuteBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return false;
            }
            BillNew = new ClsXs_SellPlanExecuteBill();
            lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // In edit mode the new object takes the loaded bill's HInterID, so ModifyBill updates
            // that record. In add mode the key is left for AddBill to assign.
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.bsCopy)
            {
                BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            //会计年期
            int iHYear = 0;
            int iHPeriod = 0;
            string sErrInfo = "";

            // Derives the accounting year and period from the bill date. Saving stops with the
            // returned message if the date is refused.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iHYear, ref iHPeriod, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iHYear;
            BillNew.omodel.HPeriod = iHPeriod;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // IDs are taken from the Tag of each lookup box, which the lookup buttons,
            // Sub_WriteInForm and Sub_ShowBill set. Typing a name into the box alone does not
            // change the saved ID.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HExRate = ClsPub.isDoule(txtHExRate.Text);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.DetailColl = new List<ClsXs_SellPlanExecuteBillSub>();
            // Only rows with a non-zero material ID are saved. HEntryID is the grid position plus
            // one, so gaps remain: with rows 0 and 2 filled and row 1 empty, the entries are 1 and
            // 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if ((ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0))
                {
                    ClsXs_SellPlanExecuteBillSub oNewModelSub = new ClsXs_SellPlanExecuteBillSub();
                    oNewModelSub.HEntryID = i + 1;
                    oNewModelSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oNewModelSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oNewModelSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oNewModelSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oNewModelSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oNewModelSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oNewModelSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);

                    oNewModelSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oNewModelSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oNewModelSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    oNewModelSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oNewModelSub.HPlanQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HPlanQtyCol].Value);
                    oNewModelSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    oNewModelSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    oNewModelSub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    oNewModelSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);

                    BillNew.DetailColl.Add(oNewModelSub);
                }
            }
            // The mode chooses the call: AddBill in add mode, otherwise ModifyBill with the key
            // copied from BillOld.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                if (!BillNew.AddBill(ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            else
            {
                if (!BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
            // After an add, BillOld takes the key AddBill gave BillNew and the bill is reread from
            // storage. After an edit only the mode changes, and Sub_OperStatus then refreshes the
            // buttons either way.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                Sub_ShowBill();
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            }
            Sub_OperStatus();
            return true;
        }
        /// <summary>
        /// Builds the detail columns: the count, then the layout stored for this form Name, then
        /// header texts, hidden key columns, and the column lists handed to initGridLast.
        /// </summary>
        private void initGrid()
        {
            //设置列数

            grdMain.ColumnCount = 24;

            //从配置文件初始化表格设置
            Xt_BaseBillFun.initGridFst(grdMain, Name);


            //标题
            grdMain.Columns[HMaterIDCol].HeaderText = "产品ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "产品代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "产品名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "产品规格";
            grdMain.Columns[HUnitIDCol].HeaderText = "单位ID";
            grdMain.Columns[HUnitNumberCol].HeaderText = "单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "单位名称";
            grdMain.Columns[HPlanQtyCol].HeaderText = "剩余计划数量";
            grdMain.Columns[HQtyCol].HeaderText = "执行数量";
            grdMain.Columns[HPriceCol].HeaderText = "单价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            //设置是否可见
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;

            string sSumCol = "";
            string sDissumCol = "";
            // A comma-separated list of column indices; with the constants above it reads
            // "3,7,10,11,13". It is passed to initGridLast together with an empty second list.
            sSumCol = HMaterNumberCol.ToString() + "," + HUnitNumberCol.ToString() + "," + HQtyCol.ToString() + "," + HPriceCol.ToString() + "," + HRemarkCol.ToString();
            sDissumCol = "";
            Xt_BaseBillFun.initGridLast(sSumCol, sDissumCol, oSumGrid);
        }
        /// <summary>
        /// When sTag is 0, the row's money is recalculated as price times executed quantity and
        /// stored as text; for example, 2.5 × 4 gives "10". The only caller passes 0 after every
        /// cell edit.
        /// </summary>
        private void RowCount(int sRow, int sTag)     //行金额
        {
            if (sTag == 0)
            {
                double d;
                d =  ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = d.ToString();
            }
        }
        private bool CheckGridRow(int Row)
        {             
            Cell oCell = new Cell();
            return true;
        }
        /// <summary>
        /// Handles keys typed in a grid cell editor, only while grdStatus is true. Only F7 in the
        /// material code or unit code column does anything: it opens a lookup and writes the chosen
        /// item's ID, code and name into the row. Choosing a material also fills that material's
        /// unit.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsIF_Material_View oIF_Material_View = new ClsIF_Material_View();
            ClsIF_Unit_View oIF_Unit_View = new ClsIF_Unit_View();

            if (!grdStatus)
            {
                return;
            }
            // EditStatus on oSumGrid is raised for any key pressed during editing, before the key
            // itself is examined.
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    {
                        switch (sCol)
                        {
                            case HMaterNumberCol:
                                {
                                    oIF_Material_View.WherePart = "";
                                    if (oIF_Material_View.RefreshView())
                                    {
                                        if (oIF_Material_View.GetInfoByID(oIF_Material_View.omodel.HItemID))
                                        {
                                            grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oIF_Material_View.omodel.HItemID.ToString();
                                            grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oIF_Material_View.omodel.HNumber;
                                            grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oIF_Material_View.omodel.HName;
                                            grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oIF_Material_View.omodel.HModel;
                                            if (oIF_Unit_View.GetInfoByID(oIF_Material_View.omodel.HUnitID))
                                            {
                                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oIF_Unit_View.omodel.HItemID.ToString();
                                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oIF_Unit_View.omodel.HNumber;
                                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oIF_Unit_View.omodel.HName;
                                            }
                                            else
                                            {
                                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = "";
                                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                            }
                                            
                                            // The editor's text is written back to the cell when
                                            // the edit ends. Setting it to the looked-up code
                                            // keeps that commit from replacing the code with
                                            // whatever was typed.
                                            oEdit.Text = oIF_Material_View.omodel.HNumber;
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
                                        // When the lookup is cancelled, the material fields and
                                        // unit ID are reset, while the unit code and name cells
                                        // keep their earlier values.
                                        grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                    }
                                    break;
                                }
                            // A unit can also be chosen on its own, independent of the material;
                            // this case touches only the three unit columns.
                            case HUnitNumberCol:
                                {
                                    oIF_Unit_View.WherePart = "";
                                    if (oIF_Unit_View.RefreshView())
                                    {
                                        if (oIF_Unit_View.GetInfoByID(oIF_Unit_View.oModel.HItemID))
                                        {
                                            grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oIF_Unit_View.omodel.HItemID.ToString();
                                            grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oIF_Unit_View.omodel.HNumber;
                                            grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oIF_Unit_View.omodel.HName;
                                            oEdit.Text = oIF_Unit_View.omodel.HNumber;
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
                        break;

                    }
            }
        }

        /// <summary>
        /// On a pick, the name goes into the text box and the ID into Tag. On cancel only the text
        /// is blanked, so Tag keeps any earlier ID, and that is the value Sub_AllowSave and
        /// Sub_SaveBill read.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsIF_Department_View ofrm = new ClsIF_Department_View();
            if (ofrm.RefreshView())
            {
                txtHDeptID.Text = ofrm.oModel.HName;
                txtHDeptID.Tag = ofrm.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text ="";
            }
        }

        /// <summary>
        /// Same pattern as the department lookup. The salesperson ID lives in Tag and survives a
        /// cancelled lookup.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsIF_Employee_View ofrm = new ClsIF_Employee_View();
            if (ofrm.RefreshView())
            {
                txtHEmpID.Text = ofrm.oModel.HName;
                txtHEmpID.Tag = ofrm.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }

        /// <summary>
        /// Same pattern for currency. Sub_SaveBill reads the currency ID from this Tag.
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            ClsGy_Currency_View ofrm = new ClsGy_Currency_View();
            if (ofrm.RefreshView())
            {
                txtHCurID.Text = ofrm.oModel.HName;
                txtHCurID.Tag = ofrm.oModel.HItemID.ToString();
            }
            else
            {
                txtHCurID.Text = "";
            }
        }
        /// <summary>
        /// A row counts as empty or filled based only on its material ID cell.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        /// <summary>
        /// The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true, so a true result from
        /// that helper blocks editing of the column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Keeps grdSum aligned with grdMain while scrolling and redisplays the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();

        }

        /// <summary>
        /// After an edit, realigns the totals grid, recomputes the edited row's money, and detaches
        /// the KeyDown handler. Detaching keeps the next editing session from receiving Sub_GridKey
        /// twice.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }
        }

        /// <summary>
        /// Runs only in add or edit mode. It realigns the totals grid and then runs CheckGridRow on
        /// the row oSumGrid recorded as last left.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.grdStatus)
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
        /// DataGridView reuses its editing control between cells, which is why the handler attached
        /// here has to be removed in CellEndEdit.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += EditingControl_KeyDown;
                }
            }
        }
        /// <summary>
        /// KeyValue is compared against (int)Keys.F7 in Sub_GridKey, using the current row and
        /// column of grdMain.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Preview: the template dialog is opened with this module's name and caption. Only when it
        /// returns OK is a report built from the chosen template and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = this.ModName;
            ofrm.sBillModel= this.ModCaption;
            ofrm.ShowDialog();
            if (ofrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(ofrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// Fills the report's header fields from the form controls, so the template must define
        /// fields with these exact names. The date is passed as DateTime.ToString text.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("内部单据号").AsString = txtHInnerBillNo.Text;
            Report.FieldByName("币别").AsString = txtHCurID.Text;
            Report.FieldByName("汇率").AsString = txtHExRate.Text;
            Report.FieldByName("摘要").AsString = txtHExplanation.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        /// <summary>
        /// Detail records come from BLL.Utility.FillRecordToReport, which receives grdMain, the
        /// hidden grdPrint and the material ID column index.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }

        /// <summary>
        /// Opens the same template dialog as preview and print, but ignores its result; no report
        /// is built here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = this.ModName;
            ofrm.sBillModel = this.ModCaption;
            ofrm.ShowDialog();
        }

        /// <summary>
        /// Print follows the same path as preview, except the final call sends the report to the
        /// printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = this.ModName;
            ofrm.sBillModel= this.ModCaption;
            ofrm.ShowDialog();
            if (ofrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(ofrm.sOpenTmp);
                Report.Print(true);
            }
        }

        /// <summary>
        /// Acts only when the source type combo shows its first item; the other choice does nothing
        /// here. The selection dialog is opened with an empty SQL string, and the picked lines go
        /// to FillSelectData.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            if (cmbSourceBillType.Text.Trim() == "销售计划")
            {
                string strSql = "";
                Cls_S_Xs_SellPlanBill oXs_SellPlanBill = new Cls_S_Xs_SellPlanBill();
                if (oXs_SellPlanBill.Refresh(strSql))
                {
                    FillSelectData(oXs_SellPlanBill.oBillSelectColl);
                }
            }

        }

        /// <summary>
        /// Rebuilds the columns with the totals grid locked, then for each selected line whose
        /// BillType equals "1415" appends a row and reads that line from the source view by main
        /// and sub ID. The n-th accepted line is written to row index n-1, and the totals grid is
        /// realigned at the end.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds;
            ClsCN oCN = new ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int iRowCount = -1;
            foreach (BillSelect oS in oList)
            {
                if (oS.BillType == "1415")
                {
                    iRowCount = iRowCount + 1;
                    grdMain.Rows.Add();
                    // Lets the window repaint between the per-line queries while a long selection
                    // is being loaded.
                    Application.DoEvents();
                    ds = oCN.RunProcReturn("select * from h_v_Xs_SellPlanBillList_Source where hmainid=" + ClsPub.isLong(oS.BillMainID) + " and hsubid=" + ClsPub.isLong(oS.BillSubID), "h_v_Xs_SellPlanBillList_Source");
                    Sub_WriteInForm(ds.Tables[0], iRowCount);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Writes one source line into grid row i. The header department, salesperson, currency and
        /// rate are overwritten on every call, so the last selected line's values are what remain.
        /// The executed quantity column is left for the user to fill in.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            this.txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            this.txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            this.txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            this.txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
            this.txtHCurID.Tag = oTable.Rows[0]["HCurID"].ToString();
            this.txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
            this.txtHExRate.Text = oTable.Rows[0]["汇率"].ToString();
            //fill into grd rows
            this.grdMain.Rows[i].Cells[HTagCol].Value = "*";
            // Remaining plan quantity is the source quantity minus what is already linked; for
            // example, 100 − 30 gives 70.
            this.grdMain.Rows[i].Cells[HPlanQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"])-ClsPub.isDoule(oTable.Rows[0]["关联数量"]);
            this.grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            this.grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["产品代码"].ToString();
            this.grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["产品名称"].ToString();
            this.grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();

            this.grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            this.grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["单位代码"].ToString();
            this.grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["单位名称"].ToString();

            this.grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["单价"]);
            this.grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["金额"]);

            this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["hbilltype"].ToString();
            this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
        }

        #region 单据显示
        //按 BillOld.omodel.HInterID 重读单据并显示,名称取自列表视图
        public void Sub_ShowBill()
        {
            // ShowBill loads the header model and DetailColl by key, and the list view supplies
            // the display names. A failure here shows the message and leaves the screen untouched.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            ClsCN oCN = new ClsCN();
            DataSet ds = oCN.RunProcReturn("select * from h_v_Xs_SellPlanExecuteBillList where hmainid=" + BillOld.omodel.HInterID + " order by hsubid", "h_v_Xs_SellPlanExecuteBillList", ref ClsPub.sExeReturnInfo);
            // Both checks happen before Sub_ClearBill, so a missing list row leaves the previous
            // screen as it was instead of blanking it.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("单据未找到!" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            DataTable oTable = ds.Tables[0];
            Sub_ClearBill();
            //表头
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
            txtHCurID.Tag = BillOld.omodel.HCurID.ToString();
            txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
            txtHExRate.Text = BillOld.omodel.HExRate.ToString();
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHRemark.Text = BillOld.omodel.HRemark;
            //制单、审核、关闭、作废、修改
            Xt_BaseBillFun.Sub_ShowSign(this, BillOld.omodel);
            //表体
            oSumGrid.Changelock = true;
            // Each detail entry takes its display names from the list view row whose hsubid equals
            // its HEntryID. Rows are added to the grid only when the index passes the current row
            // count.
            int i = 0;
            foreach (ClsXs_SellPlanExecuteBillSub oSub in BillOld.DetailColl)
            {
                DataRow[] oRows = oTable.Select("hsubid=" + oSub.HEntryID);
                if (i >= grdMain.RowCount)
                {
                    grdMain.Rows.Add();
                }
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = oRows[0]["产品代码"].ToString();
                grdMain.Rows[i].Cells[HMaterNameCol].Value = oRows[0]["产品名称"].ToString();
                grdMain.Rows[i].Cells[HMaterModelCol].Value = oRows[0]["规格型号"].ToString();
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = oRows[0]["单位代码"].ToString();
                grdMain.Rows[i].Cells[HUnitNameCol].Value = oRows[0]["单位名称"].ToString();
                grdMain.Rows[i].Cells[HPlanQtyCol].Value = oSub.HPlanQty.ToString();
                grdMain.Rows[i].Cells[HQtyCol].Value = oSub.HQty.ToString();
                grdMain.Rows[i].Cells[HPriceCol].Value = oSub.HPrice.ToString();
                grdMain.Rows[i].Cells[HMoneyCol].Value = oSub.HMoney.ToString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = oSub.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = oSub.HRelationQty.ToString();
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = oSub.HRelationMoney.ToString();
                grdMain.Rows[i].Cells[HCloseManCol].Value = oSub.HCloseMan;
                // The entry close date is shown as a short date string, not the full date and
                // time.
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate.ToShortDateString();
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = oSub.HCloseType;
                grdMain.Rows[i].Cells[HEntryIDCol].Value = oSub.HEntryID.ToString();
                i++;
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Called last so the buttons reflect the audit labels that Sub_ShowSign has just
            // filled in.
            Sub_OperStatus();
        }
        #endregion

        #region 报表设置
        //载入打印模板并挂上取数事件
        private void Sub_SetReport(string sOpenTmp)
        {
            // Builds a new report for each preview or print from the template path under
            // ClsPub.AppPath. BeforePostRecord supplies the header fields and FetchRecord the
            // detail rows.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
    }
}
