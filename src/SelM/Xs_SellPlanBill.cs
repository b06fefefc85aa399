/*
 * Edits one sales plan bill: a header with department, salesperson, currency, rate and notes, a
 * detail grid of products with quantity, price and money, and a panel of maker, checker, closer,
 * voider and updater labels. Toolbar clicks go to Sub_ methods. Each checks a right through
 * ClsPub.Security_Log and a rule through Xt_BaseBillFun, calls the ClsXs_SellPlanBill object, then
 * redisplays. BillOld holds the bill on screen, keyed by omodel.HInterID, and BillNew is rebuilt
 * from the controls on every save. BillStatus (QUERY, NEW or EDIT) decides through Sub_OperStatus
 * which buttons work and whether header and grid take input. A one-shot timer does the first load,
 * and printing loads a grproLib template whose events pull header fields and grid rows.
 */
#region 命名空间引用...

using Pub_Class;
using DAL;
using DBUtility;
using Model;
using BLL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using grproLib;

#endregion

namespace SelM
{
    public partial class Xs_SellPlanBill : Form
    {
        #region "Windows 窗体设计器生成的代码"

        public Xs_SellPlanBill()
        {
            InitializeComponent();
        }

        //Form 重写 Dispose，以清理组件列表。
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton gb;
        private System.Windows.Forms.ToolStripButton hf;
        private System.Windows.Forms.ToolStripButton zf;
        private System.Windows.Forms.ToolStripButton zc;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHBillNo;
        /// <summary>
        /// Tag holds the currency id that Sub_SaveBill reads through ClsPub.isLong, and Text shows
        /// only the name; the designer starts Tag at "0".
        /// </summary>
        private System.Windows.Forms.TextBox txtHCurID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Signature fields are Labels filled when a bill is shown. Sub_OperStatus reads the
        /// checker, closer and voider texts to pick the enabled buttons, so their contents act as
        /// bill state and are more than display.
        /// </summary>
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
        /// Enabled at design time with the default interval; its first tick runs the one-time
        /// startup in timer1_Tick, which then switches it off.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ToolStripButton fz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Detail grid addressed through the H...Col constants; its cell events drive edit
        /// blocking, F7 lookups, money recalculation and sum refresh.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Docked under grdMain and handed to oSumGrid in the Load handler;
        /// Xt_BaseBillFun.SetSumGrid is called after scrolls, width changes, edits and loads to
        /// refresh it.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        /// <summary>
        /// Hidden grid passed with grdMain to BLL.Utility.FillRecordToReport when a report fetches
        /// its rows.
        /// </summary>
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton @set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.Button cmdHCurID;
        private System.Windows.Forms.TextBox txtHExplanation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHExRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
        private System.Windows.Forms.Button cmdHEmpID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.TextBox txtHEmpID;
        private System.Windows.Forms.TextBox txtHDeptID;

