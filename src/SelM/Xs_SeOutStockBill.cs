/*
 * Lets a user create, browse, edit and change the state of one bill, whose lines are filled either
 * by hand or from sales order lines that still have quantity left to ship. Header values sit in
 * text boxes whose Tag holds the record ID, and the lines sit in grdMain at the fixed positions
 * given by the column constants. Toolbar and menu handlers call the Sub_ methods, and each of
 * those sets BillStatus and then calls Sub_OperStatus to switch buttons and editing on or off.
 * BillOld holds the stored bill being shown, and its omodel.HInterID is the key that display,
 * check, close, cancel and delete work on. Sub_SaveBill rebuilds BillNew from the controls. timer1
 * runs once after load and picks between showing BillOld and starting a new bill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using DBUtility;
using Pub_Class;

namespace SelM
{
    public partial class Xs_SeOutStockBill : Form
    {
        /// <summary>
        /// Fixed grid column positions used for every cell read and write in this class. Constants
        /// 0 through 27 are the columns users can see or hide, and renumbering any of them moves
        /// data into other columns of the save, display and print code.
        /// </summary>
        public const Int16 HTagCol = 0;
        public const Int16 HSnoCol = 1;
        public const Int16 HMaterNumberCol = 2;
        public const Int16 HMaterNameCol = 3;
        public const Int16 HMaterModelCol = 4;
        public const Int16 HSubjoinCol = 5;
        public const Int16 HColorCol = 6;
        public const Int16 HUnitNumberCol = 7;
        public const Int16 HUnitNameCol = 8;
        public const Int16 HQtyCol = 9;
        public const Int16 HPriceCol = 10;
        public const Int16 HMoneyCol = 11;
        public const Int16 HWHIDCol = 12;
        public const Int16 HWHNumberCol = 13;
        public const Int16 HWHNameCol = 14;
        public const Int16 HSeOrderInterIDCol = 15;
        public const Int16 HSeOrderEntryIDCol = 16;
        public const Int16 HSeOrderBillNoCol = 17;
        public const Int16 HRemarkCol = 18;
        public const Int16 HSourceInterIDCol = 19;
        public const Int16 HSourceEntryIDCol = 20;
        public const Int16 HSourceBillNoCol = 21;
        public const Int16 HSourceBillTypeCol = 22;
        public const Int16 HRelationQtyCol = 23;
        public const Int16 HRelationMoneyCol = 24;
        public const Int16 HCloseManCol = 25;
        public const Int16 HEntryCloseDateCol = 26;
        public const Int16 HCloseTypeCol = 27;
        ///隐藏列
        public const Int16 HEntryIDCol = 28;
        /// <summary>
        /// HEntryIDCol, HUnitIDCol and HMaterIDCol carry keys and are hidden in initGrid.
        /// HMaterIDCol is the highest index at 30, which is why initGrid sets ColumnCount to 31.
        /// </summary>
        public const Int16 HUnitIDCol = 29;
        public const Int16 HMaterIDCol = 30;

        /// <summary>
        /// BillNew is recreated at the start of each save and loaded from the form. BillOld is the
        /// bill loaded from storage, and its omodel.HInterID is read by every check, close, cancel,
        /// delete and reload call. Sub_AddBill replaces both, so their HInterID is 0 for a new
        /// bill.
        /// </summary>
        public ClsXs_SeOutStockBill BillNew = new ClsXs_SeOutStockBill();
        public ClsXs_SeOutStockBill BillOld = new ClsXs_SeOutStockBill();
        /// <summary>
        /// Set to true after a check, uncheck, close, restore, cancel, undo cancel or save
        /// succeeds, and also when a delete call returns false. It is public, so the form's owner
        /// can read it after the form closes.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Drives both the button layout in Sub_OperStatus and the save path: Add calls AddBill,
        /// and any other status calls ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID;
        /// <summary>
        /// True only in Add and Edit. Sub_GridKey and grdMain_CellLeave return at once while it is
        /// false, and it is passed to Xt_BaseBillFun.AllowEdit when a cell starts editing.
        /// </summary>
        public Boolean grdStatus = false;

        /// <summary>
        /// Links grdMain to the summary grid grdSum (wired in Load). Changelock is set to true
        /// around bulk row fills and set back to false afterwards, and EditStatus is switched by
        /// key handling and CheckGridCell.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// The text editor DataGridView shows for the cell being edited. It is kept here so the
        /// KeyDown handler attached in EditingControlShowing can be removed again in CellEndEdit;
        /// otherwise the same editor would collect one extra handler for each edit.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// A new report object is created by Sub_SetReport on every preview or print.
        /// </summary>
        private grproLib.GridppReport Report;
        /// <summary>
        /// ModName and ModCaption are passed to the template dialog. The ModRightName strings are
        /// the right names passed to ClsPub.Security_Log.
        /// </summary>
        public const string ModName = "1402";
        public const string ModCaption = "发货通知单";
        public const string ModRightName = "Xs_SeOutStockBill";
        /// <summary>
        /// Edit is used by Sub_EditBill. Check is used by both check and uncheck, and Close by both
        /// close and restore. Delete is used by delete, cancel and undo cancel. Money and Qty
        /// control whether initGrid shows the price and money columns and the quantity column.
        /// </summary>
        public const string ModRightNameEdit = "Xs_SeOutStockBill_Edit";
        public const string ModRightNameCheck = "Xs_SeOutStockBill_Check";
        public const string ModRightNameClose = "Xs_SeOutStockBill_Close";
        public const string ModRightNameDelete = "Xs_SeOutStockBill_Delete";
        public const string ModRightNameMoney = "Xs_SeOutStockBill_Money";
        public const string ModRightNameQty = "Xs_SeOutStockBill_Qty";

        /// <summary>
        /// Only builds the designer controls. Grid summary wiring happens in Load, and the first
        /// display happens in timer1_Tick.
        /// </summary>
        public Xs_SeOutStockBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清空单据值
        /// </summary>
        public void Sub_ClearBill()
        {
            // Resets the header group box through the shared helper and then the sign-off fields,
            // which sit outside gbUp. Maker becomes the current user, and the other sign-off
            // fields are blanked.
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
            // Rebuilding the grid drops every line and reapplies the quantity and money column
            // visibility for the current user's rights.
            initGrid();
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        private void Sub_EditBill()
        {
            // Security_Log is called with the edit right name, and the method stops without a
            // message of its own when it returns false.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string Err = "";
            // The bill is reloaded from storage before the checks, so the checked and status tests
            // use stored values rather than what the form last showed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref  Err))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty HChecker marks the bill as checked. Checked bills and bills with
            // HBillStatus above 1 are both refused before the shared rule in Fun_AllowEditBill is
            // tried.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref Err))
            {
                MessageBox.Show(Err + "，不允许修改", "提示");
                return;
            }
            // Edit status plus Sub_OperStatus unlocks the header and grid and locks navigation.
            // The bill number box is then disabled, so the number cannot change during an edit.
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            // The updater is shown as the current user at once. The stored value is set by
            // whatever ModifyBill writes.
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Uses the delete right and the same reload, checked and status tests as Sub_EditBill,
            // followed by the shared delete rule and a confirmation box.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string Err = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref  Err))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref Err))
            {
                MessageBox.Show(Err + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the form stays on the bill and shows the reason returned through
                // ClsPub.sExeReturnInfo.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                MessageBox.Show("删除成功", "提示");
                // After a delete, BillOld becomes an empty object with HInterID 0, while
                // txtHBillNo still shows the deleted number. Sub_Next therefore looks for the bill
                // after that number. If HInterID is still 0, Sub_Prev looks for the one before it.
                // If both fail, the form is cleared. For example, deleting the last bill makes
                // Sub_Next find nothing, so Sub_Prev shows the one before it.
                BillOld = new ClsXs_SeOutStockBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                // Browser status is set even when the form was cleared, so the form ends in
                // read-only mode.
                BillStatus = ClsPub.Enum_BillStatus.Browser;
                Sub_OperStatus();
            }
        }
        /// <summary>
        /// bclk saves the current grid layout under the form's Name, and mrlk restores the default
        /// layout for the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// Row insert and delete go through the summary helper, so the summary grid stays lined up
        /// with grdMain.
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
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// 放弃单据
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Acts only while a bill is being added or edited. After confirmation it calls
            // Sub_First, so the user lands on the first stored bill rather than the one being
            // edited. If no bill exists, the user lands on a fresh new bill.
            if (BillStatus == ClsPub.Enum_BillStatus.Edit || BillStatus ==ClsPub.Enum_BillStatus.Add)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// Draws a one-pixel gray line along the bottom edge of each sign-off text box, from its
        /// left edge to its right edge. The lines are drawn on panel2 through
        /// panel2.CreateGraphics, so the box coordinates are taken as panel2 coordinates.
        /// </summary>
        private void Xs_SeOutStockBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }
        /// <summary>
        /// Empty body, called once from timer1_Tick.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }
        /// <summary>
        /// Links the summary helper before any rows exist. NoCol 1 is the same index as HSnoCol.
        /// Nothing is loaded here; timer1_Tick does the first display.
        /// </summary>
        private void Xs_SeOutStockBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// 设定第1张单据
        /// </summary>
        private void Sub_First()
        {
            // Goes to Browser status and starts from a blank BillOld. When GetFirstBill finds
            // nothing, the form switches to a new bill, so an empty bill table opens in Add mode.
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            BillOld = new ClsXs_SeOutStockBill();
            if (BillOld.GetFirstBill(ref  ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        /// <summary>
        /// 上一张单据
        /// </summary>
        private void Sub_Prev()
        {
            // Keeps the current BillOld and passes the displayed bill number as the starting
            // point. When nothing earlier exists, the form is left as it was, but BillStatus has
            // already been set to Browser.
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            if (BillOld.GetPrevousBill(ref  ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 下一张单据
        /// </summary>
        private void Sub_Next()
        {
            // Same as Sub_Prev but moves forward from the displayed bill number. Sub_DeleteBill
            // also uses it to find a neighbour after a delete.
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            if (BillOld.GetNextBill(ref  ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 最后一张单据
        /// </summary>
        private void Sub_Last()
        {
            // Starts from a blank BillOld like Sub_First, but there is no fallback. When
            // GetLastBill fails, the form keeps its current display.
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            BillOld = new ClsXs_SeOutStockBill();
            if (BillOld.GetLastBill(ref  ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 审核
        /// </summary>
        private void Sub_CheckBill()
        {

            // Unlike edit and delete, this does not reload BillOld first. The shared rule is
            // checked against BillOld as it was last loaded.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ///单据是否允许审核
            string err = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref err))
            {
                MessageBox.Show(err + "，不允许审核", "提示");
                return;
            }
            // After a successful check, Sub_ShowBill reloads the bill, and its final
            // Sub_OperStatus call shows the checked image and switches off edit and delete.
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
        /// 放弃审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Unchecking uses the same right name as checking, then the shared uncheck rule, and
            // it reloads the bill after success.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ///单据是否允许反审核
            string err = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref err))
            {
                MessageBox.Show(err + "，不允许反审核", "提示");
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
        /// 关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing uses the close right and the shared close rule. After reload, a non-empty
            // close man makes Sub_OperStatus show the closed image.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ///单据是否允许关闭
            string err = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref err))
            {
                MessageBox.Show(err + "，不允许关闭", "提示");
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
        /// 恢复
        /// </summary>
        private void Sub_Cancel()
        {
            // Restoring a closed bill uses the same right name as closing, then the shared restore
            // rule, followed by CancelClose and a reload.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ///单据是否允许恢复
            string err = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref err))
            {
                MessageBox.Show(err + "，不允许恢复", "提示");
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
        /// 作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Cancelling the bill uses the delete right. After reload, a non-empty txtHDeleteMan
            // makes Sub_OperStatus lock every edit button and show the deleted image.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ///单据是否允许作废
            string err = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref err))
            {
                MessageBox.Show(err + "，不允许作废", "提示");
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
        /// 取消作废
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Undoing a cancel also uses the delete right and the shared rule, and it reloads
            // after success.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            ///单据是否允许恢复正常
            string err = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref err))
            {
                MessageBox.Show(err + "，不允许恢复正常", "提示");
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

 

        /// <summary>
        /// Toolbar handlers below map one button each onto a Sub_ method: xz add, xg edit, sc
        /// delete, bc save, fq abandon, sh check, qsh uncheck, gb close, hf restore, zf cancel, zc
        /// undo cancel, sz first, syz previous, xyz next, mz last, tc close form.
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
            // The success flag returned by Sub_SaveBill is dropped here. Messages inside the
            // method report the result.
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
            // Closing the form raises FormClosing, which saves the grid layout.
            this.Close();

        }
        /// <summary>
        /// Only switches the header group box and the grid background colour. Whether grid cells
        /// react to keys and edits is governed separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor =ClsPub.EditColor;
             }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        /// <summary>
        /// Switches to Add while keeping the header and lines of the bill on screen, so saving
        /// stores them as a new bill through AddBill. Entry numbers are assigned again by row
        /// position during save.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            // A fresh number is generated for the bill type, and the number box is enabled so it
            // can be overridden before saving.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            ///清空单据号、制单人（以及其它和源单相同的）
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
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

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();

        }

        /// <summary>
        /// The timer turns itself off first, so this runs once. To open on an existing bill,
        /// BillStatus must be Browser and BillOld.omodel.HInterID must hold its key when the timer
        /// fires. Any other status starts a new bill and then lines the summary grid up with the
        /// empty grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Browser)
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
        /// BillStatus is set to Add before the grid layout is saved under the form's Name. The
        /// layout is saved on every close, whatever the bill state.
        /// </summary>
        private void Xs_SeOutStockBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so BillOld.omodel.HInterID is 0 and any save goes
            // through AddBill. Sub_OperStatus runs before Sub_ClearBill, and the clear then
            // rebuilds the grid with no lines.
            BillNew = new ClsXs_SeOutStockBill();
            BillOld = new ClsXs_SeOutStockBill();
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // A generated number is put in the number box. The user may change it, and
            // Sub_AllowSave rejects a number that already exists.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);

            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// 按钮状态设置
        /// </summary>
        public void Sub_OperStatus()
        {
            // In Browser mode the sign-off text boxes decide the state stamp, so this must run
            // after they are filled, as Sub_ShowBill does last. The result for each case: no
            // checker allows check, edit and delete; checker with no close man shows the checked
            // image; checker with a close man shows the closed image; a delete man overrides all
            // of these.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Browser: ///浏览
                    {
                        yl.Enabled = true;
                        //打印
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

                        // With an empty checker, check is offered, uncheck is not, and no stamp
                        // image is shown.
                        if (txtHChecker.Text.Trim() == "")
                        {
                            sh.Enabled = true;
                            qsh.Enabled = false;
                            xg.Enabled = true;
                            sc.Enabled = true;

                            this.pic1.Visible = false;
                            this.pic1.Image = null;

                        }
                        else  ///审核
                            
                        {
                            // Reached only when a checker is set. A blank close man means checked
                            // but open, so only uncheck stays available and the image is loaded
                            // from the Pic folder under AppPath.
                            if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                            {
                                sh.Enabled = false;
                                qsh.Enabled = true;
                                xg.Enabled = false;
                                sc.Enabled = false;
                                this.pic1.Visible = true;
                                this.pic1.Image = Image.FromFile(ClsPub.AppPath+"/Pic/Checked.jpg");

                            }
                            else ////关闭
                            {
                                sh.Enabled = false;
                                qsh.Enabled = false;
                                xg.Enabled = false;
                                sc.Enabled = false;
                                this.pic1.Visible = true;
                                this.pic1.Image =Image.FromFile(ClsPub.AppPath+ "/Pic/Closed.jpg");
                            }
                        }
                        // Tested after the check and close branch, so a cancelled bill shows the
                        // deleted image and every edit and state button is off, whatever its check
                        // state.
                        if (txtHDeleteMan.Text.Trim() != "")
                        {
                            xg.Enabled = false;
                            sc.Enabled = false;
                            AddRow.Enabled = false;
                            DelRow.Enabled = false;
                            bc.Enabled = false;
                            fq.Enabled = false;
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            this.pic1.Visible = true;
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath+ "/Pic/Deleted.jpg");
                          
                        }
                        // The header and grid are made read-only, and grid key handling is
                        // switched off, in every Browser case.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                    }
                    break;
                // Add and Edit set the same layout: print, navigation, check and state buttons are
                // off, row editing, save and abandon are on. An unsaved bill can therefore be left
                // only through save, abandon or closing the form.
                case ClsPub.Enum_BillStatus.Add: ///新增
                    {
                        yl.Enabled = false;
                        //打印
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
                        pic1.Visible = false;
                        pic1.Image =null;
                    }
                    break;
                case ClsPub.Enum_BillStatus.Edit: ///修改
                    {
                        yl.Enabled = false;
                        //打印
                        xz.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled =false;
                        AddRow.Enabled = true;
                        DelRow.Enabled = true;
                        bc.Enabled = true;
                        fq.Enabled = true;
                        sh.Enabled =false;
                        qsh.Enabled = false;
                        sz.Enabled = false;
                        syz.Enabled = false;
                        xyz.Enabled = false;
                        mz.Enabled =false;
                        tc.Enabled = true;
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    break;
            }
        }
        /// <summary>
        /// 单据保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // Required header fields are tested in this order, and the first missing one is
            // reported. An ID counts as missing when its Tag converts to 0, which is what each
            // TextChanged handler sets when its box is emptied. Warehouse, currency and manager
            // are not required.
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("业务员没有选择！", "提示");
                return false;
            }
            if (ClsPub.isStrNull(txtHAddress.Text) == "")
            {
                MessageBox.Show("交货地点没有填！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHSSID.Tag) == 0)
            {
                MessageBox.Show("结算方式没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHCusID.Tag) == 0)
            {
                MessageBox.Show("客户没有选择！", "提示");
                return false;
            }


            ////看单据号是否重复
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                // The duplicate test is given the trimmed number, the current status and BillOld's
                // HInterID, so the stored bill being edited can be told apart from other bills
                // using the same number.
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            
            // At least one line must have a material ID. Rows with only text typed into other
            // cells count as empty, because IsNullRow tests HMaterIDCol.
            bool  IsData = false;
            for (int RowIndex = 0; RowIndex < grdMain.RowCount; RowIndex++)
            {
                if (!IsNullRow(RowIndex))
                {
                    IsData = true;
                    break;
                }
            }
            if (!IsData)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {
            // BillNew starts empty, so no values from an earlier save attempt carry over.
            BillNew = new ClsXs_SeOutStockBill();
            // Moving focus off the grid ends any cell still being edited, so its value is in the
            // grid before rows are read.
            this.lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // Edit and Copy carry the stored key into BillNew. Add leaves it at 0 for AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Copy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            //////会计年度和会计期间
            string OpenYear_Period = "";
            int Year=0; int Period=0;
            // Year and period come from the bill date. When the date is not in an allowed period,
            // the helper's message is shown and nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref Year, ref Period, ref OpenYear_Period))
            {
                MessageBox.Show(OpenYear_Period, "提示");
                return false;
            }
            BillNew.omodel.HYear = Year;
            BillNew.omodel.HPeriod = Period;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HAddress = ClsPub.isStrNull(txtHAddress.Text);
            // ID fields are read from the Tag of each lookup box, not its text. An empty Tag or
            // "0" gives 0.
            BillNew.omodel.HSSID = ClsPub.isLong(txtHSSID.Tag);
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HWHID = ClsPub.isLong(txtHWHID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HExRate =ClsPub.isDoule(txtHExRate.Text);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);

            // Rows without a material ID are skipped, and HEntryID is the row position plus one.
            // Skipped rows leave gaps: lines in grid rows 0 and 2 are saved as entries 1 and 3.
            // Sub_ShowRows later matches view rows by hsubid against these entry numbers.
            BillNew.DetailColl = new List<Model.ClsXs_SeOutStockBillSub>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    Model.ClsXs_SeOutStockBillSub omodelsub = new Model.ClsXs_SeOutStockBillSub();
                    omodelsub.HEntryID = i + 1;

                    omodelsub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    omodelsub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    omodelsub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    omodelsub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    omodelsub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    omodelsub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    omodelsub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    omodelsub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    omodelsub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    omodelsub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
 
                    omodelsub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    omodelsub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    omodelsub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // A line quantity of 0 or below stops the whole save before anything is
                    // written. The message reports the 1-based row, so grid row 2 shows as row 3.
                    if (omodelsub.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull((i + 1)) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    omodelsub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    omodelsub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);


                    omodelsub.HWHID = ClsPub.isLong(grdMain.Rows[i].Cells[HWHIDCol].Value);
                    omodelsub.HSeOrderInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value);
                    omodelsub.HSeOrderEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value);
                    omodelsub.HSeOrderBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value);
 

                    BillNew.DetailColl.Add(omodelsub);
                }
            }
            bool flagSave = false;
            // Add stores a new bill. Every other status, including Edit and Copy, goes through
            // ModifyBill with the carried key.
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                flagSave = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else 
            {
                flagSave = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (flagSave)
            {
                BillChange = true;
                
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an Add, BillOld takes the HInterID held by BillNew after AddBill and the
                // bill is reloaded, so the form shows stored values. After an Edit, only the
                // status changes, and the form keeps what the user typed.
                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browser;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browser;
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

        private void initGrid()
        {
            // 31 columns cover indices 0 to 30, up to HMaterIDCol. Setting ColumnCount here also
            // means every call drops the grid's existing rows and content.
            grdMain.ColumnCount = 31;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HSubjoinCol].HeaderText = "附加属性";
            grdMain.Columns[HColorCol].HeaderText = "颜色";
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "单价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HWHIDCol].HeaderText = "发货仓库ID";
            grdMain.Columns[HWHNumberCol].HeaderText = "发货仓库代码";
            grdMain.Columns[HWHNameCol].HeaderText = "发货仓库名称";
            grdMain.Columns[HSeOrderInterIDCol].HeaderText = "销售订单主内码";
            grdMain.Columns[HSeOrderEntryIDCol].HeaderText = "销售订单子内码";
            grdMain.Columns[HSeOrderBillNoCol].HeaderText = "销售订单号";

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

            // The tag, entry, material ID, unit ID and line warehouse ID columns are hidden; the
            // user sees codes and names instead.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            //单据上面不显示发货仓库
            grdMain.Columns[HWHIDCol].Visible = false;
            // Quantity, price and money columns are shown or hidden by the user's Qty and Money
            // rights on every rebuild, so a saved layout cannot expose them.
            if (!ClsPub.Security_Log(ModRightNameQty, 1, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }
            if (!ClsPub.Security_Log(ModRightNameMoney, 1, false, ClsPub.CurUserName))
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
            }
            string SColWidth;
            string SColAlignment;
            // Builds comma-separated column index lists for the shared grid setup. With the
            // constants above, SColWidth is "9,2,7,10,11,13,15,16,17,18" and SColAlignment is
            // "9,11".
            SColWidth = HQtyCol.ToString() + "," + HMaterNumberCol.ToString() + "," + HUnitNumberCol.ToString() + "," + HPriceCol.ToString() + "," + HMoneyCol.ToString() + ","
                + HWHNumberCol.ToString() + "," + HSeOrderInterIDCol.ToString() + "," + HSeOrderEntryIDCol.ToString() + "," + HSeOrderBillNoCol.ToString() + "," + HRemarkCol.ToString();
            SColAlignment = HQtyCol.ToString() + "," + HMoneyCol.ToString();
            Xt_BaseBillFun.initGridLast(SColWidth, SColAlignment, oSumGrid);
        }
        /// <summary>
        /// 根据窗体上的数量单价计算金额
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sTag"></param>
        private void RowCount(int sRow, int sTag)
        {
            // Only tag 0 computes anything: money is price times quantity, stored as a string. For
            // example, price 2.5 and quantity 4 give "10". It runs after every cell edit, after a
            // material pick and after each source row fill, so a hand-typed money value is
            // replaced whenever the row is recalculated.
            if (sTag == 0)
            {
                Double curMny = 0;
                curMny = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = curMny.ToString();
            }
        }

        /// <summary>
        /// Returns false for the material code and unit name columns. For any other column it
        /// clears EditStatus and returns true. No caller exists in this class; it is public for
        /// outside use.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            //不允许选择的列
            int ColIndex=oCell.Col;
            if (ColIndex == HMaterNumberCol)
            {
                return false;
            }
            if (ColIndex == HUnitNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        /// <summary>
        /// Always returns true, and grdMain_CellLeave discards the result.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            return true;
        }
        /// <summary>
        /// Works only while the grid is editable. It sets EditStatus and reacts to key code 118,
        /// which is F7; the lookup it opens depends on the column of the current cell.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (!grdStatus)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                     
                case 118: //F7选择
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // After the material pick fills the material and unit columns,
                            // quantity is set to 1 before the price lookup, because that lookup is
                            // given the quantity column together with the customer ID and bill
                            // date. Money is then recomputed from the new price.
                            BLL.ClsBaseSelect.SetGridByMater(grdMain, sRow,
                                HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol, HSubjoinCol, HColorCol);
                            grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                            BLL.ClsPub_BLL.SetGridMaterSelPrice(ClsPub.isLong(txtHCusID.Tag), dtpHDate.Value, 
                                HQtyCol, grdMain, sRow, HMaterIDCol, HPriceCol);
                            RowCount(sRow, 0);
                            // The editor's text is set to the picked code, so ending the edit
                            // writes that code into the cell instead of whatever was typed.
                            oEdit.Text = ClsPub.isStrNull(   grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            break;
                        // Unit and line warehouse picks fill their ID, code and name columns in
                        // the current row, then copy the code into the editor for the same reason.
                        case HUnitNumberCol:
                            BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(   grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            break;
                        case HWHNumberCol:
                            BLL.ClsBaseSelect.SetGridByWareHouse(grdMain,sRow,HWHIDCol,HWHNumberCol,HWHNameCol);
                            oEdit.Text = ClsPub.isStrNull(   grdMain.Rows[sRow].Cells[HWHNumberCol].Value);
                            break;
                    }
                    break;                 
           }
        }
        /// <summary>
        /// 结算方式
        /// </summary>
        private void cmdHSSID_Click(object sender, EventArgs e)
        {
            // On a successful pick, the name goes to the text box and the ID to its Tag. A
            // cancelled pick empties the text, and txtHSSID_TextChanged then sets the Tag to "0".
            // The customer, employee, manager and department pickers below follow the same
            // pattern.
            ClsGy_SettleStyle_View omodel = new ClsGy_SettleStyle_View();
            if (omodel.RefreshView())
            {
                txtHSSID.Text =omodel.oModel.HName;
                txtHSSID.Tag = omodel.oModel.HItemID.ToString();
            }
            else
            {
                txtHSSID.Text = "";
            }
        }

        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box sets the Tag to "0", so save validation and ClsPub.isLong treat the
            // field as unset.
            if (txtHSSID.Text.Trim() == "")
            {
                txtHSSID.Tag = "0";
            }
        }
        /// <summary>
        /// 仓库——表头
        /// </summary>
        private void cmdHWHID_Click(object sender, EventArgs e)
        {
            // After the header warehouse is chosen, the helper writes it into the warehouse ID,
            // code and name columns of the grid rows, using HMaterIDCol to tell which rows those
            // are.
            BLL.ClsBaseSelect.SetTextByWarehouse(txtHWHID);
            //调整表体仓位
            BLL.ClsPub_BLL.SetGridWarehouse(ClsPub.isLong(txtHWHID.Tag), grdMain, HMaterIDCol, HWHIDCol, HWHNameCol, HWHNumberCol);
        }

        private void txtHWHID_TextChanged(object sender, EventArgs e)
        {
            if (txtHWHID.Text.Trim() == "")
            {
                txtHWHID.Tag = "0";
            }
        }


        /// <summary>
        /// 客户
        /// </summary>
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsGy_Customer_View omodel = new ClsGy_Customer_View();
            if (omodel.RefreshView())
            {
                txtHCusID.Text = omodel.oModel.HName;
                txtHCusID.Tag = omodel.oModel.HItemID.ToString();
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
        /// <summary>
        /// 币别——表头
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            // The picked item is looked up again by ID to obtain its exchange rate, which fills
            // txtHExRate. If that lookup fails, the boxes keep their earlier values. A cancelled
            // pick clears both the currency and the rate.
            ClsGy_Currency_View omodel = new ClsGy_Currency_View();
            if (omodel.RefreshView())
            {
                if (omodel.GetInfoByID(omodel.oModel.HItemID))
                {
                    txtHCurID.Text = omodel.omodel.HName;
                    txtHCurID.Tag = omodel.omodel.HItemID.ToString();
                    txtHExRate.Text = omodel.omodel.HExchangeRate.ToString();
                }
            }
            else
            {
                txtHCurID.Text = "";
                txtHExRate.Text = "";
            }
        }

        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the currency also clears the exchange rate, so Sub_SaveBill then reads the
            // rate from an empty box.
            if (txtHCurID.Text.Trim() == "")
            {
                txtHCurID.Tag = "0";
                txtHExRate.Text = "";
            }
        }
        /// <summary>
        /// 业务员
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View omodel = new ClsGy_Employee_View();
            if (omodel.RefreshView())
            {
                txtHEmpID.Text = omodel.oModel.HName;
                txtHEmpID.Tag = omodel.oModel.HItemID.ToString();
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
        /// 主管
        /// </summary>
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View omodel = new ClsGy_Employee_View();
            if (omodel.RefreshView())
            {
                txtHMangerID.Text =omodel.oModel.HName;
                txtHMangerID.Tag = omodel.oModel.HItemID.ToString();
            }
            else
            {
                txtHMangerID.Text = "";
            }
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMangerID.Text.Trim() == "")
            {
                txtHMangerID.Tag = "0";
            }
        }
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsGy_Department_View omodel = new ClsGy_Department_View();
            if (omodel.RefreshView())
            {
                txtHDeptID.Text =omodel.oModel.HName;
                txtHDeptID.Tag = omodel.oModel.HItemID.ToString();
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

        /// <summary>
        /// A row counts as empty when the shared test on HMaterIDCol says so. Sub_AllowSave uses
        /// this to require at least one real line.
        /// </summary>
        private bool IsNullRow(Int32 Row)
        {
            ///物料ID，将快捷键输入的物料也排除在外
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int ColIndex = this.grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled whenever AllowEdit returns true for the current grid state,
            // summary helper and column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, ColIndex))
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Scrolling moves the visible rows, so the summary grid is lined up again and the
        /// current-row display refreshed.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After any cell edit, the summary is refreshed and the row's money recomputed. The
            // KeyDown handler is then removed, pairing with the one added in
            // EditingControlShowing.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        /// <summary>
        /// Outside Add and Edit nothing happens. Otherwise the summary is refreshed and the row
        /// check runs on oSumGrid.OldCell.Row.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            CheckGridRow(oSumGrid.OldCell.Row);
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text editors are hooked. Other editor types get no F7 handling.
            if (this.grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                this.EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue carries the raw key code, such as 118 for F7, along with the current row
            // and column.
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
 
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        
        #region 打印功能
        /// <summary>
        /// 打印预览
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            //判断是否执行预览或打印
            BLL.Gy_OpenTmp omodel = new BLL.Gy_OpenTmp();
            // The template dialog is keyed by ModName and ModCaption. Only an OK result loads the
            // chosen template and opens the preview.
            omodel.sBillName =ModName;
            omodel.sBillModel =ModCaption;
            omodel.ShowDialog();
            if (omodel.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(omodel.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void ReportBeforePostRecord()
        {
            // Header values are written into report fields by their template names, so the loaded
            // template must define each of these fields.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            ///参数分别为printReport, grdMain, grdPrint, 需过滤的列（含key列）
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 30);
        }
        
        /// <summary>
        /// 打印设计
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print, but loads and prints nothing.
            BLL.Gy_OpenTmp omodel = new BLL.Gy_OpenTmp();
            omodel.sBillName = ModName;
            omodel.sBillModel = ModCaption;
            omodel.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            //判断是否执行预览或打印
            BLL.Gy_OpenTmp omodel = new BLL.Gy_OpenTmp();
            omodel.sBillName = ModName;
            omodel.sBillModel = ModCaption;
            omodel.ShowDialog();
            // Same flow as preview, but sends the report to the printer.
            if (omodel.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(omodel.sOpenTmp);
                Report.Print(true); 
            }

        }

 
        #endregion

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Source lines are offered only when the source type box reads the sales-order entry.
            // The filter keeps lines whose 数量 column is greater than their 发货数量 column, that is,
            // lines not yet fully shipped.
            if (this.cmbSourceBillType.Text.Trim() == "销售订单")
            {
                Cls_S_Xs_SeOrderBill omodel = new Cls_S_Xs_SeOrderBill();
                string FilterText =" And 数量>发货数量 ";
                // The selection list is filled only when the selection window returns true.
                if (omodel.Refresh(FilterText))
                {
                    FillSelectData(omodel.oBillSelectColl);
                }
               
            }
        }
        private void FillSelectData(System.Collections.Generic.List< BillSelect> oList)
        {
            //清空表格，不允许自动计算
            DataSet Set;
            SQLHelper.ClsCN oCnHelper = new SQLHelper.ClsCN();
            // Changelock stays on during the fill, so the summary grid is not recalculated row by
            // row. initGrid drops existing lines, so a selection replaces the whole grid rather
            // than adding to it.
            oSumGrid.Changelock = true;
            initGrid();
            int RowNo=-1;
            foreach (BillSelect omodel in oList)
            {
                // Only selected entries whose BillType is "1401" are added. RowNo counts added
                // rows only, so entries of other types leave no gaps in the grid.
                if (omodel.BillType == "1401"  )
                {
                    RowNo = RowNo + 1;
                    grdMain.Rows.Add();
                    // DoEvents lets the window repaint between database reads while a long
                    // selection fills.
                    Application.DoEvents();

                    // Each selected line is read again from the order list view by its main and
                    // sub IDs, and the first row of the result is written into grid row RowNo.
                    Set = oCnHelper.RunProcReturn("select * from h_v_Xs_SeOrderBillList where hmainid=" + ClsPub.isLong(omodel.BillMainID) + 
                                                  " and hsubid=" + ClsPub.isLong(omodel.BillSubID) + ""
                                                  , "h_v_Xs_SeOrderBillList");
                    Sub_WriteInForm(Set.Tables[0], RowNo);
                    Application.DoEvents();
                    
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {
            // The header is overwritten from every source line. When lines from several orders are
            // selected, the header keeps the customer, department and other values of the last
            // one.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();
            txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
            txtHCurID.Tag = oTable.Rows[0]["HCurID"].ToString();
            txtHCusID.Text = oTable.Rows[0]["客户"].ToString();
            txtHCusID.Tag = oTable.Rows[0]["HCusID"].ToString();
            txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
            txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            txtHExRate.Text = oTable.Rows[0]["汇率"].ToString();
            txtHSSID.Text = oTable.Rows[0]["结算方式"].ToString();
            txtHSSID.Tag = oTable.Rows[0]["HSSID"].ToString();
            txtHMangerID .Text = oTable.Rows[0]["主管"].ToString();
            txtHMangerID.Tag = oTable.Rows[0]["HMangerID"].ToString();
            txtHAddress.Text = oTable.Rows[0]["交货地址"].ToString();
            txtHExplanation.Text = oTable.Rows[0]["摘要"].ToString();
            txtHRemark.Text = oTable.Rows[0]["表头备注"].ToString();


            // The "*" tag and the material ID make the row count as a real line for IsNullRow and
            // the save loop.
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["hmaterid"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HSubjoinCol].Value = oTable.Rows[0]["附加属性"].ToString();
            grdMain.Rows[i].Cells[HColorCol].Value = oTable.Rows[0]["颜色"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();

            grdMain.Rows[i].Cells[HPriceCol].Value =ClsPub.isDoule( oTable.Rows[0]["单价"].ToString());
            // The quantity offered is what is still unshipped. For example, 100 ordered with 30
            // already shipped gives 70.
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"].ToString())
                 - ClsPub.isDoule(oTable.Rows[0]["发货数量"].ToString()); 
            grdMain.Rows[i].Cells[HRemarkCol].Value =  oTable.Rows[0]["表体备注"].ToString();
            // The order's main and sub IDs and bill number go into both the source columns and the
            // sales order columns, so both sets are saved with the line.
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["单据类型"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            ///写销售订单内码
            grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            // Money is recomputed from the copied price and remaining quantity, not taken from the
            // order.
            RowCount(i, 0);
        }
        #region 隐藏列设置
        /// <summary>
        /// 隐藏列设置
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the hide-columns dialog closes, the stored hidden columns for this form are
            // applied to grdMain again.
            BLL.Gy_GridView_Hide omodel = new BLL.Gy_GridView_Hide();
            omodel.KeyItem = this.Name;
            omodel.oGrd = grdMain;
            omodel.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
        #endregion

        /// <summary>
        /// Menu entries call the same methods as the matching toolbar buttons, with the same right
        /// checks.
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        #region 单据显示
        /// <summary>
        /// 按 BillOld.omodel.HInterID 重读单据并显示；名称取自列表视图
        /// </summary>
        public void Sub_ShowBill()
        {
            // Reloads BillOld from storage by its current HInterID. On failure the returned
            // message is shown and the form is left unchanged.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The list view supplies the display names the model does not hold, one row per line,
            // ordered by hsubid. When no row comes back, the form keeps its earlier content.
            DataSet Set = new SQLHelper.ClsCN().RunProcReturn("select * from h_v_Xs_SeOutStockBillList where hmainid=" + BillOld.omodel.HInterID + " order by hsubid", "h_v_Xs_SeOutStockBillList", ref ClsPub.sExeReturnInfo);
            if (Set == null || Set.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("单据未找到!" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            DataTable oTable = Set.Tables[0];
            // Clearing first rebuilds the grid, so lines of the previous bill cannot remain under
            // the new ones.
            Sub_ClearBill();
            Sub_ShowHead(this, BillOld.omodel, oTable.Rows[0]);
            //表体
            oSumGrid.Changelock = true;
            // Changelock suppresses summary updates while the rows are written, and one SetSumGrid
            // call follows. Sub_OperStatus runs last because it reads the sign-off boxes just
            // filled.
            Sub_ShowRows(grdMain, BillOld.DetailColl, oTable);
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// 把表头与签名栏写入窗体，名称取自列表视图的行 oRow；退货通知单的表头控件与本单同名，共用此函数
        /// </summary>
        public static void Sub_ShowHead(Form oFrm, Model.ClsXs_SeOutStockBillMain omodel, DataRow oRow)
        {
            // Controls.Find searches all nested controls, and [0] takes the first match. A form
            // without a control of one of these names throws at that line, so any form passed in
            // must use the same control names.
            Func<string, Control> F = sName => oFrm.Controls.Find(sName, true)[0];
            //表头
            F("txtHBillNo").Text = omodel.HBillNo;
            ((DateTimePicker)F("dtpHDate")).Value = omodel.HDate;
            // Names come from the list view row, while IDs in Tag and plain values come from the
            // model. A lookup box therefore shows a view name even when the model holds the ID.
            F("txtHCusID").Text = oRow["客户"].ToString();
            F("txtHCusID").Tag = omodel.HCusID.ToString();
            F("txtHDeptID").Text = oRow["部门"].ToString();
            F("txtHDeptID").Tag = omodel.HDeptID.ToString();
            F("txtHEmpID").Text = oRow["业务员"].ToString();
            F("txtHEmpID").Tag = omodel.HEmpID.ToString();
            F("txtHMangerID").Text = oRow["主管"].ToString();
            F("txtHMangerID").Tag = omodel.HMangerID.ToString();
            F("txtHCurID").Text = oRow["币别"].ToString();
            F("txtHCurID").Tag = omodel.HCurID.ToString();
            F("txtHExRate").Text = omodel.HExRate.ToString();
            F("txtHSSID").Text = oRow["结算方式"].ToString();
            F("txtHSSID").Tag = omodel.HSSID.ToString();
            F("txtHWHID").Text = oRow["仓库"].ToString();
            F("txtHWHID").Tag = omodel.HWHID.ToString();
            F("txtHAddress").Text = omodel.HAddress;
            F("txtHExplanation").Text = omodel.HExplanation;
            F("txtHInnerBillNo").Text = omodel.HInnerBillNo;
            F("txtHRemark").Text = omodel.HRemark;
            //制单、审核、关闭、作废、修改
            Xt_BaseBillFun.Sub_ShowSign(oFrm, omodel);
        }

        /// <summary>
        /// 按表体集合填表格各行，名称取自列表视图 oTable（hsubid 对应 HEntryID）；退货通知单的表格列与本单相同，共用此函数
        /// </summary>
        public static void Sub_ShowRows(DataGridView grdMain, IEnumerable<Model.ClsXs_SeOutStockBillSub> oColl, DataTable oTable)
        {
            // Grid rows are reused in collection order, and new rows are added only when the grid
            // has fewer rows than entries. Each entry's display names come from the first view row
            // whose hsubid equals its HEntryID, so an entry with no such row throws.
            int i = 0;
            foreach (Model.ClsXs_SeOutStockBillSub oSub in oColl)
            {
                DataRow[] oRows = oTable.Select("hsubid=" + oSub.HEntryID);
                if (i >= grdMain.RowCount)
                {
                    grdMain.Rows.Add();
                }
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HEntryIDCol].Value = oSub.HEntryID.ToString();
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = oRows[0]["物料代码"].ToString();
                grdMain.Rows[i].Cells[HMaterNameCol].Value = oRows[0]["物料名称"].ToString();
                grdMain.Rows[i].Cells[HMaterModelCol].Value = oRows[0]["规格型号"].ToString();
                grdMain.Rows[i].Cells[HSubjoinCol].Value = oRows[0]["附加属性"].ToString();
                grdMain.Rows[i].Cells[HColorCol].Value = oRows[0]["颜色"].ToString();
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = oRows[0]["计量单位代码"].ToString();
                grdMain.Rows[i].Cells[HUnitNameCol].Value = oRows[0]["计量单位"].ToString();
                grdMain.Rows[i].Cells[HQtyCol].Value = oSub.HQty.ToString();
                grdMain.Rows[i].Cells[HPriceCol].Value = oSub.HPrice.ToString();
                grdMain.Rows[i].Cells[HMoneyCol].Value = oSub.HMoney.ToString();
                grdMain.Rows[i].Cells[HWHIDCol].Value = oSub.HWHID.ToString();
                grdMain.Rows[i].Cells[HWHNumberCol].Value = oRows[0]["仓库代码"].ToString();
                grdMain.Rows[i].Cells[HWHNameCol].Value = oRows[0]["发货仓库"].ToString();
                grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value = oSub.HSeOrderInterID.ToString();
                grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value = oSub.HSeOrderEntryID.ToString();
                grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value = oSub.HSeOrderBillNo;
                grdMain.Rows[i].Cells[HRemarkCol].Value = oSub.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = oSub.HRelationQty.ToString();
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = oSub.HRelationMoney.ToString();
                grdMain.Rows[i].Cells[HCloseManCol].Value = oSub.HCloseMan;
                // A close date is shown only when its year is after 1900. A default DateTime such
                // as year 1 shows as blank.
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate.Year > 1900 ? oSub.HEntryCloseDate.ToShortDateString() : "";
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = oSub.HCloseType;
                i++;
            }
        }
        #endregion

        #region 打印设置
        /// <summary>
        /// 载入打印模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report is built for each preview or print, loaded from the template path
            // relative to AppPath. Both handlers are attached before PrintPreview or Print runs,
            // so the header fields and grid rows are supplied when the report asks for them.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
        
    }
}
