/*
 * Runs a Windows Forms screen for sales invoices (captioned 销售发票). The header is a set of lookup
 * text boxes whose Tag holds the chosen id, and the grid grdMain has 32 columns addressed by the
 * H...Col constants. BillStatus (Browse, Add or Edit) decides through Sub_OperStatus which
 * controls are enabled. Navigation, status actions and saving all reload BillOld and redraw the
 * form through Sub_ShowBill. Sub_SaveBill reads the header and grid into a fresh BillNew, and
 * FillSelectData can pull rows from sales outbound documents. Red bills are stored with negated
 * quantities and amounts but shown as positive numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using Model;
using DBUtility;
using Pub_Class;
using grproLib;
using BLL;

namespace SelM
{
    public partial class Xs_InvoiceBill : Form
    {
        /// <summary>
        /// Set to true by Sub_SaveBill, by the status actions and by Sub_DeleteBill. Nothing in
        /// this class sets it back to false, so a caller can read it after the form closes to learn
        /// whether data may have changed.
        /// </summary>
        public bool BillChange;


        #region 销售发单
        /// <summary>
        /// The bill being saved. Sub_SaveBill replaces it with a fresh object and fills it from the
        /// form on every save. Between saves only its BillType is used, for generating bill
        /// numbers.
        /// </summary>
        public DAL.ClsXs_InvoiceBill BillNew = new DAL.ClsXs_InvoiceBill();
        /// <summary>
        /// The bill currently on screen. Its omodel.HInterID is the key that Sub_ShowBill, the
        /// navigation methods and every status action use to reload the record or act on it.
        /// </summary>
        public DAL.ClsXs_InvoiceBill BillOld = new DAL.ClsXs_InvoiceBill();
        /// <summary>
        /// Holds Browse, Add or Edit (Sub_SaveBill also tests Sub_Copy). Sub_OperStatus turns it
        /// into enabled controls, and Sub_SaveBill uses it to choose between AddBill and
        /// ModifyBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;

        // 表格列
        public const short HTagCol = 0;
        /// <summary>
        /// The constants run from 0 to 31 without gaps and index grdMain.Columns directly. initGrid
        /// sets ColumnCount to 32, so a new column needs a new constant, a larger count there and
        /// matching lines in initGrid, Sub_SaveBill and Sub_WriteBill. Because they are const they
        /// can serve as case labels in Sub_GridKey.
        /// </summary>
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HUnitIDCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        /// <summary>
        /// RowCount ties HQtyCol, HPriceCol and HMoneyCol together (money = price × quantity). The
        /// tax and line-total columns are read and written but never computed in this form.
        /// </summary>
        public const short HQtyCol = 9;
        public const short HPriceCol = 10;
        public const short HMoneyCol = 11;
        public const short HTaxRateCol = 12;
        public const short HTaxMoneyCol = 13;
        public const short HlineTotalCol = 14;
        /// <summary>
        /// The columns from here through HSourceBillTypeCol carry ids and numbers of related
        /// documents. FillSelectData fills the source and sales-order ones from the outbound view,
        /// and Sub_SaveBill copies all of them to the detail record unchanged.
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
        /// <summary>
        /// The row-closing columns are only carried through: Sub_WriteBill shows them and
        /// Sub_SaveBill saves them back, but nothing in the form sets them.
        /// </summary>
        public const short HCloseManCol = 28;
        public const short HEntryCloseDateCol = 29;
        public const short HCloseTypeCol = 30;
        /// <summary>
        /// Hidden column; Sub_WriteBill puts the stored HEntryID here, while Sub_SaveBill numbers
        /// entries from the row position instead.
        /// </summary>
        public const short HEntryIDCol = 31;
        
        /// <summary>
        /// Set only by Sub_OperStatus, and true in Add and Edit. Sub_GridKey, grdMain_CellLeave and
        /// the AllowEdit call in grdMain_CellBeginEdit read it.
        /// </summary>
        public bool grdStatus; //false: 不能编辑；true: 可以编辑 
        #endregion

        #region 公共变量

        /// <summary>
        /// Passed as sBillName to the template dialog in the print handlers. ModCaption becomes the
        /// window title, the caption label and sBillModel.
        /// </summary>
        public const string ModName = "1404";
        public const string ModCaption = "销售发票";
        /// <summary>
        /// Permission keys passed to ClsPub.Security_Log. Edit guards editing; Check guards
        /// checking and unchecking; Close guards closing and reopening; Delete guards deleting,
        /// voiding and undoing a void; Money and Qty decide column visibility in initGrid.
        /// </summary>
        public const string ModRightName = "Xs_InvoiceBill";
        public const string ModRightNameEdit = "Xs_InvoiceBill_Edit";
        public const string ModRightNameCheck = "Xs_InvoiceBill_Check";
        public const string ModRightNameClose = "Xs_InvoiceBill_Close";
        public const string ModRightNameDelete = "Xs_InvoiceBill_Delete";
        public const string ModRightNameMoney = "Xs_InvoiceBill_Money";
        public const string ModRightNameQty = "Xs_InvoiceBill_Qty";

        /// <summary>
        /// The text editor the grid is showing right now. grdMain_EditingControlShowing attaches
        /// KeyDown to it and grdMain_CellEndEdit detaches and clears it, so at most one
        /// subscription exists at a time.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Rebuilt by Sub_SetReport on each preview or print. Its event handlers read the form's
        /// controls at the moment the report runs.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// Helper that binds grdMain to the totals grid grdSum (wired in Xs_InvoiceBill_Load). Most
        /// grid events call SetSumGrid on it, and its Changelock and EditStatus flags are switched
        /// around bulk fills and key handling.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        #endregion

        public Xs_InvoiceBill()
        {
            InitializeComponent();
        }

        #region 清空单据

        /// <summary>
        /// Resets the header through Xt_BaseBillFun.Sub_ClearBill on gbUp and restores the sign
        /// fields with the current user as maker. It then rebuilds the grid. Sub_ShowBill calls it
        /// before writing a loaded bill, so anything it leaves behind would show through.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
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

            // initGrid reads redblue.Checked to pick the grid style, so callers must set the
            // red/blue flag before clearing.
            initGrid();
        }
        #endregion

        #region 编辑单据、删除单据

        /// <summary>
        /// Reloads the bill from the database before allowing an edit, so the checks see the stored
        /// state rather than what is on screen. The load must succeed, HChecker must be empty,
        /// HBillStatus must be 1 or less, and Xt_BaseBillFun.Fun_AllowEditBill must agree.
        /// </summary>
        private void Sub_EditBill()
        {
            // If Security_Log returns false, the method exits without a message of its own.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;
            string sErr="";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
            }
            else if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
            }
            else if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld,ref sErr))
            {
                MessageBox.Show(sErr+ "，不允许修改", "提示");
            }
            else
            {
                // Only the status changes to Edit; the loaded data stays. The bill number is
                // locked because Sub_SaveBill updates the record through BillOld's HInterID.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Edit;
                Sub_OperStatus();
                txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
                txtHBillNo.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the same reload-and-check chain as Sub_EditBill, using the delete right and
        /// Fun_AllowDeleteBill, then asks for confirmation before calling DeleteBill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string sErr="";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
            }
            else if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
            }
            else if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许删除", "提示");
            }
            else
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // On failure the bill stays loaded and the reason reported in
                    // ClsPub.sExeReturnInfo is shown.
                    if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        BillChange = true;
                        MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        MessageBox.Show("删除成功", "提示");
                        // After a successful delete, BillOld is replaced and the form moves to the
                        // next bill, using the deleted bill's number that is still in txtHBillNo.
                        // An HInterID of 0 is taken to mean nothing was found, so it then tries
                        // the previous bill and finally clears the form.
                        BillOld = new DAL.ClsXs_InvoiceBill();
                        Sub_Next();
                        if (BillOld.omodel.HInterID == 0L)
                        {
                            Sub_Prev();
                        }
                        if (BillOld.omodel.HInterID == 0L)
                        {
                            Sub_ClearBill();
                        }
                        // Browse is set after the navigation so the loaded or cleared form ends up
                        // with browse-mode controls.
                        BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse;
                        Sub_OperStatus();
                    }
                }
            }
        }

        #endregion

        #region 网格增行、删行、默认列宽、保存列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores grdMain's current column layout under the form's Name. mrlk_Click applies the
            // default layout under the same key, and the layout is also stored on closing.
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Rows are added and removed through oSumGrid so the totals grid stays tied to
            // grdMain.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }
        #endregion

        #region 放弃单据
        /// <summary>
        /// Acts only while adding or editing. On OK the unsaved entries are dropped by loading the
        /// first bill, or by starting another new bill when Sub_First finds none.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Add || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 窗体--绘制表头，控制值
        /// <summary>
        /// Draws a 1-pixel gray underline below each sign text box on panel2. Left and Top are
        /// relative to a control's parent, so the lines sit under the boxes only while panel2 is
        /// that parent.
        /// </summary>
        private void Xs_InvoiceBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = panel2.CreateGraphics();
            Pen pen = new Pen(Color.Gray);
            pen.Width = 1f;
            graphics.DrawLine(pen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            graphics.DrawLine(pen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            graphics.DrawLine(pen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            graphics.DrawLine(pen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            graphics.DrawLine(pen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            graphics.DrawLine(pen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            graphics.DrawLine(pen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            graphics.DrawLine(pen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            graphics.DrawLine(pen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            graphics.DrawLine(pen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }

        private void Sub_ControlLocation()
        {
            
        }
        #endregion

        #region 窗体--加载初始化
        /// <summary>
        /// Binds the totals helper to grdMain and grdSum, with HSnoCol as the row-number column. No
        /// bill is loaded here.
        /// </summary>
        private void Xs_InvoiceBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            Text = ModCaption;
            lblCaption.Text = ModCaption;//    标题
        }

        #endregion

        #region 导航
        /// <summary>
        /// Browse is set first so that Sub_OperStatus, called inside Sub_ShowBill, shows browse
        /// controls. A fresh BillOld is loaded with the first bill; when there is none, the form
        /// switches to adding a new bill.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse;
            BillOld = new DAL.ClsXs_InvoiceBill();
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
        /// Moves relative to the bill number in txtHBillNo and reuses the current BillOld. When
        /// GetPrevousBill fails the form is not redrawn, but BillStatus is already Browse.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Counterpart of Sub_Prev using GetNextBill. Sub_DeleteBill calls it and then inspects
        /// HInterID to decide whether to fall back.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo,txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, no new bill is started when GetLastBill finds nothing; the screen
        /// stays as it was.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse;
            BillOld = new DAL.ClsXs_InvoiceBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 审核、反审核、关闭、恢复、作废、撤销作废
        /// <summary>
        /// The six status actions share one pattern. Security_Log checks permission, the matching
        /// Fun_Allow* checks the rules and fills sErr, then the DAL call runs by HInterID. On
        /// success BillChange is set and Sub_ShowBill reloads, which also refreshes the sign
        /// fields, the stamp image and the controls.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld,ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许审核", "提示");
                }
                else if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Unchecking requires the same right as checking (ModRightNameCheck).
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许反审核", "提示");
                }
                else if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Closing and reopening (Sub_Cancel) both require ModRightNameClose.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许关闭", "提示");
                }
                else if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose.
        /// </summary>
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许恢复", "提示");
                }
                else if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Voiding and undoing a void are guarded by the delete right rather than a right of their
        /// own.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许作废", "提示");
                }
                else if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Undoes a void through AbandonCancelltion and reloads the bill on success.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                string sErr = "";
                if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErr))
                {
                    MessageBox.Show(sErr + "，不允许恢复正常", "提示");
                }
                else if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion

        #region 工具栏各功能
        /// <summary>
        /// Resets the source-type choices to 销售出库单 and 手工录入 and selects the first. It unchecks
        /// redblue before Sub_AddBill, because initGrid inside it picks the grid style from that
        /// flag.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            cmbSourceBillType.Items.Clear();
            cmbSourceBillType.Items.Add("销售出库单");
            cmbSourceBillType.Items.Add("手工录入");
            this.cmbSourceBillType.SelectedIndex = 0;
            redblue.Checked = false;
            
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
        /// Each navigation handler leaves the form in Browse status, whether or not a bill was
        /// found.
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
            // Closing raises Xs_InvoiceBill_FormClosing, which stores the grid layout.
            Close();
        }
        #endregion

        #region 复制

        /// <summary>
        /// Enables or locks the whole header group gbUp and recolors grdMain. Grid editing itself
        /// is governed separately by grdStatus.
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
        /// <summary>
        /// Turns the bill on screen into a new unsaved one. Header and rows stay, the status
        /// becomes Add, a fresh number is generated and the sign fields are reset with the current
        /// user as maker. BillOld still refers to the source bill, and its HInterID is what
        /// Sub_AllowSave passes to IsExistBillNo. Add status makes Sub_SaveBill call AddBill, so a
        /// new record is created.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Add;
            Sub_OperStatus();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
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
        #endregion

        #region timer定时器
        /// <summary>
        /// Disables itself first so it runs only once. In Browse it shows the bill whose HInterID
        /// is already in BillOld. In any other status it starts a new bill and refreshes the totals
        /// grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        #endregion

        #region 窗体关闭
        private void Xs_InvoiceBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets BillStatus to Add and stores the column layout under the form's Name, the same
            // key bclk_Click uses.
            BillStatus = ClsPub.Enum_BillStatus.Sub_Add;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        #endregion

        #region 新增单据
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so BillOld no longer refers to the previously shown
            // record.
            BillNew = new DAL.ClsXs_InvoiceBill();
            BillOld = new DAL.ClsXs_InvoiceBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // The number is generated after Sub_ClearBill, so the clear cannot wipe it.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion

        #region 显示状态

        /// <summary>
        /// Maps BillStatus to enabled controls. In Browse the state comes from the sign text boxes
        /// rather than the model, so those boxes must already be filled. An empty checker means
        /// unchecked. A checker without a close man shows Checked.jpg; otherwise Closed.jpg is
        /// shown. A delete man then overrides everything with Deleted.jpg. Add and Edit enable the
        /// same set, and any other status changes nothing.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse:
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    AddRow.Enabled = false;
                    DelRow.Enabled=false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    redblue.Enabled = false;

                    // This is the unchecked case; the stamp image is removed.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;

                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        // Checked but not closed. The images load from ClsPub.AppPath/Pic, and
                        // Image.FromFile throws FileNotFoundException when a picture is missing.
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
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
                            
                                // Reached when both the checker and the close man are set.
                                sh.Enabled = false;
                                qsh.Enabled = false;
                                xg.Enabled = false;
                            sc.Enabled = false;

                            pic1.Visible = true;
                                pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                            
                        }
                    }

                    // Runs after the checked/closed branch so that a deleted bill's stamp and
                    // locks win over it.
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

                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // Browse locks the header and marks the grid read-only through grdStatus.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and Edit set identical states.
                case Pub_Class.ClsPub.Enum_BillStatus.Sub_Add:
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
                case Pub_Class.ClsPub.Enum_BillStatus.Sub_Edit:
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
        }
        #endregion

        #region 保存单据

        /// <summary>
        /// Validation runs in this order and stops at the first failure with its own message:
        /// settlement style, customer, currency, salesman, duplicate bill number, then at least one
        /// non-empty row. Each lookup is judged by its Tag, which the TextChanged handlers reset to
        /// "0" whenever the box is emptied.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (ClsPub.isLong(txtHSSID.Tag) == 0L)
            {
                MessageBox.Show("结算方式没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHCusID.Tag) == 0L)
            {
                MessageBox.Show("客户没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHCurID.Tag) == 0L)
            {
                MessageBox.Show("币别没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHEmpID.Tag) == 0L)
            {
                MessageBox.Show("业务员没有选择！", "提示");
                return false;
            }

            // IsExistBillNo receives the current status and BillOld's HInterID as well as the
            // trimmed number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // A row counts as filled when IsNullRow, which looks only at HMaterIDCol, reports it
            // as not empty. Rows without a material are ignored here and skipped again when
            // saving.
            bool v_b = false;
            for (int v_i = 0; v_i < grdMain.RowCount; v_i++)
            {
                if (!IsNullRow(v_i))
                {
                    v_b = true;
                    break;
                }
            }
            if (v_b == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        #region 功能函数
        /// <summary>
        /// Builds a fresh BillNew from the header and grid and stores it with AddBill in Add
        /// status, or with ModifyBill otherwise. Grid quantities must be positive. For red bills,
        /// quantity, money, tax and line total are negated on the way out, while price and tax rate
        /// keep their sign.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsXs_InvoiceBillSub sub;
            BillNew = new DAL.ClsXs_InvoiceBill();
            lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // Edit reuses the stored HInterID so ModifyBill updates that record. In Add the id
            // stays as the new object has it.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Copy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            string sErr = "";
            int sYear = 0;
            int sPeriod = 0;
            // The bill date must fall in a period that Fun_AllowYearPeriod accepts. It returns
            // that year and period, which are stored on the header.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value,ref sYear,ref sPeriod,ref sErr))
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }
            BillNew.omodel.HYear = sYear;
            BillNew.omodel.HPeriod = sPeriod;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();

            BillNew.omodel.HSSID =ClsPub.isLong(txtHSSID.Tag);
            BillNew.omodel.HReceiveDate = dtpHReceiveDate.Value;
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HCurID =ClsPub.isLong(txtHCurID.Tag);
            // The exchange rate is parsed from the text box, not from the currency record, so an
            // edited rate is saved as typed.
            BillNew.omodel.HExRate = ClsPub.isDoule(txtHExRate.Text);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);

            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            // Saved as the flag that Sub_ShowBill later copies back to the check box and that
            // Sub_WriteBill uses to flip signs.
            BillNew.omodel.HRedBlueFlag = redblue.Checked;


            BillNew.DetailColl = new List<Model.ClsXs_InvoiceBillSub>();
            // Every grid row with a nonzero material id becomes one detail. HEntryID is the row
            // position plus one, so gaps remain where rows are skipped. Example: materials only in
            // rows 0 and 2 give entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    sub = new Model.ClsXs_InvoiceBillSub();
                    sub.HEntryID = i + 1;
                    sub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    sub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    sub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    sub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    sub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    sub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    sub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    sub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    sub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    sub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    sub.HMaterID =ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    sub.HUnitID =ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);

                    sub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // The check uses the grid value before any sign change, so a red bill is still
                    // entered with positive quantities. A failing row stops the whole save before
                    // anything is written. Example: row index 2 with quantity 0 reports 第3行.
                    if (sub.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    // Red bill example: quantity 3, money 300, tax 39 and total 339 are stored as
                    // -3, -300, -39 and -339. Sub_WriteBill multiplies by -1 again to show 3, 300,
                    // 39 and 339.
                    if (redblue.Checked == true)
                    {
                        sub.HQty = -sub.HQty;
                        sub.HMoney = -ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    }
                    else
                    {
                        sub.HQty = sub.HQty;
                        sub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    }
                    sub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    sub.HTaxRate = ClsPub.isSingle(grdMain.Rows[i].Cells[HTaxRateCol].Value);
                    sub.HTaxMoney = (redblue.Checked ? -1 : 1) * ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                    sub.HlineTotal = (redblue.Checked ? -1 : 1) * ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                    sub.HPOOrderInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderInterIDCol].Value);
                    sub.HPOOrderEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HPOOrderEntryIDCol].Value);
                    sub.HPOOrderBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HPOOrderBillNoCol].Value);
                    sub.HSeOrderInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value);
                    sub.HSeOrderEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value);
                    sub.HSeOrderBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value);
                    BillNew.DetailColl.Add(sub);
                }
            }
            bool blSuccess;
            // Any status other than Add, including Edit, goes to ModifyBill with the HInterID set
            // above.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Add)
            {
                blSuccess = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                blSuccess = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (blSuccess)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After adding, BillOld takes the id that BillNew holds after AddBill, and the
                // bill is reloaded from the database. After editing, the screen is kept as entered
                // and only the status returns to Browse.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Add)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Sub_Edit)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Sub_Browse;
                }
                Sub_OperStatus();
                return true;
            }
            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }
        #endregion
        #endregion

        #region 初始化Grid
        /// <summary>
        /// Rebuilds grdMain's 32 columns. Xt_BaseBillFun.initGridFst applies the base setup for
        /// this form's Name, then headers are set by constant and the key columns are hidden.
        /// Quantity and money columns are shown only when the user holds the Qty or Money right.
        /// </summary>
        private void initGrid()
        {

            grdMain.ColumnCount = 32;
            Xt_BaseBillFun.initGridFst(grdMain, Name);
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
            
            // HTagCol, HEntryIDCol and the two id columns hold keys only. Sub_SaveBill reads the
            // material and unit ids from them, so they can be hidden but must stay in the grid.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;


            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;

            // Here Security_Log is called with false as its third argument, unlike in the action
            // methods; the quantity column's visibility follows its result.
            if (ClsPub.Security_Log(ModRightNameQty, 1, false, ClsPub.CurUserName) == false)
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }
            // Without the money right, price, money, tax rate, tax and line total are hidden
            // together.
            if (ClsPub.Security_Log(ModRightNameMoney, 1, false, ClsPub.CurUserName) == false)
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

            string v_HFormatNum;
            string v_Coltag;
            // Comma-separated column-index lists for initGridLast. With the constants, v_Coltag
            // becomes "9,11,13,14" (the quantity, money, tax and line-total columns), and
            // v_HFormatNum starts "9,3,7,9,10".
            v_HFormatNum = HQtyCol + "," + HMaterNumberCol + "," + HUnitNumberCol + "," + HQtyCol + "," + HPriceCol + "," + HMoneyCol + "," + HTaxRateCol + "," + HTaxMoneyCol + "," + HlineTotalCol + "," + HPOOrderInterIDCol + "," + HPOOrderEntryIDCol + "," + HPOOrderBillNoCol + "," + HSeOrderInterIDCol + "," + HSeOrderEntryIDCol + "," + HSeOrderBillNoCol + "," + HRemarkCol;
            v_Coltag = HQtyCol + "," + HMoneyCol + "," + HTaxMoneyCol + "," + HlineTotalCol;
            Xt_BaseBillFun.initGridLast(v_HFormatNum, v_Coltag, oSumGrid);
            // The grid style follows redblue.Checked at the time of the rebuild, which is why
            // Sub_ShowBill sets the flag before clearing.
            if (redblue.Checked)
            {
                oSumGrid.SetGridRedMain();
            }
            else
            {
                oSumGrid.SetGridMain();
            }
        }
        #endregion

        #region 字段数量计算

        /// <summary>
        /// Only sTag 0 does anything: money = price × quantity, written back as text. Example:
        /// price 12.5 and quantity 4 give "50". It is called after every cell edit and for each
        /// imported row, so a typed money value is overwritten as soon as any cell in the row is
        /// edited.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            //数量、单价、金额
            if (sTag == 0)
            {
                double v_Money = 0;
                v_Money = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = v_Money.ToString();
            }

        }

        #endregion

        #region 表格--自定义

        /// <summary>
        /// Refuses the material-number and unit-name columns by returning false. For every other
        /// column it clears oSumGrid.EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            if (sCol == HMaterNumberCol)
            {
                return false;
            }
            if (sCol == HUnitNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            return true;

        }


        /// <summary>
        /// Acts only while grdStatus is true. Key code 118 (F7) opens a picker. On the
        /// material-number column, SetGridByMater fills the id, number, name, model and unit
        /// columns and sets the quantity to 1. On the unit-number column, SetGridByUnit fills the
        /// unit columns. The editor's text is then set to the new number, because the open editor's
        /// text is what the cell receives when the edit ends.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (grdStatus)
            {
                // Any key in editable mode raises EditStatus; CheckGridCell clears it again.
                oSumGrid.EditStatus = true;
                switch (sKeyCode) 
                { 
                    case 118: //--F7
                    switch (sCol)
                    {
                        case HMaterNumberCol: //--编号--Scm_Material_List     
                            ClsBaseSelect.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, 
                                HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            break;
                        case HUnitNumberCol: //--计量单位编码--
                            ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            break;
                    }
                        break;
                }
             }
        }

        #endregion

        #region 定值
        /// <summary>
        /// Whether a row is empty is judged by HMaterIDCol alone, through Xt_BaseBillFun.IsNullRow.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row,HMaterIDCol,grdMain);
        }
        #endregion

        #region 网格控件事件
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true for the current
            // column, given grdStatus and oSumGrid. The column is taken from CurrentCell, not from
            // e.
            int v_Col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, v_Col))
           {
               e.Cancel = true;
           }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling moves grdMain's columns, so the totals grid is realigned and the
            // current-row display is redrawn.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After each edit the totals are refreshed and the row's money recomputed. The KeyDown
            // handler is removed because the grid reuses its editing control; leaving it attached
            // would make one F7 run Sub_GridKey once for each earlier edit.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are refreshed on leaving a cell, but only while the grid is editable.
            if (grdStatus)
            {
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
                if (!CheckGridRow(oSumGrid.OldCell.Row))
                {
                    
                }
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors get the KeyDown hook, so other editor types never reach
                // Sub_GridKey.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += EditingControl_KeyDown;
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the grid's current row and column, not the editor's own position, together
            // with the shared EditingControl.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region 打印
        private void yl_Click(object sender, EventArgs e)
        {
            // Asks the template dialog for a layout. Only when it reports Success is a new report
            // loaded from that file and shown in preview.
            Gy_OpenTmp oTmp = new Gy_OpenTmp();

            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.Success)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            // Field names are looked up in the loaded template. Values come from the header
            // controls at the moment the report runs, with the date in DateTime.ToString's default
            // format.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Row data is copied from grdMain by BLL.Utility.FillRecordToReport, which also
            // receives grdPrint and HMaterIDCol.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog without printing; its result is not read.
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }
        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as yl_Click, but sends the report to the printer with Print(true).
            Gy_OpenTmp oTmp;
            oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.Success)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.Print(true);
            }
        }

        #endregion

        #region 源单、客户、币别、业务员、部门选择
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Only the 销售出库单 source type has a lookup. The filter makes Refresh offer outbound
            // lines whose 实发数量 still exceeds 开票数量, and the picked lines go to FillSelectData.
            if (cmbSourceBillType.Text.Trim() == "销售出库单")
            {
                Cls_S_Kf_SellOutBill Bill = new DAL.Cls_S_Kf_SellOutBill();
                string sWhere = " And 实发数量>开票数量 ";
                if (Bill.Refresh(sWhere))
                {
                    FillSelectData(Bill.oBillSelectColl);
                }
            }
        }
        private void FillSelectData(List<BillSelect> oList)
        {
            // Replaces the grid with the picked lines. initGrid clears it, then each selection of
            // bill type 1205 gets a new row filled from h_v_Kf_SellOutBillList by its hmainid and
            // hsubid. Changelock is held for the whole fill and released before the totals are
            // refreshed. Application.DoEvents lets the window repaint between rows. Other bill
            // types are skipped without advancing i.
            DataSet v_Ds;
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;
            initGrid();
            int i = -1;
            foreach (BillSelect oR in oList)
            {
                if (oR.BillType == "1205") //--销售出库单
                {
                    i++;
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    // One query runs per selected line. v_Ds.Tables[0] must hold at least one row,
                    // because Sub_WriteInForm reads row 0.
                    v_Ds = oCN.RunProcReturn("select * from h_v_Kf_SellOutBillList where hmainid=" + ClsPub.isLong(oR.BillMainID) + " and hsubid=" + ClsPub.isLong(oR.BillSubID), "h_v_Kf_SellOutBillList");
                    Sub_WriteInForm(v_Ds.Tables[0], i);
                    Application.DoEvents();
                }
 
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        //--写行
        private void Sub_WriteInForm(DataTable oTable, int i)
        {

            // Every imported row overwrites the header customer and department, so with lines from
            // several documents the last row's values stay. The customer id comes from the view's
            // HSupID column.
            txtHCusID.Text = oTable.Rows[0]["客户"].ToString();
            txtHCusID.Tag = oTable.Rows[0]["HSupID"].ToString();

            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门"].ToString();



            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["hmaterid"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["物料代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["物料名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["规格型号"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["单价"], 4);
            // The quantity offered is what is still uninvoiced: 实发数量 10 and 开票数量 4 give 6.
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["实发数量"]) - ClsPub.isDoule(oTable.Rows[0]["开票数量"]);
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["hbilltype"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();

            grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value = oTable.Rows[0]["销售订单主内码"].ToString();
            grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value = oTable.Rows[0]["销售订单子内码"].ToString();
            grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value = oTable.Rows[0]["销售订单号"].ToString();
            // Money is derived right away from the price and the remaining quantity, for example 6
            // × 2.5 = 15.
            RowCount(i, 0);
        }

        //--结算方式
        private void cmdHSSID_Click(object sender, EventArgs e)
        {
            // Each lookup button follows one pattern. When RefreshView returns true, the name goes
            // to Text and the id to Tag. Otherwise the text is cleared, which fires the
            // TextChanged handler that resets Tag to "0", so Sub_AllowSave rejects a required
            // field left this way.
            DAL.ClsGy_SettleStyle_View v_Supplier = new DAL.ClsGy_SettleStyle_View();
            if (v_Supplier.RefreshView())
            {
                txtHSSID.Text = v_Supplier.oModel.HName;
                txtHSSID.Tag = v_Supplier.oModel.HItemID.ToString();
            }
            else
            {
                txtHSSID.Text = "";
            }
        }

        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            // Tag is reset only when the text is empty; other text changes keep the previous Tag.
            // The lookup button, not typing, keeps Tag and Text in step.
            if (txtHSSID.Text.Trim() == "")
            {
                txtHSSID.Tag = "0";
            }
        }

        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Customer_View v_Cus = new DAL.ClsGy_Customer_View();
            if (v_Cus.RefreshView())
            {
                txtHCusID.Text = v_Cus.oModel.HName;
                txtHCusID.Tag = v_Cus.oModel.HItemID.ToString();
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
            // After the pick, the currency is fetched again by HItemID with GetInfoByID, and name,
            // id and exchange rate are taken from omodel. If that lookup fails nothing changes.
            // Cancelling clears both the currency and the rate.
            DAL.ClsGy_Currency_View v_Currency = new ClsGy_Currency_View();
            if (v_Currency.RefreshView())
            {
                if (v_Currency.GetInfoByID(v_Currency.oModel.HItemID))
                {
                    txtHCurID.Text = v_Currency.omodel.HName;
                    txtHCurID.Tag = v_Currency.omodel.HItemID.ToString();
                    txtHExRate.Text = v_Currency.omodel.HExchangeRate.ToString();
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
            // Emptying the currency also empties the exchange rate, which Sub_SaveBill would
            // otherwise still parse.
            if (txtHCurID.Text.Trim() == "")
            {
                txtHCurID.Tag = "0";
                txtHExRate.Text = "";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Employee_View v_Personnal = new ClsGy_Employee_View();
            if (v_Personnal.RefreshView())
            {
                txtHEmpID.Text = v_Personnal.oModel.HName;
                txtHEmpID.Tag = v_Personnal.oModel.HItemID.ToString();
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

        private void cmdHMangerID_Click(object sender, EventArgs e)
        {
            // The manager lookup uses the employee list, as the salesman does, but Sub_AllowSave
            // does not require it.
            DAL.ClsGy_Employee_View v_Personnal = new ClsGy_Employee_View();
            if (v_Personnal.RefreshView())
            {
                txtHMangerID.Text = v_Personnal.oModel.HName;
                txtHMangerID.Tag = v_Personnal.oModel.HItemID.ToString();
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
            // The department is optional at save. FillSelectData may also set it from the source
            // document.
            ClsGy_Department_View v_Dept = new ClsGy_Department_View();
            if (v_Dept.RefreshView())
            {
                txtHDeptID.Text = v_Dept.oModel.HName;
                txtHDeptID.Tag = v_Dept.oModel.HItemID.ToString();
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

        private void Sub_ChangeSourceBill()
        {
            // Runs after redblue_Click has already flipped the box, and acts only in Add or Edit.
            // Cancel flips the box back. OK rebuilds the source-type choices and calls
            // Sub_AddBill, which discards the entries on screen (also when editing an existing
            // bill) and rebuilds the grid in the new style. In Browse, Sub_OperStatus disables
            // redblue.
            if (BillStatus == ClsPub.Enum_BillStatus.Sub_Add || BillStatus == ClsPub.Enum_BillStatus.Sub_Edit)
            {
                if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    if (redblue.Checked)
                    {
                        redblue.Checked = false;
                    }
                    else
                    {
                        redblue.Checked = true;
                    }
                }
                else
                {
                    cmbSourceBillType.Items.Clear();
                    if (redblue.Checked == false)
                    {
                        cmbSourceBillType.Items.Add("销售出库单");
                        cmbSourceBillType.Items.Add("手工录入");
                        this.cmbSourceBillType.SelectedIndex = 0;
                    }
                    else if (redblue.Checked == true)
                    {
                        cmbSourceBillType.Items.Add("销售出库单");
                        cmbSourceBillType.Items.Add("手工录入");
                        this.cmbSourceBillType.SelectedIndex = 0;
                    }
                    Sub_AddBill();
                }
            }
        }

        private void redblue_Click(object sender, EventArgs e)
        {
            // Inverts Checked before Sub_ChangeSourceBill reads it. When that method takes the
            // Cancel branch it inverts the box again, restoring the value it had before the click.
            if (redblue.Checked)
            {
                redblue.Checked = false;
            }
            else
            {
                redblue.Checked = true;
            }
            Sub_ChangeSourceBill();
        }
        #region 工具栏其他菜单
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These menu handlers call the same methods as the short-named click handlers above.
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
        #endregion

        #region 设置隐藏列
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the hide-column dialog closes, ClsPub.HideGridView applies the hidden-column
            // setting stored under the form's Name and the application path to grdMain.
            Gy_GridView_Hide v_Brand;
            v_Brand = new Gy_GridView_Hide();
            v_Brand.KeyItem = Name;
            v_Brand.oGrd = grdMain;
            v_Brand.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, Name, Pub_Class.ClsPub.AppPath);
        }
        #endregion
        #region 显示单据
        public void Sub_ShowBill()
        {
            // Reloads BillOld by its HInterID and redraws the whole form; if the load fails, the
            // message is shown and the form is left untouched.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The red/blue flag is set before Sub_ClearBill because initGrid inside it styles the
            // grid from that flag.
            redblue.Checked = BillOld.omodel.HRedBlueFlag;
            Sub_ClearBill();
            Sub_WriteBill(this, BillOld.omodel, BillOld.DetailColl, "h_v_Xs_InvoiceBillList");
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Runs last so it reads the header that Sub_WriteBill has just written.
            Sub_OperStatus();
        }

        /// <summary>
        /// 把单据写入窗体：销售发票与销售专用发票共用（两窗体的控件同名，表格列同序）。
        /// 名称取自单据的列表视图 sViewName；红字发票存为负数，窗体上显示为正数
        /// </summary>
        public static void Sub_WriteBill(Form oFrm, Model.ClsXs_InvoiceBillMain omodel, IEnumerable<Model.ClsXs_InvoiceBillSub> oDetails, string sViewName)
        {
            // Controls are found by name anywhere inside oFrm. A name with no match throws
            // IndexOutOfRangeException at [0], so the form must contain every control used below.
            Func<string, Control> F = sName => oFrm.Controls.Find(sName, true)[0];
            // The display names come from the list view, ordered by hsubid; the model holds only
            // ids.
            DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select * from " + sViewName + " where hmainid=" + omodel.HInterID + " order by hsubid", sViewName);
            DataRowCollection oRows = ds.Tables[0].Rows;
            // With no view rows, the name boxes keep what Sub_ClearBill left, while ids and the
            // other values below are still written.
            if (oRows.Count > 0)
            {
                F("txtHSSID").Text = ClsPub.isStrNull(oRows[0]["结算方式"]);
                F("txtHCusID").Text = ClsPub.isStrNull(oRows[0]["客户"]);
                F("txtHCurID").Text = ClsPub.isStrNull(oRows[0]["币别"]);
                F("txtHEmpID").Text = ClsPub.isStrNull(oRows[0]["业务员"]);
                F("txtHMangerID").Text = ClsPub.isStrNull(oRows[0]["主管"]);
                F("txtHDeptID").Text = ClsPub.isStrNull(oRows[0]["部门"]);
            }
            // Tags are written after the names. Setting a name box's Text can fire its TextChanged
            // handler, which resets an empty box's Tag to "0", so the model's id must be written
            // last.
            F("txtHSSID").Tag = omodel.HSSID.ToString();
            F("txtHCusID").Tag = omodel.HCusID.ToString();
            F("txtHCurID").Tag = omodel.HCurID.ToString();
            F("txtHEmpID").Tag = omodel.HEmpID.ToString();
            F("txtHMangerID").Tag = omodel.HMangerID.ToString();
            F("txtHDeptID").Tag = omodel.HDeptID.ToString();
            F("txtHExRate").Text = omodel.HExRate.ToString();
            F("txtHBillNo").Text = omodel.HBillNo;
            ((DateTimePicker)F("dtpHDate")).Value = omodel.HDate;
            // DateTimePicker throws ArgumentOutOfRangeException for values below its MinDate. An
            // unset receive date below MinimumDateTime is therefore skipped, and the picker keeps
            // its value.
            if (omodel.HReceiveDate >= DateTimePicker.MinimumDateTime)
            {
                ((DateTimePicker)F("dtpHReceiveDate")).Value = omodel.HReceiveDate;
            }
            F("txtHExplanation").Text = omodel.HExplanation;
            F("txtHInnerBillNo").Text = omodel.HInnerBillNo;
            F("txtHRemark").Text = omodel.HRemark;
            Xt_BaseBillFun.Sub_ShowSign(oFrm, omodel);

            DataGridView grdMain = (DataGridView)F("grdMain");
            // dSign undoes the negation that Sub_SaveBill applies to red bills.
            double dSign = omodel.HRedBlueFlag ? -1 : 1;
            int i = 0;
            foreach (Model.ClsXs_InvoiceBillSub oSub in oDetails)
            {
                // A row is added only when i reaches RowCount - 1, which keeps the last grid row
                // free. Example: with 3 rows and 4 details, rows 0 and 1 are reused, and a row is
                // added before each of details 2 and 3.
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                DataGridViewCellCollection oCells = grdMain.Rows[i].Cells;
                oCells[HTagCol].Value = "*";
                oCells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                oCells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                // View row i is paired with detail i by position, so names match only while
                // DetailColl and the view are in the same hsubid order. Details beyond the view's
                // rows keep empty name columns.
                if (i < oRows.Count)
                {
                    oCells[HMaterNumberCol].Value = oRows[i]["物料代码"].ToString();
                    oCells[HMaterNameCol].Value = oRows[i]["物料名称"].ToString();
                    oCells[HMaterModelCol].Value = oRows[i]["规格型号"].ToString();
                    oCells[HUnitNumberCol].Value = oRows[i]["计量单位代码"].ToString();
                    oCells[HUnitNameCol].Value = oRows[i]["计量单位"].ToString();
                }
                oCells[HQtyCol].Value = (dSign * oSub.HQty).ToString();
                oCells[HPriceCol].Value = oSub.HPrice.ToString();
                oCells[HMoneyCol].Value = (dSign * oSub.HMoney).ToString();
                oCells[HTaxRateCol].Value = oSub.HTaxRate.ToString();
                oCells[HTaxMoneyCol].Value = (dSign * oSub.HTaxMoney).ToString();
                oCells[HlineTotalCol].Value = (dSign * oSub.HlineTotal).ToString();
                oCells[HPOOrderInterIDCol].Value = oSub.HPOOrderInterID.ToString();
                oCells[HPOOrderEntryIDCol].Value = oSub.HPOOrderEntryID.ToString();
                oCells[HPOOrderBillNoCol].Value = oSub.HPOOrderBillNo;
                oCells[HSeOrderInterIDCol].Value = oSub.HSeOrderInterID.ToString();
                oCells[HSeOrderEntryIDCol].Value = oSub.HSeOrderEntryID.ToString();
                oCells[HSeOrderBillNoCol].Value = oSub.HSeOrderBillNo;
                oCells[HRemarkCol].Value = oSub.HRemark;
                oCells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                oCells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                oCells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                oCells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                oCells[HRelationQtyCol].Value = oSub.HRelationQty.ToString();
                oCells[HRelationMoneyCol].Value = oSub.HRelationMoney.ToString();
                oCells[HCloseManCol].Value = oSub.HCloseMan;
                // The close date is written as a short date string in the current culture.
                oCells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate.ToShortDateString();
                oCells[HCloseTypeCol].Value = oSub.HCloseType;
                // The stored entry id goes to the hidden HEntryIDCol; Sub_SaveBill renumbers
                // entries from the row position instead.
                oCells[HEntryIDCol].Value = oSub.HEntryID.ToString();
                i++;
            }
        }
        #endregion

        #region 报表
        private void Sub_SetReport(string sOpenTmp)
        {
            // Creates a new GridppReport for each preview or print and loads the template by a
            // path relative to ClsPub.AppPath. It then hooks the two handlers that read the form
            // while the report runs; the previous report object is simply replaced.
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
    }
}
