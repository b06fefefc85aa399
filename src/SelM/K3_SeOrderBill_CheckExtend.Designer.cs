namespace SelM
{
    partial class K3_SeOrderBill_CheckExtend
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(K3_SeOrderBill_CheckExtend));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.zil = new System.Windows.Forms.ToolStripButton();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.chaoe = new System.Windows.Forms.ToolStripButton();
            this.chann = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.chengb = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.zhangl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.gb = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtHProdAbilityCheckDate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHProdAbilityChecker = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtHProdAbilityCheckNote = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtHCostCheckDate = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtHCostChecker = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtHCostCheckNote = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtHAccAgeCheckDate = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtHAccAgeChecker = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtHAccAgeCheckNote = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ChaoEXQ = new System.Windows.Forms.Button();
            this.txtHOverRateCheckDate = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHOverRateChecker = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHOverRateCheckNote = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ZiLXQ = new System.Windows.Forms.Button();
            this.txtHDataCheckDate = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHDataChecker = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtHDataCheckNote = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHCusName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHCusNumber = new System.Windows.Forms.TextBox();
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
            this.ZLXQ = new System.Windows.Forms.Button();
            this.Tool.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yl,
            this.toolStripSeparator2,
            this.bc,
            this.toolStripSeparator5,
            this.zil,
            this.sh,
            this.toolStripSeparator6,
            this.chaoe,
            this.chann,
            this.toolStripSeparator8,
            this.toolStripSeparator7,
            this.chengb,
            this.toolStripSeparator3,
            this.zhangl,
            this.toolStripSeparator4,
            this.qsh,
            this.gb,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10,
            this.toolStripSeparator13});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(944, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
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
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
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
            this.bc.Text = "申请";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Visible = false;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator5.Visible = false;
            // 
            // zil
            // 
            this.zil.AutoSize = false;
            this.zil.Image = ((System.Drawing.Image)(resources.GetObject("zil.Image")));
            this.zil.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zil.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zil.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zil.Name = "zil";
            this.zil.Size = new System.Drawing.Size(35, 47);
            this.zil.Text = "资料";
            this.zil.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zil.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zil.Click += new System.EventHandler(this.zil_Click);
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
            this.sh.Visible = false;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator6.Visible = false;
            // 
            // chaoe
            // 
            this.chaoe.AutoSize = false;
            this.chaoe.Image = ((System.Drawing.Image)(resources.GetObject("chaoe.Image")));
            this.chaoe.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chaoe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.chaoe.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chaoe.Name = "chaoe";
            this.chaoe.Size = new System.Drawing.Size(35, 47);
            this.chaoe.Text = "超额";
            this.chaoe.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chaoe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chaoe.Click += new System.EventHandler(this.chaoe_Click);
            // 
            // chann
            // 
            this.chann.AutoSize = false;
            this.chann.Image = ((System.Drawing.Image)(resources.GetObject("chann.Image")));
            this.chann.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chann.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.chann.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chann.Name = "chann";
            this.chann.Size = new System.Drawing.Size(35, 47);
            this.chann.Text = "产能";
            this.chann.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chann.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chann.Click += new System.EventHandler(this.chann_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator8.Visible = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // chengb
            // 
            this.chengb.AutoSize = false;
            this.chengb.Image = ((System.Drawing.Image)(resources.GetObject("chengb.Image")));
            this.chengb.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chengb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.chengb.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chengb.Name = "chengb";
            this.chengb.Size = new System.Drawing.Size(35, 47);
            this.chengb.Text = "成本";
            this.chengb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chengb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chengb.Click += new System.EventHandler(this.chengb_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // zhangl
            // 
            this.zhangl.AutoSize = false;
            this.zhangl.Image = ((System.Drawing.Image)(resources.GetObject("zhangl.Image")));
            this.zhangl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zhangl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zhangl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zhangl.Name = "zhangl";
            this.zhangl.Size = new System.Drawing.Size(35, 47);
            this.zhangl.Text = "账龄";
            this.zhangl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zhangl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zhangl.Click += new System.EventHandler(this.zhangl_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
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
            this.qsh.Visible = false;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // gb
            // 
            this.gb.AutoSize = false;
            this.gb.Image = ((System.Drawing.Image)(resources.GetObject("gb.Image")));
            this.gb.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gb.ImageTransparentColor = System.Drawing.Color.White;
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(35, 47);
            this.gb.Text = "退回";
            this.gb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.gb.Click += new System.EventHandler(this.gb_Click);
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
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(0, -1);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(944, 31);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "销售订单评审";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(32, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "订单编号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(91, 18);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.ReadOnly = true;
            this.txtHBillNo.Size = new System.Drawing.Size(160, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel1.Controls.Add(this.pic1);
            this.panel1.Controls.Add(this.lblCaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(944, 30);
            this.panel1.TabIndex = 37;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(619, 0);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.gbUp.Controls.Add(this.groupBox4);
            this.gbUp.Controls.Add(this.groupBox6);
            this.gbUp.Controls.Add(this.groupBox3);
            this.gbUp.Controls.Add(this.groupBox2);
            this.gbUp.Controls.Add(this.groupBox1);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHCusName);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHCusNumber);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbUp.Location = new System.Drawing.Point(0, 80);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(944, 490);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtHProdAbilityCheckDate);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.txtHProdAbilityChecker);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.txtHProdAbilityCheckNote);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Location = new System.Drawing.Point(524, 68);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(236, 165);
            this.groupBox4.TabIndex = 235;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "3.产能审核";
            // 
            // txtHProdAbilityCheckDate
            // 
            this.txtHProdAbilityCheckDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtHProdAbilityCheckDate.Enabled = false;
            this.txtHProdAbilityCheckDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHProdAbilityCheckDate.Location = new System.Drawing.Point(68, 133);
            this.txtHProdAbilityCheckDate.Name = "txtHProdAbilityCheckDate";
            this.txtHProdAbilityCheckDate.ReadOnly = true;
            this.txtHProdAbilityCheckDate.Size = new System.Drawing.Size(160, 21);
            this.txtHProdAbilityCheckDate.TabIndex = 199;
            this.txtHProdAbilityCheckDate.Tag = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(8, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 198;
            this.label7.Text = "审核日期";
            // 
            // txtHProdAbilityChecker
            // 
            this.txtHProdAbilityChecker.BackColor = System.Drawing.SystemColors.Window;
            this.txtHProdAbilityChecker.Enabled = false;
            this.txtHProdAbilityChecker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHProdAbilityChecker.Location = new System.Drawing.Point(68, 106);
            this.txtHProdAbilityChecker.Name = "txtHProdAbilityChecker";
            this.txtHProdAbilityChecker.Size = new System.Drawing.Size(160, 21);
            this.txtHProdAbilityChecker.TabIndex = 197;
            this.txtHProdAbilityChecker.Tag = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(8, 111);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 196;
            this.label16.Text = "签    名";
            // 
            // txtHProdAbilityCheckNote
            // 
            this.txtHProdAbilityCheckNote.BackColor = System.Drawing.SystemColors.Window;
            this.txtHProdAbilityCheckNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHProdAbilityCheckNote.Location = new System.Drawing.Point(68, 20);
            this.txtHProdAbilityCheckNote.Multiline = true;
            this.txtHProdAbilityCheckNote.Name = "txtHProdAbilityCheckNote";
            this.txtHProdAbilityCheckNote.Size = new System.Drawing.Size(160, 80);
            this.txtHProdAbilityCheckNote.TabIndex = 195;
            this.txtHProdAbilityCheckNote.Tag = "0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(8, 25);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 194;
            this.label26.Text = "审核意见";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtHCostCheckDate);
            this.groupBox6.Controls.Add(this.label44);
            this.groupBox6.Controls.Add(this.txtHCostChecker);
            this.groupBox6.Controls.Add(this.label45);
            this.groupBox6.Controls.Add(this.txtHCostCheckNote);
            this.groupBox6.Controls.Add(this.label46);
            this.groupBox6.Location = new System.Drawing.Point(34, 277);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(236, 165);
            this.groupBox6.TabIndex = 235;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "4.成本审核";
            // 
            // txtHCostCheckDate
            // 
            this.txtHCostCheckDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtHCostCheckDate.Enabled = false;
            this.txtHCostCheckDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCostCheckDate.Location = new System.Drawing.Point(68, 128);
            this.txtHCostCheckDate.Name = "txtHCostCheckDate";
            this.txtHCostCheckDate.ReadOnly = true;
            this.txtHCostCheckDate.Size = new System.Drawing.Size(160, 21);
            this.txtHCostCheckDate.TabIndex = 237;
            this.txtHCostCheckDate.Tag = "0";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.label44.Location = new System.Drawing.Point(8, 133);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(53, 12);
            this.label44.TabIndex = 236;
            this.label44.Text = "审核日期";
            // 
            // txtHCostChecker
            // 
            this.txtHCostChecker.BackColor = System.Drawing.SystemColors.Window;
            this.txtHCostChecker.Enabled = false;
            this.txtHCostChecker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCostChecker.Location = new System.Drawing.Point(68, 101);
            this.txtHCostChecker.Name = "txtHCostChecker";
            this.txtHCostChecker.Size = new System.Drawing.Size(160, 21);
            this.txtHCostChecker.TabIndex = 235;
            this.txtHCostChecker.Tag = "0";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(8, 106);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(53, 12);
            this.label45.TabIndex = 234;
            this.label45.Text = "签    名";
            // 
            // txtHCostCheckNote
            // 
            this.txtHCostCheckNote.BackColor = System.Drawing.SystemColors.Window;
            this.txtHCostCheckNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCostCheckNote.Location = new System.Drawing.Point(68, 15);
            this.txtHCostCheckNote.Multiline = true;
            this.txtHCostCheckNote.Name = "txtHCostCheckNote";
            this.txtHCostCheckNote.Size = new System.Drawing.Size(160, 80);
            this.txtHCostCheckNote.TabIndex = 233;
            this.txtHCostCheckNote.Tag = "0";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.ForeColor = System.Drawing.Color.Black;
            this.label46.Location = new System.Drawing.Point(8, 20);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(53, 12);
            this.label46.TabIndex = 232;
            this.label46.Text = "审核意见";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ZLXQ);
            this.groupBox3.Controls.Add(this.txtHAccAgeCheckDate);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.txtHAccAgeChecker);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.txtHAccAgeCheckNote);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Location = new System.Drawing.Point(355, 279);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(236, 190);
            this.groupBox3.TabIndex = 235;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "5.账龄审核";
            // 
            // txtHAccAgeCheckDate
            // 
            this.txtHAccAgeCheckDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtHAccAgeCheckDate.Enabled = false;
            this.txtHAccAgeCheckDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAccAgeCheckDate.Location = new System.Drawing.Point(68, 133);
            this.txtHAccAgeCheckDate.Name = "txtHAccAgeCheckDate";
            this.txtHAccAgeCheckDate.ReadOnly = true;
            this.txtHAccAgeCheckDate.Size = new System.Drawing.Size(160, 21);
            this.txtHAccAgeCheckDate.TabIndex = 209;
            this.txtHAccAgeCheckDate.Tag = "0";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(8, 138);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 208;
            this.label28.Text = "审核日期";
            // 
            // txtHAccAgeChecker
            // 
            this.txtHAccAgeChecker.BackColor = System.Drawing.SystemColors.Window;
            this.txtHAccAgeChecker.Enabled = false;
            this.txtHAccAgeChecker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAccAgeChecker.Location = new System.Drawing.Point(68, 106);
            this.txtHAccAgeChecker.Name = "txtHAccAgeChecker";
            this.txtHAccAgeChecker.Size = new System.Drawing.Size(160, 21);
            this.txtHAccAgeChecker.TabIndex = 207;
            this.txtHAccAgeChecker.Tag = "0";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(8, 111);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 12);
            this.label29.TabIndex = 206;
            this.label29.Text = "签    名";
            // 
            // txtHAccAgeCheckNote
            // 
            this.txtHAccAgeCheckNote.BackColor = System.Drawing.SystemColors.Window;
            this.txtHAccAgeCheckNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAccAgeCheckNote.Location = new System.Drawing.Point(68, 20);
            this.txtHAccAgeCheckNote.Multiline = true;
            this.txtHAccAgeCheckNote.Name = "txtHAccAgeCheckNote";
            this.txtHAccAgeCheckNote.Size = new System.Drawing.Size(160, 80);
            this.txtHAccAgeCheckNote.TabIndex = 205;
            this.txtHAccAgeCheckNote.Tag = "0";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(8, 25);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(53, 12);
            this.label31.TabIndex = 204;
            this.label31.Text = "审核意见";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ChaoEXQ);
            this.groupBox2.Controls.Add(this.txtHOverRateCheckDate);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.txtHOverRateChecker);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtHOverRateCheckNote);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Location = new System.Drawing.Point(280, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(236, 192);
            this.groupBox2.TabIndex = 234;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "2.超额审核";
            // 
            // ChaoEXQ
            // 
            this.ChaoEXQ.Location = new System.Drawing.Point(153, 160);
            this.ChaoEXQ.Name = "ChaoEXQ";
            this.ChaoEXQ.Size = new System.Drawing.Size(75, 23);
            this.ChaoEXQ.TabIndex = 200;
            this.ChaoEXQ.Text = "详情";
            this.ChaoEXQ.UseVisualStyleBackColor = true;
            this.ChaoEXQ.Click += new System.EventHandler(this.ChaoEXQ_Click);
            // 
            // txtHOverRateCheckDate
            // 
            this.txtHOverRateCheckDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtHOverRateCheckDate.Enabled = false;
            this.txtHOverRateCheckDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHOverRateCheckDate.Location = new System.Drawing.Point(68, 133);
            this.txtHOverRateCheckDate.Name = "txtHOverRateCheckDate";
            this.txtHOverRateCheckDate.ReadOnly = true;
            this.txtHOverRateCheckDate.Size = new System.Drawing.Size(160, 21);
            this.txtHOverRateCheckDate.TabIndex = 199;
            this.txtHOverRateCheckDate.Tag = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(8, 138);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 198;
            this.label18.Text = "审核日期";
            // 
            // txtHOverRateChecker
            // 
            this.txtHOverRateChecker.BackColor = System.Drawing.SystemColors.Window;
            this.txtHOverRateChecker.Enabled = false;
            this.txtHOverRateChecker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHOverRateChecker.Location = new System.Drawing.Point(68, 106);
            this.txtHOverRateChecker.Name = "txtHOverRateChecker";
            this.txtHOverRateChecker.Size = new System.Drawing.Size(160, 21);
            this.txtHOverRateChecker.TabIndex = 197;
            this.txtHOverRateChecker.Tag = "0";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(8, 111);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 196;
            this.label20.Text = "签    名";
            // 
            // txtHOverRateCheckNote
            // 
            this.txtHOverRateCheckNote.BackColor = System.Drawing.SystemColors.Window;
            this.txtHOverRateCheckNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHOverRateCheckNote.Location = new System.Drawing.Point(68, 20);
            this.txtHOverRateCheckNote.Multiline = true;
            this.txtHOverRateCheckNote.Name = "txtHOverRateCheckNote";
            this.txtHOverRateCheckNote.Size = new System.Drawing.Size(160, 80);
            this.txtHOverRateCheckNote.TabIndex = 195;
            this.txtHOverRateCheckNote.Tag = "0";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(8, 25);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 194;
            this.label22.Text = "审核意见";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ZiLXQ);
            this.groupBox1.Controls.Add(this.txtHDataCheckDate);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtHDataChecker);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtHDataCheckNote);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(34, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 192);
            this.groupBox1.TabIndex = 233;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "1.资料审核";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // txtHDataCheckDate
            // 
            this.txtHDataCheckDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtHDataCheckDate.Enabled = false;
            this.txtHDataCheckDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDataCheckDate.Location = new System.Drawing.Point(69, 133);
            this.txtHDataCheckDate.Name = "txtHDataCheckDate";
            this.txtHDataCheckDate.ReadOnly = true;
            this.txtHDataCheckDate.Size = new System.Drawing.Size(160, 21);
            this.txtHDataCheckDate.TabIndex = 192;
            this.txtHDataCheckDate.Tag = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(9, 138);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 191;
            this.label12.Text = "审核日期";
            // 
            // txtHDataChecker
            // 
            this.txtHDataChecker.BackColor = System.Drawing.SystemColors.Window;
            this.txtHDataChecker.Enabled = false;
            this.txtHDataChecker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDataChecker.Location = new System.Drawing.Point(69, 106);
            this.txtHDataChecker.Name = "txtHDataChecker";
            this.txtHDataChecker.Size = new System.Drawing.Size(160, 21);
            this.txtHDataChecker.TabIndex = 190;
            this.txtHDataChecker.Tag = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(9, 111);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 189;
            this.label10.Text = "签    名";
            // 
            // txtHDataCheckNote
            // 
            this.txtHDataCheckNote.BackColor = System.Drawing.SystemColors.Window;
            this.txtHDataCheckNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDataCheckNote.Location = new System.Drawing.Point(69, 20);
            this.txtHDataCheckNote.Multiline = true;
            this.txtHDataCheckNote.Name = "txtHDataCheckNote";
            this.txtHDataCheckNote.Size = new System.Drawing.Size(160, 80);
            this.txtHDataCheckNote.TabIndex = 188;
            this.txtHDataCheckNote.Tag = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(9, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 187;
            this.label5.Text = "审核意见";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(531, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 169;
            this.label1.Text = "客户名称";
            // 
            // txtHCusName
            // 
            this.txtHCusName.BackColor = System.Drawing.SystemColors.Window;
            this.txtHCusName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCusName.Location = new System.Drawing.Point(590, 17);
            this.txtHCusName.Name = "txtHCusName";
            this.txtHCusName.ReadOnly = true;
            this.txtHCusName.Size = new System.Drawing.Size(301, 21);
            this.txtHCusName.TabIndex = 170;
            this.txtHCusName.Tag = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(287, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 165;
            this.label6.Text = "客户编码";
            // 
            // txtHCusNumber
            // 
            this.txtHCusNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtHCusNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCusNumber.Location = new System.Drawing.Point(355, 18);
            this.txtHCusNumber.Name = "txtHCusNumber";
            this.txtHCusNumber.ReadOnly = true;
            this.txtHCusNumber.Size = new System.Drawing.Size(160, 21);
            this.txtHCusNumber.TabIndex = 166;
            this.txtHCusNumber.Tag = "0";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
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
            this.panel2.Location = new System.Drawing.Point(0, 576);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(944, 66);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(445, 43);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(87, 23);
            this.txtHDeleteDate.TabIndex = 19;
            this.txtHDeleteDate.Visible = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(386, 46);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            this.label25.Visible = false;
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(445, 9);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            this.txtHDeleteMan.Visible = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(386, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            this.label27.Visible = false;
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(282, 43);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            this.txtHUpDateDate.Visible = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(223, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            this.label23.Visible = false;
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(282, 9);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            this.txtHUpDater.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(223, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            this.label21.Visible = false;
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(90, 43);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(31, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(89, 9);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(31, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(750, 43);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            this.txtHCheckDate.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(691, 46);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            this.label15.Visible = false;
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(750, 9);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            this.txtHChecker.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(691, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            this.label13.Visible = false;
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(588, 43);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            this.txtHMakeDate.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(538, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            this.label11.Visible = false;
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(588, 9);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            this.txtHMaker.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(541, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            this.label8.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ZiLXQ
            // 
            this.ZiLXQ.Location = new System.Drawing.Point(153, 160);
            this.ZiLXQ.Name = "ZiLXQ";
            this.ZiLXQ.Size = new System.Drawing.Size(75, 23);
            this.ZiLXQ.TabIndex = 201;
            this.ZiLXQ.Text = "详情";
            this.ZiLXQ.UseVisualStyleBackColor = true;
            this.ZiLXQ.Click += new System.EventHandler(this.ZiLXQ_Click);
            // 
            // ZLXQ
            // 
            this.ZLXQ.Location = new System.Drawing.Point(152, 160);
            this.ZLXQ.Name = "ZLXQ";
            this.ZLXQ.Size = new System.Drawing.Size(75, 23);
            this.ZLXQ.TabIndex = 210;
            this.ZLXQ.Text = "详情";
            this.ZLXQ.UseVisualStyleBackColor = true;
            this.ZLXQ.Click += new System.EventHandler(this.ZLXQ_Click);
            // 
            // K3_SeOrderBill_CheckExtend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(944, 642);
            this.Controls.Add(this.gbUp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Tool);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = global::SelM.K3_SeOrderBill_CheckExtend.ModRightName;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "单据编辑";
            this.Load += new System.EventHandler(this.K3_SeOrderBill_CheckExtend_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.K3_SeOrderBill_CheckExtend_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.K3_SeOrderBill_CheckExtend_FormClosing);
            this.Resize += new System.EventHandler(this.K3_SeOrderBill_CheckExtend_Resize);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
