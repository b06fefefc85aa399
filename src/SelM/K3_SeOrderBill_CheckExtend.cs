/*
 * Drives a sales-order review form in which one order passes through five separately signed review
 * stages, each sent to the business layer by stage number together with that stage's note text.
 * BillOld holds the loaded order and serves loading, navigation and every stage or status call,
 * while BillNew is rebuilt from the screen only when starting or saving a bill. BillStatus decides
 * which toolbar buttons Sub_OperStatus enables, and the close-man label doubles as the closed
 * flag, so each path that loads or changes the order ends by calling Sub_OperStatus. The first
 * load happens on a single timer tick: it shows the bill or starts a new one, depending on the
 * status the caller set before the form appeared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Pub_Class;
using SQLHelper;
using DAL;
using BLL;
using Model;
using DBUtility;

namespace SelM
{
    public partial class K3_SeOrderBill_CheckExtend : Form
    {
        #region 窗体全局变量定义

        public string ModName = "4510";
        /// <summary>
        /// Copied into both the window title and the caption label on Load.
        /// </summary>
        public string ModCaption = "销售订单评审";

        /// <summary>
        /// Serves as the form's Name in InitializeComponent and as the prefix of the four
        /// permission keys below, so changing it changes every key that is passed to
        /// ClsPub.Security_Log.
        /// </summary>
        public const string ModRightName = "K3_SeOrderBill_CheckExtend";
        public const string ModRightNameEdit = ModRightName + "_Edit";
        public const string ModRightNameCheck = ModRightName + "_Check";
        public const string ModRightNameClose = ModRightName + "_Close";
        public const string ModRightNameDelete = ModRightName + "_Delete";

        /// <summary>
        /// Bill number that Sub_ShowBillByID shows. A caller may set it before the first load, and
        /// Sub_SaveBill overwrites it with the number of the saved bill.
        /// </summary>
        public string SeBillNo = "";

        /// <summary>
        /// Object used for building and saving. Sub_AddBill and Sub_SaveBill replace it, and
        /// afterwards only its BillType and the values of its saved model are read.
        /// </summary>
        public ClsK3_SeOrderBill_CheckExtend_Ctl BillNew = new ClsK3_SeOrderBill_CheckExtend_Ctl();
        /// <summary>
        /// The order currently loaded. Navigation calls fill it in place, and its omodel.HInterID
        /// is the key handed to ShowBill and to every stage check.
        /// </summary>
        public ClsK3_SeOrderBill_CheckExtend_Ctl BillOld = new ClsK3_SeOrderBill_CheckExtend_Ctl();
        #endregion

        #region 用户全局变量定义
        /// <summary>
        /// Only ever assigned true in this form, so once it is set it stays set for as long as the
        /// form lives.
        /// </summary>
        public bool BillChange = false;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
        /// <summary>
        /// Customer ID read only by Sub_ShowBillByID to fill the customer boxes, so it has to be
        /// set before the first timer tick.
        /// </summary>
        public long HCusID;
        /// <summary>
        /// 新增 and 浏览 are the only values Sub_OperStatus acts on. Its value at the first timer tick
        /// chooses between showing BillOld and starting a new bill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID = 0;
        public bool grdStatus = false;  //grdStatus =  true; 表示可以Ctrl+space,可以Ctrl+Enter; false 表示可以没Ctrl+space,可以没Ctrl+Enter

        #endregion
        #region 窗体定义

        #region 标准可选模块
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton bc;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton gb;
        private Label lblCaption;
        private Label label2;
        private TextBox txtHBillNo;
        private Panel panel2;
        private Label txtHMaker;
        private Label label8;
        private Label txtHUpDateDate;
        private Label label23;
        private Label txtHUpDater;
        private Label label21;
        private Label txtHCloseDate;
        private Label label19;
        private Label txtHCloseMan;
        private Label label17;
        private Label txtHCheckDate;
        private Label label15;
        private Label txtHChecker;
        private Label label13;
        private Label txtHMakeDate;
        private Label label11;
        private Label txtHDeleteDate;
        private Label label25;
        private Label txtHDeleteMan;
        private Label label27;
        private Timer timer1;
        private GroupBox gbUp;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        private PictureBox pic1;
        private Panel panel1;
        private Label label6;
        private TextBox txtHCusNumber;
        private Label label1;
        private TextBox txtHCusName;
        private GroupBox groupBox3;
        private GroupBox groupBox6;
        private GroupBox groupBox2;
        private TextBox txtHOverRateCheckDate;
        private Label label18;
        private TextBox txtHOverRateChecker;
        private Label label20;
        private TextBox txtHOverRateCheckNote;
        private Label label22;
        private GroupBox groupBox1;
        private TextBox txtHDataCheckDate;
        private Label label12;
        private TextBox txtHDataChecker;
        private Label label10;
        private TextBox txtHDataCheckNote;
        private Label label5;
        private TextBox txtHAccAgeCheckDate;
        private Label label28;
        private TextBox txtHAccAgeChecker;
        private Label label29;
        private TextBox txtHAccAgeCheckNote;
        private Label label31;
        private TextBox txtHCostCheckDate;
        private Label label44;
        private TextBox txtHCostChecker;
        private Label label45;
        private TextBox txtHCostCheckNote;
        private Label label46;
        private GroupBox groupBox4;
        private TextBox txtHProdAbilityCheckDate;
        private Label label7;
        private TextBox txtHProdAbilityChecker;
        private Label label16;
        private TextBox txtHProdAbilityCheckNote;
        private Label label26;
        private ToolStripButton chaoe;
        private ToolStripButton chann;
        private ToolStripButton chengb;
        private ToolStripButton zhangl;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton zil;
        #endregion
        #endregion
        #region 窗体操作
        /// <summary>
        /// Only builds the controls. timer1 is enabled in InitializeComponent, so bill data is
        /// loaded on its first tick once messages are pumped, after the caller has had the chance
        /// to set BillStatus, HCusID and SeBillNo.
        /// </summary>
        public K3_SeOrderBill_CheckExtend()
        {
            InitializeComponent();
        }
        #endregion

        #region 公共函数程序

        #region 变量初始化函数
        /// <summary>
        /// 变量初始化
        /// </summary>
        public void Sub_ClearBill()
        {
            // Walks only the direct children of gbUp. In this layout those are the group boxes,
            // labels, txtHBillNo, txtHCusNumber and txtHCusName, so the stage boxes inside the
            // five group boxes are left for Sub_ShowBill to overwrite.
            foreach (Control ctl in this.gbUp.Controls)
            {
                // Matches the exact runtime type name, so a control of a class derived from
                // TextBox or the other cases falls to default and is not reset.
                switch (ctl.GetType().Name)
                {
                    case "ListBox":
                        ((ListBox)ctl).Items.Clear();
                        break;
                    case "CheckBox":
                        ((CheckBox)ctl).Checked = false;
                        break;
                    case "RadioButton":
                        break;
                    // A ComboBox placed directly in gbUp must hold at least one item, because
                    // setting SelectedIndex to 0 on an empty list throws.
                    case "ComboBox":
                        ((ComboBox)ctl).SelectedIndex = 0;
                        break;
                    case "TextBox":
                        ((TextBox)ctl).Text = "";
                        break;
                    case "DateTimePicker":
                        ((DateTimePicker)ctl).Value = System.DateTime.Today;
                        break;
                    default:
                        break;
                }
            }

            // The maker label is reset to the current user rather than emptied, while the other
            // audit labels are blanked.
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            // Emptying the close man also removes the closed flag that Sub_OperStatus reads, so
            // code that loads a bill must refill this label after clearing, as Sub_ShowBill does.
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";

            initGrid();
        }
        #endregion

        #region  准备编辑(编辑时界面锁定，使之只能输入)
        /// <summary>
        /// Returns without any change when the edit permission check fails. Otherwise it refreshes
        /// the toolbar for 浏览 and shows the current user as updater.
        /// </summary>
        private void Sub_EditBill()
        {
            if (ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_FunctionType.NormalType, true, ClsPub.CurUserName) != true)
            {
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.浏览;
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            return;
        }
        #endregion

        #region  删除单据
        private void Sub_DeleteBill()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_FunctionType.NormalType, true, ClsPub.CurUserName) != true)
            {
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Deletes by omodel.HItemID. The failure reason arrives in ClsPub.sExeReturnInfo
                // and is shown in the message.
                if (BillOld.DeleteBill(BillOld.omodel.HItemID, ref ClsPub.sExeReturnInfo) == false)
                {
                    BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    MessageBox.Show("删除成功", "提示");
                    // A fresh BillOld is navigated from the number still shown in txtHBillNo. The
                    // next bill is tried first, then the previous one, and if both leave HItemID
                    // at 0 the screen is cleared; for example, deleting the last bill finds no
                    // next one, so the previous one is shown.
                    BillOld = new ClsK3_SeOrderBill_CheckExtend_Ctl();

                    Sub_Next();

                    if (BillOld.omodel.HItemID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HItemID == 0)
                    {
                        Sub_ClearBill();

                    }
                    // The toolbar is reset for 浏览 whichever of the three outcomes happened.
                    BillStatus = ClsPub.Enum_BillStatus.浏览;
                    Sub_OperStatus();
                }
            }
        }
        #endregion

        #region bclk_Click 保存列宽
        private void bclk_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region mrlk_Click 默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region  放弃
        /// <summary>
        /// Acts only in 新增 or 浏览 and only after the user confirms. Sub_First then drops BillOld and
        /// starts a new bill, so any unsaved screen values are lost.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.新增 || BillStatus == ClsPub.Enum_BillStatus.浏览)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region  锁定Form画线
        /// <summary>
        /// Draws gray lines under the close-man and close-date labels on panel2, from each label's
        /// left edge to its right edge at its bottom. For txtHCloseMan at (89, 9) with size 98×15,
        /// the line runs from (89, 24) to (187, 24).
        /// </summary>
        private void K3_SeOrderBill_CheckExtend_Paint(object sender, PaintEventArgs e)
        {
            Graphics myGraphics = panel2.CreateGraphics();
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;

            myGraphics.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            myGraphics.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

        }
        #endregion

        #region  控件定位
        private void Sub_ControlLocation()
        {

        }
        #endregion

        #region 窗口Load
        /// <summary>
        /// Only sets the captions. Loading bill data is left to timer1.
        /// </summary>
        private void K3_SeOrderBill_CheckExtend_Load(object sender, EventArgs e)
        {
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;


        }
        #endregion

        #region 切到最前
        /// <summary>
        /// Ends in 新增 even though it sets 浏览 first, because Sub_AddBill overwrites the status,
        /// replaces both bill objects and generates a new bill code.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览;
            BillOld = new ClsK3_SeOrderBill_CheckExtend_Ctl();
            Sub_AddBill();
        }
        #endregion

        #region 切到最后
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览;
            BillOld = new  ClsK3_SeOrderBill_CheckExtend_Ctl();
            // Starts from a fresh BillOld, so finding the last bill does not depend on the current
            // one. When GetLastBill returns false the screen stays unchanged and the reason it
            // leaves is not shown.
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 切到上一张
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览;
            // The lookup is relative to the number in txtHBillNo, not to BillOld's own fields, so
            // that box must hold the current bill's number. When nothing is found the screen keeps
            // the current bill.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo,this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 切到下一张
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览;
            // Same rule as Sub_Prev: the next bill is located from the text in txtHBillNo.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo,this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 审核单据
        /// <summary>
        /// Sends review stage 1 with the data-review note, the same call zil_Click makes. On
        /// success the bill is reloaded so the stage's checker and date boxes show what was stored,
        /// and the returned text is shown in both the success and the failure case.
        /// </summary>
        private void Sub_CheckBill()
        {
            String HchkReason = "";
            String HchkReturnInfo = "";

            HchkReason = txtHDataCheckNote.Text.Trim();

            if (BillOld.CheckBill(BillOld.omodel.HInterID, 1, HchkReason, ref HchkReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                // Sub_ShowBill calls Sub_OperStatus again after it refills the close label, so the
                // button state set last matches the reloaded bill.
                Sub_OperStatus();
                Sub_ShowBill();
                MessageBox.Show(HchkReturnInfo, "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + HchkReturnInfo, "提示");
            }
        }
        #endregion

        #region 反审核
        private void Sub_AbandonCheck()
        {
            // Needs the check permission. On success only the top-level checker labels are
            // cleared, and the five stage boxes keep their values until the next reload.
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_FunctionType.NormalType, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            if (BillOld.AbandonCheck(BillOld.omodel.HItemID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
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
        private void Sub_CloseBill()
        {
            // Reached through the gb button. Writing the current user into txtHCloseMan before
            // Sub_OperStatus is what gives the form its closed look in 浏览: sh, bc, qsh and gb are
            // disabled and Closed.jpg is shown.
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                txtHCloseMan.Text = ClsPub.CurUserName;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 恢复
        private void Sub_Cancel()
        {
            // Reopens a closed bill after the close permission check. Emptying txtHCloseMan makes
            // Sub_OperStatus enable the buttons again and hide the closed picture.
            if (ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_FunctionType.NormalType, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            if (BillOld.CancelClose(BillOld.omodel.HItemID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                this.txtHCloseMan.Text = "";
                this.txtHCloseDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 作废单据
        private void Sub_Cancelltion()
        {
            // Needs the delete permission. The void-man label it fills is hidden in the designer,
            // so apart from the toolbar refresh nothing on screen changes.
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_FunctionType.NormalType, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HItemID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                txtHDeleteMan.Text = ClsPub.CurUserName;

                Sub_OperStatus();

            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 反作废单据
        private void Sub_AbandonCancelltion()
        {
            // Undoes a void under the same delete permission and clears both void labels.
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_FunctionType.NormalType, true, ClsPub.CurUserName) != true)
            {
                return;
            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HItemID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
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

        #region Tool Click
        /// <summary>
        /// Each handler in this block only forwards to a Sub_ method. InitializeComponent wires bc,
        /// sh, qsh, gb and tc among them, and the five stage buttons have their own handlers
        /// further down.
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
            // Closing raises FormClosing, which sets BillStatus to 新增 before the form goes away.
            this.Close();
        }
        #endregion

        #region 窗口改变大小
        private void K3_SeOrderBill_CheckExtend_Resize(object sender, EventArgs e)
        {
            Sub_ControlLocation();
        }
        #endregion
        #region 控件状态
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enabling or disabling gbUp affects every box inside it at once, including all five
            // stage groups.
            if (TextEnabled == true)
            {
                this.gbUp.Enabled = true;
            }
            else
            {
                this.gbUp.Enabled = false;
            }
        }
        #endregion

        #region  复制单据
        /// <summary>
        /// Keeps the current screen values but switches to 新增 and assigns a newly generated bill
        /// number, so the next save adds a new record. The maker and make date are stamped again
        /// and the close, void and update labels are cleared.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.新增;
            Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = ClsPub.GetServerDate(-1);
            this.txtHChecker.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
        }
        #endregion

        #region Timer控制优先显示
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disables itself before doing any work, so this body runs only once. No interval is
            // set in InitializeComponent, so the Timer's default interval of 100 ms applies.
            timer1.Enabled = false;
            Sub_ControlLocation();

            // 浏览 shows BillOld by its HInterID, so a caller opening an existing order sets
            // BillOld.omodel.HInterID and BillStatus beforehand. Any other status goes through
            // Sub_AddBill and Sub_ShowBillByID instead.
            if (BillStatus == ClsPub.Enum_BillStatus.浏览)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Sub_ShowBillByID();
            }

        }
        #endregion

        #region 关闭窗口
        private void K3_SeOrderBill_CheckExtend_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Leaves BillStatus at 新增 for any code that reads the form after it closes. Closing is
            // not cancelled here.
            BillStatus = ClsPub.Enum_BillStatus.新增;
        }
        #endregion
        #region 新单
        private void Sub_AddBill()
        {

            // Order matters here. Both bill objects are replaced and the status is set before
            // Sub_OperStatus and Sub_ClearBill run, and the new code is generated only after
            // clearing, because the clear loop empties txtHBillNo as a direct child of gbUp.
            BillNew = new ClsK3_SeOrderBill_CheckExtend_Ctl();
            BillOld = new ClsK3_SeOrderBill_CheckExtend_Ctl();
            BillStatus = ClsPub.Enum_BillStatus.新增;
            Sub_OperStatus();
            Sub_ClearBill();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion

        #region 单据操作状态控制
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.新增:

                    // Save is enabled, while check, uncheck and close are disabled. In both
                    // handled states yl stays disabled and tc stays enabled.
                    yl.Enabled = false;
                    bc.Enabled = true;
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    gb.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;

                case ClsPub.Enum_BillStatus.浏览:

                    // Check, uncheck and close start out enabled. A non-empty close-man label then
                    // turns them off along with save and shows the closed picture; for example,
                    // right after Sub_CloseBill stores the user name, all four buttons are
                    // disabled.
                    yl.Enabled = false;
                    bc.Enabled = false;
                    sh.Enabled = true;
                    qsh.Enabled = true;
                    gb.Enabled = true;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);
                    grdStatus = true;

                    pic1.Visible = false;
                    pic1.Image = null;

                    if (txtHCloseMan.Text.Trim() != "")
                    {

                        sh.Enabled = false;
                        bc.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;

                        pic1.Visible = true;
                        // Image.FromFile throws when the file is missing, so Closed.jpg must exist
                        // in the Pic folder under ClsPub.AppPath before any closed bill is shown.
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");


                    }

                    break;


                // Any other status leaves the toolbar, gbUp and the picture as they were.
                default:
                    break;
            }

           
        }
        #endregion
        #region 单据显示
        public void Sub_ShowBill()
        {
            ClsK3_Customer_View ocus = new ClsK3_Customer_View();
            // Loads BillOld by HInterID first, and on failure shows the business-layer message and
            // returns with the screen untouched. The boxes are cleared and refilled only after a
            // successful load, so a failed reload never blanks the form.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }

            this.Sub_ClearBill();

            // The customer boxes come from a separate lookup by the order's HCusID. The Tag holds
            // the customer ID as a string that Sub_SaveBill reads back through ClsPub.isLong, and
            // it is set to 0 when the lookup fails.
            if (ocus.GetInfoByID(BillOld.omodel.HCusID))
            {
                txtHCusNumber.Tag = ocus.omodel.HItemID.ToString();
                txtHCusNumber.Text = ocus.omodel.HNumber;
                txtHCusName.Text = ocus.omodel.HName;
            }
            else
            {
                txtHCusNumber.Tag = 0;
                txtHCusNumber.Text = "";
                txtHCusName.Text = "";
            }


            txtHBillNo.Text = BillOld.omodel.HBillNo;
            txtHDataChecker.Text = BillOld.omodel.HDataChecker;
            // Each stage date is compared with 1950-01-01 after conversion by ClsPub.isDate, and
            // anything earlier is shown as an empty box. The same rule is applied to all five
            // stages below.
            if (ClsPub.isDate(BillOld.omodel.HDataCheckDate) < ClsPub.isDate("1950-01-01"))
            {
                txtHDataCheckDate.Text = "";
            }
            else
            {
                txtHDataCheckDate.Text = BillOld.omodel.HDataCheckDate;
            }
            txtHDataCheckNote.Text = BillOld.omodel.HDataCheckNote;


            txtHOverRateChecker.Text = BillOld.omodel.HOverRateChecker;
            if (ClsPub.isDate(BillOld.omodel.HOverRateCheckDate) < ClsPub.isDate("1950-01-01"))
            {
                txtHOverRateCheckDate.Text = "";
            }
            else
            {
                txtHOverRateCheckDate.Text = BillOld.omodel.HOverRateCheckDate;
            }
            txtHOverRateCheckNote.Text = BillOld.omodel.HOverRateCheckNote;

            txtHProdAbilityChecker.Text = BillOld.omodel.HProdAbilityChecker;
            if (ClsPub.isDate(BillOld.omodel.HProdAbilityCheckDate) < ClsPub.isDate("1950-01-01"))
            {
                txtHProdAbilityCheckDate.Text = "";
            }
            else
            {
                txtHProdAbilityCheckDate.Text = BillOld.omodel.HProdAbilityCheckDate;
            }
            txtHProdAbilityCheckNote.Text = BillOld.omodel.HProdAbilityCheckNote;

            txtHCostChecker.Text = BillOld.omodel.HCostChecker;
            if (ClsPub.isDate(BillOld.omodel.HCostCheckDate) < ClsPub.isDate("1950-01-01"))
            {
                txtHCostCheckDate.Text = "";
            }
            else
            {
                txtHCostCheckDate.Text = BillOld.omodel.HCostCheckDate;
            }
            txtHCostCheckNote.Text = BillOld.omodel.HCostCheckNote;

            txtHAccAgeChecker.Text = BillOld.omodel.HAccAgeChecker;
            if (ClsPub.isDate(BillOld.omodel.HAccAgeCheckDate) < ClsPub.isDate("1950-01-01"))
            {
                txtHAccAgeCheckDate.Text = "";
            }
            else
            {
                txtHAccAgeCheckDate.Text = BillOld.omodel.HAccAgeCheckDate;
            }
            txtHAccAgeCheckNote.Text = BillOld.omodel.HAccAgeCheckNote;


            // The bill's HBacker fills the close-man label, which Sub_OperStatus below treats as
            // the closed flag. The close date is written only when HBackDate is later than
            // 1950-01-01; otherwise it stays empty from Sub_ClearBill.
            txtHCloseMan.Text = BillOld.omodel.HBacker;
            if (BillOld.omodel.HBackDate > ClsPub.isDate("1950-01-01"))
            {
                this.txtHCloseDate.Text = BillOld.omodel.HBackDate.ToShortDateString();
            }
            // Must remain the last step so the toolbar matches the freshly filled close label.
            Sub_OperStatus();
        }
        #endregion
        #region 单据显示
        public void Sub_ShowBillByID()
        {
            // Does nothing while BillOld has an HInterID of 0. Otherwise it fills the customer
            // boxes from the HCusID field and the number from SeBillNo, which the caller provides,
            // instead of reading the bill itself.
            if (BillOld.omodel.HInterID == 0)
            {
                return;
            }
            ClsK3_Customer_View ocus = new ClsK3_Customer_View();
            if (ocus.GetInfoByID(HCusID))
            {
                txtHCusNumber.Tag = ocus.omodel.HItemID;
                txtHCusNumber.Text = ocus.omodel.HNumber;
                txtHCusName.Text = ocus.omodel.HName;
            }
            else
            {
                txtHCusNumber.Tag = 0;
                txtHCusNumber.Text = "";
                txtHCusName.Text = "";
            }

            txtHBillNo.Text = SeBillNo;
            Sub_OperStatus();
        }
        #endregion
        #region 保存前判断合法性
        private bool Sub_AllowSave()
        {
            // Every save passes this gate as written. A check placed here stops Sub_SaveBill
            // before any model field is set.
            return true;
        }
        #endregion

        #region  保存单据
        private bool Sub_SaveBill()
        {
            txtHBillNo.Focus();
            // A fresh BillNew is built on each save, so values from an earlier save never carry
            // over.
            BillNew = new ClsK3_SeOrderBill_CheckExtend_Ctl();
            if (Sub_AllowSave() == false)
            {
                return false;
            }
            // In 浏览, the loaded record's HItemID is carried over and SeBillNo is taken from the
            // loaded bill.
            if (BillStatus == ClsPub.Enum_BillStatus.浏览)
            {
                this.BillNew.omodel.HItemID = this.BillOld.omodel.HItemID;
                SeBillNo = this.BillOld.omodel.HBillNo;
            }

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            // The customer ID is taken from the Tag that Sub_ShowBill or Sub_ShowBillByID set, not
            // from the visible customer number.
            BillNew.omodel.HCusID =ClsPub.isLong( txtHCusNumber.Tag);
            BillNew.omodel.HCusNumber = txtHCusNumber.Text;
            
            BillNew.omodel.HStatus = 2;

            if (BillStatus == ClsPub.Enum_BillStatus.新增)
            {
                if (BillNew.AddBill( ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            else
            {
                if (BillNew.AddBill( ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                    return false;
                }
            }
            BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
            MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
            // After a first save, BillOld takes BillNew's HInterID so that Sub_ShowBill reloads
            // the stored record. The status changes to 浏览 only after that reload, which is why
            // Sub_OperStatus runs again at the end.
            if (BillStatus == ClsPub.Enum_BillStatus.新增)
            {
                SeBillNo = BillNew.omodel.HBillNo;
                BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                Sub_ShowBill();
                BillStatus = ClsPub.Enum_BillStatus.浏览;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.浏览)
            {
                BillStatus = ClsPub.Enum_BillStatus.浏览;
            }
            Sub_OperStatus();
            return true;
        }
        #endregion
        #endregion
        #region 业务函数程序

        private void initGrid()
        {

        }

        #endregion

        /// <summary>
        /// The stage numbers passed to CheckBill match the group titles: 1 data, 2 over-rate, 3
        /// capacity, 4 cost, 5 account age. This handler sends stage 2 with its own note and
        /// otherwise follows the same flow as Sub_CheckBill.
        /// </summary>
        private void chaoe_Click(object sender, EventArgs e)
        {

            String HchkReason = "";
            String HchkReturnInfo = "";

            HchkReason = txtHOverRateCheckNote.Text.Trim();

            if (BillOld.CheckBill(BillOld.omodel.HInterID, 2, HchkReason, ref HchkReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                Sub_OperStatus();
                Sub_ShowBill();
                MessageBox.Show(HchkReturnInfo, "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + HchkReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Stage 3: sends the capacity note and reloads the bill on success.
        /// </summary>
        private void chann_Click(object sender, EventArgs e)//产能
        {

            String HchkReason = "";
            String HchkReturnInfo = "";

            HchkReason = txtHProdAbilityCheckNote.Text.Trim();

            if (BillOld.CheckBill(BillOld.omodel.HInterID, 3, HchkReason, ref HchkReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                Sub_OperStatus();
                Sub_ShowBill();
                MessageBox.Show(HchkReturnInfo, "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + HchkReturnInfo, "提示");
            }

        }

        /// <summary>
        /// Stage 4: sends the cost note and reloads the bill on success.
        /// </summary>
        private void chengb_Click(object sender, EventArgs e)//成本
        {

            String HchkReason = "";
            String HchkReturnInfo = "";

            HchkReason = txtHCostCheckNote.Text.Trim();

            if (BillOld.CheckBill(BillOld.omodel.HInterID, 4, HchkReason, ref HchkReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                Sub_OperStatus();
                Sub_ShowBill();
                MessageBox.Show(HchkReturnInfo, "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + HchkReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Stage 5: sends the account-age note and reloads the bill on success.
        /// </summary>
        private void zhangl_Click(object sender, EventArgs e)//账龄
        {

            String HchkReason = "";
            String HchkReturnInfo = "";

            HchkReason = txtHAccAgeCheckNote.Text.Trim();

            if (BillOld.CheckBill(BillOld.omodel.HInterID, 5, HchkReason, ref HchkReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                Sub_OperStatus();
                Sub_ShowBill();
                MessageBox.Show(HchkReturnInfo, "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + HchkReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Stage 1 button: makes exactly the call that Sub_CheckBill makes.
        /// </summary>
        private void zil_Click(object sender, EventArgs e)//资料
        {

            String HchkReason = "";
            String HchkReturnInfo = "";

            HchkReason = txtHDataCheckNote.Text.Trim();

            if (BillOld.CheckBill(BillOld.omodel.HInterID, 1, HchkReason, ref HchkReturnInfo))
            {
                BillChange = true;//单据发生变更时赋值True，用于列表刷新时判断是否需要刷新
                Sub_OperStatus();
                Sub_ShowBill();
                MessageBox.Show(HchkReturnInfo, "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + HchkReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Declared here instead of with the other controls, but InitializeComponent creates,
        /// places and wires them like the rest.
        /// </summary>
        private System.Windows.Forms.Button ChaoEXQ;
        private System.Windows.Forms.Button ZiLXQ;
        private System.Windows.Forms.Button ZLXQ;


        private void ChaoEXQ_Click(object sender, EventArgs e)
        {
            // Opens the over-rate detail dialog modally with the loaded bill's HInterID and
            // customer. ShowDialog blocks until the dialog closes, and nothing is read back from
            // it.
            Xs_SeOrderPSChaoE dansHaoHuoMingXiXQ = new Xs_SeOrderPSChaoE();
            dansHaoHuoMingXiXQ.HInterID = this.BillOld.omodel.HInterID;
            dansHaoHuoMingXiXQ.HCusID = this.BillOld.omodel.HCusID;
            dansHaoHuoMingXiXQ.ShowDialog();

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void ZiLXQ_Click(object sender, EventArgs e)
        {
            // The data-review detail dialog receives only the customer ID and no bill key.
            Xs_SeOrderPSZiL dansHaoHuoMingXiXQ = new Xs_SeOrderPSZiL();
            dansHaoHuoMingXiXQ.HCusID = this.BillOld.omodel.HCusID;
            dansHaoHuoMingXiXQ.ShowDialog();
        }

        private void ZLXQ_Click(object sender, EventArgs e)
        {
            // This button sits in the account-age group and passes both the bill key and the
            // customer key to its modal dialog.
            Xs_SeOrderPSZL dansHaoHuoMingXiXQ = new Xs_SeOrderPSZL();
            dansHaoHuoMingXiXQ.HInterID = this.BillOld.omodel.HInterID;
            dansHaoHuoMingXiXQ.HCusID = this.BillOld.omodel.HCusID;
            dansHaoHuoMingXiXQ.ShowDialog();
        }

    }
}
