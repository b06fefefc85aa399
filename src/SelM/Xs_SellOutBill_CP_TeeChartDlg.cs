/*
 * Collects report filter conditions: an accounting year from the current and three previous years,
 * a level from 1 to 5, a summary checkbox, and start/end ranges for product, customer, category
 * and region. Each range is filled through lookup pickers. The dialog hides instead of closing and
 * reports the outcome through IsOk, which activation resets to 0, OK sets to 1 and Cancel sets to
 * 2. OK stores the group box's control values under the form name, and the first timer tick of a
 * later instance loads them back.
 */
namespace SelM
{
    using BLL;
    using DAL;
    using DBUtility;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class Xs_SellOutBill_CP_TeeChartDlg : Form
    {
        private IContainer components;
        private Button cmdCancel;
        public ComboBox cmbYear;
        private Button cmdHBCusID;
        private Button cmdHBMaterID;
        private Button cmdHBRegionID;
        private Button cmdHBTypeID;
        private Button cmdHECusID;
        private Button cmdHEMaterID;
        private Button cmdHERegionID;
        private Button cmdHETypeID;
        private Button cmdOK;
        public CheckBox chkHSumFlag;
        public ComboBox cmbHLevel;
        public GroupBox groupBox2;
        /// <summary>
        /// Read by the caller once the form is hidden: 0 means no choice yet, 1 means OK and 2
        /// means Cancel.
        /// </summary>
        public int IsOk = 0;
        private Label label1;
        private Label label10;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        public Timer timer1;
        public TextBox txtHBCusID;
        public TextBox txtHBMaterID;
        public TextBox txtHBRegionID;
        public TextBox txtHBTypeID;
        public TextBox txtHECusID;
        public TextBox txtHEMaterID;
        public TextBox txtHERegionID;
        public TextBox txtHETypeID;

        public Xs_SellOutBill_CP_TeeChartDlg()
        {
            this.InitializeComponent();
            Xs_SellOutBill_CP_TeeChartDlg_Load(null, null);   //会计年先有选项，调用者设的年份才选得上
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.IsOk = 2;
            base.Visible = false;
        }

        /// <summary>
        /// Start-customer picker: on a pick, the item id goes into Tag and the number into Text. If
        /// the end box is empty it gets the same number, so one pick gives a one-customer range;
        /// only the Text is copied, not the Tag. If the picker returns false, the box is cleared
        /// and its Tag is set to "0".
        /// </summary>
        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            ClsK3_Customer_View view = new ClsK3_Customer_View();
            if (view.RefreshView())
            {
                this.txtHBCusID.Tag = view.oModel.HItemID.ToString();
                this.txtHBCusID.Text = view.oModel.HNumber;
                if (this.txtHECusID.Text.Trim() == "")
                {
                    this.txtHECusID.Text = this.txtHBCusID.Text;
                }
            }
            else
            {
                this.txtHBCusID.Tag = "0";
                this.txtHBCusID.Text = "";
            }
        }