        /// <summary>
        /// Builds the toolbar, header group, signature panel and grids, wires every toolbar
        /// button's Click to a handler below, and attaches the form's Load, Paint and FormClosing
        /// handlers at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_SellPlanBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.@set = new System.Windows.Forms.ToolStripButton();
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
            this.gb = new System.Windows.Forms.ToolStripButton();
            this.hf = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.zf = new System.Windows.Forms.ToolStripButton();
            this.zc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fz = new System.Windows.Forms.ToolStripButton();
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
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHExRate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHExplanation = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdHCurID = new System.Windows.Forms.Button();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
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
            this.@set,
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
            this.gb,
            this.hf,
            this.toolStripSeparator7,
            this.zf,
            this.zc,
            this.toolStripSeparator6,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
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
            this.@set.AutoSize = false;
            this.@set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.@set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.@set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.@set.ImageTransparentColor = System.Drawing.Color.White;
            this.@set.Name = "set";
            this.@set.Size = new System.Drawing.Size(35, 47);
            this.@set.Text = "设置";
            this.@set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.@set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.@set.Click += new System.EventHandler(this.set_Click);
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
            // gb
            // 
            this.gb.AutoSize = false;
            this.gb.Image = ((System.Drawing.Image)(resources.GetObject("gb.Image")));
            this.gb.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gb.ImageTransparentColor = System.Drawing.Color.White;
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(35, 47);
            this.gb.Text = "关闭";
            this.gb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.gb.Click += new System.EventHandler(this.gb_Click);
            // 
            // hf
            // 
            this.hf.AutoSize = false;
            this.hf.Image = ((System.Drawing.Image)(resources.GetObject("hf.Image")));
            this.hf.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.hf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.hf.ImageTransparentColor = System.Drawing.Color.White;
            this.hf.Name = "hf";
            this.hf.Size = new System.Drawing.Size(35, 47);
            this.hf.Text = "恢复";
            this.hf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.hf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.hf.Click += new System.EventHandler(this.hf_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // zf
            // 
            this.zf.AutoSize = false;
            this.zf.Image = ((System.Drawing.Image)(resources.GetObject("zf.Image")));
            this.zf.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zf.Name = "zf";
            this.zf.Size = new System.Drawing.Size(35, 47);
            this.zf.Text = "作废";
            this.zf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zf.Click += new System.EventHandler(this.zf_Click);
            // 
            // zc
            // 
            this.zc.AutoSize = false;
            this.zc.Image = ((System.Drawing.Image)(resources.GetObject("zc.Image")));
            this.zc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zc.Name = "zc";
            this.zc.Size = new System.Drawing.Size(35, 47);
            this.zc.Text = "正常";
            this.zc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.zc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.zc.Click += new System.EventHandler(this.zc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((System.Drawing.Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = System.Drawing.Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new System.Drawing.Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fz.Click += new System.EventHandler(this.fz_Click);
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
            this.lblCaption.Location = new System.Drawing.Point(483, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(149, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(18, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(91, 20);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // txtHCurID
            // 
            this.txtHCurID.BackColor = System.Drawing.SystemColors.Window;
            this.txtHCurID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCurID.Location = new System.Drawing.Point(667, 54);
            this.txtHCurID.Name = "txtHCurID";
            this.txtHCurID.Size = new System.Drawing.Size(166, 21);
            this.txtHCurID.TabIndex = 24;
            this.txtHCurID.Tag = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(593, 58);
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
            this.P1.Size = new System.Drawing.Size(937, 178);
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
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.txtHExRate);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHExplanation);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.cmdHCurID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHCurID);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 125);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new System.Drawing.Point(546, 52);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEmpID.TabIndex = 96;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new System.EventHandler(this.cmdHEmpID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(261, 52);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 95;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(386, 52);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(156, 21);
            this.txtHEmpID.TabIndex = 94;
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(92, 52);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(163, 21);
            this.txtHDeptID.TabIndex = 93;
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(667, 22);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(187, 21);
            this.txtHInnerBillNo.TabIndex = 92;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(587, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 91;
            this.label7.Text = "内部单据号";
            // 
            // txtHExRate
            // 
            this.txtHExRate.BackColor = System.Drawing.SystemColors.Window;
            this.txtHExRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExRate.Location = new System.Drawing.Point(92, 85);
            this.txtHExRate.Name = "txtHExRate";
            this.txtHExRate.Size = new System.Drawing.Size(187, 21);
            this.txtHExRate.TabIndex = 88;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(18, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 87;
            this.label5.Text = "汇    率";
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(386, 85);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(187, 21);
            this.txtHExplanation.TabIndex = 86;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(309, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 85;
            this.label3.Text = "摘    要";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(309, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 84;
            this.label1.Text = "业 务 员";
            // 
            // cmdHCurID
            // 
            this.cmdHCurID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHCurID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCurID.Image")));
            this.cmdHCurID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCurID.Location = new System.Drawing.Point(839, 54);
            this.cmdHCurID.Name = "cmdHCurID";
            this.cmdHCurID.Size = new System.Drawing.Size(22, 22);
            this.cmdHCurID.TabIndex = 81;
            this.cmdHCurID.UseVisualStyleBackColor = false;
            this.cmdHCurID.Click += new System.EventHandler(this.cmdHCurID_Click);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(667, 85);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(187, 21);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(593, 89);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(18, 55);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "部    门";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(384, 20);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(184, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(309, 24);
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
            this.grdMain.Location = new System.Drawing.Point(41, 228);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 402);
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
            // Xs_SellPlanBill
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
            this.Name = "Xs_SellPlanBill";
            this.Text = "单据编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Xs_SellPlanBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Xs_SellPlanBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Xs_SellPlanBill_FormClosing);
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

        #endregion "Windows 窗体设计器生成的代码"

        #region 设计常量

        /// <summary>
        /// Column indices into grdMain. initGrid sets ColumnCount to 23 so the highest index,
        /// HEntryIDCol at 22, exists; a new column needs that count raised as well as matching code
        /// in Sub_ShowBill and Sub_SaveBill.
        /// </summary>
        public const short HTagCol = 0;

        public const short HSnoCol = 1;

        /// <summary>
        /// Hidden product id; a nonzero value here is what marks a row as filled, both for
        /// IsNullRow and for the save loop.
        /// </summary>
        public const short HMaterIDCol = 2;

        public const short HMaterNumberCol = 3;

        public const short HMaterNameCol = 4;

        public const short HMaterModelCol = 5;

        /// <summary>
        /// Hidden unit id, set by the F7 lookups and by Sub_ShowBill and saved as HUnitID.
        /// </summary>
        public const short HUnitIDCol = 6;

        public const short HUnitNumberCol = 7;

        public const short HUnitNameCol = 8;

        /// <summary>
        /// Quantity, price and money feed RowCount, which writes price times quantity into the
        /// money cell after each edit.
        /// </summary>
        public const short HQtyCol = 9;

        public const short HPriceCol = 10;

        public const short HMoneyCol = 11;

        public const short HRemarkCol = 12;

        /// <summary>
        /// Source link columns are read back into each detail on save but are not in the editable
        /// list built in initGrid.
        /// </summary>
        public const short HSourceInterIDCol = 13;

        public const short HSourceEntryIDCol = 14;

        public const short HSourceBillNoCol = 15;

        public const short HSourceBillTypeCol = 16;

        public const short HRelationQtyCol = 17;

        public const short HRelationMoneyCol = 18;

        public const short HCloseManCol = 19;

        public const short HEntryCloseDateCol = 20;

        public const short HCloseTypeCol = 21;

        /// <summary>
        /// Hidden; shows the stored HEntryID. Sub_SaveBill does not read this column and numbers
        /// entries by grid row instead.
        /// </summary>
        public const short HEntryIDCol = 22;

        /// <summary>
        /// Permission keys passed to ClsPub.Security_Log: Edit guards saving, Check guards check
        /// and un-check, Close guards close and restore, Delete guards delete, void and un-void.
        /// </summary>
        public const string ModRightName = "Xs_SellPlanBill";

        public const string ModRightNameEdit = "Xs_SellPlanBill_Edit";

        public const string ModRightNameCheck = "Xs_SellPlanBill_Check";

        public const string ModRightNameClose = "Xs_SellPlanBill_Close";

        public const string ModRightNameDelete = "Xs_SellPlanBill_Delete";

        public const string ModRightNameMoney = "Xs_SellPlanBill_Money";

        public const string ModRightNameQty = "Xs_SellPlanBill_Qty";

        #endregion 设计常量

        #region "窗体级变量"

        /// <summary>
        /// Set true after a successful save, check, un-check, close, restore, void or un-void, and
        /// also when DeleteBill returns false.
        /// </summary>
        public bool BillChange;

        /// <summary>
        /// Mode of the form; Sub_OperStatus switches on QUERY, NEW and EDIT, and timer1_Tick reads
        /// it once at startup to choose between showing BillOld and starting a new bill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;

        public long KeyID;

        /// <summary>
        /// True only while NEW or EDIT, as set in Sub_OperStatus; Sub_GridKey, grdMain_CellLeave
        /// and the AllowEdit check use it to ignore grid input while viewing.
        /// </summary>
        public bool grdStatus;

        /// <summary>
        /// Created anew by each Sub_SetReport call, so it stays null until the first preview or
        /// print.
        /// </summary>
        private GridppReport Report;

        #region "表格引用变量"

        /// <summary>
        /// Passed with ModCaption to the Gy_OpenTmp template chooser as sBillName; ModCaption also
        /// becomes the window title and caption in the Load handler.
        /// </summary>
        public string ModName = "1415";

        public string ModCaption = "销售计划";

        /// <summary>
        /// BillNew is replaced at the start of each save and filled from the controls; BillOld is
        /// the loaded bill whose omodel.HInterID every show, check, close, void and delete call
        /// uses.
        /// </summary>
        public ClsXs_SellPlanBill BillNew = new ClsXs_SellPlanBill();

        public ClsXs_SellPlanBill BillOld = new ClsXs_SellPlanBill();

        /// <summary>
        /// Grid helper wired to grdMain and grdSum in the Load handler; row add and delete,
        /// initGridLast, AllowEdit and SetSumGrid all take it, and its Changelock and EditStatus
        /// flags are set here.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();

        #endregion 表格引用变量

        #endregion 窗体级变量

        /// <summary>
        /// Blanks the header group through Xt_BaseBillFun, resets every signature label except the
        /// maker, which becomes the current user, and rebuilds the grid through initGrid;
        /// Sub_ShowBill calls it so the grid is rebuilt before a bill's rows are written.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.initGrid();
        }

        /// <summary>
        /// Reloads BillOld from the database by HInterID before any test, so the checks see the
        /// stored state and not what is on screen. An edit is refused when a checker is recorded,
        /// when HBillStatus is above 1, or when Fun_AllowEditBill objects, whose reason is then
        /// shown.
        /// </summary>
        private void Sub_EditBill()
        {
            string msg = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref msg))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // HBillStatus 0 or 1 still allows editing; a value such as 2 stops here.
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许修改", "提示");
                return;
            }
            // EDIT plus Sub_OperStatus unlocks header and grid; the bill number box is then
            // disabled so an edit cannot renumber the bill, and the updater label shows the
            // current user.
            this.BillStatus = ClsPub.Enum_BillStatus.EDIT;
            this.Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            this.txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Needs the Delete right, then the same freshly reloaded checks as editing (no checker,
        /// HBillStatus at most 1, Fun_AllowDeleteBill), then a confirmation.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string msg = "";
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref msg))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (this.BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The reason for a failure comes back through ClsPub.sExeReturnInfo, the shared
                // out-parameter that every bill call in this form writes to.
                if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                MessageBox.Show("删除成功", "提示");
                // After a delete the form moves to a neighbour: BillOld becomes an empty object,
                // Sub_Next looks past the number still in txtHBillNo, and while HInterID is still
                // 0 Sub_Prev tries the bill before it. Only when both find nothing is the form
                // cleared.
                this.BillOld = new ClsXs_SellPlanBill();
                this.Sub_Next();
                if (this.BillOld.omodel.HInterID == 0)
                {
                    this.Sub_Prev();
                }
                if (this.BillOld.omodel.HInterID == 0)
                {
                    this.Sub_ClearBill();
                }
                // The form always ends in QUERY with buttons recomputed from whatever the labels
                // now show.
                this.BillStatus = ClsPub.Enum_BillStatus.QUERY;
                this.Sub_OperStatus();
            }
        }

        /// <summary>
        /// Stores grdMain's current column layout under the form's Name; the closing handler makes
        /// the same call, and mrlk restores the default layout.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion and removal go through oSumGrid, which holds both grids; the two buttons
        /// are enabled only in NEW and EDIT.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Acts only in NEW or EDIT. On OK, Sub_First drops the unsaved input by loading the first
        /// bill, or starts a blank new bill when none exists.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (this.BillStatus == ClsPub.Enum_BillStatus.NEW || this.BillStatus == ClsPub.Enum_BillStatus.EDIT)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this.Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray underline below each of the ten signature labels on panel2, from
        /// the label's left edge to its right edge at its bottom. It draws on a Graphics created
        /// for panel2 and not on e.Graphics, and runs on every repaint of the form.
        /// </summary>
        private void Xs_SellPlanBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics graph = this.panel2.CreateGraphics();
            Pen drawpen = new Pen(Color.Gray);
            drawpen.Width = 1.0F;
            // Example: txtHMaker at (71,13) sized 98x15 gets a line from (71,28) to (169,28).
            graph.DrawLine(drawpen, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            graph.DrawLine(drawpen, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));

            graph.DrawLine(drawpen, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            graph.DrawLine(drawpen, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));

            graph.DrawLine(drawpen, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            graph.DrawLine(drawpen, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            graph.DrawLine(drawpen, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            graph.DrawLine(drawpen, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            graph.DrawLine(drawpen, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            graph.DrawLine(drawpen, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Binds the grid helper to both grids before the first timer tick uses it, and puts
        /// ModCaption in the title bar and caption label.
        /// </summary>
        private void Xs_SellPlanBill_Load(object sender, EventArgs e)
        {
            // NoCol is 1, the same index as HSnoCol.
            this.oSumGrid.NoCol = 1;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = this.ModCaption;
            this.lblCaption.Text = this.ModCaption;
        }

        /// <summary>
        /// Always starts from a fresh BillOld and shows the first bill found; when GetFirstBill
        /// fails it falls back to Sub_AddBill, so the form is never left in QUERY with nothing
        /// loaded.
        /// </summary>
        private void Sub_First()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.QUERY;
            this.BillOld = new ClsXs_SellPlanBill();
            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }

        /// <summary>
        /// Uses the number in txtHBillNo as the anchor and keeps the current BillOld. BillStatus
        /// becomes QUERY even when no earlier bill exists; then nothing is redisplayed and
        /// Sub_OperStatus is not called.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.QUERY;
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Same as Sub_Prev but toward the next bill after the number in txtHBillNo.
        /// </summary>
        private void Sub_Next()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.QUERY;
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First there is no fallback; if GetLastBill fails, BillOld is left empty and
        /// the screen keeps what it showed.
        /// </summary>
        private void Sub_Last()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.QUERY;
            this.BillOld = new ClsXs_SellPlanBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        /// <summary>
        /// Every audit action below follows one pattern: a right checked through Security_Log, a
        /// rule checked through the matching Fun_Allow helper with its reason shown on refusal, the
        /// BillOld call by HInterID, and on success Sub_ShowBill, which reloads and reruns
        /// Sub_OperStatus so labels, stamp picture and buttons match the new state.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string msg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许审核", "提示");
                return;
            }
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Un-checking uses the same Check right as checking.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string msg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许反审核", "提示");
                return;
            }
            if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Sub_OperStatus offers closing only for a bill that is checked and not closed; the Close
        /// right also guards Sub_Cancel.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string msg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许关闭", "提示");
                return;
            }
            if (this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose; its button is enabled only when both checker
        /// and closer labels are filled.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string msg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许恢复", "提示");
                return;
            }
            if (this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voiding and un-voiding use the Delete right. After reload, a nonempty txtHDeleteMan
        /// marks the bill as voided, and Sub_OperStatus then disables nearly every edit and audit
        /// button.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string msg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许作废", "提示");
                return;
            }
            if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string msg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(this.BillOld, ref msg))
            {
                MessageBox.Show(msg + "，不允许恢复正常", "提示");
                return;
            }
            if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复正常失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// The toolbar handlers from here on only forward to the matching Sub_ method; which button
        /// each serves is fixed in InitializeComponent.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            this.Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            this.Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            this.Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            this.Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            this.Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            this.Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            this.Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            this.Sub_Last();
        }

        /// <summary>
        /// Closing raises FormClosing, whose handler saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Locks or unlocks the whole header group at once and tints grdMain with ClsPub.EditColor
        /// or ViewColor; blocking grid edits is handled separately through grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Keeps every header value and grid row on screen and only gives them a new bill number
        /// and blank signatures. In NEW, Sub_SaveBill rebuilds BillNew from the controls and stores
        /// the copy through AddBill.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.NEW;
            this.Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = ClsPub.CurUserName;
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
            this.Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switching off first makes this a one-time startup step even if the work below
            // outlasts an interval.
            this.timer1.Enabled = false;
            this.Sub_ControlLocation();
            // QUERY here shows the bill whose HInterID BillOld already holds; any other status
            // starts a fresh bill.
            if (this.BillStatus == ClsPub.Enum_BillStatus.QUERY)
            {
                this.Sub_ShowBill();
                return;
            }
            this.Sub_AddBill();
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// Saves the grid layout under the form's Name on every close, the same call the bclk
        /// button makes.
        /// </summary>
        private void Xs_SellPlanBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.NEW;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        #region"定义局部变量"

        /// <summary>
        /// Both bill objects are replaced, so any earlier HInterID is dropped and the next save
        /// goes through AddBill. Sub_OperStatus unlocks input, Sub_ClearBill rebuilds the grid,
        /// then ClsPub.CreateBillCode supplies a number for the bill type; Focus works because the
        /// box was just enabled.
        /// </summary>
        private void Sub_AddBill()
        {
            this.BillNew = new ClsXs_SellPlanBill();
            this.BillOld = new ClsXs_SellPlanBill();
            this.BillStatus = ClsPub.Enum_BillStatus.NEW;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }

        #endregion "定义局部变量"

        #region"状态及权限控制处理"

        /// <summary>
        /// Sets every toolbar button, the stamp picture, header lock and grdStatus from BillStatus.
        /// In QUERY it also reads the signature labels, so it must run after they are filled.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.QUERY:
                    {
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
                        this.fz.Enabled = true;
                        // In QUERY three cases follow from the labels: no checker means unchecked,
                        // so check, edit and delete are allowed; a checker without a closer means
                        // checked, so un-check and close are allowed with the Checked.jpg stamp;
                        // both filled means closed, and only restore is allowed, with Closed.jpg.
                        if (this.txtHChecker.Text.Trim() == "")
                        {
                            this.sh.Enabled = true;
                            this.qsh.Enabled = false;
                            this.gb.Enabled = false;
                            this.hf.Enabled = false;
                            this.xg.Enabled = true;
                            this.sc.Enabled = true;
                            this.pic1.Visible = false;
                            this.pic1.Image = null;
                        }
                        else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.gb.Enabled = true;
                            this.hf.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            // Stamp images are read from the Pic folder under ClsPub.AppPath on
                            // every call; Image.FromFile throws if the file is missing.
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.gb.Enabled = false;
                            this.hf.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                        }

                        // The void test runs after the audit cases and overrides them: a voided
                        // bill keeps only un-void among bill actions, whatever its check or close
                        // state, and shows Deleted.jpg.
                        if (this.txtHDeleteMan.Text.Trim() == "")
                        {
                            this.zf.Enabled = true;
                            this.zc.Enabled = false;
                        }
                        else
                        {
                            this.zf.Enabled = false;
                            this.zc.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.AddRow.Enabled = false;
                            this.DelRow.Enabled = false;
                            this.bc.Enabled = false;
                            this.fq.Enabled = false;
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.gb.Enabled = false;
                            this.hf.Enabled = false;
                            this.pic1.Visible = true;
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                        }
                        // Viewing always locks the header and grid input.
                        this.Sub_LrtextStatus(false);
                        this.grdStatus = false;
                        break;
                    }
                // NEW and EDIT enable the same set: row editing, save and abandon. Navigation,
                // audit, copy and preview are off, so the user must save or abandon first.
                case ClsPub.Enum_BillStatus.NEW:
                    {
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
                        this.gb.Enabled = false;
                        this.hf.Enabled = false;
                        this.zf.Enabled = false;
                        this.zc.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;
                        this.Sub_LrtextStatus(true);
                        this.grdStatus = true;


                        this.fz.Enabled = false;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                        break;
                    }
                case ClsPub.Enum_BillStatus.EDIT:
                    {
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
                        this.gb.Enabled = false;
                        this.hf.Enabled = false;
                        this.zf.Enabled = false;
                        this.zc.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;
                        this.Sub_LrtextStatus(true);
                        this.grdStatus = true;
                        this.fz.Enabled = false;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                        break;
                    }
            }
        }

