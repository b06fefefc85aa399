/*
 * Edits one return-notice bill: header fields sit in the gbUp group box, detail lines in grdMain,
 * and oSumGrid keeps the totals grid grdSum in step with grdMain. BillOld holds the bill loaded
 * from the database, and its omodel.HInterID is the key that every action uses: edit, delete,
 * check, close, cancel, navigate and show. BillNew is rebuilt from the form on each save.
 * BillStatus (current, add or edit) is the shared mode flag; each action sets it and then calls
 * Sub_OperStatus, which enables the toolbar buttons and the header inputs to match. Nothing is
 * loaded in the constructor; the first timer1 tick either shows a bill or starts a new one. Lines
 * can also be imported from another bill's list view, which fills both the header and the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace SelM
{
    public partial class Xs_SeOutStockBackBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Zero-based column indexes into grdMain. initGrid sets ColumnCount to 31, so the highest
        /// index here (HMaterIDCol = 30) is the last column. Every read and write in Sub_SaveBill,
        /// Sub_WriteInForm, RowCount and the F7 lookups goes through these constants, so
        /// renumbering one moves all those accesses together.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterNumberCol = 2;
        public const short HMaterNameCol = 3;
        public const short HMaterModelCol = 4;
        public const short HSubjoinCol = 5;
        public const short HColorCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        /// <summary>
        /// Quantity column. RowCount multiplies it by the price into HMoneyCol, F7 material lookup
        /// presets it to 1, and Sub_SaveBill refuses any data row whose quantity is zero or
        /// negative.
        /// </summary>
        public const short HQtyCol = 9;
        public const short HPriceCol = 10;
        public const short HMoneyCol = 11;
        public const short HWHIDCol = 12;
        public const short HWHNumberCol = 13;
        public const short HWHNameCol = 14;
        public const short HSeOrderInterIDCol = 15;
        public const short HSeOrderEntryIDCol = 16;
        public const short HSeOrderBillNoCol = 17;
        public const short HRemarkCol = 18;
        public const short HSourceInterIDCol = 19;
        public const short HSourceEntryIDCol = 20;
        public const short HSourceBillNoCol = 21;
        public const short HSourceBillTypeCol = 22;
        public const short HRelationQtyCol = 23;
        public const short HRelationMoneyCol = 24;
        public const short HCloseManCol = 25;
        public const short HEntryCloseDateCol = 26;
        public const short HCloseTypeCol = 27;
        public const short HEntryIDCol = 28;
        public const short HUnitIDCol = 29;
        /// <summary>
        /// Key column of a detail row. A row counts as data only when this cell parses to a nonzero
        /// long: the save loop, IsNullRow and the print fill all test it.
        /// </summary>
        public const short HMaterIDCol = 30;
        /// <summary>
        /// Passed as sBillName to the template dialog in yl_Click, dy_Click and set_Click; nothing
        /// else in the form reads it.
        /// </summary>
        public const string ModName = "1403";
        /// <summary>
        /// Used as the window title, the caption label text and the template dialog's sBillModel.
        /// </summary>
        public const string ModCaption = "退货通知单";
        /// <summary>
        /// Also assigned to this.Name in InitializeComponent. The form name is the key under which
        /// column widths, default layout and hidden columns are saved and restored, so changing
        /// this value makes the form lose its stored grid layout.
        /// </summary>
        public const string ModRightName = "Xs_SeOutStockBackBill";
        /// <summary>
        /// Permission key checked by Sub_EditBill before any database work.
        /// </summary>
        public const string ModRightNameEdit = "Xs_SeOutStockBackBill_Edit";
        /// <summary>
        /// One permission covers both check (Sub_CheckBill) and reverse check (Sub_AbandonCheck).
        /// </summary>
        public const string ModRightNameCheck = "Xs_SeOutStockBackBill_Check";
        /// <summary>
        /// Shared by Sub_CloseBill and Sub_Cancel, the close and undo-close actions.
        /// </summary>
        public const string ModRightNameClose = "Xs_SeOutStockBackBill_Close";
        /// <summary>
        /// Guards delete, Sub_Cancelltion and Sub_AbandonCancelltion alike.
        /// </summary>
        public const string ModRightNameDelete = "Xs_SeOutStockBackBill_Delete";
        /// <summary>
        /// Without this permission initGrid hides both the price and the money columns.
        /// </summary>
        public const string ModRightNameMoney = "Xs_SeOutStockBackBill_Money";
        /// <summary>
        /// Without this permission initGrid hides the quantity column; the values are still saved
        /// from the hidden cells.
        /// </summary>
        public const string ModRightNameQty = "Xs_SeOutStockBackBill_Qty";
        /// <summary>
        /// Rebuilt from the form controls at the start of every save, and also replaced by
        /// Sub_AddBill. Between saves the code only reads its BillType, to generate bill codes.
        /// </summary>
        public DAL.ClsXs_SeOutStockBackBill BillNew = new DAL.ClsXs_SeOutStockBackBill();
        /// <summary>
        /// The bill currently shown. Navigation, delete and the check/close/cancel actions all act
        /// on BillOld.omodel.HInterID, and Sub_ShowBill reloads from that ID.
        /// </summary>
        public DAL.ClsXs_SeOutStockBackBill BillOld = new DAL.ClsXs_SeOutStockBackBill();
        /// <summary>
        /// Set to true after any successful save, check, uncheck, close, undo-close, cancel or
        /// restore, and also when a delete fails.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Mode flag read by Sub_OperStatus, timer1_Tick, Sub_AbandonBill and Sub_SaveBill.
        /// Sub_SaveBill calls AddBill only when this is Bill_Add; any other value updates the
        /// existing record.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in add or edit mode. When it is false, Sub_GridKey and grdMain_CellLeave
        /// return at once, and it is passed to AllowEdit when a cell edit begins.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// The text box of the cell being edited. The KeyDown handler is attached in
        /// grdMain_EditingControlShowing and detached in grdMain_CellEndEdit, so F7 lookups only
        /// fire while a cell is in edit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Replaced with a new report object each time Sub_SetReport runs before preview or print.
        /// </summary>
        private grproLib.GridppReport Report;
        /// <summary>
        /// Ties grdMain to the totals grid grdSum. Its Changelock flag is raised around bulk row
        /// fills, and SetSumGrid is called after layout or content changes to realign the totals.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        #region 菜单执行函数
        /// <summary>
        /// Only builds the controls. Loading waits for timer1's first tick, because the timer is
        /// enabled in InitializeComponent.
        /// </summary>
        public Xs_SeOutStockBackBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form to a blank bill: the helper clears the inputs in gbUp, the audit labels
        /// are emptied, and the current user is shown as maker.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);

            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";

            // Rebuilds the grid columns, so headers and permission-based column visibility are
            // reapplied on each clear.
            initGrid();
        }

        /// <summary>
        /// Guards run in a fixed order: permission, reload from the database, not checked, status
        /// not above 1, then the shared helper. Each failure shows its reason and leaves the mode
        /// unchanged; only a bill that passes all of them switches to edit mode.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            // Reloads by ID so that the checks below use the stored state rather than what the
            // form shows, which may have been changed by another user since it was loaded.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if ((BillOld.omodel.HChecker) != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // Status values 0 and 1 may be edited; 2 or higher is refused, for example a bill with
            // HBillStatus 2.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许修改", "提示");
                return;
            }

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();

            this.txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // The bill number is locked while editing, so a save keeps the number under which the
            // bill was loaded.
            this.txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Uses the same reload-and-guard sequence as editing, adds an OK/Cancel confirmation, and
        /// then moves to a neighbouring bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            bool blnDele;
            string sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if ((BillOld.omodel.HChecker) != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            if ((BillOld.omodel.HBillStatus > 1))
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the reason is returned through the shared ClsPub.sExeReturnInfo
                // string and shown to the user.
                blnDele = BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                if (!blnDele)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + (Pub_Class.ClsPub.sExeReturnInfo), "提示");
                    return;
                }
                else
                {
                    MessageBox.Show("删除成功", "提示");

                    // BillOld becomes a fresh object, while txtHBillNo still shows the deleted
                    // bill's number. Sub_Next therefore searches onward from that number.
                    BillOld = new DAL.ClsXs_SeOutStockBackBill();
                    Sub_Next();
                    // The code treats HInterID 0 as "nothing found": it tries the next bill, then
                    // the previous one, and if both fail it clears the form.
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }

                    // The mode is set to current even when the form was just cleared, so the
                    // toolbar is left in view mode.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Current;
                    Sub_OperStatus();
                }
            }
        }

        /// <summary>
        /// Saves the current grdMain column widths under the form name; FormClosing makes the same
        /// call on every close.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row add and delete go through oSumGrid, so the totals grid sees the change.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Resets grdMain to the default column layout stored for this form name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Only acts in add or edit mode. Confirming does not reload the bill that was being
        /// edited: Sub_First shows the first bill, or starts a new one if there is none.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a grey underline beneath each of the ten audit labels. The coordinates are the
        /// labels' own, and they are children of panel2, so the lines are drawn with panel2's
        /// graphics.
        /// </summary>
        private void Xs_SeOutStockBackBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            // Each line runs along a label's bottom edge. txtHMaker at (71,13) with size 98x15
            // gives a line from (71,28) to (169,28).
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
        }

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Binds oSumGrid to grdMain and grdSum. This must happen before timer1's first tick, since
        /// Sub_ShowBill and Sub_AddBill use oSumGrid. NoCol is 1, the same index as HSnoCol.
        /// </summary>
        private void Xs_SeOutStockBackBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Starts from a fresh BillOld. If the first bill cannot be read, the form switches to
        /// entering a new bill instead.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Current;
            BillOld = new DAL.ClsXs_SeOutStockBackBill();
            // The out parameter is the shared ClsPub.sExeReturnInfo, which every database call
            // here overwrites.
            if (!BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_AddBill();
            }
            else
            {
                Sub_ShowBill();
            }

        }

        /// <summary>
        /// Searches relative to the number in txtHBillNo and reuses BillOld. When no previous bill
        /// exists, the display stays as it is, but BillStatus has already been set to current.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Current;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Mirrors Sub_Prev in the other direction; Sub_DeleteBill relies on it finding nothing and
        /// leaving HInterID at 0.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Current;

            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }

        /// <summary>
        /// Unlike Sub_First, it does not fall back to a new bill when none is found; it only leaves
        /// an empty BillOld.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Current;
            BillOld = new DAL.ClsXs_SeOutStockBackBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }

        }

        /// <summary>
        /// Sequence: permission, then the helper's rule check, then the database update. On success
        /// Sub_ShowBill reloads, which fills the checker label; Sub_OperStatus then shows the
        /// checked stamp and disables editing.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许审核", "提示");
                return ;
            }
            // Uses the ID of the bill already in BillOld without reloading first, so the helper's
            // check sees the state from the last show.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a check in the same pattern: on success the reload empties the checker label,
        /// which makes check, edit and delete available again.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许反审核", "提示");
                return ;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closes the bill. After the reload the close-man label is filled, so Sub_OperStatus shows
        /// the closed stamp and disables check, uncheck, edit and delete.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许关闭", "提示");
                return ;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Undoes a close through CancelClose, guarded by the close permission rather than a
        /// separate one.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Marks the bill cancelled. The reload fills the delete-man label, which in Sub_OperStatus
        /// overrides every other state and disables all editing.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许作废", "提示");
                return ;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Undoes a cancellation, using the delete permission; on failure the message shown is the
        /// same one the cancel action uses.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.Enum_FunPara.FunPer, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion
        #region 菜单事件
        /// <summary>
        /// The toolbar handlers each forward to one Sub_ method. Which buttons can be clicked is
        /// decided in Sub_OperStatus, so the handlers do no mode checks of their own.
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

        /// <summary>
        /// The four navigation buttons are enabled only in current mode, so they cannot discard
        /// unsaved add or edit input.
        /// </summary>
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
            // Closing raises FormClosing, which saves the grid column widths.
            this.Close();
        }

        /// <summary>
        /// Enables or disables the whole gbUp group, so all header inputs and lookup buttons switch
        /// together. For the grid it changes only the back colour; whether cells can be edited
        /// follows grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Keeps every header and grid value on screen and switches to add mode with a newly
        /// generated bill number and cleared audit labels. The next save therefore inserts a new
        /// bill instead of updating the original.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();

            // The code type comes from BillNew, which is the object built by the last save or
            // Sub_AddBill.
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();

            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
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
        /// Disables itself first, so it runs only once. If BillStatus was set to Bill_Current
        /// before the form was shown, the bill identified by BillOld is displayed; any other status
        /// starts a new bill and aligns the totals grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Current)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        /// <summary>
        /// BillStatus is set to add and the layout is saved on every close, whatever mode the form
        /// was in.
        /// </summary>
        private void Xs_SeOutStockBackBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion
        #region 显示单据
        /// <summary>
        /// Replaces both bill objects so that no ID carries over. Sub_OperStatus runs before
        /// Sub_ClearBill, so the inputs are enabled before they are blanked and given a fresh code.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new DAL.ClsXs_SeOutStockBackBill();
            BillOld = new DAL.ClsXs_SeOutStockBackBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // The generated number can be edited: the box is enabled and focused. Sub_AllowSave
            // later rejects a duplicate.
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus to button and input states. In current mode a base set is enabled first;
        /// then the checker and close-man labels choose a stamp image and the allowed actions, and
        /// a non-empty delete-man label finally overrides all of that. Add and edit enable the same
        /// controls.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Current:
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    this.sz.Enabled = true;
                    this.syz.Enabled = true;
                    this.xyz.Enabled = true;
                    this.mz.Enabled = true;
                    this.tc.Enabled = true;

                    // Not yet checked: it can be checked, edited and deleted, and no stamp is
                    // shown.
                    if ((this.txtHChecker.Text.Trim() == ""))
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    else if ((this.txtHCloseMan.Text.Trim() == "") && (this.txtHChecker.Text.Trim() != ""))
                    {
                        // Checked but not closed: only reverse check is offered, and the checked
                        // stamp is shown.
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        // The stamp image is read from the Pic folder under AppPath each time;
                        // Image.FromFile throws if the file is missing.
                        this.pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        // Reached only when both the checker and the close-man labels are filled:
                        // no check or edit actions at all, and the closed stamp is shown.
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.pic1.Visible = true;
                        this.pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                    }

                    // A cancelled bill overrides the branches above. Edit, delete, rows, save,
                    // abandon, check and uncheck are all disabled, and the deleted stamp is shown.
                    if (!(this.txtHDeleteMan.Text.Trim() == ""))
                    {
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.pic1.Visible = true;
                        this.pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // View mode locks the header inputs and clears grdStatus, so F7 lookups in the
                    // grid do nothing.
                    Sub_LrtextStatus(false);

                    grdStatus = false;
                    break;

                // New-bill mode: navigation, preview, new, edit, delete and check are off; row
                // editing, save and abandon are on.
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Add:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;

                // Edit mode sets exactly the same states as add mode; Sub_SaveBill is what tells
                // the two apart.
                case Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }
        #endregion
        #region 保存数据
        /// <summary>
        /// Validates in a fixed order and stops at the first failure with a message. For
        /// department, salesman, settlement and customer, the selected ID is kept in the box's Tag;
        /// the TextChanged handlers reset it to "0" when the text is cleared, so a cleared field
        /// fails here.
        /// </summary>
        private bool Sub_AllowSave()
        {
            int i;
            if (Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }

            if (Pub_Class.ClsPub.isLong(this.txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("业务员没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isStrNull(this.txtHAddress.Text) == "")
            {
                MessageBox.Show("交货地点没有填！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(this.txtHSSID.Tag) == 0)
            {
                MessageBox.Show("结算方式没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(this.txtHCusID.Tag) == 0)
            {
                MessageBox.Show("客户没有选择！", "提示");
                return false;
            }
            // Passes the current mode and BillOld's HInterID along with the trimmed number to the
            // duplicate check.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            Boolean blnData = false;
            // One row with a nonzero material ID is enough. Empty rows are allowed and are skipped
            // at save time.
            for (i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    blnData = true; break;
                }
            }

            if (blnData == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示"); return false;
            }

            return true;
        }

        /// <summary>
        /// Builds BillNew from the form and inserts it or updates it. Returns false on any
        /// validation or database failure, leaving the form in its current mode so the user can
        /// correct and retry.
        /// </summary>
        private bool Sub_SaveBill()
        {
            int i;
            bool blnSave;
            string sErr = "";
            Model.ClsXs_SeOutStockBackBillSub oModelSub = new Model.ClsXs_SeOutStockBackBillSub();
            BillNew = new DAL.ClsXs_SeOutStockBackBill();
            // Moves focus off the grid, so an open cell edit is committed first (and CellEndEdit
            // recomputes money) before the cells are read.
            lblCaption.Focus();
            //检查数据合法性
            if (!Sub_AllowSave())
            {
                return false;
            }

            // In edit mode BillNew takes over the existing ID, so ModifyBill updates the same
            // record; in add mode the ID is left for AddBill.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Copy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            int HYear = 0; int HPeriod = 0;
            // The bill date must fall in an open accounting period. The helper returns that year
            // and period, which are stored on the bill.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref  HYear, ref  HPeriod, ref sErr))
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }
            BillNew.omodel.HYear = HYear;
            BillNew.omodel.HPeriod = HPeriod;
            BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = this.dtpHDate.Value;
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            BillNew.omodel.HAddress = Pub_Class.ClsPub.isStrNull(this.txtHAddress.Text);
            BillNew.omodel.HSSID = Pub_Class.ClsPub.isLong(this.txtHSSID.Tag);
            BillNew.omodel.HCusID = Pub_Class.ClsPub.isLong(this.txtHCusID.Tag);
            BillNew.omodel.HWHID = Pub_Class.ClsPub.isLong(this.txtHWHID.Tag);
            BillNew.omodel.HCurID = Pub_Class.ClsPub.isLong(this.txtHCurID.Tag);
            BillNew.omodel.HExRate = Pub_Class.ClsPub.isDoule(this.txtHExRate.Text);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(this.txtHEmpID.Tag);
            BillNew.omodel.HMangerID = Pub_Class.ClsPub.isLong(this.txtHMangerID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(this.txtHInnerBillNo.Text);

            BillNew.DetailColl = new List<Model.ClsXs_SeOutStockBackBillSub>();
            // Rows without a material are skipped, but HEntryID still follows grid position: if
            // only rows 0 and 2 are filled, their entry IDs are 1 and 3.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) !=0)
                {

                    oModelSub = new Model.ClsXs_SeOutStockBackBillSub();
                    oModelSub.HEntryID = i + 1;
                    oModelSub.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oModelSub.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oModelSub.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oModelSub.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oModelSub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oModelSub.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oModelSub.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oModelSub.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oModelSub.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oModelSub.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    oModelSub.HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oModelSub.HUnitID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    oModelSub.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // One bad quantity aborts the whole save. The message numbers the row from 1,
                    // so grid row 4 is reported as row 5.
                    if (oModelSub.HQty <= 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    oModelSub.HPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    oModelSub.HMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    oModelSub.HWHID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HWHIDCol].Value);
                    oModelSub.HSeOrderInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value);
                    oModelSub.HSeOrderEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value);
                    oModelSub.HSeOrderBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value);

                    BillNew.DetailColl.Add(oModelSub);
                }
            }
            // Only Bill_Add inserts; any other mode updates the record whose ID was copied above.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add)
            {
                blnSave = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                blnSave = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (blnSave)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, the new ID is copied into BillOld and the bill is reloaded from
                // the database. After an edit, the form keeps what is on screen and only switches
                // to view mode.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Add)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Current;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Bill_Current;
                }

                Sub_OperStatus();

                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion
        #region 表格处理

        /// <summary>
        /// Sets the column count, lets the helper apply the stored layout for this form name, then
        /// sets headers. It hides the tag and ID columns and shows or hides the quantity, price and
        /// money columns by permission.
        /// </summary>
        private void initGrid()
        {

            grdMain.ColumnCount = 31;

            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            this.grdMain.Columns[Xs_SeOutStockBackBill.HMaterIDCol].HeaderText = "物料ID";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HMaterNumberCol].HeaderText = "物料代码";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HMaterNameCol].HeaderText = "物料名称";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HMaterModelCol].HeaderText = "规格型号";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSubjoinCol].HeaderText = "附加属性";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HColorCol].HeaderText = "颜色";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HUnitNumberCol].HeaderText = "计量单位代码";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HUnitNameCol].HeaderText = "计量单位名称";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HQtyCol].HeaderText = "数量";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HPriceCol].HeaderText = "单价";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HMoneyCol].HeaderText = "金额";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HWHIDCol].HeaderText = "发货仓库ID";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HWHNumberCol].HeaderText = "发货仓库代码";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HWHNameCol].HeaderText = "发货仓库名称";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSeOrderInterIDCol].HeaderText = "销售订单主内码";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSeOrderEntryIDCol].HeaderText = "销售订单子内码";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSeOrderBillNoCol].HeaderText = "销售订单号";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[Xs_SeOutStockBackBill.HCloseTypeCol].HeaderText = "手工关闭";

            grdMain.Columns[Xs_SeOutStockBackBill.HTagCol].Visible = false;
            grdMain.Columns[Xs_SeOutStockBackBill.HEntryIDCol].Visible = false;
            grdMain.Columns[Xs_SeOutStockBackBill.HMaterIDCol].Visible = false;
            grdMain.Columns[Xs_SeOutStockBackBill.HUnitIDCol].Visible = false;
            grdMain.Columns[Xs_SeOutStockBackBill.HWHIDCol].Visible = false;
            // Unlike the action checks, these permission calls pass false as the third argument.
            if (!Pub_Class.ClsPub.Security_Log(Xs_SeOutStockBackBill.ModRightNameQty, Pub_Class.ClsPub.Enum_FunPara.FunPer, false, Pub_Class.ClsPub.CurUserName))
            {
                this.grdMain.Columns[Xs_SeOutStockBackBill.HQtyCol].Visible = false;
            }
            else
            {
                this.grdMain.Columns[Xs_SeOutStockBackBill.HQtyCol].Visible = true;
            }

            if (!Pub_Class.ClsPub.Security_Log(Xs_SeOutStockBackBill.ModRightNameMoney, Pub_Class.ClsPub.Enum_FunPara.FunPer, false, Pub_Class.ClsPub.CurUserName))
            {
                this.grdMain.Columns[Xs_SeOutStockBackBill.HMoneyCol].Visible = false;
                this.grdMain.Columns[Xs_SeOutStockBackBill.HPriceCol].Visible = false;
            }
            else
            {
                this.grdMain.Columns[Xs_SeOutStockBackBill.HMoneyCol].Visible = true;
                this.grdMain.Columns[Xs_SeOutStockBackBill.HPriceCol].Visible = true;
            }

            // With the constants above, strFmt1 evaluates to "9,2,7,10,11,13,15,16,17,18" and
            // strFmt2 to "9,11"; both are passed to initGridLast together with oSumGrid.
            string strFmt1 = Xs_SeOutStockBackBill.HQtyCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HMaterNumberCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HUnitNumberCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HPriceCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HMoneyCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HWHNumberCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HSeOrderInterIDCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HSeOrderEntryIDCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HSeOrderBillNoCol.ToString() + ","
                            + Xs_SeOutStockBackBill.HRemarkCol.ToString();

            string strFmt2 = Xs_SeOutStockBackBill.HQtyCol.ToString() + ","
                           + Xs_SeOutStockBackBill.HMoneyCol.ToString();

            DBUtility.Xt_BaseBillFun.initGridLast(strFmt1, strFmt2, oSumGrid);
        }

        /// <summary>
        /// Only tag 0 does anything: it sets money to price times quantity and stores the result as
        /// a string. For example, price 12.5 and quantity 4 give "50". Empty or non-numeric cells
        /// are passed through isDoule before multiplying.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                double chkMount;
                chkMount = Pub_Class.ClsPub.isDoule(this.grdMain.Rows[sRow].Cells[HPriceCol].Value) * Pub_Class.ClsPub.isDoule(this.grdMain.Rows[sRow].Cells[HQtyCol].Value);
                this.grdMain.Rows[sRow].Cells[HMoneyCol].Value = chkMount.ToString();
            }
        }

        //单元格检查
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // The material-number and unit-name columns return false without touching oSumGrid;
            // any other column clears EditStatus and returns true.
            int i, j;
            i = oCell.Row;
            j = oCell.Col;

            if (j == Xs_SeOutStockBackBill.HMaterNumberCol)
            {
                return false;
            }
            if (j == Xs_SeOutStockBackBill.HUnitNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        //非空检查
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();

            return true;
        }


        /// <summary>
        /// Handles keys typed into the cell editor, only in add or edit mode. F7 opens a lookup
        /// that matches the column and fills the related cells of that row.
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
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // Material lookup fills ID, number, name, model, unit, extra attribute
                            // and colour, then presets the quantity to 1.
                            BLL.ClsBaseSelect.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol, HSubjoinCol, HColorCol);
                            grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                            // The picked code is also written into the open editor. Otherwise
                            // ending the edit would commit the old typed text over the cell the
                            // lookup just filled.
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            break;
                        case HUnitNumberCol:
                            BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            break;
                        case HWHNumberCol:
                            BLL.ClsBaseSelect.SetGridByWareHouse(grdMain, sRow, HWHIDCol, HWHNumberCol, HWHNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HWHNumberCol].Value);
                            break;
                    }

                    break;
            }
        }

        //判断是否为空行
        private bool IsNullRow(int Row)
        {
            // A row is empty when its material ID cell is empty or zero, as judged by the shared
            // helper.
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        /// <summary>
        /// The helper's true result cancels the edit, so a column or mode it rejects never opens an
        /// editor.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol;
            iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Keeps the totals grid aligned and the current-row display right while grdMain scrolls.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// After each committed cell, the row's money is recomputed from price and quantity. The
        /// KeyDown handler is detached because the grid reuses one editor control for many cells,
        /// and each EditingControlShowing attaches it again.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }


        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Cell leave only realigns the totals in add or edit mode.
            if (!grdStatus)
            {
                return;
            }

            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }

        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Attaches KeyDown only to text box editors. The matching detach in CellEndEdit keeps a
        /// reused editor from collecting duplicate handlers, which would run the F7 lookup several
        /// times.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        /// <summary>
        /// Passes the key value as an int, which Sub_GridKey compares with (int)Keys.F7.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #region 打印
        /// <summary>
        /// The user picks a template in the dialog; preview runs only when the dialog reports OK.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp OpenTmp = new BLL.Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;

            OpenTmp.ShowDialog();
            if (OpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(OpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Copies header values into report fields by name: bill number, date, department, salesman
        /// and header remark. The date is formatted with DateTime.ToString under the current
        /// culture.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        /// <summary>
        /// Fills report records from grdMain through the hidden grdPrint, passing the material ID
        /// column as the key.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }
        #endregion
        #region 菜单事件

        /// <summary>
        /// Opens the template dialog for managing templates only; nothing is printed, whatever the
        /// result.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp OpenTmp = new BLL.Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;

            OpenTmp.ShowDialog();
        }

        /// <summary>
        /// The same flow as preview, but sends the report to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp OpenTmp = new BLL.Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;

            OpenTmp.ShowDialog();
            if (OpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(OpenTmp.sOpenTmp);
                Report.Print(true);
            }
        }
        #endregion
        #region 源单查询
        /// <summary>
        /// Only the first source type in the combo box triggers an import; any other choice does
        /// nothing here. The filter keeps only lines whose quantity is still greater than the
        /// quantity already returned.
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, System.EventArgs e)
        {
            if (cmbSourceBillType.Text.Trim() == "发货通知单")
            {
                DAL.Cls_S_Xs_SeOutStockBill oSelect = new DAL.Cls_S_Xs_SeOutStockBill();
                string sWhere = " And 数量>退货数量 ";
                if (oSelect.Refresh(sWhere))
                {
                    FillSelectData(oSelect.oBillSelectColl);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid and appends one row for each selected entry whose BillType is "1402",
        /// skipping the rest. Changelock is raised for the whole fill and released before the
        /// totals are recomputed.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            string oSql;
            int i;
            DataSet oData;
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

            oSumGrid.Changelock = true;

            initGrid();
            // i counts only the rows kept, so it always equals the index of the row just added;
            // skipped entries leave no gaps.
            i = -1;
            foreach (DBUtility.BillSelect oModel in oList)
            {
                if (oModel.BillType == "1402")
                {
                    i = i + 1;
                    grdMain.Rows.Add();
                    // Lets pending window messages run between rows, so the form repaints during
                    // long imports.
                    System.Windows.Forms.Application.DoEvents();
                    // Queries the source list view by the entry's main and sub IDs, both passed
                    // through isLong before being joined into the SQL text.
                    oSql = "select * from h_v_Xs_SeOutStockBillList where hmainid=" + Pub_Class.ClsPub.isLong(oModel.BillMainID) + " and hsubid=" + Pub_Class.ClsPub.isLong(oModel.BillSubID);
                    oData = oCn.RunProcReturn(oSql, "h_v_Xs_SeOutStockBillList");
                    Sub_WriteInForm(oData.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Takes the first returned row. Each call overwrites the header department, currency,
        /// customer, salesman, exchange rate, settlement and supervisor, so with several imported
        /// lines the header ends up showing the last one.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            this.txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            this.txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();

            this.txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
            this.txtHCurID.Tag = oTable.Rows[0]["HCurID"].ToString();
            this.txtHCusID.Text = oTable.Rows[0]["客户"].ToString();
            this.txtHCusID.Tag = oTable.Rows[0]["HCusID"].ToString();
            this.txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
            this.txtHEmpID.Tag = oTable.Rows[0]["HEmpID"].ToString();
            this.txtHExRate.Text = oTable.Rows[0]["汇率"].ToString();
            this.txtHSSID.Text = oTable.Rows[0]["结算方式"].ToString();
            this.txtHSSID.Tag = oTable.Rows[0]["HSSID"].ToString();
            this.txtHMangerID.Text = oTable.Rows[0]["主管"].ToString();
            this.txtHMangerID.Tag = oTable.Rows[0]["HMangerID"].ToString();

            // The "*" in the hidden tag column marks the row as filled by import.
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
            grdMain.Rows[i].Cells[HWHIDCol].Value = oTable.Rows[0]["HWhID"].ToString();
            grdMain.Rows[i].Cells[HWHNumberCol].Value = oTable.Rows[0]["仓库代码"].ToString();
            grdMain.Rows[i].Cells[HWHNameCol].Value = oTable.Rows[0]["发货仓库"].ToString();
            grdMain.Rows[i].Cells[HPriceCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["单价"], 4);
            // The remaining quantity is the source quantity minus what has already been returned:
            // 10 shipped with 3 returned gives 7.
            grdMain.Rows[i].Cells[HQtyCol].Value = Pub_Class.ClsPub.isDoule(oTable.Rows[0]["数量"]) - Pub_Class.ClsPub.isDoule(oTable.Rows[0]["退货数量"]);

            // Source and sales order references are stored on the row, and Sub_SaveBill writes
            // them back into the detail model.
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["单据类型"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
            grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value = oTable.Rows[0]["销售订单主内码"].ToString();
            grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value = oTable.Rows[0]["销售订单子内码"].ToString();
            grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value = oTable.Rows[0]["销售订单号"].ToString();

            // Computes money from the imported price and remaining quantity, as a manual edit
            // would.
            RowCount(i, 0);
        }
        #endregion
        #region 基本信息输入
        /// <summary>
        /// Each lookup button follows one pattern: when RefreshView returns true, the name goes
        /// into Text and the ID into Tag. Otherwise the text is cleared, and the box's TextChanged
        /// handler then resets Tag to "0".
        /// </summary>
        private void cmdHSSID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_SettleStyle_View omod = new DAL.ClsGy_SettleStyle_View();
            if (omod.RefreshView())
            {
                this.txtHSSID.Text = omod.oModel.HName;
                this.txtHSSID.Tag = omod.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHSSID.Text = "";
            }
        }

        /// <summary>
        /// Keeps Tag in step with Text, so a name deleted by hand cannot leave a stale ID for
        /// Sub_AllowSave or Sub_SaveBill to use.
        /// </summary>
        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            if (txtHSSID.Text.Trim() == "")
            {
                txtHSSID.Tag = "0";
            }
        }

        /// <summary>
        /// Sets the header warehouse and then applies it to the warehouse cells of the grid rows,
        /// using the material column to find them.
        /// </summary>
        private void cmdHWHID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByWarehouse(this.txtHWHID);
            BLL.ClsPub_BLL.SetGridWarehouse(Pub_Class.ClsPub.isLong(txtHWHID.Tag), grdMain, HMaterIDCol, HWHIDCol, HWHNameCol, HWHNumberCol);
        }

        private void txtHWHID_TextChanged(object sender, EventArgs e)
        {
            if (txtHWHID.Text.Trim() == "")
            {
                txtHWHID.Tag = "0";
            }
        }

        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Customer_View omod = new DAL.ClsGy_Customer_View();
            if (omod.RefreshView())
            {
                this.txtHCusID.Text = omod.oModel.HName;
                this.txtHCusID.Tag = omod.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHCusID.Text = "";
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
        /// After a pick, the currency is read again by ID to get its exchange rate. If that second
        /// read fails, the text box keeps its old values.
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Currency_View omod = new DAL.ClsGy_Currency_View();
            if (omod.RefreshView())
            {
                if (omod.GetInfoByID(omod.oModel.HItemID))
                {
                    this.txtHCurID.Text = omod.omodel.HName;
                    this.txtHCurID.Tag = omod.omodel.HItemID.ToString();
                    this.txtHExRate.Text = omod.omodel.HExchangeRate.ToString();
                }
            }
            else
            {
                this.txtHCurID.Text = "";
                this.txtHExRate.Text = "";
            }
        }

        /// <summary>
        /// Clearing the currency also clears the exchange rate, so the two cannot disagree.
        /// </summary>
        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCurID.Text.Trim() == "")
            {
                txtHCurID.Tag = "0";
                this.txtHExRate.Text = "";
            }
        }

        /// <summary>
        /// The salesman ID in Tag is one of the fields Sub_AllowSave requires.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View omod = new DAL.ClsGy_Employee_View();
            if (omod.RefreshView())
            {
                this.txtHEmpID.Text = omod.oModel.HName;
                this.txtHEmpID.Tag = omod.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHEmpID.Text = "";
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
        /// Uses the same employee view as the salesman lookup; this field is not required by
        /// Sub_AllowSave.
        /// </summary>
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View omod = new DAL.ClsGy_Employee_View();

            if (omod.RefreshView())
            {
                this.txtHMangerID.Text = omod.oModel.HName;
                this.txtHMangerID.Tag = omod.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHMangerID.Text = "";
            }
        }

        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMangerID.Text.Trim() == "")
            {
                txtHMangerID.Tag = "0";
            }
        }

        /// <summary>
        /// The department ID in Tag is the first field Sub_AllowSave checks.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View omod = new DAL.ClsGy_Department_View();

            if (omod.RefreshView())
            {
                this.txtHDeptID.Text = omod.oModel.HName;
                this.txtHDeptID.Tag = omod.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }
        #endregion

        /// <summary>
        /// Disposes the component container that owns timer1, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The items in the drop-down menu repeat the toolbar actions, so they go through the same
        /// permission and rule checks.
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

        /// <summary>
        /// After the user edits the hidden-column list for this form name, HideGridView reapplies
        /// it to grdMain at once.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();

            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);

        }

        #region 单据显示
        /// <summary>
        /// 按 BillOld.omodel.HInterID 重读单据并显示；名称取自列表视图
        /// </summary>
        public void Sub_ShowBill()
        {
            // Reloads the bill, then reads its lines from the list view ordered by sub ID. If
            // either read fails, a message is shown and the form keeps what it was showing before.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            DataSet oData = new SQLHelper.ClsCN().RunProcReturn("select * from h_v_Xs_SeOutStockBackBillList where hmainid=" + BillOld.omodel.HInterID + " order by hsubid", "h_v_Xs_SeOutStockBackBillList", ref Pub_Class.ClsPub.sExeReturnInfo);
            if (oData == null || oData.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("单据未找到!" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            DataTable oTable = oData.Tables[0];
            // The form is cleared only after both reads succeed, so a failed show never leaves a
            // blank form.
            Sub_ClearBill();
            // The header and rows are filled by static helpers on the Xs_SeOutStockBill form,
            // taking this form, the loaded model and the first list row.
            Xs_SeOutStockBill.Sub_ShowHead(this, BillOld.omodel, oTable.Rows[0]);
            //表体
            oSumGrid.Changelock = true;
            Xs_SeOutStockBill.Sub_ShowRows(grdMain, BillOld.DetailColl, oTable);
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Must run after the header is shown, because it decides buttons and stamps from the
            // checker, close-man and delete-man labels just filled.
            Sub_OperStatus();
        }
        #endregion

        #region 打印设置
        /// <summary>
        /// 载入打印模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object on every call means the event handlers below are attached only
            // once per report. The template path is AppPath joined with the chosen file name.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion

        /// <summary>
        /// Builds every control, sets layout and styles, and wires each event handler named above.
        /// It also enables timer1 and sets the form name to ModRightName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_SeOutStockBackBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.txtHCurID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.cmdSourceBillNo = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbSourceBillType = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHAddress = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHExRate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdHCurID = new System.Windows.Forms.Button();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdHMangerID = new System.Windows.Forms.Button();
            this.txtHMangerID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHWHID = new System.Windows.Forms.Button();
            this.cmdHSSID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHSSID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHWHID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmdHCusID = new System.Windows.Forms.Button();
            this.txtHCusID = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator1,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator6,
            this.qt,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(149, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(149, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 20);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // txtHCurID
            // 
            this.txtHCurID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCurID.Location = new System.Drawing.Point(90, 116);
            this.txtHCurID.Name = "txtHCurID";
            this.txtHCurID.Size = new System.Drawing.Size(166, 21);
            this.txtHCurID.TabIndex = 24;
            this.txtHCurID.Tag = "0";
            this.txtHCurID.TextChanged += new System.EventHandler(this.txtHCurID_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(31, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "币    别";
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 255);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.cmbSourceBillType);
            this.gbUp.Controls.Add(this.label24);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHAddress);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.txtHExRate);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.cmdHCurID);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.cmdHMangerID);
            this.gbUp.Controls.Add(this.txtHMangerID);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHWHID);
            this.gbUp.Controls.Add(this.cmdHSSID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHSSID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHWHID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.cmdHCusID);
            this.gbUp.Controls.Add(this.txtHCusID);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHCurID);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 210);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((System.Drawing.Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new System.Drawing.Point(832, 177);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new System.Drawing.Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 120;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new System.EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.Location = new System.Drawing.Point(665, 179);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(166, 21);
            this.textBox2.TabIndex = 119;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(598, 187);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 118;
            this.label22.Text = "选 单 号";
            // 
            // cmbSourceBillType
            // 
            this.cmbSourceBillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceBillType.FormattingEnabled = true;
            this.cmbSourceBillType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbSourceBillType.Items.AddRange(new object[] {
            "发货通知单",
            "手工录入"});
            this.cmbSourceBillType.Location = new System.Drawing.Point(665, 149);
            this.cmbSourceBillType.Name = "cmbSourceBillType";
            this.cmbSourceBillType.Size = new System.Drawing.Size(187, 20);
            this.cmbSourceBillType.TabIndex = 117;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(598, 153);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 116;
            this.label24.Text = "源单类型";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(90, 148);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(473, 21);
            this.txtHExplanation.TabIndex = 95;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(31, 152);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 94;
            this.label18.Text = "摘    要";
            // 
            // txtHAddress
            // 
            this.txtHAddress.BackColor = System.Drawing.Color.Beige;
            this.txtHAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAddress.Location = new System.Drawing.Point(90, 84);
            this.txtHAddress.Name = "txtHAddress";
            this.txtHAddress.Size = new System.Drawing.Size(188, 21);
            this.txtHAddress.TabIndex = 93;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(31, 88);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 92;
            this.label12.Text = "交货地点";
            // 
            // txtHExRate
            // 
            this.txtHExRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExRate.Location = new System.Drawing.Point(375, 116);
            this.txtHExRate.Name = "txtHExRate";
            this.txtHExRate.Size = new System.Drawing.Size(188, 21);
            this.txtHExRate.TabIndex = 91;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(314, 120);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 90;
            this.label7.Text = "汇    率";
            // 
            // cmdHCurID
            // 
            this.cmdHCurID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHCurID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCurID.Image")));
            this.cmdHCurID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCurID.Location = new System.Drawing.Point(256, 115);
            this.cmdHCurID.Name = "cmdHCurID";
            this.cmdHCurID.Size = new System.Drawing.Size(22, 22);
            this.cmdHCurID.TabIndex = 89;
            this.cmdHCurID.UseVisualStyleBackColor = false;
            this.cmdHCurID.Click += new System.EventHandler(this.cmdHCurID_Click);
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new System.Drawing.Point(541, 51);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEmpID.TabIndex = 88;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new System.EventHandler(this.cmdHEmpID_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(314, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "业 务 员";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.BackColor = System.Drawing.Color.Beige;
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(375, 52);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(166, 21);
            this.txtHEmpID.TabIndex = 87;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new System.EventHandler(this.txtHEmpID_TextChanged);
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(90, 52);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 85;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(31, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // cmdHMangerID
            // 
            this.cmdHMangerID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHMangerID.Image")));
            this.cmdHMangerID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHMangerID.Location = new System.Drawing.Point(831, 51);
            this.cmdHMangerID.Name = "cmdHMangerID";
            this.cmdHMangerID.Size = new System.Drawing.Size(22, 22);
            this.cmdHMangerID.TabIndex = 83;
            this.cmdHMangerID.UseVisualStyleBackColor = true;
            this.cmdHMangerID.Click += new System.EventHandler(this.cmdHMangerID_Click);
            // 
            // txtHMangerID
            // 
            this.txtHMangerID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHMangerID.Location = new System.Drawing.Point(665, 52);
            this.txtHMangerID.Name = "txtHMangerID";
            this.txtHMangerID.Size = new System.Drawing.Size(166, 21);
            this.txtHMangerID.TabIndex = 82;
            this.txtHMangerID.TextChanged += new System.EventHandler(this.txtHMangerID_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(605, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 81;
            this.label6.Text = "主    管";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(665, 20);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHWHID
            // 
            this.cmdHWHID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHWHID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHWHID.Image")));
            this.cmdHWHID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHWHID.Location = new System.Drawing.Point(831, 115);
            this.cmdHWHID.Name = "cmdHWHID";
            this.cmdHWHID.Size = new System.Drawing.Size(22, 22);
            this.cmdHWHID.TabIndex = 79;
            this.cmdHWHID.UseVisualStyleBackColor = false;
            this.cmdHWHID.Click += new System.EventHandler(this.cmdHWHID_Click);
            // 
            // cmdHSSID
            // 
            this.cmdHSSID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHSSID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSSID.Image")));
            this.cmdHSSID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSSID.Location = new System.Drawing.Point(541, 83);
            this.cmdHSSID.Name = "cmdHSSID";
            this.cmdHSSID.Size = new System.Drawing.Size(22, 22);
            this.cmdHSSID.TabIndex = 78;
            this.cmdHSSID.UseVisualStyleBackColor = false;
            this.cmdHSSID.Click += new System.EventHandler(this.cmdHSSID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(256, 51);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(314, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "结算方式";
            // 
            // txtHSSID
            // 
            this.txtHSSID.BackColor = System.Drawing.Color.Beige;
            this.txtHSSID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSSID.Location = new System.Drawing.Point(375, 84);
            this.txtHSSID.Name = "txtHSSID";
            this.txtHSSID.Size = new System.Drawing.Size(166, 21);
            this.txtHSSID.TabIndex = 63;
            this.txtHSSID.Tag = "0";
            this.txtHSSID.TextChanged += new System.EventHandler(this.txtHSSID_TextChanged);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(90, 179);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(473, 21);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(29, 183);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHWHID
            // 
            this.txtHWHID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHWHID.Location = new System.Drawing.Point(665, 116);
            this.txtHWHID.Name = "txtHWHID";
            this.txtHWHID.Size = new System.Drawing.Size(166, 21);
            this.txtHWHID.TabIndex = 44;
            this.txtHWHID.Tag = "0";
            this.txtHWHID.TextChanged += new System.EventHandler(this.txtHWHID_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(605, 120);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "仓    库";
            // 
            // cmdHCusID
            // 
            this.cmdHCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCusID.Image")));
            this.cmdHCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCusID.Location = new System.Drawing.Point(831, 83);
            this.cmdHCusID.Name = "cmdHCusID";
            this.cmdHCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHCusID.TabIndex = 42;
            this.cmdHCusID.UseVisualStyleBackColor = true;
            this.cmdHCusID.Click += new System.EventHandler(this.cmdHCusID_Click);
            // 
            // txtHCusID
            // 
            this.txtHCusID.BackColor = System.Drawing.Color.Beige;
            this.txtHCusID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCusID.Location = new System.Drawing.Point(665, 84);
            this.txtHCusID.Name = "txtHCusID";
            this.txtHCusID.Size = new System.Drawing.Size(166, 21);
            this.txtHCusID.TabIndex = 41;
            this.txtHCusID.TextChanged += new System.EventHandler(this.txtHCusID_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(605, 88);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 40;
            this.label14.Text = "客    户";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(593, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "内部单据号";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 20);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(314, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 305);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 325);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
            this.grdSum.TabIndex = 45;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // Xs_SeOutStockBackBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = SelM.Xs_SeOutStockBackBill.ModRightName;
            this.Text = "退货通知单编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Xs_SeOutStockBackBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Xs_SeOutStockBackBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Xs_SeOutStockBackBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds timer1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton bc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.TextBox txtHCurID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label txtHMaker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtHUpDateDate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label txtHUpDater;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtHCloseDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label txtHCloseMan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label txtHCheckDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label txtHChecker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label txtHMakeDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label txtHDeleteDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtHDeleteMan;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Enabled at construction; its single tick runs the first show or the first new bill.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Disabling this group in Sub_LrtextStatus locks every header input together.
        /// </summary>
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtHWHID;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button cmdHCusID;
        private System.Windows.Forms.TextBox txtHCusID;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Shows the checked, closed or deleted stamp set in Sub_OperStatus; it is hidden in add
        /// and edit modes.
        /// </summary>
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHSSID;
        private System.Windows.Forms.Button cmdHSSID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Button cmdHWHID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The detail grid. It is set read-only at construction, has 31 columns after initGrid, and
        /// does not let the user add or delete rows directly; rows change through the row buttons
        /// or an import.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// The one-row totals grid at the bottom, kept in line with grdMain through oSumGrid.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        /// <summary>
        /// A hidden grid passed to the report fill when printing or previewing.
        /// </summary>
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.TextBox txtHExplanation;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtHAddress;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHExRate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdHCurID;
        private System.Windows.Forms.Button cmdHEmpID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHEmpID;
        private System.Windows.Forms.TextBox txtHDeptID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdHMangerID;
        private System.Windows.Forms.TextBox txtHMangerID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
        private System.Windows.Forms.Button cmdSourceBillNo;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Fixed to two choices; only the first one starts an import in cmdSourceBillNo_Click.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSourceBillType;
        private System.Windows.Forms.ToolStripButton redblue;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// The drop-down holding the close, undo-close, check, uncheck, cancel, restore and
        /// hidden-column menu items.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
    }
}