        /// <summary>
        /// The shared helper fills the start box itself, and the end-box copy runs whatever the
        /// helper did, because no result is checked here.
        /// </summary>
        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(this.txtHBMaterID);
            if (this.txtHEMaterID.Text.Trim() == "")
            {
                this.txtHEMaterID.Text = this.txtHBMaterID.Text;
            }
        }

        private void cmdHBRegionID_Click(object sender, EventArgs e)
        {
            ClsK3_Region_View view = new ClsK3_Region_View();
            if (view.RefreshView(""))
            {
                this.txtHBRegionID.Tag = view.oModel.HItemID.ToString();
                this.txtHBRegionID.Text = view.oModel.HNumber;
                if (this.txtHERegionID.Text.Trim() == "")
                {
                    this.txtHERegionID.Text = this.txtHBRegionID.Text;
                }
            }
            else
            {
                this.txtHBRegionID.Tag = "0";
                this.txtHBRegionID.Text = "";
            }
        }

        private void cmdHBTypeID_Click(object sender, EventArgs e)
        {
            ClsK3_MaterType_View view = new ClsK3_MaterType_View();
            if (view.RefreshView(""))
            {
                this.txtHBTypeID.Tag = view.oModel.HItemID.ToString();
                this.txtHBTypeID.Text = view.oModel.HNumber;
                if (this.txtHETypeID.Text.Trim() == "")
                {
                    this.txtHETypeID.Text = this.txtHBTypeID.Text;
                }
            }
            else
            {
                this.txtHBTypeID.Tag = "0";
                this.txtHBTypeID.Text = "";
            }
        }

        /// <summary>
        /// End pickers fill only their own box and never touch the start box, so the range can be
        /// widened after a start was picked.
        /// </summary>
        private void cmdHECusID_Click(object sender, EventArgs e)
        {
            ClsK3_Customer_View view = new ClsK3_Customer_View();
            if (view.RefreshView())
            {
                this.txtHECusID.Tag = view.oModel.HItemID.ToString();
                this.txtHECusID.Text = view.oModel.HNumber;
            }
            else
            {
                this.txtHECusID.Tag = "0";
                this.txtHECusID.Text = "";
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(this.txtHEMaterID);
        }

        private void cmdHERegionID_Click(object sender, EventArgs e)
        {
            ClsK3_Region_View view = new ClsK3_Region_View();
            if (view.RefreshView(""))
            {
                this.txtHERegionID.Tag = view.oModel.HItemID.ToString();
                this.txtHERegionID.Text = view.oModel.HNumber;
            }
            else
            {
                this.txtHERegionID.Tag = "0";
                this.txtHERegionID.Text = "";
            }
        }

        private void cmdHETypeID_Click(object sender, EventArgs e)
        {
            ClsK3_MaterType_View view = new ClsK3_MaterType_View();
            if (view.RefreshView(""))
            {
                this.txtHETypeID.Tag = view.oModel.HItemID.ToString();
                this.txtHETypeID.Text = view.oModel.HNumber;
            }
            else
            {
                this.txtHETypeID.Tag = "0";
                this.txtHETypeID.Text = "";
            }
        }

        /// <summary>
        /// The values are stored before hiding so that a later instance of this form can load them
        /// back in timer1_Tick.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.SaveControlInfo(this.groupBox2, base.Name);
            this.IsOk = 1;
            base.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmbHLevel gets the fixed items 1 to 5 here, while cmbYear stays empty until the Load
        /// handler runs; timer1 starts enabled so that it ticks once the form is running.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Xs_SellOutBill_CP_TeeChartDlg));
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.groupBox2 = new GroupBox();
            this.cmdHETypeID = new Button();
            this.cmdHBTypeID = new Button();
            this.label8 = new Label();
            this.txtHETypeID = new TextBox();
            this.txtHBTypeID = new TextBox();
            this.label9 = new Label();
            this.cmdHECusID = new Button();
            this.cmdHBCusID = new Button();
            this.label6 = new Label();
            this.txtHECusID = new TextBox();
            this.txtHBCusID = new TextBox();
            this.label7 = new Label();
            this.cmdHEMaterID = new Button();
            this.cmdHBMaterID = new Button();
            this.label4 = new Label();
            this.txtHEMaterID = new TextBox();
            this.txtHBMaterID = new TextBox();
            this.label5 = new Label();
            this.cmdHERegionID = new Button();
            this.cmdHBRegionID = new Button();
            this.label3 = new Label();
            this.txtHERegionID = new TextBox();
            this.txtHBRegionID = new TextBox();
            this.label10 = new Label();
            this.label2 = new Label();
            this.cmbHLevel = new ComboBox();
            this.chkHSumFlag = new CheckBox();
            this.label1 = new Label();
            this.cmbYear = new ComboBox();
            this.timer1 = new Timer(this.components);
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.cmdOK.Location = new Point(0xff, 230);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(0x44, 0x17);
            this.cmdOK.TabIndex = 0x16;
            this.cmdOK.Text = "确 定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new Point(0x149, 230);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x49, 0x17);
            this.cmdCancel.TabIndex = 0x17;
            this.cmdCancel.Text = "取 消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.groupBox2.Controls.Add(this.cmdHETypeID);
            this.groupBox2.Controls.Add(this.cmdHBTypeID);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtHETypeID);
            this.groupBox2.Controls.Add(this.txtHBTypeID);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.cmdHECusID);
            this.groupBox2.Controls.Add(this.cmdHBCusID);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtHECusID);
            this.groupBox2.Controls.Add(this.txtHBCusID);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmdHEMaterID);
            this.groupBox2.Controls.Add(this.cmdHBMaterID);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtHEMaterID);
            this.groupBox2.Controls.Add(this.txtHBMaterID);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmdHERegionID);
            this.groupBox2.Controls.Add(this.cmdHBRegionID);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtHERegionID);
            this.groupBox2.Controls.Add(this.txtHBRegionID);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cmbHLevel);
            this.groupBox2.Controls.Add(this.chkHSumFlag);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmbYear);
            this.groupBox2.Location = new Point(12, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x195, 0xd9);
            this.groupBox2.TabIndex = 0x1a;
            this.groupBox2.TabStop = false;
            this.cmdHETypeID.Image = (Image) manager.GetObject("cmdHETypeID.Image");
            this.cmdHETypeID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHETypeID.Location = new Point(0x170, 120);
            this.cmdHETypeID.Name = "cmdHETypeID";
            this.cmdHETypeID.Size = new Size(0x16, 0x16);
            this.cmdHETypeID.TabIndex = 0x83;
            this.cmdHETypeID.UseVisualStyleBackColor = true;
            this.cmdHETypeID.Click += new EventHandler(this.cmdHETypeID_Click);
            this.cmdHBTypeID.Image = (Image) manager.GetObject("cmdHBTypeID.Image");
            this.cmdHBTypeID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHBTypeID.Location = new Point(0xc0, 120);
            this.cmdHBTypeID.Name = "cmdHBTypeID";
            this.cmdHBTypeID.Size = new Size(0x16, 0x16);
            this.cmdHBTypeID.TabIndex = 130;
            this.cmdHBTypeID.UseVisualStyleBackColor = true;
            this.cmdHBTypeID.Click += new EventHandler(this.cmdHBTypeID_Click);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(220, 0x7d);
            this.label8.Name = "label8";
            this.label8.Size = new Size(17, 12);
            this.label8.TabIndex = 0x81;
            this.label8.Text = "至";
            this.txtHETypeID.Location = new Point(0xfc, 0x79);
            this.txtHETypeID.Name = "txtHETypeID";
            this.txtHETypeID.Size = new Size(0x79, 0x15);
            this.txtHETypeID.TabIndex = 0x80;
            this.txtHBTypeID.Location = new Point(0x47, 0x7a);
            this.txtHBTypeID.Name = "txtHBTypeID";
            this.txtHBTypeID.Size = new Size(0x79, 0x15);
            this.txtHBTypeID.TabIndex = 0x7f;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(14, 0x7f);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x2f, 12);
            this.label9.TabIndex = 0x7e;
            this.label9.Text = "大   类";
            this.cmdHECusID.Image = (Image) manager.GetObject("cmdHECusID.Image");
            this.cmdHECusID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHECusID.Location = new Point(0x170, 0x58);
            this.cmdHECusID.Name = "cmdHECusID";
            this.cmdHECusID.Size = new Size(0x16, 0x16);
            this.cmdHECusID.TabIndex = 0x7d;
            this.cmdHECusID.UseVisualStyleBackColor = true;
            this.cmdHECusID.Click += new EventHandler(this.cmdHECusID_Click);
            this.cmdHBCusID.Image = (Image) manager.GetObject("cmdHBCusID.Image");
            this.cmdHBCusID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHBCusID.Location = new Point(0xc0, 0x58);
            this.cmdHBCusID.Name = "cmdHBCusID";
            this.cmdHBCusID.Size = new Size(0x16, 0x16);
            this.cmdHBCusID.TabIndex = 0x7c;
            this.cmdHBCusID.UseVisualStyleBackColor = true;
            this.cmdHBCusID.Click += new EventHandler(this.cmdHBCusID_Click);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(220, 0x5d);
            this.label6.Name = "label6";
            this.label6.Size = new Size(17, 12);
            this.label6.TabIndex = 0x7b;
            this.label6.Text = "至";
            this.txtHECusID.Location = new Point(0xfc, 0x59);
            this.txtHECusID.Name = "txtHECusID";
            this.txtHECusID.Size = new Size(0x79, 0x15);
            this.txtHECusID.TabIndex = 0x7a;
            this.txtHBCusID.Location = new Point(0x47, 90);
            this.txtHBCusID.Name = "txtHBCusID";
            this.txtHBCusID.Size = new Size(0x79, 0x15);
            this.txtHBCusID.TabIndex = 0x79;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(14, 0x5f);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x2f, 12);
            this.label7.TabIndex = 120;
            this.label7.Text = "客   户";
            this.cmdHEMaterID.Image = (Image) manager.GetObject("cmdHEMaterID.Image");
            this.cmdHEMaterID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHEMaterID.Location = new Point(0x170, 0x38);
            this.cmdHEMaterID.Name = "cmdHEMaterID";
            this.cmdHEMaterID.Size = new Size(0x16, 0x16);
            this.cmdHEMaterID.TabIndex = 0x77;
            this.cmdHEMaterID.UseVisualStyleBackColor = true;
            this.cmdHEMaterID.Click += new EventHandler(this.cmdHEMaterID_Click);
            this.cmdHBMaterID.Image = (Image) manager.GetObject("cmdHBMaterID.Image");
            this.cmdHBMaterID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHBMaterID.Location = new Point(0xc0, 0x38);
            this.cmdHBMaterID.Name = "cmdHBMaterID";
            this.cmdHBMaterID.Size = new Size(0x16, 0x16);
            this.cmdHBMaterID.TabIndex = 0x76;
            this.cmdHBMaterID.UseVisualStyleBackColor = true;
            this.cmdHBMaterID.Click += new EventHandler(this.cmdHBMaterID_Click);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(220, 0x3d);
            this.label4.Name = "label4";
            this.label4.Size = new Size(17, 12);
            this.label4.TabIndex = 0x75;
            this.label4.Text = "至";
            this.txtHEMaterID.Location = new Point(0xfc, 0x39);
            this.txtHEMaterID.Name = "txtHEMaterID";
            this.txtHEMaterID.Size = new Size(0x79, 0x15);
            this.txtHEMaterID.TabIndex = 0x74;
            this.txtHBMaterID.Location = new Point(0x47, 0x3a);
            this.txtHBMaterID.Name = "txtHBMaterID";
            this.txtHBMaterID.Size = new Size(0x79, 0x15);
            this.txtHBMaterID.TabIndex = 0x73;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(14, 0x3f);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x2f, 12);
            this.label5.TabIndex = 0x72;
            this.label5.Text = "产   品";
            this.cmdHERegionID.Image = (Image) manager.GetObject("cmdHERegionID.Image");
            this.cmdHERegionID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHERegionID.Location = new Point(0x170, 0x98);
            this.cmdHERegionID.Name = "cmdHERegionID";
            this.cmdHERegionID.Size = new Size(0x16, 0x16);
            this.cmdHERegionID.TabIndex = 0x71;
            this.cmdHERegionID.UseVisualStyleBackColor = true;
            this.cmdHERegionID.Click += new EventHandler(this.cmdHERegionID_Click);
            this.cmdHBRegionID.Image = (Image) manager.GetObject("cmdHBRegionID.Image");
            this.cmdHBRegionID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHBRegionID.Location = new Point(0xc0, 0x98);
            this.cmdHBRegionID.Name = "cmdHBRegionID";
            this.cmdHBRegionID.Size = new Size(0x16, 0x16);
            this.cmdHBRegionID.TabIndex = 0x70;
            this.cmdHBRegionID.UseVisualStyleBackColor = true;
            this.cmdHBRegionID.Click += new EventHandler(this.cmdHBRegionID_Click);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(220, 0x9d);
            this.label3.Name = "label3";
            this.label3.Size = new Size(17, 12);
            this.label3.TabIndex = 0x6f;
            this.label3.Text = "至";
            this.txtHERegionID.Location = new Point(0xfc, 0x99);
            this.txtHERegionID.Name = "txtHERegionID";
            this.txtHERegionID.Size = new Size(0x79, 0x15);
            this.txtHERegionID.TabIndex = 110;
            this.txtHBRegionID.Location = new Point(0x47, 0x9a);
            this.txtHBRegionID.Name = "txtHBRegionID";
            this.txtHBRegionID.Size = new Size(0x79, 0x15);
            this.txtHBRegionID.TabIndex = 0x6d;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(14, 0x9f);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x2f, 12);
            this.label10.TabIndex = 0x6c;
            this.label10.Text = "区   域";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0xcd, 30);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x29, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "等  级";
            this.cmbHLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHLevel.FormattingEnabled = true;
            this.cmbHLevel.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            this.cmbHLevel.Location = new Point(0xfc, 0x1b);
            this.cmbHLevel.Name = "cmbHLevel";
            this.cmbHLevel.Size = new Size(0x8a, 20);
            this.cmbHLevel.TabIndex = 5;
            this.chkHSumFlag.AutoSize = true;
            this.chkHSumFlag.Location = new Point(0x13, 0xbf);
            this.chkHSumFlag.Name = "chkHSumFlag";
            this.chkHSumFlag.Size = new Size(0x48, 0x10);
            this.chkHSumFlag.TabIndex = 4;
            this.chkHSumFlag.Text = "分类汇总";
            this.chkHSumFlag.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x11, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "会计年";
            this.cmbYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new Point(0x47, 0x1b);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new Size(0x80, 20);
            this.cmbYear.TabIndex = 0;
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(430, 0x107);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.cmdOK);
            base.Name = "Xs_SellOutBill_CP_TeeChartDlg";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            base.Load += new EventHandler(this.Xs_SellOutBill_CP_TeeChartDlg_Load);
            base.Activated += new EventHandler(this.Xs_SellOutDayReportDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The timer is disabled before the load, so the saved values are applied once per
        /// instance.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            Gy_BaseFun.GetControlInfo(this.groupBox2, base.Name);
        }

        /// <summary>
        /// Runs twice, once from the constructor and once from the Load event. The year list is
        /// rebuilt each time, with the current year Y first, then Y-1, Y-2 and Y-3, and index 0
        /// makes Y the default. Whatever text the combo held before the rebuild is set again
        /// afterwards, so a year chosen by the caller between construction and showing is kept. The
        /// items are integers, so the match is made on their text form.
        /// </summary>
        private void Xs_SellOutBill_CP_TeeChartDlg_Load(object sender, EventArgs e)
        {
            string sYear = this.cmbYear.Text;   //调用者设的会计年
            this.cmbYear.Items.Clear();
            this.cmbYear.Items.Add(DateTime.Today.Year);
            this.cmbYear.Items.Add(DateTime.Today.Year - 1);
            this.cmbYear.Items.Add(DateTime.Today.Year - 2);
            this.cmbYear.Items.Add(DateTime.Today.Year - 3);
            this.cmbYear.SelectedIndex = 0;
            if (sYear != "") this.cmbYear.Text = sYear;
        }

        /// <summary>
        /// Resetting IsOk on every activation keeps a result left from an earlier showing of the
        /// same instance from being read as the new answer.
        /// </summary>
        private void Xs_SellOutDayReportDlg_Activated(object sender, EventArgs e)
        {
            this.IsOk = 0;
        }
    }
}
