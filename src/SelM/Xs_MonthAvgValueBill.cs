/*
 * Drives a form that records, browses, approves, closes, voids and prints a monthly table of
 * output value per head. The table has a header with year, period, bill number, management
 * headcount (txtHQty) and a rate (txtHRate), and a grid with one row per output item. BillOld
 * holds the bill loaded through Sub_ShowBill, and Sub_SaveBill rebuilds BillNew from the controls
 * before calling AddBill or ModifyBill. BillStatus selects the layout in Sub_OperStatus, which
 * also sets grdStatus, the flag the grid handlers read before allowing edits. jz_Click loads items
 * and figures from the database, then Sub_ReCount runs three ordered passes that derive totals,
 * move part of one item's headcount to another and share out management staff.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using SQLHelper;
using BLL;
using Model;
using DAL;
using Pub_Class;
using DBUtility;

namespace SelM
{
    //单据状态:0 查看 1 处理
    //操作状态:1 新增 2 修改 3 处理 4 浏览 5 删除 6 审核 7 弃审 8 复制
    //编辑状态:1 表体可编辑 0 不可编辑
    //修改标志:改变性质的操作，如增、删、改、审核等设为：true，否则为：false
    //动态生表体Grid的EditControl事件的应用，采用先关闭后打开，防止重复
    //订单、出库单、入库单、采购单、销售单、消耗单、领料单作为源单

    public partial class Xs_MonthAvgValueBill : Form
    {
        //公共变量
        public const short HTagCol = 0;//标记列
        /// <summary>
        /// Index 1 is also handed to oSumGrid.NoCol in the load handler.
        /// </summary>
        public const short HSnoCol = 1;//编号列
        /// <summary>
        /// Sub_SaveBill leaves out rows whose value here converts to 0, and IsNullRow tests this
        /// column to decide whether a row is empty.
        /// </summary>
        public const short HValueIDCol = 2;//产值项目ID
        /// <summary>
        /// Sub_ShowBill fills this by looking up HValueID in Gy_Value. jz_Click matches procedure
        /// rows against it, and RowCount2 and Sub_ReCount test it for "线圈", "普通阀" or empty.
        /// </summary>
        public const short HValueNameCol = 3;//产值项目
        public const short HSumValueCol = 4;//总产值
        /// <summary>
        /// Columns 5 through 15 are the eleven headcount columns that RowCount adds up into
        /// HlineTotalCol.
        /// </summary>
        public const short HQty_JJGCol = 5;//机加工人数
        public const short HQty_ZPCol = 6;//装配人数
        public const short HQty_CJJSCol = 7;//车间计时人数
        public const short HQty_ZZYBCol = 8;//制造一部人数
        public const short HQty_ZZSBCol = 9;//制造三部人数
        public const short HQty_BMCLCol = 10;//表面处理车间人数
        public const short HQty_CKCol = 11;//仓库人数
        public const short HQty_JHCol = 12;//计划人数
        public const short HQty_JYCol = 13;//检验人数
        public const short HQty_JSCol = 14;//技术人员人数
        public const short HQty_GYCol = 15;//工艺人员人数
        /// <summary>
        /// RowCount writes this as the headcount sum, RowCount2 then shifts it between rows, and
        /// RowCount3 reads it as it stands without rebuilding it.
        /// </summary>
        public const short HlineTotalCol = 16;//小计人数
        public const short HAvgValueCol = 17;//月人均产值
        /// <summary>
        /// This is the part of the header management headcount txtHQty given to this row, in
        /// proportion to the row's line total against the sum of all line totals.
        /// </summary>
        public const short HQty_GLFTCol = 18;//管理分摊人数
        public const short HSumTotalCol = 19;//合计人数
        /// <summary>
        /// Output value divided by HSumTotalCol, so it is the value per head once the management
        /// share is included.
        /// </summary>
        public const short HAvgValue2Col = 20;//月人均产值2
        public const short HRemarkCol = 21;//备注

        /// <summary>
        /// Passed as sBillName to the template chooser in the print and format handlers.
        /// </summary>
        public const string ModName = "1414";//模块编号：档案资料
        /// <summary>
        /// These rights names are passed to ClsPub.Security_Log. The Edit name guards modify, Check
        /// guards both check and uncheck, Close guards close and restore, and Delete guards delete,
        /// void and return to normal.
        /// </summary>
        public const string ModRightName = "Xs_MonthAvgValueBill";//模块权限
        public const string ModRightNameEdit = "Xs_MonthAvgValueBill_Edit";//修改权限
        public const string ModRightNameCheck = "Xs_MonthAvgValueBill_Check";//审核权限
        public const string ModRightNameClose = "Xs_MonthAvgValueBill_Close";//关闭权限
        public const string ModRightNameDelete = "Xs_MonthAvgValueBill_Delete";//删除权限
        public const string ModRightNameMoney = "Xs_MonthAvgValueBill_Money";//功能权限
        public const string ModRightNameQty = "Xs_MonthAvgValueBill_Qty";//优惠权限
        /// <summary>
        /// grdStatus is set true only in the Add and Modify branches of Sub_OperStatus. The key,
        /// cell-leave and begin-edit handlers read it to block grid editing while a bill is only
        /// being viewed. BillChange is set after each successful save or status change.
        /// </summary>
        public bool BillChange = false, grdStatus = false;
        /// <summary>
        /// This is the current mode of the form. After changing it, call Sub_OperStatus, or a
        /// method that ends in it such as Sub_ShowBill, so the buttons match the mode.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        public string ModCaption = "月度人均产值表";

        /// <summary>
        /// BillNew is recreated by Sub_AddBill and Sub_SaveBill, and it is filled from the controls
        /// only at save time. BillOld is the bill loaded from the store, and its omodel.HInterID
        /// names the record that edit, delete, check, close and void act on.
        /// </summary>
        public ClsXs_MonthAvgValueBill BillNew = new ClsXs_MonthAvgValueBill();
        public ClsXs_MonthAvgValueBill BillOld = new ClsXs_MonthAvgValueBill();
        /// <summary>
        /// Set in grdMain_EditingControlShowing and cleared in grdMain_CellEndEdit, which also
        /// unhooks its KeyDown handler.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;//表身：多行文本窗口
        /// <summary>
        /// Rebuilt by Sub_SetReport each time a template is chosen for preview or print.
        /// </summary>
        private grproLib.GridppReport Report;//单据打印

        /// <summary>
        /// Links grdMain with grdSum once the load handler wires them. Its Changelock is held true
        /// while code fills many cells at once.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();//表身合计类

        public Xs_MonthAvgValueBill()
        {
            InitializeComponent();
        }

        //清除
        public void Sub_ClearBill()
        {
            // Clears the header group through the shared helper, then resets the sign fields by
            // hand, with the maker prefilled as the current user. initGrid rebuilds the grid last,
            // so code that fills rows must call this first, as Sub_ShowBill does.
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

        //修改
        private void Sub_EditBill()
        {
            // The rights check comes first. The bill is then reloaded from the store, so the
            // checked and status tests below use stored values rather than what the form shows.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // An HBillStatus above 1 blocks editing; the value tested is the stored one just
            // reloaded.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许修改", "提示");
                return;
            }

            // Only the mode and buttons change here, because the form already shows the bill. The
            // bill number box is locked so the number stays fixed while modifying.
            BillStatus = ClsPub.Enum_BillStatus.Modify;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;

        }

        //删除 
        private void Sub_DeleteBill()
        {
            // Uses the same guard sequence as Sub_EditBill, with the delete right and
            // Fun_AllowDeleteBill, and adds a confirmation before the delete runs.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sInfo))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID,
                                                ref ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    MessageBox.Show("删除成功", "提示");
                    // After a delete, BillOld is replaced by a fresh object and navigation starts
                    // from the number still shown in txtHBillNo. It tries the next bill, then the
                    // previous one, and otherwise clears the form. The HInterID == 0 tests treat a
                    // fresh object that no navigation filled as nothing found.
                    BillOld = new ClsXs_MonthAvgValueBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Sub_OperStatus then recomputes the buttons from whatever sign fields are now
                    // on screen.
                    BillStatus = ClsPub.Enum_BillStatus.View;
                    Sub_OperStatus();
                }
            }
        }

        //保存布局
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current grid column layout under the form's Name. mrlk_Click restores the
            // default layout, and the closing handler saves the layout again.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //新增行
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete go through the shared helper with oSumGrid rather than touching
            // grdMain directly.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        //删除行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);  
        }

        //默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        //放弃
        private void Sub_AbandonBill()
        {
            // Discarding is offered only in Add or Modify. On OK the form jumps to the first bill,
            // and if none exists, Sub_First opens a new blank bill instead.
            if ((BillStatus == ClsPub.Enum_BillStatus.Add) || (BillStatus == ClsPub.Enum_BillStatus.Modify))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        //绘制辅助线
        private void Xs_MonthAvgValueBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray underline on panel2 beneath each sign text box, running from
            // the box's left edge to its right edge along its bottom.
            System.Drawing.Graphics MyGraphics = panel2.CreateGraphics();
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;
            //制单人
            MyGraphics.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            //制单日期
            MyGraphics.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核人
            MyGraphics.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            //审核日期
            MyGraphics.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            //关闭人
            MyGraphics.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            //关闭日期
            MyGraphics.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            //作废人
            MyGraphics.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            //作废日期
            MyGraphics.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //修改人
            MyGraphics.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            //修改日期
            MyGraphics.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
        }

        private void Sub_ControlLocation()
        {
        }

        //加载
        private void Xs_MonthAvgValueBill_Load(object sender, EventArgs e)
        {
            //载入SumGrid参数
            oSumGrid.NoCol = 1;
            // NoCol 1 matches HSnoCol. The sum-grid pair is wired here, before any handler calls
            // SetSumGrid.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            // The year list holds the current year and the three before it, and Sub_ShowBill adds
            // a stored year that is missing. The period starts at the current month number, 1 to
            // 12.
            cmbYear.Items.Add(DateTime.Today.Year);
            cmbYear.Items.Add(DateTime.Today.Year-1);
            cmbYear.Items.Add(DateTime.Today.Year-2);
            cmbYear.Items.Add(DateTime.Today.Year-3);
            cmbPeriod.Text = DateTime.Today.Month.ToString();
        }

        //首张
        private void Sub_First()
        {
            // Resets BillOld before asking for the first bill. When no bill exists, the form falls
            // through to Sub_AddBill and starts a new one.
            BillStatus = ClsPub.Enum_BillStatus.View;

            //变量初始化
            BillOld = new ClsXs_MonthAvgValueBill();

            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                return;
            }

            Sub_AddBill();
        }

        //上张
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.View;

            // Searches relative to the bill number shown in txtHBillNo. When nothing is found,
            // BillStatus is still set to View, but neither the form nor the buttons are refreshed.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
                return;
            }
        }

        //下张
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.View;

            // Works like Sub_Prev in the other direction; Sub_DeleteBill calls it first after a
            // delete.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
                return;
            }
        }

        //末张
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.View;

            //变量初始化
            BillOld = new ClsXs_MonthAvgValueBill();

            // Unlike Sub_First, finding no bill leaves the form as it was, except that BillOld has
            // been reset.
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                return;
            }
        }

        //审核 
        private void Sub_CheckBill()
        {
            // Each status change below follows the same order. First the right is checked through
            // Security_Log, then the shared Fun_Allow test fills sInfo with any refusal reason,
            // then the BLL call runs on BillOld's HInterID. On success the bill is reloaded
            // through Sub_ShowBill, so the sign fields and buttons show the new state.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID,
                                      ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        //反审核
        private void Sub_AbandonCheck()
        {
            // Uses the same check right as Sub_CheckBill.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID,
                                     ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        //关闭
        //关闭后的单据不能修改、删除、审核、关闭和弃审
        private void Sub_CloseBill()
        {
            // Close and its reverse, Sub_Cancel, share the close right.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID,
                                      ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        //恢复
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID,
                                        ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        //作废
        //作废后的单据不能修改、删除、审核、关闭和弃审
        //对于借差的冲销单据则调用相关的弃审函数
        private void Sub_Cancelltion()
        {
            // Void and its reverse, Sub_AbandonCancelltion, are guarded by the delete right.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID,
                                        ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        //正常
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string sInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID,
                                               ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        #region ************工具条的事件************
        /// <summary>
        /// The toolbar handlers only forward to the Sub_ methods; the state rules live there and in
        /// Sub_OperStatus.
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
            this.Close();
        }
        #endregion

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Only the header group gbUp and the grid colour follow edit mode here. Whether grid
            // cells accept edits is controlled separately through grdStatus.
            if (TextEnabled == true)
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

        //复制
        private void Sub_CopyBill()
        {
            // Copy keeps the header and grid values now on screen and switches to Add, so saving
            // inserts a new bill. Only the bill number is regenerated and the sign fields reset.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();

            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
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

        //定时显示
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off first, so this start-up display runs once. In View it
            // shows BillOld, and Sub_ShowBill realigns the sum grid itself, so the return skips
            // the last line. Otherwise it starts a new bill and then aligns the sum grid.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.View)
            {
                Sub_ShowBill();
                return;
            }
            else
            {
                Sub_AddBill();
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Xs_MonthAvgValueBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The grid layout is saved on every close, whatever the bill state.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #region ************单据状态状态************

        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so nothing from a previous bill reaches the next
            // save. Sub_OperStatus runs before Sub_ClearBill, then a fresh number is generated for
            // BillNew's type and the number box is left editable and focused.
            BillNew = new ClsXs_MonthAvgValueBill();
            BillOld = new ClsXs_MonthAvgValueBill();
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            //表头新增状态  

            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

        }

        //单据状态设置
        public void Sub_OperStatus()
        {
            // Only View, Add and Modify are handled; any other BillStatus leaves the controls as
            // they were.
            switch (BillStatus)
            {
                // The View state is read from the sign fields on screen, so they must be filled
                // before this runs. An empty checker means unchecked: check, edit and delete are
                // on. A checker without a close man means checked: uncheck and close are on, edit
                // and delete off. Anything else means closed, and only restore is on. A non-empty
                // delete man then overrides all three.
                case ClsPub.Enum_BillStatus.View:
                    //公用部分操作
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
                    //根据状态设定按钮状态
                    if (txtHChecker.Text.Trim() == "")
                    {
                        //审核按钮
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // The status stamps are loaded from the Pic folder under AppPath.
                        // Image.FromFile throws if the file is absent.
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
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
                    //当单据作废后无法进行任何操作
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        // A voided bill has every change action off except zc. This block runs
                        // after the check/close branch, so its settings take precedence.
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
                    //不是增加状态设置键盘不弹起
                    Sub_LrtextStatus(false);
                    // With grdStatus false, the grid handlers do not allow edits while the bill is
                    // only being viewed.
                    grdStatus = false;
                    break;
                // Add and Modify set identical states. Editing is on, while navigation, status
                // actions, copy and yl are off. Only AddRow, DelRow, bc, fq and tc stay enabled in
                // the toolbar.
                case ClsPub.Enum_BillStatus.Add:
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
                case ClsPub.Enum_BillStatus.Modify:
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

        #region *************用户权限***************

        //检查单据是否可以保存
        private bool Sub_AllowSave()
        {
            // Two checks run in order. The bill number must not be reported as existing for the
            // current mode and BillOld's HInterID, and at least one grid row must be non-empty by
            // IsNullRow on HValueIDCol.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            //检查表体是否有数据
            bool IsGridrowsEntry = false;
            // The loop stops at the first non-empty row. An all-empty grid, including one with no
            // rows, fails the save.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    IsGridrowsEntry = true;
                    break;
                }
            }
            if (IsGridrowsEntry == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！","提示");
                return false;
            }

            return true;
        }
        #endregion
        #region *************保存单据***************
        //保存
        private bool Sub_SaveBill()
        {
            Model.ClsXs_MonthAvgValueBillSub omodelB = new Model.ClsXs_MonthAvgValueBillSub();
            BillNew = new ClsXs_MonthAvgValueBill();

            // Focus moves to the caption label first, so a cell still being edited in grdMain is
            // ended before its values are read.
            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;
            // Modify reuses the stored HInterID so that ModifyBill updates that record; Add leaves
            // the fresh object's ID for AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.Modify)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Copy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            //表头
            BillNew.omodel.HYear = ClsPub.isLong(cmbYear.Text);
            // Header values are read from the controls as they stand. No recalculation runs during
            // save, so the grid figures are stored exactly as shown.
            BillNew.omodel.HPeriod = ClsPub.isLong(cmbPeriod.Text);
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.omodel.HQty = ClsPub.isDoule(txtHQty.Text);
            BillNew.omodel.HRate = ClsPub.isDoule(txtHRate.Text);

            //表体
            BillNew.DetailColl = new List<ClsXs_MonthAvgValueBillSub>();
            // Rows whose HValueID converts to 0 are skipped, and HEntryID keeps the grid position
            // plus one. For example, filled rows 0 and 2 with an empty row 1 save as entries 1 and
            // 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HValueIDCol].Value) != 0)
                {
                    omodelB = new ClsXs_MonthAvgValueBillSub();
                    omodelB.HEntryID = i + 1;
                    omodelB.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    // Source links, relation figures and close fields always get fixed blank
                    // values here, because this form sets no source bill on a row.
                    omodelB.HSourceInterID = 0;
                    omodelB.HSourceEntryID = 0;
                    omodelB.HSourceBillType = "";
                    omodelB.HSourceBillNo = "";
                    omodelB.HRelationQty = 0;
                    omodelB.HRelationMoney = 0;
                    omodelB.HCloseMan = "";
                    omodelB.HEntryCloseDate = ClsPub.isDate("1900-01-01");
                    omodelB.HCloseType = false;

                    //表体明细
                    omodelB.HValueID = ClsPub.isLong(grdMain.Rows[i].Cells[HValueIDCol].Value);
                    // The derived columns (line total, averages, management share and total) are
                    // saved as displayed, not recomputed.
                    omodelB.HSumValue = ClsPub.isDoule(grdMain.Rows[i].Cells[HSumValueCol].Value);
                    omodelB.HQty_JJG = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_JJGCol].Value);
                    omodelB.HQty_ZP = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_ZPCol].Value);
                    omodelB.HQty_CJJS = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_CJJSCol].Value);
                    omodelB.HQty_ZZYB = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_ZZYBCol].Value);
                    omodelB.HQty_ZZSB = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_ZZSBCol].Value);
                    omodelB.HQty_BMCL = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_BMCLCol].Value);
                    omodelB.HQty_CK = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_CKCol].Value);
                    omodelB.HQty_JH = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_JHCol].Value);
                    omodelB.HQty_JY = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_JYCol].Value);
                    omodelB.HQty_JS = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_JSCol].Value);
                    omodelB.HQty_GY = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_GYCol].Value);
                    omodelB.HlineTotal = ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                    omodelB.HAvgValue = ClsPub.isDoule(grdMain.Rows[i].Cells[HAvgValueCol].Value);
                    omodelB.HQty_GLFT = ClsPub.isDoule(grdMain.Rows[i].Cells[HQty_GLFTCol].Value);
                    omodelB.HSumTotal = ClsPub.isDoule(grdMain.Rows[i].Cells[HSumTotalCol].Value);
                    omodelB.HAvgValue2 = ClsPub.isDoule(grdMain.Rows[i].Cells[HAvgValue2Col].Value);

                    BillNew.DetailColl.Add(omodelB);
                }
            }

            bool stag = false;
            // Add inserts a new record; every other mode, Modify included, updates the record with
            // BillNew's HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                stag = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                stag = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (stag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, the new ID moves into BillOld and the bill is reloaded from the
                // store. After a modify, only the mode changes, so the grid stays as typed.
                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Modify)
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

        #region ************表格设置*******************
        //表格设置
        private void initGrid()
        {
            //列数,根据自己设置情况增减
            grdMain.ColumnCount = 22;

            // initGridFst runs after the column count is set to 22, one column for each index 0 to
            // 21 declared above; the headers are assigned afterwards.
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            //标题
            grdMain.Columns[HValueIDCol].HeaderText = "产值项目ID";
            grdMain.Columns[HValueNameCol].HeaderText = "产值项目";
            grdMain.Columns[HSumValueCol].HeaderText = "总产值";
            grdMain.Columns[HQty_JJGCol].HeaderText = "机加工人数";
            grdMain.Columns[HQty_ZPCol].HeaderText = "装配人数";
            grdMain.Columns[HQty_CJJSCol].HeaderText = "车间计时人数";
            grdMain.Columns[HQty_ZZYBCol].HeaderText = "制造一部人数";
            grdMain.Columns[HQty_ZZSBCol].HeaderText = "制造三部人数";
            grdMain.Columns[HQty_BMCLCol].HeaderText = "表面处理车间人数";
            grdMain.Columns[HQty_CKCol].HeaderText = "仓库人数";
            grdMain.Columns[HQty_JHCol].HeaderText = "计划人数";
            grdMain.Columns[HQty_JYCol].HeaderText = "检验人数";
            grdMain.Columns[HQty_JSCol].HeaderText = "技术人员人数";
            grdMain.Columns[HQty_GYCol].HeaderText = "工艺人员人数";
            grdMain.Columns[HlineTotalCol].HeaderText = "小计人数";
            grdMain.Columns[HAvgValueCol].HeaderText = "月人均产值";
            grdMain.Columns[HQty_GLFTCol].HeaderText = "管理分摊人数";
            grdMain.Columns[HSumTotalCol].HeaderText = "合计人数";
            grdMain.Columns[HAvgValue2Col].HeaderText = "月人均产值2";

            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";

            // The tag column and the ID column are hidden, but the ID column still drives the save
            // and empty-row tests.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HValueIDCol].Visible = false;
            string strFormat = "";//四舍五入显示小数设置的当前列
            string strDecimal = "";//四舍五入设置保留小数位数的当前列 

            // Both strings are comma-joined column indices. strFormat covers 3 to 15 plus 21, and
            // strDecimal covers 4 to 20; for example, 16 is HlineTotalCol and 20 is HAvgValue2Col.
            // initGridLast receives them together with oSumGrid.
            strFormat = 3 + "," + 4 + "," + 5 + "," + 6 + "," + 7 + "," + 8 + "," + 9 + "," + 10 + "," + 11 + "," + 12 + "," + 13 + "," + 14 + "," + 15 + "," + 21;
            strDecimal = 4 + "," + 5 + "," + 6 + "," + 7 + "," + 8 + "," + 9 + "," + 10 + "," + 11 + "," + 12 + "," + 13 + "," + 14 + "," + 15 + "," + 16 + "," + 17 + "," + 18 + "," + 19 + "," + 20;

            Xt_BaseBillFun.initGridLast(strFormat, strDecimal, oSumGrid);
        }
        #endregion
 
        #region ************表格计算*******************
        private void RowCount(int sRow, int sTag)
        {
            // Only sTag 0 does anything. The eleven headcount columns are added into the line
            // total, and the output value is divided by it. For example, 3 machining plus 2
            // assembly with the rest empty gives 5, and an output of 100000 gives an average of
            // 20000. A zero total leaves the average cell as it was.
            if (sTag == 0)
            {
                double SumQty = 0;
                double SumQty2 = 0;
                SumQty = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_JJGCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_ZPCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_CJJSCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_ZZYBCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_ZZSBCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_BMCLCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_CKCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_JHCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_JYCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_JSCol].Value) +
                         ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_GYCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = SumQty.ToString();
                if (SumQty != 0)
                {
                    grdMain.Rows[sRow].Cells[HAvgValueCol].Value = ClsPub.isDoule(ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumValueCol].Value) / SumQty,4);
                }
                // The management share uses the line totals of all rows as they stand at this
                // moment. For example, this row 5, all rows 20 and txtHQty 8 give 5 / 20 * 8 = 2,
                // a total of 7, and 100000 / 7, about 14285.71 per head.
                for (int i = 0; i < grdMain.RowCount; i++)
                {
                    SumQty2 = SumQty2 + ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                }
                // When every line total is 0, the share, total and second average keep their old
                // values. The second average is also skipped when the row total is 0.
                if (SumQty2 != 0)
                {
                    grdMain.Rows[sRow].Cells[HQty_GLFTCol].Value = ClsPub.isDoule((ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value) / SumQty2) * ClsPub.isDoule(txtHQty.Text),2);
                    grdMain.Rows[sRow].Cells[HSumTotalCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_GLFTCol].Value);
                    if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumTotalCol].Value) != 0)
                    grdMain.Rows[sRow].Cells[HAvgValue2Col].Value = ClsPub.isDoule(ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumValueCol].Value) / ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumTotalCol].Value),4);
                }
            }
        }

        private void RowCount2(int sRow, int sTag)
        {
            // This acts only on a row named "线圈". txtHRate percent of its line total is added to
            // every row named "普通阀", and the 线圈 row keeps the rest. For example, a line total of
            // 10 and a rate of 20 add 2 to each 普通阀 row and leave 8 on 线圈. With two 普通阀 rows, each
            // gains the full 2, so the grid total grows.
            if (sTag == 0)
            {
                double sRate;
                double sAvgValue;

                sRate = ClsPub.isDoule(txtHRate.Text);
                if (ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HValueNameCol].Value) == "线圈")
                {
                    // The local sAvgValue holds the 线圈 line total read before the loop, so the
                    // transfer is based on the value before this row is reduced.
                    sAvgValue = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value);
                    for (int i = 0; i < grdMain.RowCount; i++)
                    {
                        if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HValueNameCol].Value) == "普通阀")
                        {
                            grdMain.Rows[i].Cells[HlineTotalCol].Value = ClsPub.isDoule(sAvgValue * (sRate / 100)+ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value),4);
                        }
                    }

                    grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(sAvgValue - sAvgValue * (sRate / 100),4);
                }
            }
        }

        private void RowCount3(int sRow, int sTag)
        {
            // This repeats the second half of RowCount, but reads the line total as it stands
            // instead of rebuilding it from the headcount columns, so the transfer made by
            // RowCount2 survives. Running RowCount here instead would restore the original
            // headcount sums.
            if (sTag == 0)
            {
                double SumQty = 0;
                double SumQty2 = 0;
                SumQty = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value);
                if (SumQty != 0)
                {
                    grdMain.Rows[sRow].Cells[HAvgValueCol].Value = ClsPub.isDoule(ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumValueCol].Value) / SumQty,4);
                }
                for (int i = 0; i < grdMain.RowCount; i++)
                {
                    SumQty2 = SumQty2 + ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                }
                if (SumQty2 != 0)
                {
                    grdMain.Rows[sRow].Cells[HQty_GLFTCol].Value = ClsPub.isDoule((ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value) / SumQty2) * ClsPub.isDoule(txtHQty.Text),2);
                    grdMain.Rows[sRow].Cells[HSumTotalCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQty_GLFTCol].Value);
                    if (ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumTotalCol].Value) != 0)
                    grdMain.Rows[sRow].Cells[HAvgValue2Col].Value = ClsPub.isDoule(ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumValueCol].Value) / ClsPub.isDoule(grdMain.Rows[sRow].Cells[HSumTotalCol].Value),4);
                }
            }
        }

        #endregion
        #region ************快捷键********************
        //快捷键
        public bool CheckGridCell(Cell oCell)
        {
            //Row:行、Col：列
            int NRow = oCell.Row;
            int NCol = oCell.Col;

            // Clears oSumGrid.EditStatus and returns true for any cell.
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell NCell = new Cell();
            return true;

        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Keys are ignored outside Add and Modify; otherwise oSumGrid is marked as editing
            // before the key is examined.
            if (grdStatus == false) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F6:
                    break;
                case (int)Keys.F7: //录入明细
                    switch (sCol)
                    {
                        case HValueNameCol:
                            break;
                    }
                    break;
            }
        }
        #endregion  
        #region*************//表格编辑状态************
        //判断行是否为指定行
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HValueIDCol, grdMain);
        }

        /// <summary>
        /// Cancels the edit when AllowEdit returns true for grdStatus, oSumGrid and the current
        /// column, so a true result means the edit is refused.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //确定是否为允许编辑状态，如果为不允许编辑，则取消
            int Col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each layout change of grdMain, whether a scroll, a column width or the row header width,
        /// realigns the sum grid.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            //滚动条事件：使Grid的SumGrid同步滚动
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ending an edit recomputes that row with RowCount, which rebuilds its line total from
            // the headcount columns. On a 线圈 or 普通阀 row this drops any transfer made by
            // Sub_ReCount until cs_Click runs it again.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // Unhooking here pairs with the hook in grdMain_EditingControlShowing, so a reused
            // editing control does not pile up KeyDown handlers across edits.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }

        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row)) return;
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //编辑
            if(grdMain.CurrentCell==null)return;
            // Only text box editors get the key hook; other editor types pass through unchanged.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the current row and column, so Sub_GridKey can act on the column being
            // edited.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion 
        #region ************单据打印*******************
        private void yl_Click(object sender, EventArgs e)
        {
            // Opens the template chooser with this module's number and caption; only a Yes result
            // builds the report and opens a preview. dy_Click does the same but prints, and
            // set_Click opens the chooser alone and ignores its result.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.Yes)
            {
                Sub_SetReport(frm.sOpenTmp);
                //单据过程
                this.Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {
            //单据过程
            //表头
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            // Header fields are looked up by name in the loaded template. The date is sent through
            // DateTime.ToString, and the year and period are sent as the combos' text.
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("会计年").AsString = cmbYear.Text;
            Report.FieldByName("会计月").AsString = cmbPeriod.Text;
            Report.FieldByName("管理人数").AsString = txtHQty.Text;
            Report.FieldByName("比率").AsString = txtHRate.Text;
        }

        /// <summary>
        /// Body rows come from grdMain through the shared fill helper, with grdPrint passed
        /// alongside.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            //使用打印表身gridview行填充Report
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, true,0);
        }

        //格式设置按钮
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }

        //打印按钮
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.Yes)
            {
                Sub_SetReport(frm.sOpenTmp);
                //单据过程
                this.Report.Print(true);
            }
        }
        #endregion

        #region 源单
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
            // Runs only when cmbYear's text is "销售订单". The filter " And 数量>发货数量 " is passed to
            // Refresh, and the resulting selection goes to FillSelectData.
            if (cmbYear.Text.Trim() == "销售订单")
            {
                Cls_S_Xs_SeOrderBill oBillOld = new Cls_S_Xs_SeOrderBill();
                string filter = " And 数量>发货数量 ";

                if (oBillOld.Refresh(filter))
                {
                    FillSelectData(oBillOld.oBillSelectColl);
                }
            }
        }

        private void FillSelectData(List<BillSelect> oList)
        {
            ClsCN oCN = new ClsCN();//没有放在using语句中的Connect对象在过程退出时需要手动关闭；
            DataSet oDataSet;
            // Changelock is held true for the whole fill and released once at the end, just before
            // the single SetSumGrid call.
            this.oSumGrid.Changelock = true;

            initGrid();

            int i = -1;
            foreach (BillSelect ov in oList)
            {
                // Only selections whose BillType is "1401" add a row. i counts the rows added, so
                // it indexes the row just appended, and Application.DoEvents lets the window
                // process pending messages between rows.
                if (ov.BillType == "1401")//销售订单
                {
                    i = i + 1;
                    grdMain.Rows.Add();
                    Application.DoEvents();

                    // Runs one query per selected line, keyed on that line's main and sub IDs.
                    oDataSet = oCN.RunProcReturn("select * from h_v_Xs_SeOrderBillList where hmainid=" + ov.BillMainID + " and hsubid=" + ov.BillSubID, "h_v_Xs_SeOrderBillList");                    
                    
                    Sub_WriteInForm(oDataSet.Tables[0], i);
                    Application.DoEvents();
                }                
            }
            this.oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }
        #endregion

        private void jz_Click(object sender, EventArgs e)
        {
            DataSet oDataSet;
            ClsCN oCN = new ClsCN();//没有放在using语句中的Connect对象在过程退出时需要手动关闭；

            // Clears the figures in existing rows first, leaving the item IDs, names, remarks and
            // columns 7, 10 to 15 and 18 as they were.
            initGrid2();
            oDataSet = oCN.RunProcReturn("select * from Gy_Value", "Gy_Value");
            if (oDataSet.Tables[0].Rows.Count == 0 || oDataSet == null)
                return;
            for (int i = 0; i <= oDataSet.Tables[0].Rows.Count - 1; i++)
            {
                // Item IDs and names from Gy_Value are written by position into grid rows 0, 1, 2
                // and so on, so the grid must already hold at least as many rows as Gy_Value
                // returns.
                grdMain.Rows[i].Cells[HValueIDCol].Value = ClsPub.isLong(oDataSet.Tables[0].Rows[i]["HItemID"]);
                grdMain.Rows[i].Cells[HValueNameCol].Value = ClsPub.isStrNull(oDataSet.Tables[0].Rows[i]["HName"]);
            }

            // The procedure is called with the year and period numbers taken from the combos. Each
            // result row is matched to grid rows by the item name in its 产品 column, and every grid
            // row with that name gets the output value and four headcounts, then RowCount. Names
            // with no matching grid row are skipped.
            oDataSet = oCN.RunProcReturn("exec h_p_Xs_GetMonthAvgValue " + ClsPub.isLong(cmbYear.Text) + "," + ClsPub.isLong(cmbPeriod.Text), "Gy_Value");
            if (oDataSet.Tables[0].Rows.Count == 0 || oDataSet == null)
                return;

            for (int i = 0; i <= oDataSet.Tables[0].Rows.Count - 1; i++)
            {
                for (int j = 0; j <= grdMain.RowCount - 1; j++)
                {
                    if (ClsPub.isStrNull(grdMain.Rows[j].Cells[HValueNameCol].Value) == ClsPub.isStrNull(oDataSet.Tables[0].Rows[i]["产品"]))
                    {
                        grdMain.Rows[j].Cells[HSumValueCol].Value = ClsPub.isDoule(oDataSet.Tables[0].Rows[i]["产值"]);
                        grdMain.Rows[j].Cells[HQty_JJGCol].Value = ClsPub.isDoule(oDataSet.Tables[0].Rows[i]["机加工"]);
                        grdMain.Rows[j].Cells[HQty_ZPCol].Value = ClsPub.isDoule(oDataSet.Tables[0].Rows[i]["装配"]);
                        grdMain.Rows[j].Cells[HQty_ZZYBCol].Value = ClsPub.isDoule(oDataSet.Tables[0].Rows[i]["制造一部"]);
                        grdMain.Rows[j].Cells[HQty_ZZSBCol].Value = ClsPub.isDoule(oDataSet.Tables[0].Rows[i]["制造三部"]);
                        RowCount(j, 0);
                    }
                }
            }
            Sub_ReCount();   //各行都载入后再重算，分摊按全部行的小计人数
        }


        private void cs_Click(object sender, EventArgs e)
        {
            // Re-runs the three passes over the grid as it currently stands, then shows a
            // confirmation.
            Sub_ReCount();
            MessageBox.Show("重算完成！","提示");
        }

        //重算：各行小计人数与人均产值，线圈分摊给普通阀，再按全部行分摊管理人数
        private void Sub_ReCount()
        {
            // Each pass finishes over all rows before the next starts. Pass one needs every line
            // total in place before RowCount2 moves part of the 线圈 total, and pass three then
            // recomputes the shares against the final totals. Rows with an empty item name are
            // skipped in all three passes.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HValueNameCol].Value) != "")
                {
                    RowCount(i, 0);
                }
            }

            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HValueNameCol].Value) != "")
                {
                    RowCount2(i, 0);
                }
            }

            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HValueNameCol].Value) != "")
                {
                    RowCount3(i, 0);
                }
            }
        }

        private void initGrid2()
        {
            // Sets the cells to empty strings rather than removing rows, so the row count and item
            // columns are untouched.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                grdMain.Rows[i].Cells[HSumValueCol].Value = "";
                grdMain.Rows[i].Cells[HQty_JJGCol].Value = "";
                grdMain.Rows[i].Cells[HQty_ZPCol].Value = "";
                grdMain.Rows[i].Cells[HQty_ZZYBCol].Value = "";
                grdMain.Rows[i].Cells[HQty_ZZSBCol].Value = "";
                grdMain.Rows[i].Cells[HSumValueCol].Value = "";
                grdMain.Rows[i].Cells[HlineTotalCol].Value = "";
                grdMain.Rows[i].Cells[HAvgValueCol].Value = "";
                grdMain.Rows[i].Cells[HSumTotalCol].Value = "";
                grdMain.Rows[i].Cells[HAvgValue2Col].Value = "";
            }
        }

        #region ************单据显示*******************
        //显示单据
        public void Sub_ShowBill()
        {
            // Loads BillOld by its HInterID, then reads Gy_Value for the item names; if either
            // fails, the message is shown and the form is left as it was. Only after both succeed
            // is the form cleared, so a failed load does not blank the screen.
            DataSet oDataSet;
            ClsCN oCN = new ClsCN();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            //产值项目名称
            oDataSet = oCN.RunProcReturn("select * from Gy_Value", "Gy_Value", ref ClsPub.sExeReturnInfo);
            if (oDataSet == null)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }

            Sub_ClearBill();
            oSumGrid.Changelock = true;

            //表头
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            // A stored year outside the four preset years is added to the list so the combo can
            // show it.
            if (cmbYear.FindStringExact(BillOld.omodel.HYear.ToString()) < 0)
            {
                cmbYear.Items.Add(BillOld.omodel.HYear);
            }
            cmbYear.Text = BillOld.omodel.HYear.ToString();
            cmbPeriod.Text = BillOld.omodel.HPeriod.ToString();
            txtHQty.Text = BillOld.omodel.HQty.ToString();
            txtHRate.Text = BillOld.omodel.HRate.ToString();
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // The sign fields come from the model through the shared helper, and Sub_OperStatus at
            // the end reads them back to set the buttons.
            Xt_BaseBillFun.Sub_ShowSign(this, BillOld.omodel);

            //表体
            int i = 0;
            foreach (ClsXs_MonthAvgValueBillSub omodelB in BillOld.DetailColl)
            {
                // A row is added whenever the detail index reaches the last grid row, which keeps
                // one row below the last detail. For example, with 10 rows, the details at index 9
                // and later each add a row first.
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HValueIDCol].Value = omodelB.HValueID;
                // The item name comes from Gy_Value by HItemID. An ID that is no longer there
                // leaves the name blank, and Sub_ReCount then skips that row.
                DataRow[] oRows = oDataSet.Tables[0].Select("HItemID=" + omodelB.HValueID.ToString());
                if (oRows.Length > 0)
                {
                    grdMain.Rows[i].Cells[HValueNameCol].Value = ClsPub.isStrNull(oRows[0]["HName"]);
                }
                grdMain.Rows[i].Cells[HSumValueCol].Value = omodelB.HSumValue;
                grdMain.Rows[i].Cells[HQty_JJGCol].Value = omodelB.HQty_JJG;
                grdMain.Rows[i].Cells[HQty_ZPCol].Value = omodelB.HQty_ZP;
                grdMain.Rows[i].Cells[HQty_CJJSCol].Value = omodelB.HQty_CJJS;
                grdMain.Rows[i].Cells[HQty_ZZYBCol].Value = omodelB.HQty_ZZYB;
                grdMain.Rows[i].Cells[HQty_ZZSBCol].Value = omodelB.HQty_ZZSB;
                grdMain.Rows[i].Cells[HQty_BMCLCol].Value = omodelB.HQty_BMCL;
                grdMain.Rows[i].Cells[HQty_CKCol].Value = omodelB.HQty_CK;
                grdMain.Rows[i].Cells[HQty_JHCol].Value = omodelB.HQty_JH;
                grdMain.Rows[i].Cells[HQty_JYCol].Value = omodelB.HQty_JY;
                grdMain.Rows[i].Cells[HQty_JSCol].Value = omodelB.HQty_JS;
                grdMain.Rows[i].Cells[HQty_GYCol].Value = omodelB.HQty_GY;
                grdMain.Rows[i].Cells[HlineTotalCol].Value = omodelB.HlineTotal;
                grdMain.Rows[i].Cells[HAvgValueCol].Value = omodelB.HAvgValue;
                grdMain.Rows[i].Cells[HQty_GLFTCol].Value = omodelB.HQty_GLFT;
                grdMain.Rows[i].Cells[HSumTotalCol].Value = omodelB.HSumTotal;
                grdMain.Rows[i].Cells[HAvgValue2Col].Value = omodelB.HAvgValue2;
                grdMain.Rows[i].Cells[HRemarkCol].Value = omodelB.HRemark;
                i++;
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }
        #endregion

        #region ************打印设置*******************
        //载入打印模板，挂上取数事件
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made on each call, and the template path is AppPath joined
            // with the chosen file name. BeforePostRecord fills the header fields, and FetchRecord
            // fills the body rows from the grid.
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion
    }
}
