/*
 * Edits and browses sales order bills, each made of a header (customer, department, currency,
 * salesman, manager, date, address, exchange rate) and a detail grid of material lines with
 * quantity, price, tax and delivery date. The form's state lives in BillStatus, the BillOld and
 * BillNew objects and the texts of the audit labels; Sub_OperStatus reads these to switch toolbar
 * buttons, and every action that changes status ends by calling it. A one-shot timer tick after
 * Load either shows BillOld or starts a new bill. Navigation reloads BillOld and Sub_ShowBill
 * copies it into the controls, while Sub_SaveBill reads the controls into a fresh BillNew and
 * passes it to the data layer. Header pickers keep the chosen item's ID in each text box's Tag,
 * and blanking the text resets that Tag to "0", which is what save validation tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using SQLHelper;
using DAL;
using Model;
using BLL;
namespace SelM
{
    public partial class Xs_SeOrderBill_K3 : Form
    {
        /// <summary>
        /// Caption shown in the window title and the big label on load, and passed to the print
        /// template chooser as the bill model name.
        /// </summary>
        public string ModCaption = "销售订单";
        /// <summary>
        /// Passed both to the stored procedure that issues new bill numbers and to the template
        /// chooser as the bill name; it is concatenated into the procedure call text as it stands.
        /// </summary>
        public const string ModName = "81";
        /// <summary>
        /// Raised to true after any successful delete failure path, check, close, void, their
        /// reversals or a save; nothing in this class reads it back or resets it.
        /// </summary>
        public bool BillChange=false;
        /// <summary>
        /// Drives Sub_OperStatus and the save path: Add inserts, Edit modifies, View locks the
        /// header and grid. The timer tick also reads it to choose between showing a bill and
        /// starting a new one.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID;
        public bool grdStatus = false;
        /// <summary>
        /// Holds the bill being built for saving; Sub_SaveBill replaces it with a fresh object on
        /// every save so no values carry over from an earlier attempt.
        /// </summary>
        public DAL.ClsXs_SeOrderBill_K3 BillNew = new ClsXs_SeOrderBill_K3();
        /// <summary>
        /// Holds the bill last loaded from the database; its omodel.HInterID is the key every show,
        /// edit, delete, check, close and void call passes to the data layer.
        /// </summary>
        public DAL.ClsXs_SeOrderBill_K3 BillOld = new ClsXs_SeOrderBill_K3();
        /// <summary>
        /// Helper that ties grdMain to the one-row total grid grdSum; Load fills in its grids and
        /// serial column, so row add and delete only work after Load has run.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        /// <summary>
        /// Created anew by Sub_SetReport for each preview, so it stays unset until the first
        /// preview is chosen.
        /// </summary>
        private grproLib.GridppReport Report;
        #region 列
        /// <summary>
        /// Column indices of grdMain, running 0 to 32, which is why initGrid sets ColumnCount to
        /// 33; adding a column means adding a constant here and raising that count. Column 0 holds
        /// a "*" marker that Sub_ShowBill and CheckGridCell write into a row.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HBatchNoCol = 6;
        public const short HCusBomIDCol = 7;
        public const short HCusBomCol = 8;
        public const short HPropertyIDCol = 9;
        public const short HPropertyNumberCol = 10;
        public const short HPropertyNameCol = 11;
        public const short HUnitIDCol = 12;
        public const short HUnitNumberCol = 13;
        public const short HUnitNameCol = 14;
        public const short HSecUnitIDCol = 15;
        public const short HSecUnitNumberCol = 16;
        public const short HSecUnitNameCol = 17;
        public const short HSecUnitRateCol = 18;
        public const short HQtyCol = 19;
        public const short HPriceCol = 20;
        public const short HTaxPriceCol = 21;
        public const short HMoneyCol = 22;
        public const short HTaxRateCol = 23;
        public const short HTaxMoneyCol = 24;
        public const short HlineTotalCol = 25;
        public const short HDateCol = 26;
        public const short HRemarkCol = 27;
        public const short HSourceInterIDCol = 28;
        public const short HSourceEntryIDCol = 29;
        public const short HSourceBillNoCol = 30;
        public const short HSourceBillTypeCol = 31;
        public const short HRelationQtyCol = 32;
        #endregion
        #region 初始化
        /// <summary>
        /// Only builds the designer controls; loading data waits for Load and the first timer tick.
        /// </summary>
        public Xs_SeOrderBill_K3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form to an empty bill: a helper clears the header group box, the maker label
        /// is set to the current user, every other audit label is blanked and the detail grid is
        /// rebuilt. Blank audit labels matter because Sub_OperStatus reads them to decide the
        /// bill's check, close and void state.
        /// </summary>
        public void Sub_ClearBill()
        {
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
            initGrid();
        }
        #endregion
        #region 窗体级菜单操作
        /// <summary>
        /// Reloads the current bill from the database before entering Edit, so editing starts from
        /// stored data and a bill that can no longer be loaded stays in View with an error message.
        /// </summary>
        private void Sub_EditBill()
        {
            string mErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref mErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            // The bill number stays fixed while editing; Sub_AddBill and Sub_CopyBill enable it
            // again for new bills.
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// Deletes the shown bill after reloading it and asking for confirmation; a bill that has a
        /// checker recorded is refused.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string mErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref mErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // HChecker is read from the freshly reloaded bill, not from the label, so a check made
            // elsewhere since the bill was shown is still caught.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许审核", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示",
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                MessageBox.Show("删除成功", "提示");
                // After a delete the form looks for a neighbour to show: next by the bill number
                // still in txtHBillNo, then previous, and an empty form if neither loads; the code
                // treats an HInterID of 0 as no bill loaded.
                BillOld = new ClsXs_SeOrderBill_K3();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = ClsPub.Enum_BillStatus.View;
                Sub_OperStatus();
            }
        }
        /// <summary>
        /// Stores grdMain's current column widths under this form's Name; the same key is used by
        /// the default-width button and by FormClosing.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        #endregion
        #region "表体右键菜单的操作"
        /// <summary>
        /// Both row buttons go through the sum-grid helper so the totals row follows the change;
        /// they are only enabled in Add and Edit.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion

        /// <summary>
        /// Puts grdMain's columns back to their default widths for this form's Name key.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #region 详细列表的操作
        /// <summary>
        /// Not hooked to any grid event by the designer; grdMain_CellLeave does the cell-leave
        /// work.
        /// </summary>
        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        /// <summary>
        /// Returns at once in View because grdStatus is false then; otherwise it realigns the
        /// totals row under grdMain.
        /// </summary>
        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {

            }

        }

        #endregion
        #region 取消单据的操作
        /// <summary>
        /// Only acts while a bill is being added or edited; on confirmation the unsaved changes are
        /// dropped by jumping to the first bill, and Sub_First starts a new bill when none exist.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.Add 
                || BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", 
                                    MessageBoxButtons.OKCancel, 
                                    MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion
        #region "表头单据的头部画线"
        /// <summary>
        /// Draws a one-pixel gray underline below each audit label in the bottom panel, from the
        /// label's left edge to its right edge at Top + Height. For txtHMaker at (71, 13) with size
        /// 98 x 15 the line runs from (71, 28) to (169, 28).
        /// </summary>
        private void Xs_SeOrderBill_K3_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen P = new Pen(Color.Gray);
            P.Width = 1;
            g.DrawLine(P, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(P, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(P, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(P, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(P, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(P, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(P, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(P, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(P, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(P, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }
        private void Sub_ControlLocation()
        {
          
        }
        #endregion

        #region "单据加载与移动"
        /// <summary>
        /// Sets the default bill date to today and wires the totals helper to grdMain, grdSum and
        /// the serial column; the timer tick that follows does the first data load, so these links
        /// exist before any row work.
        /// </summary>
        private void Xs_SeOrderBill_K3_Load(object sender, EventArgs e)
        {
            dtpHDate.Value = System.DateTime.Today;
            oSumGrid.NoCol = Xs_SeOrderBill_K3.HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            //单据标题
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// Resets BillOld before asking for the first bill so no key of the previous bill is
        /// carried into the lookup; if the table has no bill the form switches to adding a new one.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.View;
            BillOld = new DAL.ClsXs_SeOrderBill_K3();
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
        /// Unlike First and Last, BillOld is not reset here: the lookup is keyed on the bill number
        /// currently in txtHBillNo, so that text must hold the shown bill's number. When no earlier
        /// bill is found nothing is redrawn.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.View;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Keyed on the number in txtHBillNo the same way as Sub_Prev; Sub_DeleteBill depends on
        /// this to find the neighbour of a deleted bill.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.View;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Resets BillOld first, like Sub_First, but when no bill is found it does not fall back to
        /// a new bill and the screen is left as it was.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.View;
            BillOld = new DAL.ClsXs_SeOrderBill_K3();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion


        #region 审核单据
        /// <summary>
        /// Checks the bill on the server by its HInterID; on success the checker label gets the
        /// current user and the check date comes from BillOld's model. The labels are filled before
        /// Sub_OperStatus runs because that method decides the button state from their text.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (BillOld.CheckBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = Pub_Class.ClsPub.CurUserName;
                txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Undoes a check; clearing both labels lets Sub_OperStatus fall back to the unchecked
        /// branch, which enables edit and delete again.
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
        #endregion
        #region 关闭单据
        /// <summary>
        /// Closes the bill on the server; a non-empty close man label is what moves Sub_OperStatus
        /// into the closed branch, where only restore stays enabled among the status buttons.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHCloseDate.Text = BillOld.omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill; with the close labels blank and the checker still set,
        /// Sub_OperStatus returns to the checked-but-open branch.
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
        #endregion
        #region 作废单据
        /// <summary>
        /// Voids the bill on the server; a non-empty void man label makes Sub_OperStatus disable
        /// edit, delete and every status action except restoring to normal.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Restores a voided bill; the message shown on failure is the same text as for a failed
        /// void.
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
        #endregion
        #region "工具栏按钮处理"

        /// <summary>
        /// Each toolbar handler only forwards to the matching Sub_ method, so button state rules
        /// live in Sub_OperStatus and the work in those methods.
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

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        private void Xs_SeOrderBill_K3_Resize(object sender, EventArgs e)
        {
            
        }
      
        /// <summary>
        /// Switches the header group box and the grid's back color between edit and view; the
        /// grid's edit permission itself is controlled separately by grdStatus.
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
        #region 拷贝单据
        /// <summary>
        /// Turns the shown bill into a new one: status goes to Add but the header and grid are not
        /// cleared, so their values become the new bill's content. A fresh bill number comes from
        /// the numbering procedure (first cell of the first returned row, trimmed), and the audit
        /// labels are reset with the current user as maker.
        /// </summary>
        void Sub_CopyBill()
        {
            ClsCNK3 oHelper = new ClsCNK3();
            BillStatus =ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            DataSet ds = oHelper.RunProcReturn("exec HX_GetICBillNo 1," + ModName.ToString(), "t_billcodeby");
            txtHBillNo.Text = ds.Tables[0].Rows[0][0].ToString().Trim();
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            // The make date comes from the server rather than the local clock.
            txtHMakeDate.Text = Pub_Class.ClsPub.GetServerDate(-1);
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
        /// The designer starts this timer enabled, so the first tick comes shortly after Load;
        /// disabling it first makes the body run only once. A caller that set BillStatus to View,
        /// with BillOld's HInterID already set, gets that bill shown; any other status starts a new
        /// bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.View)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();

            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置

        }
        /// <summary>
        /// Saves column widths on every close under this form's Name; BillStatus is set to Add just
        /// before that save.
        /// </summary>
        private void Xs_SeOrderBill_K3_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #region"增加单据"
        /// <summary>
        /// Starts a blank bill: both bill objects are replaced, status goes to Add, buttons switch,
        /// header and grid are cleared and a new number is fetched. Sub_OperStatus runs before
        /// Sub_ClearBill, and Sub_ClearBill in turn rebuilds the grid through initGrid.
        /// </summary>
        void Sub_AddBill()
        {
            ClsCNK3 oHelper = new ClsCNK3();
            BillNew = new DAL.ClsXs_SeOrderBill_K3();
            BillOld = new DAL.ClsXs_SeOrderBill_K3();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // The numbering procedure returns a table whose first cell of the first row is the new
            // bill number; it is trimmed and put in an editable, focused number box so the user
            // can change it.
            DataSet ds = oHelper.RunProcReturn("exec HX_GetICBillNo 1," + ModName.ToString(), "t_billcodeby");
            txtHBillNo.Text = ds.Tables[0].Rows[0][0].ToString().Trim();
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion
        #region "单据在不同状态时的操作状态维护"
        /// <summary>
        /// Single place that maps the form state to toolbar buttons, the status image and the
        /// editability of header and grid. In View the state comes from the audit label texts; Add
        /// and Edit set the same values.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.View:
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
                    // Unchecked bill: it can be checked, edited and deleted, and no status image
                    // is shown.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim()!="")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath+"/Pic/Checked.jpg");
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
                    // Runs after the check and close branches so a voided bill overrides their
                    // choices: every edit and status action is disabled except restoring to
                    // normal, and the voided image replaces any checked or closed image.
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
                    
                    // In View both the header and the grid are locked; grdStatus false also makes
                    // the grid key and cell-leave handlers return early.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.Add:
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
                case Pub_Class.ClsPub.Enum_BillStatus.Edit:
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


        #endregion
        #region "单据显示"
        /// <summary>
        /// Loads BillOld from the database by its HInterID and copies it into the form: header IDs
        /// are turned into display names, audit labels are filled by a shared helper, and each
        /// detail line is written into a grid row. It ends by realigning the totals row and
        /// refreshing the buttons, so every caller gets a consistent screen.
        /// </summary>
        public void Sub_ShowBill()
        {
            // Two employee lookups are created because the salesman and the manager are both
            // employees and are looked up one after the other.
            ClsK3_Employee_View oEmp = new ClsK3_Employee_View();
            ClsK3_Employee_View oEmp1 = new ClsK3_Employee_View();
            ClsK3_Department_View oDept = new ClsK3_Department_View();
            ClsK3_Currency_View oCur = new ClsK3_Currency_View();
            ClsK3_Customer_View oCus = new ClsK3_Customer_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing first rebuilds the grid, so rows of the previously shown bill never remain
            // below the new lines.
            Sub_ClearBill();

            // Each lookup stores the ID in Tag and the name in Text. When a lookup fails only the
            // Text is blanked, and the TextChanged handler then sets the Tag to "0", so the save
            // check sees the field as not chosen. For the department the Tag is set before the
            // Text, so a blank name would also reset the Tag to "0".
            if (oDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString().Trim();
                txtHDeptID.Text = oDept.omodel.HName;
            }
            else
            {
                txtHDeptID.Text = "";
            }
            if (oCur.GetInfoByID(BillOld.omodel.HCurID))
            {
                txtHCurID.Text = oCur.omodel.HName;
                txtHCurID.Tag = oCur.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHCurID.Text = "";
            }
            if (oCus.GetInfoByID(BillOld.omodel.HCusID))
            {
                txtHCusID.Text = oCus.omodel.HName;
                txtHCusID.Tag = oCus.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHCusID.Text = "";
            }
            if (oEmp.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oEmp.omodel.HName;
                txtHEmpID.Tag = oEmp.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHEmpID.Text = "";
            }
            if (oEmp1.GetInfoByID(BillOld.omodel.HMangerID))
            {
                txtHMangerID.Text = oEmp1.omodel.HName;
                txtHMangerID.Tag = oEmp1.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHMangerID.Text = "";
            }

            dtpHDate.Value = BillOld.omodel.HDate;
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHAddress.Text = BillOld.omodel.HAddress;
            txtHExRate.Text = BillOld.omodel.HExRate.ToString();

            // Audit labels (maker, checker, closer, updater, voider and their dates) are filled by
            // the shared helper from the bill model; Sub_OperStatus at the end depends on these
            // texts.
            Xt_BaseBillFun.Sub_ShowSign(this, BillOld.omodel);

            ClsK3_Material_View oMaterView = new ClsK3_Material_View();
            ClsK3_Unit_View oUnitView = new ClsK3_Unit_View();

            int i = 0;
            foreach (Model.ClsXs_SeOrderBillSub_K3 oSub in BillOld.DetailColl)
            {

                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                // Every loaded line is marked with "*" in the hidden tag column.
                grdMain.Rows[i].Cells[HTagCol].Value = "*";


                grdMain.Rows[i].Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                if (oMaterView.GetInfoByID(oSub.HMaterID))
                {
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = oMaterView.omodel.HNumber;
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = oMaterView.omodel.HName;
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = oMaterView.omodel.HModel;

                }
                else
                {
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = "";
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = "";
                }
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                if (oUnitView.GetInfoByID(oSub.HUnitID))
                {
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = oUnitView.omodel.HNumber;
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = oUnitView.omodel.HName;
                }
                else
                {
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = "";
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = "";
                }
                grdMain.Rows[i].Cells[HRemarkCol].Value = oSub.HRemark.Trim();



                grdMain.Rows[i].Cells[HPriceCol].Value = oSub.HPrice.ToString();
                grdMain.Rows[i].Cells[HTaxPriceCol].Value = oSub.HTaxPrice.ToString();
                grdMain.Rows[i].Cells[HQtyCol].Value = oSub.HQty.ToString();
                grdMain.Rows[i].Cells[HTaxRateCol].Value = oSub.HTaxRate.ToString();
                grdMain.Rows[i].Cells[HTaxMoneyCol].Value = oSub.HTaxMoney.ToString();
                grdMain.Rows[i].Cells[HMoneyCol].Value = oSub.HMoney.ToString();
                grdMain.Rows[i].Cells[HlineTotalCol].Value = oSub.HlineTotal.ToString();
                // Delivery dates are written as short date strings; Sub_SaveBill parses them back
                // and rejects dates not after 1990-01-01.
                grdMain.Rows[i].Cells[HDateCol].Value=oSub.HDate.ToShortDateString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo.Trim();
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType.Trim();
                i++;
            }
            // The totals row is realigned only after all lines are written, so it matches the
            // final row and column layout.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
            Sub_OperStatus();
        }
        #endregion
        #region "保存单据"
        /// <summary>
        /// Checks the header before any data is sent: department, currency, customer and salesman
        /// must have a non-zero ID in their Tag, the bill number must not already exist (the check
        /// is given the status and BillOld's HInterID), and at least one grid row must have a
        /// material. The first failure shows a message and stops; the manager and settlement fields
        /// are not required.
        /// </summary>
        bool Sub_AllowSave()
        {
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                MessageBox.Show("货币没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHCusID.Tag) == 0)
            {
                MessageBox.Show("客户没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("业务员没有选择！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            bool Tag = false;
            // Stops at the first row that the shared helper does not count as empty when judged by
            // the material ID column.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    Tag = true;
                    break;
                }
            }
            if (Tag == false)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a fresh BillNew from the controls and inserts it in Add or modifies it in Edit.
        /// Only rows with a non-zero material ID become detail lines, and a line with quantity at
        /// or below zero or a delivery date not after 1990-01-01 aborts the whole save with a
        /// message.
        /// </summary>
        bool Sub_SaveBill()
        {
            Model.ClsXs_SeOrderBillSub_K3 oSub = new Model.ClsXs_SeOrderBillSub_K3();
            BillNew = new ClsXs_SeOrderBill_K3();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // In Edit the existing key is carried over so ModifyBill updates the same bill; in Add
            // it is left for AddBill to fill.
            if (BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HSSID = ClsPub.isLong(txtHSSID.Tag);
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);

            BillNew.omodel.HAddress = txtHAddress.Text.Trim();
            BillNew.omodel.HExplanation = txtHExplanation.Text.Trim();
            BillNew.omodel.HExRate = ClsPub.isDoule(txtHExRate.Text.ToString());

            BillNew.DetailColl = new List<ClsXs_SeOrderBillSub_K3>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    oSub = new ClsXs_SeOrderBillSub_K3();
                    // The entry number comes from the grid row index, so empty rows in between
                    // leave gaps: lines in rows 0 and 2 are saved as entries 1 and 3.
                    oSub.HEntryID = i + 1;
                    oSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oSub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    oSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    if (oSub.HQty <= 0)
                    {
                        MessageBox.Show("第"+i.ToString()+"行，数量不能为0或者小于0");
                        return false;
                    }
                    // Amount, tax and line total are read from the grid as they stand; they are
                    // the values RowCount computed when the row's cells were last edited.
                    oSub.HTaxRate = ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxRateCol].Value);
                    oSub.HTaxMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                    oSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    oSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    oSub.HTaxPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxPriceCol].Value);
                    oSub.HlineTotal = ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                    oSub.HDate = ClsPub.isDate(grdMain.Rows[i].Cells[HDateCol].Value);
                    if (oSub.HDate <= Convert.ToDateTime("1990-01-01"))
                    {
                        MessageBox.Show("第" + i.ToString() + "行，交货日期有异常！");
                        return false;
                    }
                    oSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    BillNew.DetailColl.Add(oSub);
                }
            }
            bool tRe;
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)//新增
            {

                tRe = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {

                tRe = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            // After an insert, BillOld takes BillNew's HInterID and the bill is reloaded and shown
            // in View; after a modify the status switches to View and the values typed stay on
            // screen without a reload.
            if (tRe)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.View;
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
        #region "单据列表初始化"
        /// <summary>
        /// Rebuilds the grid layout: 33 columns matching the column constants, shared first-stage
        /// setup under this form's Name, Chinese header texts, hidden ID and unused columns, then
        /// the shared final setup with the column lists below. Called from Sub_ClearBill, so every
        /// clear or show resets the columns.
        /// </summary>
        void initGrid()

        {
            grdMain.ColumnCount = 33; //按照列常量的个数进行加列

            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            grdMain.Columns[Xs_SeOrderBill_K3.HSnoCol].HeaderText = "序号";
            grdMain.Columns[Xs_SeOrderBill_K3.HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[Xs_SeOrderBill_K3.HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[Xs_SeOrderBill_K3.HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[Xs_SeOrderBill_K3.HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[Xs_SeOrderBill_K3.HCusBomIDCol].HeaderText = "BOMID";
            grdMain.Columns[Xs_SeOrderBill_K3.HCusBomCol].HeaderText = "BOM编号";
            grdMain.Columns[Xs_SeOrderBill_K3.HBatchNoCol].HeaderText = "批号";
            grdMain.Columns[Xs_SeOrderBill_K3.HPropertyIDCol].HeaderText = "辅助属性ID";
            grdMain.Columns[Xs_SeOrderBill_K3.HPropertyNumberCol].HeaderText = "辅助属性代码";
            grdMain.Columns[Xs_SeOrderBill_K3.HPropertyNameCol].HeaderText = "辅助属性名称";
            grdMain.Columns[Xs_SeOrderBill_K3.HMoneyCol].HeaderText = "原币金额";
            grdMain.Columns[Xs_SeOrderBill_K3.HlineTotalCol].HeaderText = "价税合计";
            grdMain.Columns[Xs_SeOrderBill_K3.HDateCol].HeaderText = "交货日期";
            grdMain.Columns[Xs_SeOrderBill_K3.HPriceCol].HeaderText = "原币单价";
            grdMain.Columns[Xs_SeOrderBill_K3.HTaxPriceCol].HeaderText = "含税单价";
            grdMain.Columns[Xs_SeOrderBill_K3.HQtyCol].HeaderText = "数量";
            grdMain.Columns[Xs_SeOrderBill_K3.HUnitIDCol].HeaderText = "计量单位ID";
            grdMain.Columns[Xs_SeOrderBill_K3.HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[Xs_SeOrderBill_K3.HUnitNameCol].HeaderText = "计量单位";
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitIDCol].HeaderText = "辅助计量单位ID";
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitNumberCol].HeaderText = "辅助计量单位代码";
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitNameCol].HeaderText = "辅助计量单位";
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitRateCol].HeaderText = "换算率";
            grdMain.Columns[Xs_SeOrderBill_K3.HTaxRateCol].HeaderText = "税率";
            grdMain.Columns[Xs_SeOrderBill_K3.HTaxMoneyCol].HeaderText = "税额";
            grdMain.Columns[Xs_SeOrderBill_K3.HRemarkCol].HeaderText = "备注";
            grdMain.Columns[Xs_SeOrderBill_K3.HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[Xs_SeOrderBill_K3.HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[Xs_SeOrderBill_K3.HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[Xs_SeOrderBill_K3.HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[Xs_SeOrderBill_K3.HRelationQtyCol].HeaderText = "关联数量";
            // The tag column and the ID columns stay hidden; the user sees the numbers and names
            // and the IDs are filled by the lookups.
            grdMain.Columns[Xs_SeOrderBill_K3.HTagCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HMaterIDCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HUnitIDCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HBatchNoCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitIDCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitNumberCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitNameCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HSecUnitRateCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HPropertyIDCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HPropertyNumberCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HPropertyNameCol].Visible = false;

            grdMain.Columns[Xs_SeOrderBill_K3.HCusBomIDCol].Visible = false;
            grdMain.Columns[Xs_SeOrderBill_K3.HCusBomCol].Visible = false;
            

            //设置单元格可否编辑及锁定列
            string mNoEditCol = HMaterNumberCol.ToString() + "," +
                        HUnitNumberCol.ToString() + "," +
                        HPropertyNumberCol.ToString() + "," +
                        HSecUnitNumberCol.ToString() + "," +
                        HSecUnitRateCol.ToString() + "," +
                        HCusBomCol.ToString() + "," +
                        HMoneyCol.ToString() + "," +
                        HPriceCol.ToString() + "," +
                        HBatchNoCol.ToString() + "," +
                        HQtyCol.ToString() + "," +
                        HTaxRateCol.ToString() + "," +
                        HDateCol.ToString() + "," +
                        HRemarkCol.ToString();

            // Both lists are comma-separated column indices handed to the shared helper; with the
            // constants above the first is "3,13,10,16,18,8,22,20,6,19,23,26,27" and this one is
            // "22,20,19,23".
            string mSumCol = HMoneyCol.ToString() + "," +
                    HPriceCol.ToString() + "," +
                    HQtyCol.ToString() + "," +
                    HTaxRateCol.ToString();

            Xt_BaseBillFun.initGridLast(mNoEditCol, mSumCol, oSumGrid);

        }

        /// <summary>
        /// Recomputes a row's amounts from price, quantity and tax rate when called with tag 0; any
        /// other tag does nothing. With price 10, quantity 3 and tax rate 17: amount 30, tax 30 x
        /// 17 / 100 = 5.1, tax-included price 10 x 1.17 = 11.7, line total 30 + 5.1 = 35.1.
        /// </summary>
        void RowCount(int sRow,int sTag)
        {
            if (sTag == 0)//原币单价、数量变化时候对原币金额进行处理
            {
                double m_Price = 0;
                m_Price = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = m_Price.ToString();

                //税额
                double m_TaxMoney = 0;
                // The tax rate is a percentage, hence the division by 100; the tax is taken from
                // the amount just written into the row, so the amount must be set first.
                m_TaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = m_TaxMoney.ToString();
                //含税成本
                double m_TaxPrice = 0;
                // The tax-included price is derived from the unit price, not from the amount, so
                // it does not depend on quantity.
                m_TaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * (1 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100);
                grdMain.Rows[sRow].Cells[HTaxPriceCol].Value = m_TaxPrice.ToString();
                //价税合计
                double m_TaxTotal = 0;
                // Line total adds the two cells written above, so this step must come last.
                m_TaxTotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = m_TaxTotal.ToString();
            }
        }
        
        #endregion
        #region "单据明细列表单元格检查"
        /// <summary>
        /// Refuses the material number column and the unit ID column; for any other column it marks
        /// the row with "*", clears the helper's edit flag and accepts.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;

            if (Col == HMaterNumberCol)
            {
                return false;
            }
            else if (Col == HUnitIDCol)
            {
                return false;
            }
            else
            {
                grdMain.Rows[Row].Cells[HTagCol].Value = "*";
                oSumGrid.EditStatus = false;
            }
            return true;
        }
        /// <summary>
        /// A row counts as empty or not by its material ID column, as decided by the shared helper.
        /// </summary>
        bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, Xs_SeOrderBill_K3.HMaterIDCol, grdMain);
        }

        bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int j = 0;
            for (j = 0; j < grdMain.ColumnCount; j++)
            {
                oCell.Row = Row;
                oCell.Col = j;

            }
            return true;
        }

        /// <summary>
        /// Handles keys pressed in a grid cell editor while the grid is editable; key code 118
        /// opens a picker for the material number or unit number column and writes the choice into
        /// the row. The helper's EditStatus is set before any key is examined.
        /// </summary>
        void Sub_GridKey(int sKeyCode,int sRow,int sCol,DataGridViewTextBoxEditingControl oEdit)
        {

            ClsK3_Material_View oView = new ClsK3_Material_View();
            ClsK3_Unit_View oViewUnit = new ClsK3_Unit_View();
            if (!grdStatus)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118:
                    switch (sCol)
                    {
                        case HMaterNumberCol://物料代码
                            // An empty WherePart means the picker lists without a filter.
                            oView.WherePart = "";
                            if (oView.RefreshView())
                            {
                                // A chosen material fills its ID, number, name, model and unit,
                                // and sets quantity 1, tax rate 17 and today's delivery date, so
                                // RowCount can price the row once a price is entered.
                                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oView.omodel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oView.omodel.HNumber;
                                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oView.omodel.HName;
                                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oView.omodel.HModel;
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oView.omodel.HUnitID.ToString();
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oView.omodel.HUnitNumber;
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oView.omodel.HUnitName;
                                grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                                grdMain.Rows[sRow].Cells[HTaxRateCol].Value = 17;
                                grdMain.Rows[sRow].Cells[HDateCol].Value = DateTime.Today.ToShortDateString();
                                // The editor text is also set because the cell takes the editor's
                                // text when editing ends; otherwise the typed text would overwrite
                                // the picked number.
                                oEdit.Text = oView.omodel.HNumber;
                            }
                            else
                            {
                                // When the picker is cancelled the material and unit are blanked
                                // and the IDs set to 0, so Sub_SaveBill skips the row and
                                // Sub_AllowSave does not count it.
                                grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                grdMain.Rows[sRow].Cells[HMaterModelCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                oEdit.Text = "";
                            }
                            break;
                        case HUnitNumberCol://计量单位代码
                            oViewUnit.WherePart = "";
                            if (oViewUnit.RefreshView())
                            {
                                // Picking a unit replaces only the unit ID, number and name; the
                                // material and amounts are left as they are.
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oViewUnit.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oViewUnit.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oViewUnit.oModel.HName;
                                oEdit.Text = oViewUnit.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                oEdit.Text = "";
                            }
                            break;
                    }
                    break;

            }
        }
        #endregion
        #region "表体数据变化事件处理"
        
        /// <summary>
        /// Editing of a cell is cancelled when the shared helper returns true for the grid state,
        /// totals helper and column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// After each cell edit the totals row is realigned and the row's amounts recomputed, then
        /// the KeyDown handler is detached. The grid reuses its editing control, so without
        /// detaching, each new edit would add another handler and one key press would run
        /// Sub_GridKey several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
            RowCount(e.RowIndex,0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// In View it returns at once; while editing it keeps the totals row aligned as the user
        /// moves between cells.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {

            }
            
        }

        /// <summary>
        /// Column width, row header width and scroll changes all move the totals row so its cells
        /// stay under the matching grdMain columns.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
        }
        #endregion
        #region 表体快捷键 选择
        /// <summary>
        /// The text editor of the cell being edited; set when editing starts and cleared in
        /// CellEndEdit, so it is only non-null during an edit.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Only text box editors are hooked, and only when a cell is current, because Sub_GridKey
        /// works on text cells and needs the current row and column.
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
        /// Passes the raw key value with the current row and column; CurrentRow and CurrentCell are
        /// set here because KeyDown only comes from an active editor.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        #endregion

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
        }

        /// <summary>
        /// Besides realigning the totals row, scrolling asks the helper to redisplay the current
        /// row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
            oSumGrid.DisplayCurRow();
        }

        #region "单据打印与预览"
        /// <summary>
        /// Opens the template chooser for this bill type; only an OK result loads the chosen
        /// template and shows a preview, a cancel does nothing.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = this.ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void ReportBeforePostRecord()
        {
        }
        /// <summary>
        /// Record data for the report comes from grdMain through the hidden grdPrint grid; the 2 is
        /// passed to the shared fill helper as it stands.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }

        /// <summary>
        /// A new report object is made each time, so handlers are attached once per object; the
        /// template path is the application path joined with the name returned by the chooser.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
        #region 表头单据的操作
        #region 客户
        /// <summary>
        /// Customer picker: on a pick the name goes to Text and the ID to Tag; on cancel the Text
        /// is blanked, and TextChanged then resets the Tag to "0". The header pickers for currency,
        /// department, salesman and manager below follow the same pattern.
        /// </summary>
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsK3_Customer_View oView = new ClsK3_Customer_View();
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
        /// A blank customer text always means no customer: the Tag goes back to "0", which
        /// Sub_AllowSave rejects.
        /// </summary>
        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            {
                txtHCusID.Tag = "0";
            }
        }
        #endregion
        #region 汇率与货币
        /// <summary>
        /// Choosing or cancelling a currency always clears the exchange rate, so a rate typed for a
        /// former currency is not kept.
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            ClsK3_Currency_View oView = new ClsK3_Currency_View();
            if (oView.RefreshView())
            {
                txtHCurID.Text = oView.oModel.HName;
                txtHCurID.Tag = oView.oModel.HItemID.ToString();
                txtHExRate.Text = "";
            }
            else
            {
                txtHCurID.Text = "";
                txtHExRate.Text = "";
            }
        }

        /// <summary>
        /// Blanking the currency text also clears the exchange rate and resets the Tag to "0".
        /// </summary>
        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCurID.Text.Trim() == "")
            {
                txtHCurID.Tag = "0";
                txtHExRate.Text = "";
            }
        }
        #endregion
        #region 部门
        /// <summary>
        /// Department picker; Sub_AllowSave requires its Tag to be non-zero.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsK3_Department_View oView = new ClsK3_Department_View();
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
        #endregion
        #region 业务员
        /// <summary>
        /// Salesman picker; required at save like the department.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsK3_Employee_View oView = new ClsK3_Employee_View();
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
        #endregion
        #region 主管
        /// <summary>
        /// Manager picker; its Tag is saved but not required, so "0" is allowed.
        /// </summary>
        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            ClsK3_Employee_View oView = new ClsK3_Employee_View();
            if (oView.RefreshView())
            {
                txtHMangerID.Text = oView.oModel.HName;
                txtHMangerID.Tag = oView.oModel.HItemID.ToString();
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
        #endregion

        #endregion
        #region 结算方式
        /// <summary>
        /// Wired to the settlement button, but nothing is picked: txtHSSID's Tag stays "0" unless
        /// set elsewhere, and Sub_SaveBill saves whatever it holds.
        /// </summary>
        private void cmdHSSID_Click(object sender, EventArgs e)
        {
        }
        #endregion




    }
}
