/*
 * Runs a single customer credit-limit change bill on a Windows form. The header holds the bill
 * number, date, customer, applicant, department, old and new limit, reason and two approval status
 * pairs, and a footer shows the maker, checker, closer, voider and updater. BillStatus (read,
 * add-new or edit) drives Sub_OperStatus, which enables the toolbar and the input group; most
 * actions change BillStatus or the footer labels and then call Sub_OperStatus. BillOld holds the
 * bill on screen, and its omodel.HInterID is the key that navigation, check, close, void and
 * delete act on. BillNew is rebuilt from the controls on each save. The selector buttons put a
 * name in a text box and the item ID in its Tag, and both validation and save read the IDs from
 * those Tags.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Pub_Class;
using Model;

namespace SelM
{
	public partial class Xs_CusRatingChangeBill : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column indexes of the nine-column grdMain. Column 0 gets the "*" mark in CheckGridCell,
		/// and initGrid hides it.
		/// </summary>
		public const short HTagCol = 0;
		/// <summary>
		/// CheckGridCell rejects cells in this column, and Load sets oSumGrid.NoCol to this same
		/// value, 1.
		/// </summary>
		public const short HSnoCol = 1;
		public const short HRemarkCol = 2;
		/// <summary>
		/// initGrid sets the headers of columns 3 to 6 out of order (5 before 4), but each index
		/// still matches these constants.
		/// </summary>
		public const short HSourceInterIDCol = 3;
		public const short HSourceEntryIDCol = 4;
		public const short HSourceBillNoCol = 5;
		public const short HSourceBillTypeCol = 6;
		public const short HRelationQtyCol = 7;
		/// <summary>
		/// This is the last column, so initGrid's ColumnCount of 9 must stay one past it if columns
		/// are added.
		/// </summary>
		public const short HRelationMoneyCol = 8;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// The container owns timer1, which was created with this.components, so disposing the
			// container also releases the timer.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Every event hookup for this form is made here, so this is the only route from the
		/// toolbar buttons, menu items, selector buttons, text boxes and grid to the handlers
		/// below. The Tag of "0" on the customer, applicant and department boxes is the "nothing
		/// chosen" value that Sub_AllowSave rejects. timer1 starts enabled, so its first tick runs
		/// once the form is up.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_CusRatingChangeBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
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
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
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
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHGeneralManager = new System.Windows.Forms.TextBox();
            this.cmbHGeneralManagerStatus = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHFinanceCheck = new System.Windows.Forms.TextBox();
            this.cmbHFinanceCheckStatus = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHNewRating = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHOldRating = new System.Windows.Forms.TextBox();
            this.cmdHCusID = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHCusID = new System.Windows.Forms.TextBox();
            this.cmdHEmpID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.txtHReason = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHEmpID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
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
            this.gbUp.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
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
            this.toolStripSeparator3,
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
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
            this.lblCaption.Location = new System.Drawing.Point(457, 18);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(39, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(112, 35);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(696, 75);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 24;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(622, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "申请部门";
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.gbUp);
            this.P1.Controls.Add(this.panel4);
            this.P1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 692);
            this.P1.TabIndex = 31;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.txtHGeneralManager);
            this.gbUp.Controls.Add(this.cmbHGeneralManagerStatus);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHFinanceCheck);
            this.gbUp.Controls.Add(this.cmbHFinanceCheckStatus);
            this.gbUp.Controls.Add(this.label24);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHNewRating);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHOldRating);
            this.gbUp.Controls.Add(this.cmdHCusID);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHCusID);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.txtHReason);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbUp.Location = new System.Drawing.Point(0, 64);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(937, 628);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(336, 232);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 129;
            this.label6.Text = "最终审批";
            // 
            // txtHGeneralManager
            // 
            this.txtHGeneralManager.BackColor = System.Drawing.SystemColors.Window;
            this.txtHGeneralManager.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHGeneralManager.Location = new System.Drawing.Point(409, 229);
            this.txtHGeneralManager.Name = "txtHGeneralManager";
            this.txtHGeneralManager.Size = new System.Drawing.Size(188, 21);
            this.txtHGeneralManager.TabIndex = 130;
            this.txtHGeneralManager.Tag = "0";
            // 
            // cmbHGeneralManagerStatus
            // 
            this.cmbHGeneralManagerStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHGeneralManagerStatus.FormattingEnabled = true;
            this.cmbHGeneralManagerStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbHGeneralManagerStatus.Items.AddRange(new object[] {
            "通过",
            "不通过"});
            this.cmbHGeneralManagerStatus.Location = new System.Drawing.Point(409, 190);
            this.cmbHGeneralManagerStatus.Name = "cmbHGeneralManagerStatus";
            this.cmbHGeneralManagerStatus.Size = new System.Drawing.Size(187, 20);
            this.cmbHGeneralManagerStatus.TabIndex = 128;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(326, 193);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 127;
            this.label7.Text = "最终审批状态";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(39, 232);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 125;
            this.label5.Text = "财务审批";
            // 
            // txtHFinanceCheck
            // 
            this.txtHFinanceCheck.BackColor = System.Drawing.SystemColors.Window;
            this.txtHFinanceCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHFinanceCheck.Location = new System.Drawing.Point(112, 229);
            this.txtHFinanceCheck.Name = "txtHFinanceCheck";
            this.txtHFinanceCheck.Size = new System.Drawing.Size(188, 21);
            this.txtHFinanceCheck.TabIndex = 126;
            this.txtHFinanceCheck.Tag = "0";
            // 
            // cmbHFinanceCheckStatus
            // 
            this.cmbHFinanceCheckStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHFinanceCheckStatus.FormattingEnabled = true;
            this.cmbHFinanceCheckStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbHFinanceCheckStatus.Items.AddRange(new object[] {
            "通过",
            "不通过"});
            this.cmbHFinanceCheckStatus.Location = new System.Drawing.Point(112, 190);
            this.cmbHFinanceCheckStatus.Name = "cmbHFinanceCheckStatus";
            this.cmbHFinanceCheckStatus.Size = new System.Drawing.Size(187, 20);
            this.cmbHFinanceCheckStatus.TabIndex = 124;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(29, 193);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(77, 12);
            this.label24.TabIndex = 123;
            this.label24.Text = "财务审批状态";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(337, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 95;
            this.label3.Text = "新 额 度";
            // 
            // txtHNewRating
            // 
            this.txtHNewRating.BackColor = System.Drawing.Color.Beige;
            this.txtHNewRating.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHNewRating.Location = new System.Drawing.Point(409, 111);
            this.txtHNewRating.Name = "txtHNewRating";
            this.txtHNewRating.Size = new System.Drawing.Size(188, 21);
            this.txtHNewRating.TabIndex = 96;
            this.txtHNewRating.Tag = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(40, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 93;
            this.label1.Text = "原 额 度";
            // 
            // txtHOldRating
            // 
            this.txtHOldRating.BackColor = System.Drawing.SystemColors.Window;
            this.txtHOldRating.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHOldRating.Location = new System.Drawing.Point(112, 111);
            this.txtHOldRating.Name = "txtHOldRating";
            this.txtHOldRating.Size = new System.Drawing.Size(188, 21);
            this.txtHOldRating.TabIndex = 94;
            this.txtHOldRating.Tag = "0";
            // 
            // cmdHCusID
            // 
            this.cmdHCusID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCusID.Image")));
            this.cmdHCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCusID.Location = new System.Drawing.Point(278, 75);
            this.cmdHCusID.Name = "cmdHCusID";
            this.cmdHCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHCusID.TabIndex = 92;
            this.cmdHCusID.UseVisualStyleBackColor = false;
            this.cmdHCusID.Click += new System.EventHandler(this.cmdHCusID_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(40, 77);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 90;
            this.label18.Text = "客    户";
            // 
            // txtHCusID
            // 
            this.txtHCusID.BackColor = System.Drawing.Color.Beige;
            this.txtHCusID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCusID.Location = new System.Drawing.Point(112, 74);
            this.txtHCusID.Name = "txtHCusID";
            this.txtHCusID.Size = new System.Drawing.Size(166, 21);
            this.txtHCusID.TabIndex = 91;
            this.txtHCusID.Tag = "0";
            this.txtHCusID.TextChanged += new System.EventHandler(this.txtHCusID_TextChanged);
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new System.Drawing.Point(575, 75);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEmpID.TabIndex = 79;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new System.EventHandler(this.cmdHEmpID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(862, 73);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // txtHReason
            // 
            this.txtHReason.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHReason.Location = new System.Drawing.Point(112, 149);
            this.txtHReason.Name = "txtHReason";
            this.txtHReason.Size = new System.Drawing.Size(772, 21);
            this.txtHReason.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(39, 152);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "变更原因";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.BackColor = System.Drawing.Color.Beige;
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(409, 74);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(166, 21);
            this.txtHEmpID.TabIndex = 44;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new System.EventHandler(this.txtHEmpID_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(336, 76);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "申 请 人";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(409, 35);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(334, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblCaption);
            this.panel4.Controls.Add(this.pic1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(937, 64);
            this.panel4.TabIndex = 37;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(306, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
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
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 629);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 10);
            this.grdMain.TabIndex = 44;
            this.grdMain.Visible = false;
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
            this.grdSum.Location = new System.Drawing.Point(41, 639);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 10);
            this.grdSum.TabIndex = 45;
            this.grdSum.Visible = false;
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
            // Xs_CusRatingChangeBill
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
            this.Name = "Xs_CusRatingChangeBill";
            this.Text = "单据编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Xs_CusRatingChangeBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Xs_CusRatingChangeBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Xs_CusRatingChangeBill_FormClosing);
            this.Resize += new System.EventHandler(this.Xs_CusRatingChangeBill_Resize);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);
		}

		/// <summary>
		/// ModName is passed to the template picker in yl_Click. ModCaption becomes the window text
		/// and the caption label in Load, and also the template picker's model name.
		/// </summary>
		public string ModName = "1413";
		public string ModCaption = "客户信用额度申请单";
    
		/// <summary>
		/// Sub_AddBill and Sub_SaveBill replace BillNew, and Sub_AddBill, Sub_First, Sub_Last and a
		/// successful delete replace BillOld; a fresh object has HInterID 0, which the delete path
		/// tests for.
		/// </summary>
		public DAL.ClsXs_CusRatingChangeBill BillNew = new DAL.ClsXs_CusRatingChangeBill();
		public DAL.ClsXs_CusRatingChangeBill BillOld = new DAL.ClsXs_CusRatingChangeBill();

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
		private System.Windows.Forms.ToolStripButton sz;
		private System.Windows.Forms.ToolStripButton syz;
		private System.Windows.Forms.ToolStripButton xyz;
		private System.Windows.Forms.ToolStripButton mz;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtHBillNo;
		private System.Windows.Forms.TextBox txtHDeptID;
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
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton AddRow;
		private System.Windows.Forms.ToolStripButton DelRow;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.DateTimePicker dtpHDate;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox gbUp;
		private System.Windows.Forms.TextBox txtHEmpID;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton tc;
		private System.Windows.Forms.TextBox txtHReason;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripButton mrlk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripButton bclk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.PictureBox pic1;
		private System.Windows.Forms.Button cmdHDeptID;
		private System.Windows.Forms.Button cmdHEmpID;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.DataGridView grdMain;
		private System.Windows.Forms.DataGridView grdSum;
		private System.Windows.Forms.DataGridView grdPrint;
		private System.Windows.Forms.Button cmdHCusID;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtHCusID;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtHNewRating;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtHOldRating;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtHGeneralManager;
		private System.Windows.Forms.ComboBox cmbHGeneralManagerStatus;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtHFinanceCheck;
		private System.Windows.Forms.ComboBox cmbHFinanceCheckStatus;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ToolStripButton redblue;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.DateTimePicker dtpHReceiveDate;
		private System.Windows.Forms.Label labe34;
		private System.Windows.Forms.Button cmdSourceBillNo;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label labe33;
		private System.Windows.Forms.ComboBox cmbSourceBillType;
		private System.Windows.Forms.Label label32;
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
		

		#region 标准代码

		/// <summary>
		/// Set true after a successful save, check, close or void, or after a reversal of one of
		/// these.
		/// </summary>
		public bool BillChange;
		/// <summary>
		/// Sub_OperStatus reads this field to set every button; the first timer tick also reads it
		/// to choose between showing a bill and starting a new one.
		/// </summary>
		public ClsPub.Enum_BillStatus BillStatus;
		public long KeyID;
		/// <summary>
		/// True only in add-new and edit mode; the grid key and cell-leave handlers return at once
		/// while it is false.
		/// </summary>
		public bool grdStatus;
		/// <summary>
		/// Sub_SetReport replaces this object on each preview, and its two event handlers fill the
		/// report from the form.
		/// </summary>
		private grproLib.GridppReport Report;
		/// <summary>
		/// Load attaches grdMain and grdSum to this helper; the row buttons and the grid handlers
		/// all work through it.
		/// </summary>
		Pub_Class.ClsGridViewSum oSumGrid = new ClsGridViewSum();

		public Xs_CusRatingChangeBill()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Empties the whole gbUp group through the shared helper, resets the footer with the
		/// current user as maker, and rebuilds the grid. Sub_ShowBill calls it before filling the
		/// controls, so any field that Sub_ShowBill does not set stays blank.
		/// </summary>
		public void Sub_ClearBill()
		{
            /// <summary>
            /// 清除单据记录
            /// </summary>
			DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
			txtHMaker.Text = ClsPub.CurUserName;
			txtHMakeDate.Text = "";
			txtHChecker.Text ="";
			txtHCheckDate.Text ="";
			txtHCloseMan.Text ="";
			txtHCloseDate.Text ="";
			txtHDeleteMan.Text ="";
			txtHDeleteDate.Text ="";
			txtHUpDater.Text ="";
			txtHUpDateDate.Text="";
			// Rebuilding the grid on each clear also resets the columns and headers.
			initGrid();
		}

		private void Sub_EditBill()
		{
			/// <summary>
			/// 修改单据
			/// </summary>
			string sErrInfo = "";
			// Reloads BillOld from storage, so the checker test below sees the stored state rather
			// than what is on screen.
			if (!BillOld.ShowBill(BillOld.omodel.HInterID,ref sErrInfo))
			{
				MessageBox.Show("此单据有错误！","提示");
				return;
			}

			// A non-empty HChecker marks a checked bill, and a checked bill cannot be edited.
			if (BillOld.omodel.HChecker!="")
			{
				MessageBox.Show ("此单据已经被审核，不允许修改","提示");
				return;
			}
			// Edit mode enables the inputs and the save button. The bill number is locked so that
			// the save keeps it, and Sub_SaveBill copies BillOld's HInterID so that the existing
			// record is modified.
			this.BillStatus = ClsPub.Enum_BillStatus.bsEdit;
			Sub_OperStatus();
			this.txtHUpDater.Text = ClsPub.CurUserName;
			txtHBillNo.Enabled =false;
		}
		private void Sub_DeleteBill()
		{
            /// <summary>
            /// 删除单据
            /// </summary>
			string sErrInfo="";
			// As in edit mode, the bill is reloaded first, so a check made since it was displayed
			// blocks the delete.
			if (!BillOld.ShowBill(BillOld.omodel.HInterID,ref sErrInfo))
			{
				MessageBox.Show("此单据有错误！","提示");
				return;
			}
			if (BillOld.omodel.HChecker!="")
			{
				MessageBox.Show("此单据已经被审核，不允许审核","提示");
				return;
			}
			if (MessageBox.Show("确定要删除当前单据？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
			{
				// On failure, DeleteBill leaves the reason in ClsPub.sExeReturnInfo, and it is
				// shown to the user.
				if (!BillOld.DeleteBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
				{
					BillChange =true;
					MessageBox.Show("删除失败,原因:"+ClsPub.sExeReturnInfo,"提示");
					return;
				}
				MessageBox.Show("删除成功","提示");
				// After a delete, BillOld is empty (HInterID 0), and Sub_Next searches from the
				// bill number still in txtHBillNo. Example: deleting B3 when no later bill exists
				// leaves HInterID at 0, so Sub_Prev loads B2. If neither lookup finds a bill, the
				// form is cleared.
				BillOld = new DAL.ClsXs_CusRatingChangeBill();
				Sub_Next();
				if (BillOld.omodel.HInterID==0)
				{
					Sub_Prev();
				}
				if (BillOld.omodel.HInterID==0)
				{
					Sub_ClearBill();
				}
				// Whatever the search found, the form ends up in read mode.
				BillStatus = ClsPub.Enum_BillStatus.bsRead;
				Sub_OperStatus();
			}
		}

		/// <summary>
		/// Stores grdMain's column widths under the form's Name; FormClosing does the same on every
		/// close.
		/// </summary>
		private void bclk_Click(object sender, EventArgs e)
		{
			/// <summary>
			/// 保存列宽设置
			/// </summary>
			DBUtility.Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
		}

		/// <summary>
		/// Rows are added and removed through oSumGrid, which Load tied to grdMain and grdSum.
		/// </summary>
		private void AddRow_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 添加行
            /// </summary>
			DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
		}

		private void DelRow_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 删除行
            /// </summary>
			DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
		}

		/// <summary>
		/// Restores the default column layout stored for this form's Name.
		/// </summary>
		private void mrlk_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// gridview恢复默认显示
            /// </summary>
			DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
		}

		private void grdMain_LeaveCell(object sender, EventArgs e)
		{
            /// <summary>
            /// 离开单元格
            /// </summary>
			oSumGrid.LeaveCell();
		}

		private void grdMain_RowColChange(object sender, EventArgs e)
		{
			if (!grdStatus)
			{
				return;
			}
			DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
			if (!CheckGridRow(oSumGrid.OldCell.Row))
			{
				return;
			}
		}

		/// <summary>
		/// Acts only in add-new or edit mode. After confirmation, Sub_First reloads the first bill
		/// in read mode, or starts a new bill if none exists. Cancelling keeps the unsaved input.
		/// </summary>
		private void Sub_AbandonBill()
		{
            /// <summary>
            /// 放弃单据
            /// </summary>
			if (BillStatus==ClsPub.Enum_BillStatus.bsAddNew||
				BillStatus==ClsPub.Enum_BillStatus.bsEdit)
			{
				if (MessageBox.Show("单据尚未保存,是否放弃？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
				{
					Sub_First();
				}
			}
		}

		/// <summary>
		/// Draws a gray underline along the bottom edge of each footer value label on panel2. For
		/// txtHMaker at (71,13) with size 98x15, the line runs from (71,28) to (169,28).
		/// </summary>
		private void Xs_CusRatingChangeBill_Paint(object sender, PaintEventArgs e)
		{
            /// <summary>
            /// 打印签字线
            /// </summary>
			Graphics g;
			Pen pen = new Pen(Color.Gray);
			pen.Width =1;

			g= panel2.CreateGraphics();
			g.DrawLine(pen, new Point(txtHMaker.Left,txtHMaker.Top+txtHMaker.Height),new Point(txtHMaker.Left+txtHMaker.Width,txtHMaker.Top+txtHMaker.Height));
			g.DrawLine(pen, new Point(txtHMakeDate.Left,txtHMakeDate.Top+txtHMakeDate.Height),new Point(txtHMakeDate.Left+txtHMakeDate.Width,txtHMakeDate.Top+txtHMakeDate.Height));

			g.DrawLine(pen, new Point(txtHChecker.Left,txtHChecker.Top+txtHChecker.Height),new Point(txtHChecker.Left+txtHChecker.Width,txtHChecker.Top+txtHChecker.Height));
			g.DrawLine(pen, new Point(txtHCheckDate.Left,txtHCheckDate.Top+txtHCheckDate.Height),new Point(txtHCheckDate.Left+txtHCheckDate.Width,txtHCheckDate.Top+txtHCheckDate.Height));

			g.DrawLine(pen, new Point(txtHCloseMan.Left,txtHCloseMan.Top+txtHCloseMan.Height),new Point(txtHCloseMan.Left+txtHCloseMan.Width,txtHCloseMan.Top+txtHCloseMan.Height));
			g.DrawLine(pen, new Point(txtHCloseDate.Left,txtHCloseDate.Top+txtHCloseDate.Height),new Point(txtHCloseDate.Left+txtHCloseDate.Width,txtHCloseDate.Top+txtHCloseDate.Height));
			g.DrawLine(pen, new Point(txtHDeleteMan.Left,txtHDeleteMan.Top+txtHDeleteMan.Height),new Point(txtHDeleteMan.Left+txtHDeleteMan.Width,txtHDeleteMan.Top+txtHDeleteMan.Height));
			g.DrawLine(pen, new Point(txtHDeleteDate.Left,txtHDeleteDate.Top+txtHDeleteDate.Height),new Point(txtHDeleteDate.Left+txtHDeleteDate.Width,txtHDeleteDate.Top+txtHDeleteDate.Height));

			g.DrawLine(pen, new Point(txtHUpDater.Left,txtHUpDater.Top+txtHUpDater.Height),new Point(txtHUpDater.Left+txtHUpDater.Width,txtHUpDater.Top+txtHUpDater.Height));
			g.DrawLine(pen, new Point(txtHUpDateDate.Left,txtHUpDateDate.Top+txtHUpDateDate.Height),new Point(txtHUpDateDate.Left+txtHUpDateDate.Width,txtHUpDateDate.Top+txtHUpDateDate.Height));

		}

		private void Sub_ControlLocation()
		{
            /// <summary>
            /// 控件位置
            /// </summary>
		}

		/// <summary>
		/// The date defaults to today, and Sub_ShowBill overwrites it when a stored bill is shown.
		/// NoCol = 1 matches HSnoCol.
		/// </summary>
		private void Xs_CusRatingChangeBill_Load(object sender, EventArgs e)
		{
            /// <summary>
            /// 窗体加载初始化
            /// </summary>
			dtpHDate.Value = DateTime.Today;
			oSumGrid.NoCol =1;
			oSumGrid.ogrdMain = grdMain;
			oSumGrid.oGridsum = grdSum;
			this.Text =ModCaption;
			lblCaption.Text =ModCaption;

		}

		/// <summary>
		/// A fresh BillOld makes the lookup independent of the bill shown before. When no bill
		/// exists at all, the form opens a new bill in add-new mode.
		/// </summary>
		private void Sub_First()
		{
            /// <summary>
            /// 第一张单据
            /// </summary>
			this.BillStatus = ClsPub.Enum_BillStatus.bsRead;
			BillOld = new DAL.ClsXs_CusRatingChangeBill();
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
		/// The bill number currently in txtHBillNo is the anchor for the search. If no earlier bill
		/// is found, the display stays as it was.
		/// </summary>
		private void Sub_Prev()
		{
            /// <summary>
            /// 上一张单据
            /// </summary>
			this.BillStatus = ClsPub.Enum_BillStatus.bsRead;
			if(BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo,this.txtHBillNo.Text))
			{
				Sub_ShowBill();
			}
		}

		private void Sub_Next()
		{
            /// <summary>
            /// 下一张单据
            /// </summary>
			this.BillStatus = ClsPub.Enum_BillStatus.bsRead;
			// Searches forward from the bill number in txtHBillNo; Sub_DeleteBill relies on this
			// after a delete.
			if(this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo,this.txtHBillNo.Text))
			{
				Sub_ShowBill();
			}
		}

		private void Sub_Last()
		{
            /// <summary>
            /// 最后一张单据
            /// </summary>
			this.BillStatus = ClsPub.Enum_BillStatus.bsRead;
			// A fresh object, as in Sub_First, so the lookup does not depend on the bill shown
			// before.
			BillOld = new DAL.ClsXs_CusRatingChangeBill();
			if(BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
			{
				Sub_ShowBill();
			}
		}

		private void Sub_CheckBill()
		{
			/// <summary>
			/// 审核当前单据
			/// </summary>

			if (BillOld.CheckBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange =true;
				txtHChecker.Text = ClsPub.CurUserName;
				txtHCheckDate.Text = BillOld.omodel.HCheckDate;
				Sub_OperStatus();
			}
			else
			{
				MessageBox.Show("审核失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		private void Sub_AbandonCheck()
		{
			/// <summary>
			/// 放弃审核
			/// </summary>
			if (BillOld.AbandonCheck(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange =true;
				txtHChecker.Text ="";
				txtHCheckDate.Text ="";
				Sub_OperStatus();
			}
			else
			{
				MessageBox.Show("反审核失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		private void Sub_CloseBill()
		{
			/// <summary>
			/// 关闭
			/// </summary>
			if (BillOld.CloseBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange =true;
				txtHCloseMan.Text = ClsPub.CurUserName;
				txtHCloseDate.Text = BillOld.omodel.HCloseDate;
				Sub_OperStatus();
			}
			else
			{
				MessageBox.Show("关闭失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		private void Sub_Cancel()
		{
			/// <summary>
			/// 取消
			/// </summary>

			if (BillOld.CancelClose(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange =true;
				txtHCloseMan.Text ="";
				txtHCloseDate.Text = "";
				Sub_OperStatus();
			}
			else
			{
				MessageBox.Show("恢复失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		private void Sub_Cancelltion()
		{
			/// <summary>
			/// 作废
			/// </summary>
			if (BillOld.Cancelltion(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange =true;
				txtHDeleteMan.Text = ClsPub.CurUserName;
				txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
				Sub_OperStatus();
			}
			else
			{
				MessageBox.Show("作废失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		private void Sub_AbandonCancelltion()
		{
			/// <summary>
			/// 放弃作废
			/// </summary>
			if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				BillChange =true;
				txtHDeleteMan.Text ="";
				txtHDeleteDate.Text = "";
				Sub_OperStatus();
			}
			else
			{
				MessageBox.Show("作废失败!原因:"+ClsPub.sExeReturnInfo,"提示");
			}
		}

		private void xz_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 新增按钮
            /// </summary>
			Sub_AddBill();
		}

		private void xg_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 修改按钮
            /// </summary>
			Sub_EditBill();
		}

		private void sc_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 删除按钮
            /// </summary>
			Sub_DeleteBill();
		}

		private void bc_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 保存按钮
            /// </summary>
			Sub_SaveBill();
		}

		private void fq_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 放弃按钮
            /// </summary>
			Sub_AbandonBill();
		}

		private void sh_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 审核按钮
            /// </summary>
			Sub_CheckBill();
		}

		private void qsh_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 反审核按钮
            /// </summary>
			Sub_AbandonCheck();
		}

		private void gb_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 关闭按钮
            /// </summary>
			Sub_CloseBill();
		}

		private void hf_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 恢复按钮
            /// </summary>
			Sub_Cancel();
		}

		private void zf_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 作废按钮
            /// </summary>
			Sub_Cancelltion();
		}

		private void zc_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 反作废按钮
            /// </summary>
			Sub_AbandonCancelltion();
		}

		private void sz_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 首张按钮
            /// </summary>
			Sub_First();
		}

		private void syz_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 上张按钮
            /// </summary>
			Sub_Prev();
		}

		private void xyz_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 下张按钮
            /// </summary>
			Sub_Next();
		}

		private void mz_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 末张按钮
            /// </summary>
			Sub_Last();
		}

		private void tc_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 退出按钮
            /// </summary>
			this.Close();
		}

		private void Xs_CusRatingChangeBill_Resize(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Enabling or disabling the gbUp group switches every header input at once. The grid
		/// background takes ClsPub's edit or view color.
		/// </summary>
		private void Sub_LrtextStatus(bool TextEnabled)
		{
            /// <summary>
            /// 控制录入模块
            /// </summary>
            /// <param name="TextEnabled"></param>
			if (TextEnabled)
			{
				gbUp.Enabled =true;
				grdMain.BackColor = ClsPub.EditColor;
			}
			else
			{
				gbUp.Enabled =false;
				grdMain.BackColor = ClsPub.ViewColor;
			}
		}

		private void Sub_CopyBill()
		{
			/// <summary>
			/// 复制当前单据
			/// </summary>
			this.BillStatus = ClsPub.Enum_BillStatus.bsAddNew;
			Sub_OperStatus();
			txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
			txtHBillNo.Enabled = true;
			txtHBillNo.Focus();
			
			txtHMaker.Text=ClsPub.CurUserName;
			txtHMakeDate.Text =ClsPub.GetServerDate(-1);
			txtHChecker.Text ="";
			txtHCheckDate.Text ="";
			txtHCloseMan.Text ="";
			txtHCloseDate.Text ="";
			txtHDeleteMan.Text ="";
			txtHDeleteDate.Text ="";
			txtHUpDater.Text ="";
			txtHUpDateDate.Text="";
		}

		private void fz_Click(object sender, EventArgs e)
		{
            /// <summary>
            /// 复制
            /// </summary>
			Sub_CopyBill();
		}

		/// <summary>
		/// The timer switches itself off first, so this body runs only once, after the form is
		/// shown. A bsRead status loads the bill whose key is in BillOld. Any other status,
		/// including add-new and edit, starts a new bill.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Enabled =false;
			Sub_ControlLocation();
			if (this.BillStatus==ClsPub.Enum_BillStatus.bsRead)
			{
				Sub_ShowBill();
			}
			else
			{
				Sub_AddBill();
			}
			DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
		}

		/// <summary>
		/// The column widths are stored on every close, whatever the bill status.
		/// </summary>
		private void Xs_CusRatingChangeBill_FormClosing(object sender, FormClosingEventArgs e)
		{
			/// <summary>
			/// 窗体关闭事件，保存列宽
			/// </summary>
			BillStatus = ClsPub.Enum_BillStatus.bsAddNew;
			DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain,this.Name);
		}

		/// <summary>
		/// Both bill objects are replaced, so HInterID is 0 and the save takes the add path.
		/// </summary>
		private void Sub_AddBill()
		{
			/// <summary>
			/// 新增单据
			/// </summary>
			BillNew = new DAL.ClsXs_CusRatingChangeBill();
			BillOld = new DAL.ClsXs_CusRatingChangeBill();
			BillStatus = ClsPub.Enum_BillStatus.bsAddNew;
			Sub_OperStatus();
			// Clearing resets the footer, with the current user as maker. A new number is then
			// generated for BillNew's BillType, and the number box stays editable while in add-new
			// mode.
			Sub_ClearBill();
			txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
			txtHBillNo.Enabled = true;
			txtHBillNo.Focus();
		}

		/// <summary>
		/// Sets every toolbar button from BillStatus. In read mode it also uses the footer labels:
		/// checker, closer and voider. Add-new and edit set the same states.
		/// </summary>
		public void Sub_OperStatus()
		{
            /// <summary>
            /// 控制运行状态
            /// </summary>
			switch(BillStatus)
			{
					#region 第一种运行状态
				case ClsPub.Enum_BillStatus.bsRead:
					#region
					yl.Enabled = true;
					xz.Enabled =true;
					xg.Enabled =true;
					sc.Enabled =true;
					this.AddRow.Enabled =false;				
					this.DelRow.Enabled =false;
					this.bc.Enabled =false;
					this.fq.Enabled =false;
					this.sz.Enabled=true;
					this.syz.Enabled=true;
					this.xyz.Enabled=true;
					this.mz.Enabled=true;
					this.tc.Enabled=true;

					// Decision order in read mode: an empty checker allows check, edit and delete.
					// A filled checker with an empty closer allows only reverse check. Otherwise
					// the bill is treated as closed and both check buttons are disabled.
					if (txtHChecker.Text.Trim()=="")
					{
						this.sh.Enabled=true;
						this.qsh.Enabled =false;
						xg.Enabled =true;
						sc.Enabled =true;
						pic1.Visible =false;
						pic1.Image=null;
					}
					else if (txtHCloseMan.Text.Trim()=="" && txtHChecker.Text.Trim()!="")
					{
						this.sh.Enabled=false;
						this.qsh.Enabled =true;
						xg.Enabled =false;
						sc.Enabled =false;
						pic1.Visible =true;
						// Each call loads the status picture from the Pic folder under
						// ClsPub.AppPath.
						pic1.Image=Image.FromFile(ClsPub.AppPath+"/Pic/Checked.jpg");
					}
					else
					{
						this.sh.Enabled=false;
						this.qsh.Enabled =false;
						xg.Enabled =false;
						sc.Enabled =false;
						pic1.Visible =true;
						pic1.Image=Image.FromFile(ClsPub.AppPath+"/Pic/Closed.jpg");
					}
					// A void overrides the branches above. For example, a checked and voided bill
					// first gets reverse check enabled, and this block then disables it and shows
					// the deleted picture.
					if (txtHDeleteMan.Text.Trim()!="")
					{
						xg.Enabled =false;
						sc.Enabled =false;
						this.AddRow.Enabled =false;
						this.DelRow.Enabled =false;
						this.bc.Enabled =false;
						this.fq.Enabled =false;
						this.sh.Enabled=false;
						this.qsh.Enabled =false;
						pic1.Visible =true;
						pic1.Image=Image.FromFile(ClsPub.AppPath+"/Pic/Deleted.jpg");
					}

					// Read mode locks the inputs and turns off grid editing through grdStatus.
					Sub_LrtextStatus(false);
					grdStatus = false;
					#endregion
					break;
					#endregion
					#region 第二种运行状态
				// Navigation, preview, add, edit, delete and check are disabled, so the user can
				// only save or abandon. Sub_LrtextStatus unlocks the inputs.
				case ClsPub.Enum_BillStatus.bsAddNew:
					#region
					yl.Enabled =false;
					xz.Enabled =false;
					xg.Enabled =false;
					sc.Enabled =false;
					this.AddRow.Enabled =true;				
					this.DelRow.Enabled =true;
					this.bc.Enabled =true;
					this.fq.Enabled =true;
					this.sh.Enabled =false;
					this.qsh.Enabled =false;
					this.sz.Enabled=false;
					this.syz.Enabled=false;
					this.xyz.Enabled=false;
					this.mz.Enabled=false;
					this.tc.Enabled=true;
					Sub_LrtextStatus(true);
					grdStatus = true;
					pic1.Visible =false;
					pic1.Image=null;
					#endregion
					break;
					#endregion
					#region 第三种运行状态
				case ClsPub.Enum_BillStatus.bsEdit:
					#region

					yl.Enabled =false;
					xz.Enabled =false;
					xg.Enabled =false;
					sc.Enabled =false;
					this.AddRow.Enabled =true;				
					this.DelRow.Enabled =true;
					this.bc.Enabled =true;
					this.fq.Enabled =true;
					this.sh.Enabled =false;
					this.qsh.Enabled =false;
					this.sz.Enabled=false;
					this.syz.Enabled=false;
					this.xyz.Enabled=false;
					this.mz.Enabled=false;
					this.tc.Enabled=true;
					Sub_LrtextStatus(true);
					grdStatus = true;
					pic1.Visible =false;
					pic1.Image = null;

					#endregion
					break;
					#endregion
			}
		}

		public  void Sub_ShowBill()
		{
			/// <summary>
			/// 显示当前单据
			/// </summary>
            DAL.ClsK3_Employee_View EView = new DAL.ClsK3_Employee_View();
            DAL.ClsK3_Department_View DView = new DAL.ClsK3_Department_View();
            DAL.ClsK3_Customer_View CView = new DAL.ClsK3_Customer_View();
			// The bill is reloaded by BillOld's HInterID. If that fails, the message is shown and
			// the previous display stays unchanged.
			if (!BillOld.ShowBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
			{
				MessageBox.Show(ClsPub.sExeReturnInfo,"提示");
				return;
			}

            // Clearing must come before the fills below, because it empties gbUp and the footer.
            Sub_ClearBill();

            // The stored employee, department and customer IDs are turned back into names. Each
            // Tag gets the item ID, so an immediate save keeps the same IDs. A failed lookup
            // blanks the text, and the TextChanged handler then sets the Tag to "0" if the text
            // changed.
            if (EView.GetInfoByID(BillOld.omodel.HEmpID) == true)
            {
                txtHEmpID.Text = EView.omodel.HName;
                txtHEmpID.Tag = EView.omodel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }

            if (DView.GetInfoByID(BillOld.omodel.HDeptID) == true)
            {
                txtHDeptID.Text = DView.omodel.HName;
                txtHDeptID.Tag = DView.omodel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }

            if (CView.GetInfoByID(BillOld.omodel.HCusID) == true)
            {
                txtHCusID.Text = CView.omodel.HName;
                txtHCusID.Tag = CView.omodel.HItemID.ToString();
            }
            else
            {
                txtHCusID.Text = "";
            }
            dtpHDate.Value = BillOld.omodel.HDate;
            // The numeric limits are shown through ToString, and Sub_SaveBill parses them back
            // with ClsPub.isDoule.
            txtHOldRating.Text = BillOld.omodel.HOldRating.ToString();
            txtHNewRating.Text = BillOld.omodel.HNewRating.ToString();
			txtHBillNo.Text = BillOld.omodel.HBillNo;
			txtHReason.Text = BillOld.omodel.HReason;
            txtHFinanceCheck.Text = BillOld.omodel.HFinanceCheck;
            // Setting Text on these drop-down lists selects the item whose text matches the stored
            // status.
            cmbHFinanceCheckStatus.Text = BillOld.omodel.HFinanceCheckStatus;
            txtHGeneralManager.Text = BillOld.omodel.HGeneralManager;
            cmbHGeneralManagerStatus.Text = BillOld.omodel.HGeneralManagerStatus;
            txtHMaker.Text = BillOld.omodel.HMaker;
			txtHMakeDate.Text = BillOld.omodel.HMakeDate;
			txtHChecker.Text = BillOld.omodel.HChecker;
			txtHCheckDate.Text = BillOld.omodel.HCheckDate;
			txtHCloseMan.Text = BillOld.omodel.HCloseMan;
			txtHCloseDate.Text = BillOld.omodel.HCloseDate;
			txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
			txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
			txtHUpDater.Text = BillOld.omodel.HUpDater;
			txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            // Sub_OperStatus runs last because it reads the footer labels filled just above.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
			Sub_OperStatus();
		}

		/// <summary>
		/// Checks run in order, and the first failure shows its message and returns false. The
		/// department, applicant and customer Tags must parse to a non-zero ID. The new limit must
		/// not parse to 0; the old limit is not checked. Last, the bill number must not already
		/// exist for the current status and key.
		/// </summary>
		private bool Sub_AllowSave()
		{
            /// <summary>
            /// 保存检查
            /// </summary>
			/// <returns></returns>
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("申请部门没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("申请人没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHCusID.Tag) == 0)
            {
                MessageBox.Show("客户没有选择！", "提示");
                return false;
            }
            if (ClsPub.isDoule(txtHNewRating.Text.Trim()) == 0)
            {
                MessageBox.Show("新额度不能为0！", "提示");
                return false;
            }
			if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo,txtHBillNo.Text.Trim(),BillStatus,BillOld.omodel.HInterID))
			{
				MessageBox.Show("单据号重复！","提示");
				return false;
			}
			return true;
		}

		private bool Sub_SaveBill()
		{
            /// <summary>
            ///保存单据
            /// </summary>
			 Model.ClsXs_CusRatingChangeBillSub BillSubM = new Model.ClsXs_CusRatingChangeBillSub();
			 // A fresh BillNew on every save means no values are left over from a previous save.
			 BillNew = new DAL.ClsXs_CusRatingChangeBill();
			lblCaption.Focus();

			if (!Sub_AllowSave())
			{
				return false;
			}

			// In edit mode the existing key is carried over so ModifyBill updates that record. In
			// add mode the key starts at 0.
			if (BillStatus ==ClsPub.Enum_BillStatus.bsEdit)
			{
				BillNew.omodel.HInterID = BillOld.omodel.HInterID;
			}

		    // Year and period come from the bill date. A date in March gives HPeriod 3.
		    BillNew.omodel.HYear = dtpHDate.Value.Year;
		    BillNew.omodel.HPeriod = dtpHDate.Value.Month;
		    BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
			BillNew.omodel.HDate =dtpHDate.Value;
            // The IDs are read from the Tags, not from the displayed names.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HOldRating = ClsPub.isDoule(txtHOldRating.Text);
            BillNew.omodel.HNewRating = ClsPub.isDoule(txtHNewRating.Text);
            BillNew.omodel.HFinanceCheck = txtHFinanceCheck.Text.Trim();
            BillNew.omodel.HFinanceCheckStatus = cmbHFinanceCheckStatus.Text.Trim();
            BillNew.omodel.HGeneralManager = txtHGeneralManager.Text.Trim();
            BillNew.omodel.HGeneralManagerStatus = cmbHGeneralManagerStatus.Text.Trim();
            BillNew.omodel.HReason = txtHReason.Text.Trim();

			bool OKTag;
			// The DAL method is chosen by the status; on failure, the reason is left in
			// ClsPub.sExeReturnInfo.
			if (BillStatus ==ClsPub.Enum_BillStatus.bsAddNew)
			{
				OKTag = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
			}
			else
			{
				OKTag = BillNew.ModifyBill(BillNew.omodel.HInterID,ref ClsPub.sExeReturnInfo);
			}
			if (OKTag)
			{
				BillChange =true;
				MessageBox.Show("单据存盘完毕!单据号:"+txtHBillNo.Text.Trim(),"提示");
				// After an add, BillOld takes the key that AddBill put in BillNew, and
				// Sub_ShowBill reloads the saved bill. After an edit, only the status changes, and
				// the entered values stay on screen.
				if (BillStatus ==ClsPub.Enum_BillStatus.bsAddNew)
				{
					BillStatus = ClsPub.Enum_BillStatus.bsRead;
					BillOld.omodel.HInterID = BillNew.omodel.HInterID;
					Sub_ShowBill();

				}
				else if (BillStatus ==ClsPub.Enum_BillStatus.bsEdit)
				{
					BillStatus = ClsPub.Enum_BillStatus.bsRead;
				}
				
				Sub_OperStatus();
				return true;
			}
			else
			{
				// On failure the form keeps its add-new or edit state, so the input can be
				// corrected and saved again.
				MessageBox.Show("保存失败!原因:"+ClsPub.sExeReturnInfo,"提示");
				return false;
			}
		}

		#endregion

		#region 窗体界面的操作

		private void initGrid()
		{
			// The nine columns follow the H*Col constants; column 0 (the tag column) is hidden
			// below.
			grdMain.ColumnCount=9;
			DBUtility.Xt_BaseBillFun.initGridFst(grdMain,this.Name);
			grdMain.Columns[1].HeaderText="序号";
			grdMain.Columns[2].HeaderText="备注";
			grdMain.Columns[3].HeaderText="源单主内码";
			grdMain.Columns[5].HeaderText="源单单号";
			grdMain.Columns[4].HeaderText="源单子内码";
            grdMain.Columns[6].HeaderText = "源单类型";
			grdMain.Columns[7].HeaderText="关联数量";
			grdMain.Columns[8].HeaderText="关联金额";

			grdMain.Columns[0].Visible =false;
           
			// These are the string forms of 2 and 7, the indexes of the remark column and the
			// related-quantity column.
			string cols = ((Int16)2).ToString(); 
			string cols1 = ((Int16)7).ToString(); 
            DBUtility.Xt_BaseBillFun.initGridLast(cols, cols1, oSumGrid);
		}

		private void RowCount(int sRow, int sTag)
		{
		}

		/// <summary>
		/// Returns false for the serial-number column. For any other cell, it marks the row by
		/// putting "*" in column 0 and clears oSumGrid's edit flag.
		/// </summary>
		public bool CheckGridCell (Cell oCell)
		{
            /// <summary>
            /// gridview单元格离开事件
            /// </summary>
            /// <param name="oCell"></param>
            /// <returns></returns>
			int row = oCell.Row;
			int col = oCell.Col;
			if (col == HSnoCol)
			{
				return false;
			}			 

			grdMain.Rows[row].Cells[0].Value = "*";
			oSumGrid.EditStatus = false;
			return true;
		}
		private bool IsNullRow(int Row)
		{
            /// <summary>
            /// 空行检查
            /// </summary>
            /// <param name="Row"></param>
            /// <returns></returns>
			return DBUtility.Xt_BaseBillFun.IsNullRow(Row, 2, grdMain);
		}

		private bool CheckGridRow(int Row)
		{
            /// <summary>
            /// gridview行检查
            /// </summary>
            /// <param name="Row"></param>
            /// <returns></returns>

			Cell oCell = new Cell();
			int i=0;

			for(i=0;i<grdMain.ColumnCount;i++)
			{
				oCell.Row = Row;
				oCell.Col = i;
			}
			return true;
		}
	
		private void Sub_GridKey(int sKeyCode,int sRow,int sCol,DataGridViewTextBoxEditingControl oEdit)
		{

            /// <summary>
            /// 快捷键功能
            /// </summary>
            /// <param name="sKeyCode"></param>
            /// <param name="sRow"></param>
            /// <param name="sCol"></param>
            /// <param name="oEdit"></param>
			if (!grdStatus)
			{
				return;
			}			
			
			oSumGrid.EditStatus = true;
            int keyCode = sKeyCode;
            switch (keyCode)
			{

			case (short)(Keys.F6):
				break;
			case (short)(Keys.F7):
				switch(sCol)
				{
				}
				break;
			}

         

		}

		#endregion

		private void cmdSourceBillNo_Click(object sender, EventArgs e)
		{
           
		}

		private void Sub_WriteInForm(DataTable oTable, int i)
		{
          
		}

		#region gridview事件
		private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the current
			// column, given grdStatus and oSumGrid.
			int col = grdMain.CurrentCell.ColumnIndex;
			if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus,oSumGrid,col))
			{
				e.Cancel =true;
			}
		}

		private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
			RowCount(e.RowIndex,0);
			// DataGridView reuses its editing control. Removing the KeyDown handler here stops
			// handlers from piling up each time EditingControlShowing adds one.
			if (EditingControl!=null)
			{
				EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
				EditingControl =null;
			}
		}

		private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
			// Outside add-new and edit mode, leaving a cell does nothing.
			if (!grdStatus)
			{
				return;
			}

			DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
			if (!CheckGridRow(oSumGrid.OldCell.Row))
			{
				return;
			}
		}

		private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
		}

		private System.Windows.Forms.DataGridViewTextBoxEditingControl EditingControl;

		private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// Only text-box editors get the key hook. The editor is kept in EditingControl so that
			// CellEndEdit can remove the hook.
			if (grdMain.CurrentCell!=null && e.Control is DataGridViewTextBoxEditingControl)
			{
				EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
				EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
			}
		}

		private void EditingControl_KeyDown(object sender, KeyEventArgs e)
		{
			// Forwards the key value with the current row and column to Sub_GridKey.
			Sub_GridKey(e.KeyValue,grdMain.CurrentRow.Index,grdMain.CurrentCell.ColumnIndex,EditingControl);
		}

		private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
		}

		private void grdMain_Scroll(object sender, ScrollEventArgs e)
		{
			// After each scroll, oSumGrid's layout and current-row display are refreshed.
			DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
			oSumGrid.DisplayCurRow();
		}

		#endregion

		private void yl_Click(object sender, EventArgs e)
		{
            // The template picker is modal. Only a bOK result builds the report from the chosen
            // template and opens the preview; its fields are filled by the events hooked in
            // Sub_SetReport.
            BLL.Gy_OpenTmp OpenTmp = new BLL.Gy_OpenTmp();
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;
            OpenTmp.ShowDialog();
            if (OpenTmp.OKTag == ClsPub.Enum_OKTag.bOK)
            {
                Sub_SetReport(OpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
		}

		#region 单视图打印
		/// <summary>
		/// The field names must match the names in the template. The date prints through
		/// DateTime.ToString, so it includes the time in the current culture's format. Department
		/// and applicant print as display names, not IDs.
		/// </summary>
		private void ReportBeforePostRecord()
        {
            ///表头
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("表头备注").AsString = txtHReason.Text;


        }

		
        private void ReportFetchRecordByDataTable()
		{
           
            // Detail records come from grdMain through grdPrint, with HRemarkCol passed as the
            // column argument.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, (int)Xs_CusRatingChangeBill.HRemarkCol);
		}
		#endregion

        /// <summary>
        /// A confirmed pick fills the name and the ID. Otherwise both are reset, so a cancelled
        /// pick leaves no applicant, and Sub_AllowSave then rejects the bill.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            /// <summary>
            /// 选择业务员
            /// </summary>
            DAL.ClsK3_Employee_View oView = new DAL.ClsK3_Employee_View();
            if (oView.RefreshView())
            {
                txtHEmpID.Text = oView.oModel.HName;
                txtHEmpID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
                txtHEmpID.Tag = "0";
            }
        }

        /// <summary>
        /// Only an emptied box resets the Tag to "0". Typing a different name keeps the ID from the
        /// last pick.
        /// </summary>
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        /// <summary>
        /// Works like the applicant selector: a cancelled pick empties the name and sets the Tag to
        /// "0".
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            /// <summary>
            /// 选择部门
            /// </summary>
            DAL.ClsK3_Department_View oView = new DAL.ClsK3_Department_View();
            if (oView.RefreshView())
            {
                txtHDeptID.Text = oView.oModel.HName;
                txtHDeptID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
                txtHDeptID.Tag = "0";
            }
        }

        /// <summary>
        /// As with the applicant box, an empty text resets the department ID to "0".
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        /// <summary>
        /// Works like the other selectors: a cancelled pick clears the customer name and sets the
        /// ID to "0".
        /// </summary>
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Customer_View oView = new DAL.ClsK3_Customer_View();
            if (oView.RefreshView())
            {
                txtHCusID.Text = oView.oModel.HName;
                txtHCusID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHCusID.Text = "";
                txtHCusID.Tag = "0";
            }
        }

        /// <summary>
        /// An emptied customer box sets the Tag to "0", so Sub_AllowSave reports that no customer
        /// is chosen.
        /// </summary>
        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            {
                txtHCusID.Tag = "0";
            }
        }



        /// <summary>
        /// The 其他 drop-down items call the same routines as the toolbar, so both paths behave
        /// alike.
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

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the modal dialog closes, ClsPub.HideGridView applies the hidden-column setting
            // stored for this form's Name to grdMain.
            BLL.Gy_GridView_Hide HideForm = new BLL.Gy_GridView_Hide();
            HideForm.KeyItem = this.Name;
            HideForm.oGrd = grdMain;
            HideForm.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            /// <summary>
            /// 载入打印模板，挂上取数事件
            /// </summary>
            Report = new grproLib.GridppReport();
            // Each call creates a new report object. The template path is the application path
            // plus "/" plus the chosen template name.
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            // BeforePostRecord fills the header fields and FetchRecord fills the detail rows.
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
	}
}