        #endregion"状态及权限控制处理"

        #region"数据输入合法性检查"

        /// <summary>
        /// Blocks a save with a message when the department is missing, the bill number already
        /// exists, or no detail row has a product.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // The department is judged by Tag, not Text; a name typed without using the picker
            // does not set Tag.
            if (ClsPub.isLong(this.txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            // The trimmed number is checked along with BillStatus and BillOld's HInterID, the id
            // an edited bill keeps.
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // One filled row is enough; IsNullRow keys on HMaterIDCol, so a row with quantity but
            // no product does not count.
            bool HaveRows = false;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (this.IsNullRow(i) == false)
                {
                    HaveRows = true;
                    break;
                }
            }
            if (!HaveRows)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        #endregion"数据输入合法性检查"

        #region"事件操作供能实现部分"

        /// <summary>
        /// Needs the Edit right and Sub_AllowSave, then a valid year and period for the date. It
        /// copies header controls and filled grid rows into a fresh BillNew and calls AddBill for
        /// NEW or ModifyBill otherwise. Returns false on any refusal or failure.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsXs_SellPlanBillSub BillSub = new ClsXs_SellPlanBillSub();
            if (!ClsPub.Security_Log(Xs_SellPlanBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return false;
            }
            // BillNew is rebuilt here, so nothing from a previous save carries over except what is
            // on screen.
            this.BillNew = new ClsXs_SellPlanBill();
            this.lblCaption.Focus();
            if (!this.Sub_AllowSave())
            {
                return false;
            }
            // EDIT carries the loaded bill's id into BillNew so that ModifyBill updates that
            // record; NEW leaves it for AddBill.
            if (this.BillStatus == ClsPub.Enum_BillStatus.EDIT)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            else if (this.BillStatus == ClsPub.Enum_BillStatus.COPY)
            {
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }

            string msg = "";
            int HYear = 0;
            int HPeriod = 0;
            // The bill date must pass Fun_AllowYearPeriod, which also returns the year and period
            // stored on the header.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref HYear, ref HPeriod, ref msg))
            {
                MessageBox.Show(msg, "提示");
                return false;
            }
            this.BillNew.omodel.HYear = HYear;
            this.BillNew.omodel.HPeriod = HPeriod;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            // Ids come from each picker box's Tag through ClsPub.isLong; the names shown in Text
            // are not saved.
            this.BillNew.omodel.HEmpID = ClsPub.isLong(this.txtHEmpID.Tag);
            this.BillNew.omodel.HDeptID = ClsPub.isLong(this.txtHDeptID.Tag);
            this.BillNew.omodel.HCurID = ClsPub.isLong(this.txtHCurID.Tag);
            this.BillNew.omodel.HExRate = ClsPub.isDoule(this.txtHExRate.Text);
            this.BillNew.omodel.HExplanation = ClsPub.isStrNull(this.txtHExplanation.Text);
            this.BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(this.txtHInnerBillNo.Text);
            
            this.BillNew.DetailColl = new List<ClsXs_SellPlanBillSub>();
            // DetailColl starts as a new list, and only rows whose product id converts to nonzero
            // are added; other rows are skipped.
            for (int i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMaterIDCol].Value) != 0)
                {
                    BillSub = new ClsXs_SellPlanBillSub();
                    // HEntryID is the grid position plus one, so skipped rows leave gaps: products
                    // in rows 0 and 2 become entries 1 and 3.
                    BillSub.HEntryID = i + 1;
                    BillSub.HRemark = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HRemarkCol].Value);
                    BillSub.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceInterIDCol].Value);
                    BillSub.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceEntryIDCol].Value);
                    BillSub.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceBillTypeCol].Value);
                    BillSub.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceBillNoCol].Value);
                    BillSub.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HRelationQtyCol].Value);
                    BillSub.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HRelationMoneyCol].Value);
                    BillSub.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HCloseManCol].Value);
                    BillSub.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HEntryCloseDateCol].Value);
                    BillSub.HCloseType = ClsPub.isBool(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HCloseTypeCol].Value);


                    BillSub.HMaterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMaterIDCol].Value);
                    BillSub.HQty = ClsPub.isDoule(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HQtyCol].Value);
                    BillSub.HPrice = ClsPub.isDoule(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HPriceCol].Value);
                    BillSub.HUnitID = ClsPub.isLong(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HUnitIDCol].Value);
                    // Money is saved as it stands in the cell, which RowCount last set to price
                    // times quantity when an edit ended.
                    BillSub.HMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMoneyCol].Value);

                    
                    this.BillNew.DetailColl.Add(BillSub);
                }
            }
            bool SaveFlag;
            // NEW goes to AddBill; any other status, EDIT included, goes to ModifyBill with the id
            // set above.
            if (this.BillStatus == ClsPub.Enum_BillStatus.NEW)
            {
                SaveFlag = this.BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                SaveFlag = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (SaveFlag)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After a new bill is saved, BillOld takes BillNew's HInterID and Sub_ShowBill
                // reloads it, filling the signatures too. An edited bill only returns to QUERY
                // without a reload, so the screen keeps the entered values.
                if (this.BillStatus == ClsPub.Enum_BillStatus.NEW)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.QUERY;
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    this.Sub_ShowBill();
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.EDIT)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.QUERY;
                }
                this.Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        /// <summary>
        /// Shapes grdMain: sets the column count, names the headers, hides the id columns and
        /// passes the editable column list to initGridLast.
        /// </summary>
        private void initGrid()
        {
            // 23 columns cover indices 0 through 22; initGridFst then applies setup for this
            // form's Name before the headers below are written.
            this.grdMain.ColumnCount = 23;
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            this.grdMain.Columns[Xs_SellPlanBill.HMaterIDCol].HeaderText = "产品ID";
            this.grdMain.Columns[Xs_SellPlanBill.HMaterNumberCol].HeaderText = "产品代码";
            this.grdMain.Columns[Xs_SellPlanBill.HMaterNameCol].HeaderText = "产品名称";
            this.grdMain.Columns[Xs_SellPlanBill.HMaterModelCol].HeaderText = "产品规格";
            this.grdMain.Columns[Xs_SellPlanBill.HUnitIDCol].HeaderText = "单位ID";
            this.grdMain.Columns[Xs_SellPlanBill.HUnitNumberCol].HeaderText = "单位代码";
            this.grdMain.Columns[Xs_SellPlanBill.HUnitNameCol].HeaderText = "单位名称";
            this.grdMain.Columns[Xs_SellPlanBill.HQtyCol].HeaderText = "数量";
            this.grdMain.Columns[Xs_SellPlanBill.HPriceCol].HeaderText = "单价";
            this.grdMain.Columns[Xs_SellPlanBill.HMoneyCol].HeaderText = "金额";
            this.grdMain.Columns[Xs_SellPlanBill.HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[Xs_SellPlanBill.HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[Xs_SellPlanBill.HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[Xs_SellPlanBill.HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[Xs_SellPlanBill.HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[Xs_SellPlanBill.HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[Xs_SellPlanBill.HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[Xs_SellPlanBill.HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[Xs_SellPlanBill.HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[Xs_SellPlanBill.HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[Xs_SellPlanBill.HCloseTypeCol].HeaderText = "手工关闭";

            // Tag, product id, unit id and entry id stay hidden; the ids are filled only by
            // lookups and Sub_ShowBill.
            this.grdMain.Columns[Xs_SellPlanBill.HTagCol].Visible = false;
            this.grdMain.Columns[Xs_SellPlanBill.HMaterIDCol].Visible = false;
            this.grdMain.Columns[Xs_SellPlanBill.HUnitIDCol].Visible = false;
            this.grdMain.Columns[Xs_SellPlanBill.HEntryIDCol].Visible = false;

            // EditStr names the editable columns by index: with the constants above it reads
            // "3,7,9,10,12", which are product number, unit number, quantity, price and remark.
            // HideStr is empty.
            string EditStr = $"{Xs_SellPlanBill.HMaterNumberCol},{Xs_SellPlanBill.HUnitNumberCol},{Xs_SellPlanBill.HQtyCol},{Xs_SellPlanBill.HPriceCol},{Xs_SellPlanBill.HRemarkCol}", HideStr = "";
            DBUtility.Xt_BaseBillFun.initGridLast(EditStr, HideStr, this.oSumGrid);
        }

        /// <summary>
        /// Only tag 0 does anything, and grdMain_CellEndEdit calls it with 0. The money is written
        /// back as a string: price 2.5 and quantity 4 give "10".
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                double TaxPrice;
                TaxPrice = ClsPub.isDoule(this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HPriceCol].Value) * ClsPub.isDoule(this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HQtyCol].Value);
                this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMoneyCol].Value = TaxPrice.ToString();
            }
        }

        private bool CheckGridRow(int Row)
        {
            Cell cell = new Cell();
           
            return true;
        }

        /// <summary>
        /// Handles keys typed into a cell editor: F7 in the product or unit number column opens a
        /// lookup and fills that row from the choice.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsIF_Material_View Material = new ClsIF_Material_View();
            ClsIF_Unit_View Unit = new ClsIF_Unit_View();

            if (!this.grdStatus)
            {
                return;
            }
            // EditStatus is set on oSumGrid for each key press while editing, before the key is
            // examined.
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // Only F7 is handled, and only in the product and unit number columns; other keys
                // pass through untouched.
                case (int)Keys.F7:
                    {
                        switch (sCol)
                        {
                            case Xs_SellPlanBill.HMaterNumberCol:
                                {
                                    // An empty WherePart opens the product view unfiltered;
                                    // RefreshView's result decides between filling and clearing
                                    // the row.
                                    Material.WherePart = "";
                                    if (Material.RefreshView())
                                    {
                                        if (Material.GetInfoByID(Material.omodel.HItemID))
                                        {
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterIDCol].Value = Material.omodel.HItemID.ToString();
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterNumberCol].Value = Material.omodel.HNumber;
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterNameCol].Value = Material.omodel.HName;
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterModelCol].Value = Material.omodel.HModel;
                                            // The product's own HUnitID fills the unit columns, so
                                            // picking a product also sets its unit; if that unit
                                            // is not found, the unit cells get empty strings.
                                            if (Unit.GetInfoByID(Material.omodel.HUnitID))
                                            {
                                                this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitIDCol].Value = Unit.omodel.HItemID.ToString();
                                                this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNumberCol].Value = Unit.omodel.HNumber;
                                                this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNameCol].Value = Unit.omodel.HName;
                                            }
                                            else
                                            {
                                                this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitIDCol].Value = "";
                                                this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNumberCol].Value = "";
                                                this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNameCol].Value = "";
                                            }
                                            // Writing the number into the open editor as well
                                            // makes the value the cell commits at end of edit
                                            // equal to the chosen product.
                                            oEdit.Text = Material.omodel.HNumber;
                                        }
                                        else
                                        {
                                            // A failed lookup sets product and unit ids to 0,
                                            // which makes IsNullRow and the save loop treat the
                                            // row as empty.
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterIDCol].Value = 0;
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterNumberCol].Value = "";
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterNameCol].Value = "";
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterModelCol].Value = "";
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitIDCol].Value = 0;
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNumberCol].Value = "";
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNameCol].Value = "";
                                        }
                                    }
                                    else
                                    {
                                        // When the view returns false, the product fields and unit
                                        // id are cleared, but the unit number and name cells keep
                                        // their text.
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterIDCol].Value = 0;
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterNumberCol].Value = "";
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterNameCol].Value = "";
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HMaterModelCol].Value = "";
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitIDCol].Value = 0;
                                    }
                                    break;
                                }
                            // The unit lookup fills only the three unit columns and leaves the
                            // product untouched.
                            case Xs_SellPlanBill.HUnitNumberCol:
                                {
                                    Unit.WherePart = "";
                                    if (Unit.RefreshView())
                                    {
                                        if (Unit.GetInfoByID(Unit.oModel.HItemID))
                                        {
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitIDCol].Value = Unit.omodel.HItemID.ToString();
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNumberCol].Value = Unit.omodel.HNumber;
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNameCol].Value = Unit.omodel.HName;
                                            oEdit.Text = Unit.omodel.HNumber;
                                        }
                                        else
                                        {
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitIDCol].Value = 0;
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNumberCol].Value = "";
                                            this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNameCol].Value = "";
                                        }
                                    }
                                    else
                                    {
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitIDCol].Value = 0;
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNumberCol].Value = "";
                                        this.grdMain.Rows[sRow].Cells[Xs_SellPlanBill.HUnitNameCol].Value = "";
                                    }
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Picker buttons for department, salesperson and currency store the id in Tag and the name
        /// in Text; when the view returns false, only Text is cleared and Tag keeps its earlier id.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsIF_Department_View oName = new ClsIF_Department_View();
            if (oName.RefreshView())
            {
                this.txtHDeptID.Text = oName.oModel.HName;
                this.txtHDeptID.Tag = oName.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHDeptID.Text = "";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsIF_Employee_View oName = new ClsIF_Employee_View();
            if (oName.RefreshView())
            {
                this.txtHEmpID.Text = oName.oModel.HName;
                this.txtHEmpID.Tag = oName.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHEmpID.Text = "";
            }
        }

        private void cmdHCurID_Click(object sender, EventArgs e)
        {
            ClsGy_Currency_View oName = new ClsGy_Currency_View();
            if (oName.RefreshView())
            {
                this.txtHCurID.Text = oName.oModel.HName;
                this.txtHCurID.Tag = oName.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHCurID.Text = "";
            }
        }

        /// <summary>
        /// A row counts as empty by its product id column alone.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, Xs_SellPlanBill.HMaterIDCol, this.grdMain);
        }

        /// <summary>
        /// The edit is cancelled whenever AllowEdit returns true for grdStatus, the helper and the
        /// current column; the editable columns come from EditStr in initGrid.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int tmpCol = this.grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, tmpCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Scrolling, column width changes and row header width changes rerun SetSumGrid so grdSum
        /// is refreshed against grdMain's new layout.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Recomputes the edited row's money, then drops the KeyDown subscription made in
        /// grdMain_EditingControlShowing, so the next edit attaches a fresh handler rather than
        /// stacking a second one on a reused editing control.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.RowCount(e.RowIndex, 0);
            if (this.EditingControl != null)
            {
                this.EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        /// <summary>
        /// Ignored while viewing; otherwise refreshes the sum grid when the current cell changes.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.grdStatus)
            {
                return;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (!this.CheckGridRow(this.oSumGrid.OldCell.Row))
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// Only text box editors are hooked; keeping the control in EditingControl lets the F7
        /// lookups write the chosen number straight into it.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// Set while a text cell editor is open and cleared in grdMain_CellEndEdit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;

        /// <summary>
        /// Forwards the raw key value with the current row and column; an editor is open, so a
        /// current row and cell exist.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            this.Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        #endregion "事件操作供能实现部分"

        /// <summary>
        /// /////////////////////报表//////////////////////////
        /// </summary>

        private void yl_Click(object sender, EventArgs e)
        {
            // Preview and print both ask Gy_OpenTmp for a template by ModName and ModCaption, and
            // only an OK result loads it; a cancelled dialog leaves Report as it was.
            Gy_OpenTmp otmp = new Gy_OpenTmp();
            otmp.sBillName = this.ModName;
            otmp.sBillModel = this.ModCaption;
            otmp.ShowDialog();
            if (otmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(otmp.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Copies header values into report fields named in Chinese; the template must define each
        /// name for FieldByName to find it. The date goes out through DateTime.ToString, so its
        /// format follows the current culture.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            this.Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            this.Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            // Salesperson, department and currency send their display names from Text, not the ids
            // kept in Tag.
            this.Report.FieldByName("业务员").AsString = this.txtHEmpID.Text;
            this.Report.FieldByName("部门").AsString = this.txtHDeptID.Text;
            this.Report.FieldByName("内部单据号").AsString = this.txtHInnerBillNo.Text;
            this.Report.FieldByName("币别").AsString = this.txtHCurID.Text;
            this.Report.FieldByName("汇率").AsString = this.txtHExRate.Text;
            this.Report.FieldByName("摘要").AsString = this.txtHExplanation.Text;
            this.Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }

        /// <summary>
        /// Hands the report, grdMain and the hidden grdPrint to BLL.Utility.FillRecordToReport,
        /// with HSnoCol + 1, which is 2, as the last argument.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, HSnoCol + 1);
        }

        /// <summary>
        /// Opens the template chooser without loading or printing anything afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp otmp = new Gy_OpenTmp();
            otmp.sBillName = this.ModName;
            otmp.sBillModel = this.ModCaption;
            otmp.ShowDialog();
        }

        /// <summary>
        /// Same as preview, but sends the loaded template to Report.Print instead.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp otmp = new Gy_OpenTmp();
            otmp.sBillName = this.ModName;
            otmp.sBillModel = this.ModCaption;
            otmp.ShowDialog();
            if (otmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(otmp.sOpenTmp);
                this.Report.Print(true);
            }
        }

        #region "单据显示"

        /// <summary>
        /// 按 BillOld.omodel.HInterID 重读单据并显示；名称取自列表视图
        /// </summary>
        public void Sub_ShowBill()
        {
            // BillOld.ShowBill reloads the header and DetailColl; the list view
            // h_v_Xs_SellPlanBillList is then queried by hmainid, ordered by hsubid, for the code
            // and name columns the bill object lacks.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            System.Data.DataSet ds = new SQLHelper.ClsCN().RunProcReturn("select * from h_v_Xs_SellPlanBillList where hmainid=" + this.BillOld.omodel.HInterID + " order by hsubid", "h_v_Xs_SellPlanBillList", ref ClsPub.sExeReturnInfo);
            // A bill with no rows in the view is reported as not found even though ShowBill
            // succeeded, and the screen is left unchanged.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("单据未找到!" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            System.Data.DataTable oTable = ds.Tables[0];
            // Clearing happens only after both reads succeed, so a failed load leaves the previous
            // bill visible.
            this.Sub_ClearBill();
            //表头
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHDeptID.Tag = this.BillOld.omodel.HDeptID.ToString();
            // Department, salesperson and currency names come from the first view row; the ids go
            // into Tag for saving.
            this.txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            this.txtHEmpID.Tag = this.BillOld.omodel.HEmpID.ToString();
            this.txtHEmpID.Text = oTable.Rows[0]["业务员"].ToString();
            this.txtHCurID.Tag = this.BillOld.omodel.HCurID.ToString();
            this.txtHCurID.Text = oTable.Rows[0]["币别"].ToString();
            this.txtHExRate.Text = this.BillOld.omodel.HExRate.ToString();
            this.txtHExplanation.Text = this.BillOld.omodel.HExplanation;
            this.txtHInnerBillNo.Text = this.BillOld.omodel.HInnerBillNo;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            //制单、审核、关闭、作废、修改
            Xt_BaseBillFun.Sub_ShowSign(this, this.BillOld.omodel);
            //表体（关联数量为已执行数量）
            this.oSumGrid.Changelock = true;
            // Rows are reused in order and Rows.Add is called only once i reaches RowCount, so
            // three details on a two-row grid reuse rows 0 and 1 and add row 2.
            int i = 0;
            foreach (ClsXs_SellPlanBillSub BillSub in this.BillOld.DetailColl)
            {
                // Each detail is matched to its view row by hsubid equal to HEntryID; oRows[0] is
                // read unguarded, so every detail needs a matching view row.
                System.Data.DataRow[] oRows = oTable.Select("hsubid=" + BillSub.HEntryID);
                if (i >= this.grdMain.RowCount)
                {
                    this.grdMain.Rows.Add();
                }
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HTagCol].Value = "*";
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMaterIDCol].Value = BillSub.HMaterID.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMaterNumberCol].Value = oRows[0]["产品代码"].ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMaterNameCol].Value = oRows[0]["产品名称"].ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMaterModelCol].Value = oRows[0]["规格型号"].ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HUnitIDCol].Value = BillSub.HUnitID.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HUnitNumberCol].Value = oRows[0]["单位代码"].ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HUnitNameCol].Value = oRows[0]["单位名称"].ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HQtyCol].Value = BillSub.HQty.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HPriceCol].Value = BillSub.HPrice.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HMoneyCol].Value = BillSub.HMoney.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HRemarkCol].Value = BillSub.HRemark;
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceInterIDCol].Value = BillSub.HSourceInterID.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceEntryIDCol].Value = BillSub.HSourceEntryID.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceBillNoCol].Value = BillSub.HSourceBillNo;
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HSourceBillTypeCol].Value = BillSub.HSourceBillType;
                // The relation quantity shown comes from the view's 关联数量 column, while relation
                // money comes from the detail object.
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HRelationQtyCol].Value = oRows[0]["关联数量"].ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HRelationMoneyCol].Value = BillSub.HRelationMoney.ToString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HCloseManCol].Value = BillSub.HCloseMan;
                // The close date is shown in the current culture's short date form, and
                // Sub_SaveBill reads it back through ClsPub.isDate.
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HEntryCloseDateCol].Value = BillSub.HEntryCloseDate.ToShortDateString();
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HCloseTypeCol].Value = BillSub.HCloseType;
                this.grdMain.Rows[i].Cells[Xs_SellPlanBill.HEntryIDCol].Value = BillSub.HEntryID.ToString();
                i++;
            }
            // After unlocking, SetSumGrid refreshes grdSum and Sub_OperStatus sets the buttons
            // from the labels just filled.
            this.oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        #endregion "单据显示"

        #region "报表设置"

        /// <summary>
        /// 载入打印模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new GridppReport is made on each call, so no handlers from an earlier print carry
            // over; the template path is the chosen file name under ClsPub.AppPath.
            // BeforePostRecord then fills the header fields and FetchRecord the detail rows.
            this.Report = new GridppReport();
            this.Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            this.Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(this.ReportBeforePostRecord);
            this.Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(this.ReportFetchRecordByDataTable);
        }

        #endregion "报表设置"
    }
}
