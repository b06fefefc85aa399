/*
 * Edits, browses and moves a sales special invoice through its workflow: a header of text boxes
 * plus a detail grid, grdMain, whose totals show in grdSum. BillOld holds the bill on screen, and
 * its omodel.HInterID is the key for loading, deleting and every workflow call; BillNew is rebuilt
 * from the controls each time the bill is saved. BillStatus (bsNull to view, bsAdd, bsEdit)
 * decides which toolbar buttons Sub_OperStatus enables, and grdStatus follows whether the grid may
 * be edited. Navigation loads a bill into BillOld and then calls Sub_ShowBill, which reloads it,
 * clears the form and fills it through Xs_InvoiceBill.Sub_WriteBill. Lookup buttons store the
 * chosen record's ID as a string in a text box's Tag; saving reads those IDs and the non-empty
 * grid rows, negates the amounts of red-letter bills, and calls AddBill or ModifyBill. Most DAL
 * calls return their error text through the shared ClsPub.sExeReturnInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;
using BLL;
using Model;
using DBUtility;
using Pub_Class;
namespace SelM
{
    public partial class Xs_InvoiceSpecBill : Form
    {

        /// <summary>
        /// Bill being saved: Sub_SaveBill and Sub_AddBill replace it with a fresh instance, and its
        /// BillType is passed to CreateBillCode when a new bill number is generated.
        /// </summary>
        public DAL.ClsXs_InvoiceSpecBill BillNew = new DAL.ClsXs_InvoiceSpecBill();
        /// <summary>
        /// Bill on screen: every navigation, workflow and delete call uses its omodel.HInterID.
        /// Sub_First, Sub_Last, Sub_AddBill and a successful delete replace it with a fresh
        /// instance, whose HInterID the delete path tests against 0 to tell whether navigation
        /// found a bill.
        /// </summary>
        public DAL.ClsXs_InvoiceSpecBill BillOld = new DAL.ClsXs_InvoiceSpecBill();
        /// <summary>
        /// Links grdMain to the totals grid grdSum once Xs_InvoiceSpecBill_Load has run; it is used
        /// for adding and deleting rows, for the editable and summed column lists, and for the
        /// totals refresh.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        /// <summary>
        /// Grid column indexes. Sub_SaveBill reads cells by literal indexes (2, 6, 9 to 30) rather
        /// than by these constants, so renumbering a column here means changing those reads as
        /// well.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;//物料ID
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HUnitIDCol = 6;//计量单位ID
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        public const short HQtyCol = 9;
        public const short HPriceCol = 10;
        public const short HMoneyCol = 11;
        public const short HTaxRateCol = 12;
        public const short HTaxMoneyCol = 13;
        public const short HlineTotalCol = 14;

        /// <summary>
        /// Link columns for purchase order, sales order and source bill, filled when rows are
        /// pulled from a sales outbound bill and read back into the detail model on save.
        /// </summary>
        public const short HPOOrderInterIDCol = 15;
        public const short HPOOrderEntryIDCol = 16;
        public const short HPOOrderBillNoCol = 17;
        public const short HSeOrderInterIDCol = 18;
        public const short HSeOrderEntryIDCol = 19;
        public const short HSeOrderBillNoCol = 20;
        public const short HRemarkCol = 21;
        public const short HSourceInterIDCol = 22;
        public const short HSourceEntryIDCol = 23;
        public const short HSourceBillNoCol = 24;
        public const short HSourceBillTypeCol = 25;
        public const short HRelationQtyCol = 26;
        public const short HRelationMoneyCol = 27;
        public const short HCloseManCol = 28;
        public const short HEntryCloseDateCol = 29;
        public const short HCloseTypeCol = 30;
        /// <summary>
        /// Highest index is 31, which is why initGrid sets ColumnCount to 32.
        /// </summary>
        public const short HEntryIDCol = 31;

        /// <summary>
        /// Passed as sBillName to the template dialog Gy_OpenTmp when previewing, printing or
        /// setting up the report layout.
        /// </summary>
        public const string ModName = "1406";
        public const string ModCaption = "销售专用发票";
        /// <summary>
        /// Permission keys passed to ClsPub.Security_Log: edit, check, close and delete gate the
        /// workflow actions, while Money and Qty only decide column visibility in initGrid.
        /// </summary>
        public const string ModRightName = "Xs_InvoiceSpecBill";//基本权限2007-11-14
        public const string ModRightNameEdit = "Xs_InvoiceSpecBill_Edit";//修改权限2007-11-14
        public const string ModRightNameCheck = "Xs_InvoiceSpecBill_Check";//审核权限2007-11-14
        public const string ModRightNameClose = "Xs_InvoiceSpecBill_Close";//关闭权限2007-11-14
        public const string ModRightNameDelete = "Xs_InvoiceSpecBill_Delete";//作废权限2007-11-14
        public const string ModRightNameMoney = "Xs_InvoiceSpecBill_Money";//金额字段查看权限
        public const string ModRightNameQty = "Xs_InvoiceSpecBill_Qty";//数量字段查看权限

        /// <summary>
        /// Set to true after a DAL call that writes to the bill, and also when a delete attempt
        /// returns false; the form's own code does not read it.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// bsAdd and bsEdit mark unsaved work, and Sub_AbandonBill and Sub_ChangeSourceBill ask for
        /// confirmation only in those two states. Sub_SaveBill also treats bsMoveTo as an update of
        /// the existing ID.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in add and edit mode; Sub_GridKey and grdMain_CellLeave return at once when it
        /// is false, and it is passed to Xt_BaseBillFun.AllowEdit to decide whether a cell edit may
        /// begin.
        /// </summary>
        public bool grdStatus;

        public Xs_InvoiceSpecBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 清单据(新增单据时调用)
        /// </summary>
        public void Sub_ClearBill()
        {
            // Clears the header group box through the shared helper, then resets each audit field
            // by hand so that only the maker shows, set to the current user.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            // Rebuilds the grid columns, so clearing also re-applies the permission-based column
            // visibility and the red or blue styling chosen by the redblue box at this moment.
            initGrid();
        }

        /// <summary>
        /// Guards run in order: edit permission, a fresh reload of the bill from storage, not
        /// checked, HBillStatus of 0 or 1, and then the shared editability rule. Only when every
        /// guard passes does the form enter bsEdit.
        /// </summary>
        private void Sub_EditBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;
            string sErrInfo = "";
            // Reloading before the checks means they test the stored state rather than what the
            // screen showed when it was last refreshed.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any HBillStatus above 1 blocks editing; 0 and 1 pass this test.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                return;
            }
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // The bill number is locked during an edit, because the save writes through BillOld's
            // HInterID rather than looking the bill up by its number.
            txtHBillNo.Enabled = false;
        }


        /// <summary>
        /// Uses the same guard order as Sub_EditBill, with the delete permission and
        /// Fun_AllowDeleteBill, and then asks the user to confirm before calling the DAL.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;
            string sErrInfo = "";

            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo) == false)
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
                // After a successful delete, BillOld becomes a fresh instance with HInterID 0.
                // Sub_Next then looks for the bill after the number still shown in txtHBillNo; if
                // none is found the ID stays 0, so Sub_Prev is tried, and if that also fails the
                // form is cleared. Deleting the last bill therefore shows the one before it.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                #region
                else
                {

                    MessageBox.Show("删除成功", "提示");
                    BillOld = new DAL.ClsXs_InvoiceSpecBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Sub_Next and Sub_Prev already set bsNull; setting it again here covers the
                    // case where both failed and the form was only cleared, so the buttons still
                    // return to view mode.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNull;
                    Sub_OperStatus();
                }
                #endregion
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the grid's current column layout under this form's Name.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion goes through oSumGrid so the totals grid stays in step with grdMain.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default column layout stored for this form's Name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Acts only while there is unsaved work. OK discards it by jumping to the first bill, and
        /// Sub_First opens a new empty bill instead when no bill exists; Cancel leaves the edit as
        /// it is.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray line along the bottom edge of each audit text box, from its left
        /// edge to its right. The drawing is done on panel2's surface, so the box coordinates are
        /// taken as panel2 coordinates.
        /// </summary>
        private void Xs_InvoiceSpecBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
            Pen oPen = new Pen(Color.Gray);
            oPen.Width = 1;
            g.DrawLine(oPen, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(oPen, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(oPen, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(oPen, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(oPen, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(oPen, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(oPen, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(oPen, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(oPen, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(oPen, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));

        }

        private void Sub_ControlLocation()
        {


        }

        /// <summary>
        /// Wires oSumGrid to both grids before any grid work. NoCol = 1 matches HSnoCol, the serial
        /// number column; loading a bill is left to timer1_Tick.
        /// </summary>
        private void Xs_InvoiceSpecBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 定位到第一张
        /// </summary>
        private void Sub_First()
        {
            // A fresh BillOld means GetFirstBill starts from an empty model. When no bill exists,
            // the form drops straight into add mode.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNull;
            BillOld = new DAL.ClsXs_InvoiceSpecBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

        }

        /// <summary>
        /// Uses the bill number in txtHBillNo as the anchor and keeps BillOld as it is, so when
        /// there is no earlier bill the current one stays on screen. The navigation buttons are
        /// enabled only in bsNull, so resetting the status here does not drop an edit in progress.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNull;

            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Next()
        {
            // Mirrors Sub_Prev but moves forward from the bill number on screen; Sub_DeleteBill
            // also calls it, while the deleted bill's number is still displayed.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNull;

            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            // Unlike Sub_First, nothing happens when no bill is found: BillOld is left as a fresh
            // instance and the screen is not refreshed.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNull;
            BillOld = new DAL.ClsXs_InvoiceSpecBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_CheckBill()
        {
            // Check permission first, then the shared check rule, then the DAL call. On success
            // the bill is redisplayed so the checker fields, the stamp picture and the buttons
            // update through Sub_OperStatus.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示");
                return;
            }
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

        private void Sub_AbandonCheck()
        {
            // Reversing a check uses the same check permission as Sub_CheckBill.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
                return;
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

        private void Sub_CloseBill()
        {
            // Close permission, then the shared close rule; on success the redisplay fills
            // txtHCloseMan, which makes Sub_OperStatus show the closed stamp.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
                return;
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

        private void Sub_Cancel()
        {
            // Reverses a close and reuses the close permission; its messages use the word for
            // restore.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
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

        private void Sub_Cancelltion()
        {
            // Voiding uses the delete permission. On success the redisplay fills txtHDeleteMan,
            // which switches the form to the deleted view in Sub_OperStatus.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示");
                return;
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

        private void Sub_AbandonCancelltion()
        {
            // Reverses a void and, like Sub_Cancelltion, requires the delete permission.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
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

        private void xz_Click(object sender, EventArgs e)
        {
            // Resets the source type list to its two entries and selects the sales outbound bill,
            // which is the one entry cmdSourceBillNo_Click acts on.
            cmbSourceBillType.Items.Clear();
            cmbSourceBillType.Items.Add("销售出库单");
            cmbSourceBillType.Items.Add("手工录入");

            cmbSourceBillType.SelectedIndex = 0;
            // Unchecked before Sub_AddBill so that the grid rebuilt inside Sub_ClearBill gets blue
            // styling. Setting Checked from code does not raise redblue's Click event, so
            // Sub_ChangeSourceBill is not triggered.
            this.redblue.Checked = false;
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


        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Add and edit mode enable the header group and give the grid the edit colour; view
            // mode disables the group and uses the view colour. The grid itself is not disabled;
            // edits there are controlled by grdStatus.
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


        private void Sub_CopyBill()
        {
            // Switches to add mode but leaves the header and grid contents in place, so saving
            // stores them as a new bill under a freshly generated number, with the audit fields
            // reset.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;

            Sub_OperStatus();
            // The bill number comes from ClsPub.CreateBillCode for BillNew's bill type; the user
            // may still overwrite it, because the box is enabled and focused.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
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

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first so this start-up work runs once. If BillStatus is
            // bsNull, the bill that BillOld points to is displayed; any other status starts a new
            // bill and refreshes the totals grid.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsNull)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void Xs_InvoiceSpecBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the grid's column layout under the form's Name when the form closes;
            // BillStatus is set to bsAdd before that save.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so BillOld's HInterID is reset. The status is set
            // and the buttons updated before clearing, and the number is generated after clearing
            // so that Sub_ClearBill does not blank it.
            BillNew = new DAL.ClsXs_InvoiceSpecBill();
            BillOld = new DAL.ClsXs_InvoiceSpecBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }


        public void Sub_OperStatus()
        {
            // bsNull is view mode, and its buttons depend on the audit text boxes. With no checker
            // the bill may be checked, edited or deleted. Checked but not closed allows only
            // reversing the check and shows the checked stamp. Checked and closed allows neither
            // and shows the closed stamp.
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.bsNull:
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
                        redblue.Enabled = false;

                        if (txtHChecker.Text.Trim() == "")
                        {
                            sh.Enabled = true;
                            qsh.Enabled = false;
                            this.xg.Enabled = true;
                            this.sc.Enabled = true;
                            pic1.Visible = false;
                            pic1.Image = null;

                        }
                        else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            pic1.Visible = true;
                            // Stamp pictures load from the Pic folder under AppPath;
                            // Image.FromFile throws if the file cannot be found.
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                        // Runs after the three-way branch, so a voided bill overrides the checked
                        // or closed state, turning off every editing and check button and showing
                        // the deleted stamp.
                        if (txtHDeleteMan.Text.Trim() != "")
                        {
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.AddRow.Enabled = false;
                            this.DelRow.Enabled = false;
                            this.bc.Enabled = false;
                            this.fq.Enabled = false;
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            pic1.Visible = true;
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                        }

                        // View mode locks the header and sets grdStatus to false, so key handling
                        // and cell editing in the grid stop.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                        break;
                    }
                case Pub_Class.ClsPub.Enum_BillStatus.bsAdd:
                    {
                        // Add mode turns off navigation, new, edit and delete, so the user must
                        // save or abandon first; exit stays available, and the red/blue box may be
                        // switched only here and in edit mode.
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
                        redblue.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;

                        break;
                    }
                case Pub_Class.ClsPub.Enum_BillStatus.bsEdit:
                    {
                        // Edit mode sets the same buttons as add mode; the two differ only in what
                        // Sub_SaveBill does with BillOld's ID.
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
                        redblue.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;

                        break;
                    }
                // bsCopy and any other value leave the buttons exactly as they were.
                case Pub_Class.ClsPub.Enum_BillStatus.bsCopy:
                    break;

                default:
                    break;
            }
        }

        private bool Sub_AllowSave()
        {
            #region
            // Lookup IDs are read from the text boxes' Tag. The TextChanged handlers set Tag to
            // "0" when a box is emptied, so clearing the text fails these checks. Settlement
            // style, customer, currency and salesman are required; department and manager are not.
            if (ClsPub.isLong(txtHSSID.Tag)==0) { MessageBox.Show("结算方式没有选择！", "提示"); return false; }
            if (ClsPub.isLong(txtHCusID.Tag) == 0) { MessageBox.Show("客户没有选择！", "提示"); return false; }

            if (ClsPub.isLong(txtHCurID.Tag) == 0) { MessageBox.Show("币别没有选择！", "提示"); return false; }
            if (ClsPub.isLong(txtHEmpID.Tag) == 0) { MessageBox.Show("业务员没有选择！", "提示"); return false; }


            // The DAL is given the bill number, the current status and BillOld's HInterID; a true
            // result is treated as a duplicate number and blocks the save.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool bHasLine = false;
            // At least one row must pass IsNullRow's test on the material ID column; blank rows
            // among filled ones are allowed.
            for (int iRow = 0; iRow < this.grdMain.RowCount; iRow++)
            {
                if (!IsNullRow(iRow))
                {
                    bHasLine = true;
                    break;
                }
            }
            if (bHasLine == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
            #endregion
        }

        private bool Sub_SaveBill()
        {

            // Placeholder model; each kept grid row gets its own fresh instance inside the loop.
            Model.ClsXs_InvoiceSpecBillSub modelSub = new Model.ClsXs_InvoiceSpecBillSub();

            //1-1．修改保存已保存的单据，另存为的单据需要走增加的流程
            BillNew = new DAL.ClsXs_InvoiceSpecBill();
            // Moves focus to the caption label so that any active cell or text box edit ends
            // before the values are read.
            lblCaption.Focus();
            if (Sub_AllowSave() == false)
            {
                return false;
            }
            // Edit and save-as both carry over the existing ID. Only bsAdd later calls AddBill, so
            // both of these go to ModifyBill.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsMoveTo)//另存为
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            int iRow;
            bool b;
            string sERR = "";
            int iYear = 0, iPeriod = 0;
            // The bill date must fall in an open year and period; the helper returns both values,
            // which are stored on the header.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sERR))
            {
                MessageBox.Show(sERR, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HSSID = ClsPub.isLong(txtHSSID.Tag);
            BillNew.omodel.HReceiveDate = dtpHReceiveDate.Value; 

            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(txtHCurID.Tag);
            // Exchange rate is parsed from the text that cmdHCurID_Click filled from the chosen
            // currency.
            BillNew.omodel.HExRate = ClsPub.isDoule(txtHExRate.Text);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            // The red/blue flag is stored on the header, and it also decides the sign of the row
            // amounts below.
            BillNew.omodel.HRedBlueFlag = redblue.Checked;
            //2．获得表体模型
            BillNew.DetailColl = new List<Model.ClsXs_InvoiceSpecBillSub>();
            //以表体的grdMain.RowCount()控制循环,从0开始
            for (iRow = 0; iRow <= grdMain.RowCount - 1; iRow++)
            {
                //用表体的物料ID判断当前行是不是空行
                if (ClsPub.isLong(this.grdMain.Rows[iRow].Cells[2].Value) != 0)
                {
                    //生成表体模型对象（表头ID,订单ID,SourceInterID,SourceEntryID,物料ID,数量,销售单位ID,保留字段）
                    //最后表体模型对象集合会传输到保存的函数中
                    modelSub = new Model.ClsXs_InvoiceSpecBillSub();
                    // A row is kept only if its material ID cell (index 2) parses to a non-zero
                    // value. HEntryID is the grid position plus one, so blank rows leave gaps:
                    // filled rows 0 and 2 become entries 1 and 3.
                    modelSub.HEntryID = iRow + 1;
                    modelSub.HRemark = ClsPub.isStrNull(this.grdMain.Rows[iRow].Cells[21].Value);
                    modelSub.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[22].Value);
                    modelSub.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[23].Value);
                    modelSub.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[iRow].Cells[25].Value);
                    modelSub.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[iRow].Cells[24].Value);
                    modelSub.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[26].Value);
                    modelSub.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[27].Value);
                    modelSub.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[iRow].Cells[28].Value);
                    modelSub.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[iRow].Cells[29].Value);
                    modelSub.HCloseType = ClsPub.isBool(this.grdMain.Rows[iRow].Cells[30].Value);
                    modelSub.HMaterID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[2].Value);
                    modelSub.HUnitID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[6].Value);
                    modelSub.HQty = ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[9].Value);
                    // Quantity must be positive in the grid whatever the colour; the error message
                    // counts rows from 1.
                    if (modelSub.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(iRow + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    // A red-letter bill stores the quantity and money negated. For example, grid
                    // quantity 5 and money 100 are saved as -5 and -100.
                    if (this.redblue.Checked)
                    {
                        modelSub.HQty = -modelSub.HQty;
                        modelSub.HMoney = -ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[11].Value);
                    }
                    else
                    {
                        modelSub.HQty = modelSub.HQty;
                        modelSub.HMoney = ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[11].Value);
                    }

                    // Price and tax rate keep the sign shown in the grid, while tax money and line
                    // total take the same red-letter negation as the money: tax 13 becomes -13 on
                    // a red bill.
                    modelSub.HPrice = ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[10].Value);
                    modelSub.HTaxRate = ClsPub.isSingle(this.grdMain.Rows[iRow].Cells[12].Value);
                    modelSub.HTaxMoney = (this.redblue.Checked ? -1 : 1) * ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[13].Value);
                    modelSub.HlineTotal = (this.redblue.Checked ? -1 : 1) * ClsPub.isDoule(this.grdMain.Rows[iRow].Cells[14].Value);
                    modelSub.HPOOrderInterID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[15].Value);
                    modelSub.HPOOrderEntryID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[16].Value);
                    modelSub.HPOOrderBillNo = ClsPub.isStrNull(this.grdMain.Rows[iRow].Cells[17].Value);
                    modelSub.HSeOrderInterID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[18].Value);
                    modelSub.HSeOrderEntryID = ClsPub.isLong(this.grdMain.Rows[iRow].Cells[19].Value);
                    modelSub.HSeOrderBillNo = ClsPub.isStrNull(this.grdMain.Rows[iRow].Cells[20].Value);

                    BillNew.DetailColl.Add(modelSub);
                }
                
            }



            //3．如果保存新增的单据用函数AddBill操作，如果保存编辑的单据用函数ModifyBill操作
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
            {
                // Only bsAdd inserts; every other status, including bsEdit and bsMoveTo, updates
                // the bill at BillNew's HInterID.
                b = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                b = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            //4．保存完后的一些操作
            if (b)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                 // After an insert, BillOld takes the ID now held by BillNew and the bill is
                 // reloaded for display. After an edit, the status goes back to view mode without
                 // a reload, so the screen keeps what was typed.
                 if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNull;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNull;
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

        /// <summary>
        /// Builds the 32 grid columns: shared setup for this form's Name comes first, then the
        /// headers, the hidden key columns, the permission-based visibility, and finally the
        /// editable and summed column lists.
        /// </summary>
        private void initGrid()
        {
            //初始化表体Grid
            grdMain.ColumnCount = 32;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HUnitIDCol].HeaderText = "计量单位ID";
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "原币单价";
            grdMain.Columns[HMoneyCol].HeaderText = "原币金额";

            grdMain.Columns[HTaxRateCol].HeaderText = "税率";
            grdMain.Columns[HTaxMoneyCol].HeaderText = "税额";
            grdMain.Columns[HlineTotalCol].HeaderText = "价税合计";
            grdMain.Columns[HPOOrderInterIDCol].HeaderText = "采购订单主内码";
            grdMain.Columns[HPOOrderEntryIDCol].HeaderText = "采购订单子内码";
            grdMain.Columns[HPOOrderBillNoCol].HeaderText = "采购订单号";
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


            // Tag, entry ID, material ID and unit ID columns hold keys or markers and stay hidden;
            // save and IsNullRow still read them.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            // Quantity and money columns are shown only when the user holds the matching view
            // permission. These checks pass false as the third argument, where the workflow guards
            // pass true.
            if (ClsPub.Security_Log(ModRightNameQty, 1, false, Pub_Class.ClsPub.CurUserName) == false)
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }

            if (ClsPub.Security_Log(ModRightNameMoney, 1, false, Pub_Class.ClsPub.CurUserName) == false)
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
                grdMain.Columns[HTaxMoneyCol].Visible = false;
                grdMain.Columns[HTaxRateCol].Visible = false;
                grdMain.Columns[HlineTotalCol].Visible = false;

            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
                grdMain.Columns[HTaxMoneyCol].Visible = true;
                grdMain.Columns[HTaxRateCol].Visible = true;
                grdMain.Columns[HlineTotalCol].Visible = true;

            }

            string sEdit, sSum;

            // Comma list of editable column indexes, which comes to
            // "9,3,7,9,10,11,12,13,14,15,16,17,18,19,20,21"; a short added to a string is
            // converted to its digits.
            sEdit = HQtyCol + ","
                  + HMaterNumberCol + ","
                  + HUnitNumberCol + ","
                  + HQtyCol + ","
                  + HPriceCol + ","
                  + HMoneyCol + "," + HTaxRateCol + ","
                  + HTaxMoneyCol + "," + HlineTotalCol + ","
                  + HPOOrderInterIDCol + "," + HPOOrderEntryIDCol + "," + HPOOrderBillNoCol + ","
                  + HSeOrderInterIDCol + "," + HSeOrderEntryIDCol + "," + HSeOrderBillNoCol + ","
                  + HRemarkCol;


            // Totals are kept for quantity, money, tax money and line total, giving "9,11,13,14".
            sSum = HQtyCol + "," + HMoneyCol + "," + HTaxMoneyCol + "," + HlineTotalCol;


            Xt_BaseBillFun.initGridLast(sEdit, sSum, oSumGrid);
            // Grid styling follows the red/blue box, so callers that change redblue before calling
            // initGrid, such as Sub_ShowBill, get matching colours.
            if (redblue.Checked)
            {
                oSumGrid.SetGridRedMain();
            }
            else
            {
                oSumGrid.SetGridMain();
            };
        }
        /// <summary>
        /// 行汇总
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sTag">0：数量或单价，1:金额</param>
        private void RowCount(int sRow, int sTag)
        {
            // Only sTag 0 does anything: money is set to price times quantity and stored as text.
            // Price 2.5 and quantity 4 give "10". Tax money and line total are not recalculated
            // here, and sTag 1 leaves the row unchanged.
            double dbQty = 0;
            if (sTag == 0)
            {
                dbQty = 0;
                dbQty = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = (dbQty).ToString();
            }
        }

        #region//editGrid事件以新控件为主，editGrid以前的控件事件已经全部屏闭
        /// <summary>
        /// 检查grd的单元格是否合法
        /// </summary>
        /// <returns></returns>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // Returns false for the material number and unit name columns; any other column clears
            // oSumGrid.EditStatus and returns true.
            int iRow = oCell.Row;
            int iCol = oCell.Col;

            if (iCol == HMaterNumberCol)
            {
                //物料代码
                return false;
            }
            else if (iCol == HUnitNameCol)
            {
                //单位名称
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// 检查grd表体行
        /// </summary>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {


            Pub_Class.Cell oCell = new Pub_Class.Cell();
            return true;
        }

        #region grdMain_KeyDown事件的业务操作函数
        /// <summary>
        /// 根据按下的键判断是显示设置对话框还是显示数据选择窗口
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="oEdit"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Ignored unless the grid is editable. It marks oSumGrid as editing and acts only on
            // key value 118; 117 falls through with no action.
            if (!grdStatus)
                return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 117:
                    break;
                case 118:
                    {
                        switch (sCol)
                        {
                            case HMaterNumberCol:
                                // The material picker fills the ID, number, name, model and unit
                                // columns of the row and sets quantity to 1. Copying the number
                                // into the editing text box keeps the cell from being overwritten
                                // with the typed text when the edit ends.
                                ClsBaseSelect.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                                grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                                break;
                            case HUnitNumberCol:
                                // The unit picker fills the unit ID, number and name; the editing
                                // text box is updated for the same reason as for materials.
                                ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);

                                break;

                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        /// <summary>
        /// 判断grdMain的指定行是不是空行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // A row counts as empty according to the shared helper's test on its material ID
            // column; Sub_AllowSave depends on this to require at least one detail line.
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        #region grdMain事件代码
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol;
            // The column is taken from CurrentCell rather than from the event arguments. A true
            // result from AllowEdit cancels the edit, so it serves as a block test for this column
            // and mode.
            iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(this.grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Ending an edit refreshes the totals and recalculates the row's money from price and
            // quantity.
            RowCount(e.RowIndex, 0);


            // The KeyDown handler is removed when each edit ends, because EditingControlShowing
            // attaches one every time an editor opens; without this, handlers would pile up on a
            // reused editor and one key press would run Sub_GridKey several times.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }


        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are refreshed only in add or edit mode; the row check result is not acted on.
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The totals grid is realigned whenever a column width changes so its cells stay under
            // the matching grid columns.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }


        #endregion
        #endregion

        #region//编辑事件处理


        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Hooks the text editor of the current cell so that key presses reach Sub_GridKey; other
        /// editor types are not hooked.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if ((grdMain.CurrentCell != null) && (e.Control is DataGridViewTextBoxEditingControl))
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key value together with the current row and column; EditingControl is
            // the editor captured when the edit began.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region//报表预览
        /// <summary>
        /// A new report object is created by Sub_SetReport for each preview or print.
        /// </summary>
        grproLib.GridppReport Report;
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog is keyed by ModName; only an OK result loads the chosen template
            // and opens the preview.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void ReportBeforePostRecord()
        {
            // Fills the report header fields by name from the on-screen values; department and
            // salesman use the display text, not the IDs.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;

        }
        private void ReportFetchRecordByDataTable()
        {
            // Detail records come from grdMain through the grdPrint helper grid, with the material
            // ID column passed along.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }


        #endregion

        #region//设置报表格式

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print, but nothing is loaded or
            // printed afterwards.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();

            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as yl_Click, except the loaded report is sent to the printer.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);

            }
        }

        #endregion

        #region 红蓝字切换时换单
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            #region 销售出库单
            // Only the sales outbound bill source is handled. The extra filter keeps lines whose
            // shipped quantity is above the invoiced quantity, so fully invoiced lines are not
            // offered.
            if (cmbSourceBillType.Text.Trim() == "销售出库单")
            {
                string sText = " And 实发数量>开票数量 ";

                DAL.Cls_S_Kf_SellOutBill oSellOutBill = new DAL.Cls_S_Kf_SellOutBill();

                if (oSellOutBill.Refresh(sText))
                {
                    FillSelectData(oSellOutBill.oBillSelectColl);
                }
            }
            #endregion
        }
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds;
            ClsCN cn = new ClsCN();

            //Lock
            oSumGrid.Changelock = true;
            // While Changelock is true the rows are rebuilt and filled, and it is cleared before a
            // single totals refresh at the end.
            initGrid();
            int Rowindex = -1;
            foreach (BillSelect oBillSelect in oList)
            {
                // Only selections of bill type "1205" become rows, and Rowindex counts just those
                // rows, so it matches the row that Rows.Add has just appended.
                if (oBillSelect.BillType == "1205")
                {
                    Rowindex = Rowindex + 1;
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    // Each selection is fetched on its own by main and sub ID, and Sub_WriteInForm
                    // reads the first row of the result.
                    ds = cn.RunProcReturn("select * from h_v_Kf_SellOutBillList where hmainid=" + oBillSelect.BillMainID + " and hsubid=" + oBillSelect.BillSubID, "h_v_Kf_SellOutBillList");
                  
                    Sub_WriteInForm(ds.Tables[0], Rowindex);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }


        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Customer and department are written to the header for every row, so after several
            // rows the last one fills these fields. The customer's Tag comes from the HSupID
            // column.
            txtHCusID.Text = oTable.Rows[0]["客户"].ToString();
            txtHCusID.Tag = oTable.Rows[0]["HSupID"].ToString() ;

            this.txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();

            // The marker column is set to "*" and the material and unit IDs go to hidden columns,
            // which makes the row count as non-empty on save.
            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["hmaterid"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["单价"], 4);
            // Quantity is the amount still to invoice: shipped 100 with 30 already invoiced gives
            // 70.
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["实发数量"])-ClsPub.isDoule(oTable.Rows[0]["开票数量"]);

            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["hbilltype"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();

            grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value = oTable.Rows[0]["销售订单主内码"].ToString();
            grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value = oTable.Rows[0]["销售订单子内码"].ToString();
            grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value = oTable.Rows[0]["销售订单号"].ToString();
            // Money is recomputed from the copied price and the remaining quantity: 70 at 2.5
            // gives 175.
            RowCount(i, 0);


        }
        #endregion
        private void cmdHSSID_Click(object sender, EventArgs e)
        {
            // On confirm, the name goes to the text box and the ID to its Tag; on cancel the text
            // is emptied, and the TextChanged handler then resets the Tag to "0".
            DAL.ClsGy_SettleStyle_View view = new DAL.ClsGy_SettleStyle_View();
            if (view.RefreshView())
            {
                txtHSSID.Text = view.oModel.HName;
                txtHSSID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHSSID.Text = "";
            }
        }
        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            // Emptying the box resets the ID to "0", so typing over or deleting a lookup forces a
            // new selection before Sub_AllowSave will pass.
            if (txtHSSID.Text.Trim() == "") { txtHSSID.Tag = "0"; }
        }
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Customer_View view = new DAL.ClsGy_Customer_View();

            // Same confirm and cancel behaviour as the settlement style lookup, with the customer
            // ID stored in the Tag.
            if (view.RefreshView())
            {
                txtHCusID.Text = view.oModel.HName;
                txtHCusID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHCusID.Text = "";
            }
        }
        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "") { txtHCusID.Tag = "0"; }
        }

        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Currency_View view = new DAL.ClsGy_Currency_View();
            if (view.RefreshView())
            {
                // A second lookup by the chosen ID supplies the exchange rate, which is written
                // into txtHExRate for Sub_SaveBill to parse. On cancel, both the currency and the
                // rate are emptied.
                if (view.GetInfoByID(view.oModel.HItemID))
                {
                    txtHCurID.Text = view.omodel.HName;
                    txtHCurID.Tag = view.omodel.HItemID.ToString();
                    txtHExRate.Text = view.omodel.HExchangeRate.ToString();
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
            // Clearing the currency also clears the exchange rate, so the two stay in step.
            if (txtHCurID.Text.Trim() == "")
            { txtHCurID.Tag = "0"; txtHExRate.Text = ""; }
        }
      

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View view = new DAL.ClsGy_Employee_View();
            // Salesman is chosen from the employee list; its ID in the Tag is one of the four
            // selections Sub_AllowSave requires.
            if (view.RefreshView())
            {
                txtHEmpID.Text = view.oModel.HName;
                txtHEmpID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "") { txtHEmpID.Tag = "0"; }
        }
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View view = new DAL.ClsGy_Employee_View();
            // The manager is chosen from the same employee list as the salesman but is not
            // required for saving.
            if (view.RefreshView())
            {
                txtHMangerID.Text = view.oModel.HName;
                txtHMangerID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHMangerID.Text = "";
            }
        }
        private void txtHMangerID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMangerID.Text.Trim() == "") { txtHMangerID.Tag = "0"; }
        }
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Department_View view = new DAL.ClsGy_Department_View();
            // Department lookup; Sub_WriteInForm also fills this box and its Tag from the source
            // bill.
            if (view.RefreshView())
            {
                txtHDeptID.Text = view.oModel.HName;
                txtHDeptID.Tag = view.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "") { txtHDeptID.Tag = "0"; }
        }

        private void Sub_ChangeSourceBill()
        {
            // Only add and edit mode react. Cancel flips the box back to its previous state; OK
            // reloads the source type list and starts a new bill, which clears all rows entered so
            // far.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsAdd || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    if (redblue.Checked) { redblue.Checked = false; } else { redblue.Checked = true; }
                    return;
                }
                else
                {
                    // Both colours get the same two source types, and the first entry is selected.
                    cmbSourceBillType.Items.Clear();
                    if (this.redblue.Checked == false)
                    {
                        cmbSourceBillType.Items.Add("销售出库单");
                        cmbSourceBillType.Items.Add("手工录入");
                        cmbSourceBillType.SelectedIndex = 0;
                    }
                    else if (redblue.Checked == true)
                    {
                        cmbSourceBillType.Items.Add("销售出库单");
                        cmbSourceBillType.Items.Add("手工录入");
                        cmbSourceBillType.SelectedIndex = 0;
                    }
                    // Starting a new bill here rebuilds the grid, so its styling matches the new
                    // colour.
                    Sub_AddBill();
                }
            }

        }


        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Context menu entries call the same workflow methods as the toolbar, with the same
            // permission checks.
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

        private void redblue_Click(object sender, EventArgs e)
        {
            // Flips Checked itself before asking; Sub_ChangeSourceBill then keeps the new state on
            // OK or flips it back on Cancel.
            if (redblue.Checked == true)
                redblue.Checked = false;
            else
                redblue.Checked = true;
            Sub_ChangeSourceBill();
        }

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The hide-columns dialog works on grdMain under this form's Name, and the chosen
            // hidden columns are applied to the grid once it closes.
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = this.grdMain;

            frm.ShowDialog();
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// 显示单据（与销售发票共用写入窗体的部分）
        /// </summary>
        public void Sub_ShowBill()
        {
            // Reloads the bill by BillOld's HInterID; on failure only the DAL's error text is
            // shown and the form is left as it was.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The colour is set before Sub_ClearBill because the initGrid call inside it picks red
            // or blue styling from this box.
            this.redblue.Checked = BillOld.omodel.HRedBlueFlag;
            Sub_ClearBill();
            // Writing the header and rows is done by the method shared with the ordinary sales
            // invoice form, with this form's list view name passed in; the totals and buttons are
            // refreshed afterwards.
            Xs_InvoiceBill.Sub_WriteBill(this, BillOld.omodel, BillOld.DetailColl, "h_v_Xs_InvoiceSpecBillList");
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// 报表设置：载入模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // Each call builds a new report from the template file under AppPath, and attaches the
            // header-field and detail-record handlers before preview or print runs.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }

}
