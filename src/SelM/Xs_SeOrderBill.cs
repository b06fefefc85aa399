/*
 * Edits one sales order: header fields in the gbUp group, detail lines in grdMain and a totals row
 * in grdSum. The order moves between show, add-new and editing states. Two bill objects work
 * together: BillOld is the copy loaded from storage, and its HInterID drives display, navigation,
 * check, close, void and delete. BillNew is rebuilt from the controls on each save and then added
 * or modified. BillStatus is the shared state: Sub_OperStatus reads it to enable toolbar buttons,
 * the header and the grid. Each picker button writes a display name to a textbox's Text and an id
 * to its Tag, and validation and save read the ids back from the Tags. Grid edits recalculate
 * amounts through RowCount, and printing loads a report template chosen in a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Model;

namespace SelM
{
    #region 定义全局变量
    public partial class Xs_SeOrderBill : System.Windows.Forms.Form
    {
        #region 窗体变量声明区
        /// <summary>
        /// Column indexes into grdMain, used by initGrid, Sub_ShowBill, Sub_SaveBill, RowCount and
        /// the F7 pickers. initGrid creates exactly 31 columns, so every index here must stay
        /// between 0 and 30.
        /// </summary>
        public const Int16 HTagCol = 0;//* 列数定义
        public const Int16 HSnoCol = 1;//* 行号列数定义
        public const Int16 HMaterNumberCol = 2;//* 产品代码列数定义
        public const Int16 HMaterNameCol = 3;//* 产品名称列数定义
        public const Int16 HMaterModelCol = 4;//* 规格型号列数定义
        public const Int16 HSubjoinCol = 5;//* 附加属性列数定义
        public const Int16 HColorCol = 6;//* 颜色列数定义
        public const Int16 HUnitNumberCol = 7;//* 单位代码列数定义
        public const Int16 HUnitNameCol = 8;//* 单位名称列数定义
        public const Int16 HQtyCol = 9;//* 数量列数定义
        public const Int16 HPriceCol = 10;//* 原币单价列数定义
        public const Int16 HMoneyCol = 11;//* 原币金额列数定义
        public const Int16 HTaxRateCol = 12;//* 税率列数定义
        public const Int16 HTaxMoneyCol = 13;//* 税额列数定义
        public const Int16 HlineTotalCol = 14;//* 价税合计列数定义
        public const Int16 HlineTotalBBCol = 15;//* 本位币价税合计列数定义
        public const Int16 HDateCol = 16;//* 交货日期列数定义
        public const Int16 HRemarkCol = 17;//* 备注列数定义

        /// <summary>
        /// Source-bill link columns: Sub_ShowBill fills them from each detail record and
        /// Sub_SaveBill copies them back, so they survive an edit round trip.
        /// </summary>
        public const Int16 HSourceInterIDCol = 18;//* 源单主内码列数定义
        public const Int16 HSourceEntryIDCol = 19;//* 源单子内码列数定义
        public const Int16 HSourceBillNoCol = 20;//* 源单单号列数定义
        public const Int16 HSourceBillTypeCol = 21;//* 源单类型列数定义

        /// <summary>
        /// Relation and row-close columns are filled from the stored detail and written back
        /// unchanged on save; no grid handler here computes them.
        /// </summary>
        public const Int16 HRelationQtyCol = 22;//* 关联数量列数定义
        public const Int16 HRelationMoneyCol = 23;//* 关联金额列数定义
        public const Int16 HCloseManCol = 24;//* 行关闭人列数定义
        public const Int16 HEntryCloseDateCol = 25;//* 关闭时间列数定义
        public const Int16 HCloseTypeCol = 26;//* 手工关闭列数定义
        /// <summary>
        /// Hidden column holding the stored entry number. Sub_ShowBill fills it, but Sub_SaveBill
        /// renumbers entries from the grid row position instead of reading it.
        /// </summary>
        public const Int16 HEntryIDCol = 27;//* 行号列数定义
        /// <summary>
        /// Tax-inclusive unit price: RowCount computes it from price and tax rate, and it is not
        /// copied into the saved detail record.
        /// </summary>
        public const Int16 HTaxPriceCol = 28;//* 单价（含）列数定义
        /// <summary>
        /// Hidden id columns. A nonzero material id is what makes a row count as filled in
        /// IsNullRow and what makes Sub_SaveBill save it.
        /// </summary>
        public const Int16 HUnitIDCol = 29;
        public const Int16 HMaterIDCol = 30;
        /// <summary>
        /// Module id, passed as the bill name to the template dialog for preview, print and
        /// template setup.
        /// </summary>
        public const string ModName = "1401";//* 本模块权限ID
        public const string ModCaption = "销售订单";//* 本模块名称
        /// <summary>
        /// Also assigned as the form's Name, which is the key under which column widths and
        /// hidden-column settings are saved and restored.
        /// </summary>
        public const string ModRightName = "Xs_SeOrderBill";
        /// <summary>
        /// Permission names checked through ClsPub.Security_Log. The check right covers both check
        /// and uncheck, the close right covers close and reopen, and the delete right covers
        /// delete, void and undo void.
        /// </summary>
        public const string ModRightNameEdit = "Xs_SeOrderBill_Edit";//* 本模块修改权限名称
        public const string ModRightNameCheck = "Xs_SeOrderBill_Check";//* 本模块审核权限名称
        public const string ModRightNameClose = "Xs_SeOrderBill_Close";//* 本模块关闭权限名称
        public const string ModRightNameDelete = "Xs_SeOrderBill_Delete";//* 本模块作废权限名称
        /// <summary>
        /// The money and quantity rights only decide column visibility in initGrid; they do not
        /// block editing or saving.
        /// </summary>
        public const string ModRightNameMoney = "Xs_SeOrderBill_Money";//* 本模块金额查看权限
        public const string ModRightNameQty = "Xs_SeOrderBill_Qty";//* 本模块数量查看权限

        /// <summary>
        /// Container that owns timer1, so disposing the form also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;//* 系统自动定义
        private System.Windows.Forms.ToolStrip Tool;//* 工具条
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
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtHSellSID;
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
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHSSID;
        private System.Windows.Forms.Button cmdHSSID;
        private System.Windows.Forms.Button cmdHDeptID;
        private System.Windows.Forms.Button cmdHSellSID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;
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
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.DateTimePicker dtpHReceiveDate;
        private System.Windows.Forms.Label labe24;
        private System.Windows.Forms.Button cmdSourceBillNo;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label labe25;
        private System.Windows.Forms.ComboBox cmbSourceBillType;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ToolStripButton redblue;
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
        /// <summary>
        /// Standard designer dispose: releases the component container (and the timer in it) only
        /// when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)//* 代码结束区，系统自动
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        //系统自动
        private void InitializeComponent()//* 界面设计器初化类
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_SeOrderBill));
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
            this.txtHCurID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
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
            this.cmdHSellSID = new System.Windows.Forms.Button();
            this.cmdHSSID = new System.Windows.Forms.Button();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHSSID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHSellSID = new System.Windows.Forms.TextBox();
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
            this.txtHCurID.BackColor = System.Drawing.Color.Beige;
            this.txtHCurID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCurID.Location = new System.Drawing.Point(375, 84);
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
            this.label4.Location = new System.Drawing.Point(314, 88);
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
            this.P1.Size = new System.Drawing.Size(937, 233);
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
            this.gbUp.Controls.Add(this.cmdHSellSID);
            this.gbUp.Controls.Add(this.cmdHSSID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHSSID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHSellSID);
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
            this.gbUp.Size = new System.Drawing.Size(892, 177);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // txtHExplanation
            // 
            this.txtHExplanation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExplanation.Location = new System.Drawing.Point(90, 148);
            this.txtHExplanation.Name = "txtHExplanation";
            this.txtHExplanation.Size = new System.Drawing.Size(188, 21);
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
            this.txtHAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHAddress.Location = new System.Drawing.Point(90, 52);
            this.txtHAddress.Name = "txtHAddress";
            this.txtHAddress.Size = new System.Drawing.Size(188, 21);
            this.txtHAddress.TabIndex = 93;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(31, 56);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 92;
            this.label12.Text = "交货地点";
            // 
            // txtHExRate
            // 
            this.txtHExRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHExRate.Location = new System.Drawing.Point(665, 84);
            this.txtHExRate.Name = "txtHExRate";
            this.txtHExRate.Size = new System.Drawing.Size(188, 21);
            this.txtHExRate.TabIndex = 91;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(605, 88);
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
            this.cmdHCurID.Location = new System.Drawing.Point(541, 83);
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
            this.cmdHEmpID.Location = new System.Drawing.Point(256, 115);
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
            this.label1.Location = new System.Drawing.Point(31, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "业 务 员";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.BackColor = System.Drawing.Color.Beige;
            this.txtHEmpID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHEmpID.Location = new System.Drawing.Point(90, 116);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new System.Drawing.Size(166, 21);
            this.txtHEmpID.TabIndex = 87;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new System.EventHandler(this.txtHEmpID_TextChanged);
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(665, 116);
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
            this.label3.Location = new System.Drawing.Point(605, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "部    门";
            // 
            // cmdHMangerID
            // 
            this.cmdHMangerID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHMangerID.Image")));
            this.cmdHMangerID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHMangerID.Location = new System.Drawing.Point(541, 115);
            this.cmdHMangerID.Name = "cmdHMangerID";
            this.cmdHMangerID.Size = new System.Drawing.Size(22, 22);
            this.cmdHMangerID.TabIndex = 83;
            this.cmdHMangerID.UseVisualStyleBackColor = true;
            this.cmdHMangerID.Click += new System.EventHandler(this.cmdHMangerID_Click);
            // 
            // txtHMangerID
            // 
            this.txtHMangerID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHMangerID.Location = new System.Drawing.Point(375, 116);
            this.txtHMangerID.Name = "txtHMangerID";
            this.txtHMangerID.Size = new System.Drawing.Size(166, 21);
            this.txtHMangerID.TabIndex = 82;
            this.txtHMangerID.TextChanged += new System.EventHandler(this.txtHMangerID_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(314, 120);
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
            // cmdHSellSID
            // 
            this.cmdHSellSID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHSellSID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSellSID.Image")));
            this.cmdHSellSID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSellSID.Location = new System.Drawing.Point(831, 51);
            this.cmdHSellSID.Name = "cmdHSellSID";
            this.cmdHSellSID.Size = new System.Drawing.Size(22, 22);
            this.cmdHSellSID.TabIndex = 79;
            this.cmdHSellSID.UseVisualStyleBackColor = false;
            this.cmdHSellSID.Click += new System.EventHandler(this.cmdHSellSID_Click);
            // 
            // cmdHSSID
            // 
            this.cmdHSSID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHSSID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHSSID.Image")));
            this.cmdHSSID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHSSID.Location = new System.Drawing.Point(541, 51);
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
            this.cmdHDeptID.Location = new System.Drawing.Point(831, 115);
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
            this.label5.Location = new System.Drawing.Point(314, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "结算方式";
            // 
            // txtHSSID
            // 
            this.txtHSSID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSSID.Location = new System.Drawing.Point(375, 52);
            this.txtHSSID.Name = "txtHSSID";
            this.txtHSSID.Size = new System.Drawing.Size(166, 21);
            this.txtHSSID.TabIndex = 63;
            this.txtHSSID.Tag = "0";
            this.txtHSSID.TextChanged += new System.EventHandler(this.txtHSSID_TextChanged);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(375, 148);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(478, 21);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(314, 152);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHSellSID
            // 
            this.txtHSellSID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSellSID.Location = new System.Drawing.Point(665, 52);
            this.txtHSellSID.Name = "txtHSellSID";
            this.txtHSellSID.Size = new System.Drawing.Size(166, 21);
            this.txtHSellSID.TabIndex = 44;
            this.txtHSellSID.Tag = "0";
            this.txtHSellSID.TextChanged += new System.EventHandler(this.txtHSellSID_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(605, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "销售方式";
            // 
            // cmdHCusID
            // 
            this.cmdHCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCusID.Image")));
            this.cmdHCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCusID.Location = new System.Drawing.Point(256, 83);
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
            this.txtHCusID.Location = new System.Drawing.Point(90, 84);
            this.txtHCusID.Name = "txtHCusID";
            this.txtHCusID.Size = new System.Drawing.Size(166, 21);
            this.txtHCusID.TabIndex = 41;
            this.txtHCusID.TextChanged += new System.EventHandler(this.txtHCusID_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(31, 88);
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
            this.grdMain.Location = new System.Drawing.Point(41, 283);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 347);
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
            // Xs_SeOrderBill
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
            this.Name = Xs_SeOrderBill.ModRightName;
            this.Text = "单据编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Xs_SeOrderBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Xs_SeOrderBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Xs_SeOrderBill_FormClosing);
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
        #endregion

        #endregion

        #region 窗体变量定义

        /// <summary>
        /// 编辑后的单据
        /// </summary>
        public DAL.ClsXs_SeOrderBill BillNew = new DAL.ClsXs_SeOrderBill();
        /// <summary>
        /// 编辑前的单据
        /// </summary>
        public DAL.ClsXs_SeOrderBill BillOld = new DAL.ClsXs_SeOrderBill();
        /// <summary>
        /// Set to true after each successful save, check, uncheck, close, reopen, void or undo
        /// void, and also when a delete fails.
        /// </summary>
        public Boolean BillChange;//* 当前的单据是否已经发生变化
        /// <summary>
        /// Current edit state. Sub_OperStatus switches on it, timer1_Tick uses it to choose between
        /// showing and adding, and Sub_SaveBill uses it to choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;//* 当前单据的编辑状态
        public long KeyID;//* 记录当前单据表身的KeyID
        /// <summary>
        /// True only in the AddNew and Editing states. Sub_GridKey and grdMain_CellLeave return
        /// early when it is false, and it is passed to the AllowEdit helper.
        /// </summary>
        public Boolean grdStatus;// GRD 是否可编辑
        /// <summary>
        /// Links grdMain to grdSum. Its Changelock is held true during bulk fills so the totals row
        /// is recomputed once, by SetSumGrid, after the fill ends.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// Recreated by Sub_SetReport on every preview or print, with its record events hooked to
        /// this form.
        /// </summary>
        private grproLib.GridppReport Report;

        #endregion

        #region 窗体方法区

        /// <summary>
        /// Only builds the controls. Loading a bill is deferred to the first timer1 tick, after
        /// Load has wired oSumGrid.
        /// </summary>
        public Xs_SeOrderBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The helper clears the header group; the signature labels are then reset with the current
        /// user as maker. initGrid runs last, so column headers and permission-based visibility are
        /// rebuilt every time the bill is cleared.
        /// </summary>
        public void Sub_ClearBill()//* 声明单据清空方法，作用是清空所有的单据控件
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
            initGrid();
        }

        /// <summary>
        /// Editing passes four gates in order: edit permission, a fresh reload of the bill from
        /// storage, not yet checked, and the helper's edit rule. Because of the reload, the gates
        /// use the stored state rather than what the form last displayed.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;
            String sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty checker name is how the code recognises a checked bill.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Only HBillStatus values of 0 or 1 may be edited; any higher value is rejected.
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
            // Editing enables the header and the grid but locks the bill number, because the
            // existing HInterID is kept on save.
            BillStatus = ClsPub.Enum_BillStatus.Editing;
            this.Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// Delete uses the same gates as edit, but with the delete permission and the delete rule,
        /// and adds a confirmation prompt before anything is removed.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            String sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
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
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The failure reason comes back in the shared ClsPub.sExeReturnInfo buffer, which
                // every bill operation here reuses.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                MessageBox.Show("删除成功", "提示");
                // After deletion BillOld is replaced, so its HInterID is 0. Sub_Next still reads
                // the deleted bill's number from txtHBillNo to find the bill that followed it.
                BillOld = new DAL.ClsXs_SeOrderBill();
                this.Sub_Next();
                // An HInterID still at 0 means Sub_Next found nothing, so the previous bill is
                // tried instead. If that also finds nothing, the form is cleared.
                if (BillOld.omodel.HInterID == 0)
                {
                    this.Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    this.Sub_ClearBill();
                }
                // The form is forced back to Show, even when it was cleared, so the toolbar offers
                // browsing and add rather than save.
                BillStatus = ClsPub.Enum_BillStatus.Show;
                this.Sub_OperStatus();
            }
        }


        /// <summary>
        /// Column widths are stored under the form Name, the same key that mrlk and initGrid's
        /// first setup helper receive.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        //* GRD保存列宽
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        /// <summary>
        /// Adding and deleting rows go through the helper using oSumGrid, which knows both the main
        /// grid and the totals grid.
        /// </summary>
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }
        private void mrlk_Click(object sender, EventArgs e)
        //* GRD默认列宽
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Abandoning only does something while adding or editing. On confirmation it discards
        /// changes by loading the first bill, and if no bill exists Sub_First starts a new one.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.AddNew || BillStatus == ClsPub.Enum_BillStatus.Editing)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }


        /// <summary>
        /// Draws a gray underline below each of the ten signature labels on panel2, from the
        /// label's left edge to its right edge at its bottom. For example, txtHMaker at (71,13)
        /// sized 98x15 gets a line from (71,28) to (169,28).
        /// </summary>
        private void Xs_SeOrderBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // 签名栏画线
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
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

        private void Sub_ControlLocation()//* 根据屏幕大小设置各控件的位置
        {
        }

        /// <summary>
        /// oSumGrid is wired here, before the first timer tick calls initGrid or SetSumGrid. NoCol
        /// 1 matches HSnoCol, the sequence-number column.
        /// </summary>
        private void Xs_SeOrderBill_Load(object sender, System.EventArgs e)
        {
            oSumGrid.NoCol = 1;// 定义序号列
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Always starts from a fresh BillOld. If there is no first bill, it falls back to creating
        /// a new one instead of leaving the form empty.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Show;
            BillOld = new DAL.ClsXs_SeOrderBill();
            if (!BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_AddBill();
                return;
            }
            Sub_ShowBill();
        }
        /// <summary>
        /// Keeps the current BillOld and passes the displayed bill number. When no earlier bill
        /// exists, the form keeps showing the current bill and Sub_OperStatus is not re-run.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Show;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Same pattern as Sub_Prev but moving forward; Sub_DeleteBill also relies on this to move
        /// off a deleted bill.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Show;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Like Sub_First, it resets BillOld before the lookup. Unlike Sub_First, it does nothing
        /// when no bill is found.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Show;
            BillOld = new DAL.ClsXs_SeOrderBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Checks the stored bill by its HInterID. On success Sub_ShowBill reloads it, which also
        /// refreshes the signature labels, the buttons and the checked stamp; on failure the reason
        /// is shown.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }
            MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Uses the check permission rather than a separate one. Success reloads the bill, so the
        /// checked stamp and the button states are recomputed from the new signatures.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }
            MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");

        }
        /// <summary>
        /// Closing follows the same permission, helper-rule, operation, reload sequence as
        /// checking.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }
            MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Reopens a closed bill; it shares the close permission, and its own messages call the
        /// action recovery.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }
            MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Voiding is gated by the delete permission; after reload, Sub_OperStatus shows the
        /// deleted stamp once a void name is present.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }
        /// <summary>
        /// Undoes a void under the delete permission and, on success, reloads the bill so editing
        /// can be re-enabled by Sub_OperStatus.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            string sErr = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// One-line click handlers that forward to the Sub_ methods, so the toolbar buttons and the
        /// menu items share the same logic.
        /// </summary>
        private void xz_Click(object sender, System.EventArgs e) { Sub_AddBill(); }
        private void xg_Click(object sender, System.EventArgs e) { Sub_EditBill(); }
        private void sc_Click(object sender, System.EventArgs e) { Sub_DeleteBill(); }
        private void bc_Click(object sender, System.EventArgs e) { Sub_SaveBill(); }
        private void fq_Click(object sender, System.EventArgs e) { Sub_AbandonBill(); }
        private void sh_Click(object sender, System.EventArgs e) { Sub_CheckBill(); }
        private void qsh_Click(object sender, System.EventArgs e) { Sub_AbandonCheck(); }
        private void gb_Click(object sender, System.EventArgs e) { Sub_CloseBill(); }
        private void hf_Click(object sender, System.EventArgs e) { Sub_Cancel(); }
        private void zf_Click(object sender, System.EventArgs e) { Sub_Cancelltion(); }
        private void zc_Click(object sender, System.EventArgs e) { Sub_AbandonCancelltion(); }
		private void sz_Click(object sender, System.EventArgs e) { Sub_First(); }
		private void syz_Click(object sender, System.EventArgs e) { Sub_Prev(); }
		private void xyz_Click(object sender, System.EventArgs e) {Sub_Next(); }
		private void mz_Click(object sender, System.EventArgs e) {Sub_Last(); }
        /// <summary>
        /// Closing the form raises FormClosing, which saves the grid column widths.
        /// </summary>
        private void tc_Click(object sender, System.EventArgs e) { Close(); }
		
        /// <summary>
        /// Enables or disables the whole header group in one step and recolours the grid. Editing
        /// of grid cells is controlled separately, through grdStatus and the CellBeginEdit handler.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)//* 设置页面上控件的禁用状态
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
        /// Turns the displayed bill into a new one: the header and grid values stay, the bill
        /// number is regenerated and the signatures are cleared. Because the status becomes AddNew,
        /// the next save goes through AddBill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.AddNew;
            this.Sub_OperStatus();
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

        /// <summary>
        /// The timer is enabled at design time and disables itself on its first tick, so this runs
        /// once, shortly after the form is shown. A caller that set the public BillStatus to Show
        /// and BillOld's HInterID beforehand gets that bill displayed; any other status starts a
        /// new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            this.Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Show)
            {
                Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        /// <summary>
        /// Saves the column widths on every close, whichever way the form is closed.
        /// </summary>
        private void Xs_SeOrderBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.AddNew;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Both bill objects are replaced, so no earlier HInterID leaks into the save. The status
        /// is set and applied before clearing, and a new bill number is generated from the bill
        /// type and put into the editable number box.
        /// </summary>
        private void Sub_AddBill()//* 当前窗体新建一张单据
        {
            BillNew = new DAL.ClsXs_SeOrderBill();
            BillOld = new DAL.ClsXs_SeOrderBill();
            BillStatus = ClsPub.Enum_BillStatus.AddNew;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus onto button enablement, header editability, grdStatus and the status
        /// stamp picture. In Show state the stamp depends on the signature labels that Sub_ShowBill
        /// has filled, so it must run after them.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Show:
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
                    // No checker means the bill can be checked, edited and deleted, and no stamp
                    // is shown.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                        if (txtHCloseMan.Text.Trim() == "" & txtHChecker.Text.Trim() != "")
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = true;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        pic1.Visible = true;
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // Evaluated after the check and close branches, so a voided bill always shows
                    // the deleted stamp and loses edit, delete, row, save and check buttons,
                    // whatever its other signatures.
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
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // Show state always locks the header and grid, even for an unchecked bill;
                    // editing needs Sub_EditBill.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                // AddNew and Editing set identical states: browsing, add, edit, delete, check and
                // preview are off, while save, abandon and row buttons are on.
                case ClsPub.Enum_BillStatus.AddNew:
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
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;

                case ClsPub.Enum_BillStatus.Editing:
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
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Ids are read from the Tags, where "0" means the picker was cleared. The checks run in a
        /// fixed order: customer, salesperson, currency, bill-number uniqueness (given the status
        /// and the current HInterID), and finally at least one filled detail row.
        /// </summary>
        private Boolean Sub_AllowSave()
        {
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
            if (ClsPub.isLong(txtHCurID.Tag) == 0)
            {
                MessageBox.Show("币别没有选择！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // Stops at the first row with a material id; rows without one are ignored, so a grid
            // of only blank rows fails the check.
            Boolean nExits = false;
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    nExits = true;
                    break;
                }
            }
            if (!nExits)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// BillNew is always rebuilt from scratch, so nothing from a previous failed save carries
        /// over.
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            BillNew = new DAL.ClsXs_SeOrderBill();
            this.lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // Editing and Replace keep the stored HInterID so ModifyBill updates the existing
            // record; AddNew leaves it for AddBill to assign.
            if (BillStatus == ClsPub.Enum_BillStatus.Editing)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Replace)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            int i;
            bool bCommited;
            string sErr = "";
            int Iyear = 0;
            int Iperiod = 0;
            // The accounting year and period are derived from the bill date by the helper, and a
            // date the helper rejects stops the save.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref Iyear, ref Iperiod, ref sErr))
            {
                MessageBox.Show(sErr, "提示");
                return false;
            }
            BillNew.omodel.HYear = Iyear; BillNew.omodel.HPeriod = Iperiod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HAddress = ClsPub.isStrNull(txtHAddress.Text);
            // Header ids come from the Tags filled by the pickers; a cleared picker gives 0.
            BillNew.omodel.HSSID = ClsPub.isLong(txtHSSID.Tag);
            BillNew.omodel.HSellSID = ClsPub.isLong(txtHSellSID.Tag);
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HCurID = ClsPub.isLong(txtHCurID.Tag);
            BillNew.omodel.HExRate = ClsPub.isDoule(txtHExRate.Text);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HMangerID = ClsPub.isLong(txtHMangerID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.DetailColl = new List<ClsXs_SeOrderBillSub>();
            // Only rows with a nonzero material id are saved, and the entry number is the grid
            // position plus one. For example, if rows 0 and 2 are filled and row 1 is blank, the
            // saved entries are 1 and 3.
            for (i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    ClsXs_SeOrderBillSub mSub = new ClsXs_SeOrderBillSub();
                    mSub.HEntryID = i + 1;
                    mSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    mSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    mSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    mSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    mSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    mSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    mSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    mSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    mSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    mSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    mSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    mSub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    mSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // A quantity of zero or less aborts the whole save before anything is written;
                    // the message gives the 1-based row, so grid row 4 is reported as row 5.
                    if (mSub.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，数量不能为0或者小于0");
                        return false;
                    }
                    mSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    mSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    mSub.HTaxRate = ClsPub.isSingle(grdMain.Rows[i].Cells[HTaxRateCol].Value);
                    mSub.HTaxMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HTaxMoneyCol].Value);
                    mSub.HlineTotal = ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalCol].Value);
                    mSub.HlineTotalBB = ClsPub.isDoule(grdMain.Rows[i].Cells[HlineTotalBBCol].Value);
                    mSub.HDate = ClsPub.isDate(grdMain.Rows[i].Cells[HDateCol].Value);
                    BillNew.DetailColl.Add(mSub);
                }
            }
            // Any status other than AddNew (that is, Editing or Replace) goes through ModifyBill
            // with the kept HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.AddNew)
            {
                bCommited = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bCommited = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bCommited)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, the new HInterID is copied into BillOld so Sub_ShowBill can reload
                // the saved bill from storage. After an edit, the form only switches to Show
                // without a reload.
                if (BillStatus == ClsPub.Enum_BillStatus.AddNew)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Show;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else
                    if (BillStatus == ClsPub.Enum_BillStatus.Editing)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Show;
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
        #endregion

        #region Grid相关函数
        /// <summary>
        /// The column count of 31 equals the highest index, HMaterIDCol 30, plus one. The first
        /// helper call receives the form Name before the header texts and visibility are set here.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 31;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HSubjoinCol].HeaderText = "附加属性";
            grdMain.Columns[HColorCol].HeaderText = "颜色";
            grdMain.Columns[HUnitNumberCol].HeaderText = "单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "单位名称";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "原币单价";
            grdMain.Columns[HMoneyCol].HeaderText = "原币金额";
            grdMain.Columns[HTaxRateCol].HeaderText = "税率";
            grdMain.Columns[HTaxMoneyCol].HeaderText = "税额";
            grdMain.Columns[HTaxPriceCol].HeaderText = "含税单价";
            grdMain.Columns[HlineTotalCol].HeaderText = "价税合计";
            grdMain.Columns[HlineTotalBBCol].HeaderText = "本位币价税合计";
            grdMain.Columns[HDateCol].HeaderText = "交货日期";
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

            // The tag, entry number and both id columns are internal and always hidden; the
            // quantity and money columns depend on the viewing permissions below.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            if (!ClsPub.Security_Log(ModRightNameQty, 1, false, ClsPub.CurUserName))//* 数量查看权限判断
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }
            if (!ClsPub.Security_Log(ModRightNameMoney, 1, false, ClsPub.CurUserName))//* 金额查看权限判断
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
                grdMain.Columns[HTaxMoneyCol].Visible = false;
                grdMain.Columns[HTaxPriceCol].Visible = false;
                grdMain.Columns[HTaxRateCol].Visible = false;
                grdMain.Columns[HlineTotalBBCol].Visible = false;
                grdMain.Columns[HlineTotalCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
                grdMain.Columns[HTaxMoneyCol].Visible = true;
                grdMain.Columns[HTaxPriceCol].Visible = true;
                grdMain.Columns[HTaxRateCol].Visible = true;
                grdMain.Columns[HlineTotalBBCol].Visible = true;
                grdMain.Columns[HlineTotalCol].Visible = true;
            }
            // Builds comma-separated column index lists for the grid helper: the first becomes
            // "9,2,7,10,11,12,13,14,15,16,17" and the second "9,11,13,14,15" (quantity, amount,
            // tax, line total and base-currency total). Parsing each constant's string form gives
            // back the same number.
            string sAllCol, sSumCol;
            sAllCol = Int16.Parse(HQtyCol.ToString()) + ","
                + Int16.Parse(HMaterNumberCol.ToString()) + ","
                + Int16.Parse(HUnitNumberCol.ToString()) + ","
                + Int16.Parse(HPriceCol.ToString()) + ","
                + Int16.Parse(HMoneyCol.ToString()) + ","
                + Int16.Parse(HTaxRateCol.ToString()) + ","
                + Int16.Parse(HTaxMoneyCol.ToString()) + ","
                + Int16.Parse(HlineTotalCol.ToString()) + ","
                + Int16.Parse(HlineTotalBBCol.ToString()) + ","
                + Int16.Parse(HDateCol.ToString()) + ","
                + Int16.Parse(HRemarkCol.ToString());
            sSumCol = Int16.Parse(HQtyCol.ToString()) + ","
                + Int16.Parse(HMoneyCol.ToString()) + ","
                + Int16.Parse(HTaxMoneyCol.ToString()) + ","
                + Int16.Parse(HlineTotalCol.ToString()) + ","
                + Int16.Parse(HlineTotalBBCol.ToString());
            DBUtility.Xt_BaseBillFun.initGridLast(sAllCol, sSumCol, oSumGrid);
        }

        /// <summary>
        /// Recomputes one row's amounts. sTag 0 works forward from the unit price and sTag 2 works
        /// backward from the tax-inclusive price; any other value leaves the row unchanged. Each
        /// amount is read back from its cell after being written, so the next step uses the stored
        /// value.
        /// </summary>
        private void RowCount(int sRow, int sTag)//* 数量、单价、金额的相关计算
        {
            // Rows with no material id are skipped, so blank rows never get computed zeros.
            if (IsNullRow(sRow)) return;
            if (sTag == 0) //数量
            {
                // Example: price 10, tax rate 13 and quantity 5 give a tax-inclusive price of
                // 10*113/100 = 11.3, an amount of 50, tax of 50*13/100 = 6.5 and a line total of
                // 56.5.
                double dHGTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * (100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) / 100;
                grdMain.Rows[sRow].Cells[HTaxPriceCol].Value = ClsPub.isDoule(dHGTaxPrice, 4);//含税单价

                double dMoney = 0;
                dMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dMoney, 2);//原币金额
                double dTaxMoney = 0;
                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);//税额
                double dtotal = 0;
                dtotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(dtotal, 2); //价税合计
                // With an exchange rate of 7, the line total 56.5 becomes 395.5 in base currency.
                // An empty, zero or negative rate copies the line total unchanged.
                if (ClsPub.isDoule(txtHExRate.Text) > 0)
                {
                    double dTotalBB = 0;
                    dTotalBB = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value) * ClsPub.isDoule(txtHExRate.Text);

                    grdMain.Rows[sRow].Cells[HlineTotalBBCol].Value = ClsPub.isDoule(dTotalBB, 2);//价本位币税合计
                }
                else
                {
                    grdMain.Rows[sRow].Cells[HlineTotalBBCol].Value = grdMain.Rows[sRow].Cells[HlineTotalCol].Value;//价本位币税合计


                }

            }
            else if (sTag == 2)//含税单价
            {
                // Guards the division when the rate is -100. Otherwise, for example, a
                // tax-inclusive price of 11.3 at rate 13 gives 11.3/1.13 = 10 as the unit price.
                if ((100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) != 0)
                {
                    double dHGTaxPrice = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value) / ((100 + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value)) / 100);
                    grdMain.Rows[sRow].Cells[HPriceCol].Value = ClsPub.isDoule(dHGTaxPrice, 4);//原币单价
                }
                else
                {
                    grdMain.Rows[sRow].Cells[HPriceCol].Value = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxPriceCol].Value, 4);//原币单价
                }
                double dMoney = 0;
                dMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value);
                grdMain.Rows[sRow].Cells[HMoneyCol].Value = ClsPub.isDoule(dMoney, 2);//原币金额
                double dTaxMoney = 0;
                dTaxMoney = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) * ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxRateCol].Value) / 100;
                grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(dTaxMoney, 2);//税额
                double dtotal = 0;
                dtotal = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HMoneyCol].Value) + ClsPub.isDoule(grdMain.Rows[sRow].Cells[HTaxMoneyCol].Value);
                grdMain.Rows[sRow].Cells[HlineTotalCol].Value = ClsPub.isDoule(dtotal, 2); //价税合计
                if (ClsPub.isDoule(txtHExRate.Text) > 0)
                {
                    double dTotalBB = 0;
                    dTotalBB = ClsPub.isDoule(grdMain.Rows[sRow].Cells[HlineTotalCol].Value) * ClsPub.isDoule(txtHExRate.Text);

                    grdMain.Rows[sRow].Cells[HlineTotalBBCol].Value = ClsPub.isDoule(dTotalBB, 2);//本位币价税合计
                }
                else
                {
                    grdMain.Rows[sRow].Cells[HlineTotalBBCol].Value = grdMain.Rows[sRow].Cells[HlineTotalCol].Value;//价本位币税合计

                }
            }
        }
        /// <summary>
        /// Returns false for the material code and unit name columns. For any other column it
        /// clears oSumGrid's edit flag and returns true.
        /// </summary>
        public Boolean CheckGridCell(Cell oCell)//* 表身输入合法性判断
        {
            int MasterRow = oCell.Row;
            int MasterCol = oCell.Col;
            if (MasterCol == HMaterNumberCol)
            {
                return false;
            }
            else if (MasterCol == HUnitNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        private Boolean CheckGridRow(int Row)//* 行合法性判断
        {
            return true;
        }

        /// <summary>
        /// Reacts to keys pressed inside the cell editor, only while the grid is editable. F7 is
        /// the only key handled, and only in the material code and unit code columns.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            {
                                // The selector fills the id, code, name, model, unit,
                                // extra-attribute and colour cells of this row from the chosen
                                // material.
                                BLL.ClsBaseSelect.SetGridByMater(
                                this.grdMain,
                                sRow,
                                HMaterIDCol,//HGridCol_Master_MaterID
                                HMaterNumberCol, //HGridCol_Master_MaterCode,
                                HMaterNameCol,//HGridCol_Master_MaterName,
                                HMaterModelCol, //HGridCol_Master_MaterModel,
                                HUnitIDCol, //HGridCol_Master_UnitID
                                HUnitNumberCol, //HGridCol_Master_UnitCode
                                HUnitNameCol,//HGridCol_Master_UnitName
                                HSubjoinCol, //HGridCol_Master_Material;
                                HColorCol //HGridCol_Master_Color
                                );
                                // After a material is picked, the quantity defaults to 1 and a
                                // price is looked up for the header customer and bill date, and
                                // then the amounts are recomputed.
                                grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;//缺省数量1，根据价格策略进入默认价格
                                BLL.ClsPub_BLL.SetGridMaterSelPrice(ClsPub.isLong(txtHCusID.Tag), dtpHDate.Value, HQtyCol, grdMain, sRow, HMaterIDCol, 10);
                                RowCount(sRow, 0);
                                // Writes the chosen code into the open editor as well. When the
                                // edit ends, the editor text is committed to the cell, and without
                                // this the typed text would replace the selected code.
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            } break;
                        case HUnitNumberCol:
                            {
                                BLL.ClsBaseSelect.SetGridByUnit(
                                    this.grdMain,
                                    sRow, //Row
                                    HUnitIDCol, //UnitNameCol
                                    HUnitNumberCol, //UnitCodeCol
                                    HUnitNameCol //UnitName
                                    );
                                // Same as the material case: the editor text is synced so
                                // committing the edit keeps the picked unit code.
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            }
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// A row counts as empty based only on the hidden material id column.
        /// </summary>
        private Boolean IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        /// <summary>
        /// Uses the grid's current column, and cancels the edit whenever the helper returns true
        /// for the grid state, oSumGrid and that column.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            Int32 Col;
            Col = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Re-aligns the totals grid with the scrolled main grid and redisplays the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are refreshed first, then the row is recomputed from its unit price whatever
            // column was edited.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //* 各单元格数据发生变化时，相关的数据的行和列的计数
            RowCount(e.RowIndex, 0);
            //删除控件绑定的KeyDown时间，如果不取消，会出现岔行的现象


            if (EditingControl != null)
            {
                // Pairs with the subscription made in EditingControlShowing, so each editor
                // carries at most one KeyDown handler.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// Refreshes the totals when leaving a cell while editable. The row check it calls always
        /// passes.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;//不可编辑则直接返回
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        /// <summary>
        /// Column width changes move the totals grid columns, so it is re-laid out.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// The text editor currently hooked for F7 handling; it is set when editing starts and
        /// reset to null when editing ends.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;


        /// <summary>
        /// The grid reuses its editing control between cells, so the handler is attached on every
        /// show and detached in CellEndEdit.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //将表体编辑控件上的按键捆绑上按键按下响应事件
            if (this.grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked; other editor types get no F7 handling.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        /// <summary>
        /// EditingControl上的按键按下响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {

            // Passes the raw key value plus the current row and column, so the F7 logic runs
            // against the cell being edited.
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region 打印相关函数
        /// <summary>
        /// The template dialog picks a report file. Only when it is closed with OK is the report
        /// rebuilt from that template and previewed.
        /// </summary>
        private void yl_Click(object sender, EventArgs e) //预览
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.TagOK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// Fills the template's header fields by their names from the displayed controls. The
        /// template must define each name, and the date uses the default DateTime text format.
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
        /// Supplies the detail records from the visible grid, with the hidden grdPrint grid passed
        /// to the utility as well.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 30);
        }

        /// <summary>
        /// Opens the same template dialog without printing, so templates can be managed.
        /// </summary>
        private void set_Click(object sender, EventArgs e) //设置
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
        }

        /// <summary>
        /// Same as preview but sends the report to the printer after template selection.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)//打印
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.TagOK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);
            }
        }
        #endregion
        #region 应用程序中调用的公共方法
        /// <summary>
        /// Fills the grid from selected source lines. Changelock stays on during the fill and the
        /// totals are refreshed once at the end.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet ds;
            ClsCN ocn = new ClsCN();
            oSumGrid.Changelock = true;
            this.initGrid();
            int iSub = -1;
            foreach (DBUtility.BillSelect item in oList)
            {
                // Only selections whose bill type is "3708" produce a row; other items are skipped
                // and do not use up a row index.
                if (item.BillType == "3708")
                {
                    iSub = iSub + 1;
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    // Each selected line is fetched separately from the source view by its main
                    // and sub id, converted through isLong before being joined into the query
                    // text.
                    ds = ocn.RunProcReturn("select * from " +
                        "h_v_Sc_ICMOSortBillList_Source" + " where hmainid=" + ClsPub.isLong(item.BillMainID)
                        + " and hsubid=" + ClsPub.isLong(item.BillSubID), "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(ds.Tables[0], iSub);
                    // DoEvents lets the window repaint between per-line queries.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);


        }
        /// <summary>
        /// Reads only the first row of the fetched table. The department header is overwritten by
        /// every line, so the last line filled decides it.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            this.txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            this.txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            //*以下是表体部分
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["产品代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["产品名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["产品规格"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["单位代码"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["单位名称"].ToString();
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["数量"]);
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["原币单价"]);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["原币金额"]);
            grdMain.Rows[i].Cells[HTaxRateCol].Value = ClsPub.isSingle(oTable.Rows[0]["税率"]);
            grdMain.Rows[i].Cells[HTaxMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["税额"]);
            grdMain.Rows[i].Cells[HlineTotalCol].Value = ClsPub.isDoule(oTable.Rows[0]["价税合计"]);
            grdMain.Rows[i].Cells[HlineTotalBBCol].Value = ClsPub.isDoule(oTable.Rows[0]["本位币价税合计"]);
            grdMain.Rows[i].Cells[HDateCol].Value = ClsPub.isDate(oTable.Rows[0]["交货日期"]);
            // The amounts copied from the source are then recalculated from the copied price,
            // quantity and tax rate.
            this.RowCount(i, 0);
        }
        #endregion
        #region 表头触发事件
        /// <summary>
        /// Pickers share one pattern: when RefreshView reports a selection, the name goes to Text
        /// and the id to Tag as a string. Otherwise the Text is cleared, and its TextChanged
        /// handler resets the Tag to "0".
        /// </summary>
        private void cmdHSSID_Click(object sender, EventArgs e)//结算方式选择
        {
            DAL.ClsGy_SettleStyle_View oView = new DAL.ClsGy_SettleStyle_View();
            if (oView.RefreshView())
            {
                txtHSSID.Text = oView.oModel.HName;
                txtHSSID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHSSID.Text = "";
            }
        }

        /// <summary>
        /// Clearing the text resets the id, so Sub_AllowSave and Sub_SaveBill treat the field as
        /// unselected. Typing text does not change the Tag.
        /// </summary>
        private void txtHSSID_TextChanged(object sender, EventArgs e)
        {
            if (txtHSSID.Text.Trim() == "")
            {
                txtHSSID.Tag = "0";
            }
        }

        private void cmdHSellSID_Click(object sender, EventArgs e)//销售方式选择
        {
            DAL.ClsGy_SellStyle_View oView = new DAL.ClsGy_SellStyle_View();
            if (oView.RefreshView())
            {
                txtHSellSID.Text = oView.oModel.HName;
                txtHSellSID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHSellSID.Text = "";
            }
        }

        private void txtHSellSID_TextChanged(object sender, EventArgs e)
        {
            if (txtHSellSID.Text.Trim() == "")
            {
                txtHSellSID.Tag = "0";
            }
        }

        private void cmdHCusID_Click(object sender, EventArgs e)//客户选择
        {
            DAL.ClsGy_Customer_View oView = new DAL.ClsGy_Customer_View();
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

        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            {
                txtHCusID.Tag = "0";
            }
        }

        /// <summary>
        /// Cancelling clears the currency and its rate. A selection is reloaded by id to read its
        /// exchange rate, which RowCount then uses for base-currency totals.
        /// </summary>
        private void cmdHCurID_Click(object sender, EventArgs e)//币别选择
        {
            DAL.ClsGy_Currency_View oView = new DAL.ClsGy_Currency_View();
            if (!oView.RefreshView())
            {
                txtHCurID.Text = "";
                txtHExRate.Text = "";
                return;
            }
            // If the reload by id fails, the currency and rate fields keep their previous values.
            if (oView.GetInfoByID(oView.oModel.HItemID))
            {
                txtHCurID.Text = oView.omodel.HName;
                txtHCurID.Tag = oView.omodel.HItemID.ToString();
                txtHExRate.Text = oView.omodel.HExchangeRate.ToString();
            }
        }

        /// <summary>
        /// Clearing the currency also clears the rate, so RowCount then copies line totals
        /// unchanged into base currency.
        /// </summary>
        private void txtHCurID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCurID.Text.Trim() == "")
            {
                txtHCurID.Tag = "0";
                txtHExRate.Text = "";
            }
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)//业务员选择
        {
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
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

        private void cmdHMangerID_Click(object sender, EventArgs e)//主管选择
        {
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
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

        private void cmdHDeptID_Click(object sender, EventArgs e)//部门选择
        {
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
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

        /// <summary>
        /// Menu items reuse the same Sub_ methods as the toolbar buttons.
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
        /// After the dialog closes, the saved hidden-column settings for this form Name are applied
        /// to the grid.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = grdMain;
            frm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        #region 单据显示
        /// <summary>
        /// Reloads BillOld by its HInterID, then queries the order list view (one row per detail,
        /// ordered by hsubid) for the display names that the model does not carry. Either failure
        /// shows the message and leaves the form unchanged.
        /// </summary>
        public void Sub_ShowBill()
        {
            DataSet ds;
            DataRow oRow;
            ClsCN oCN = new ClsCN();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            //名称取自列表视图（每个订单行一条）
            ds = oCN.RunProcReturn("select * from h_v_Xs_SeOrderBillList where hmainid=" + BillOld.omodel.HInterID.ToString() + " order by hsubid", "h_v_Xs_SeOrderBillList", ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The form is cleared only after both loads succeed, and the fill runs with Changelock
            // on.
            Sub_ClearBill();
            oSumGrid.Changelock = true;
            //表头
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHAddress.Text = BillOld.omodel.HAddress;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Header names come from the first view row, while the ids in the Tags come from the
            // model; an order with no view rows keeps empty names but valid ids.
            if (ds.Tables[0].Rows.Count > 0)
            {
                oRow = ds.Tables[0].Rows[0];
                txtHCusID.Text = ClsPub.isStrNull(oRow["客户"]);
                txtHSSID.Text = ClsPub.isStrNull(oRow["结算方式"]);
                txtHSellSID.Text = ClsPub.isStrNull(oRow["销售方式"]);
                txtHCurID.Text = ClsPub.isStrNull(oRow["币别"]);
                txtHEmpID.Text = ClsPub.isStrNull(oRow["业务员"]);
                txtHMangerID.Text = ClsPub.isStrNull(oRow["主管"]);
                txtHDeptID.Text = ClsPub.isStrNull(oRow["部门"]);
            }
            txtHCusID.Tag = BillOld.omodel.HCusID.ToString();
            txtHSSID.Tag = BillOld.omodel.HSSID.ToString();
            txtHSellSID.Tag = BillOld.omodel.HSellSID.ToString();
            txtHCurID.Tag = BillOld.omodel.HCurID.ToString();
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHMangerID.Tag = BillOld.omodel.HMangerID.ToString();
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHExRate.Text = BillOld.omodel.HExRate.ToString();
            //签名栏
            DBUtility.Xt_BaseBillFun.Sub_ShowSign(this, BillOld.omodel);
            //表体
            int i = 0;
            // A row is added whenever i reaches the last existing row. For example, with 3 rows
            // and 5 details the grid ends with 6 rows, the last one empty.
            foreach (ClsXs_SeOrderBillSub oSub in BillOld.DetailColl)
            {
                if (i >= grdMain.RowCount - 1)
                {
                    grdMain.Rows.Add();
                }
                grdMain.Rows[i].Cells[HTagCol].Value = "*";
                grdMain.Rows[i].Cells[HEntryIDCol].Value = oSub.HEntryID.ToString();
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                // Detail names are matched by hsubid equal to the entry number; when no row
                // matches, the code and name cells stay empty.
                DataRow[] oRows = ds.Tables[0].Select("hsubid=" + oSub.HEntryID.ToString());
                if (oRows.Length > 0)
                {
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = ClsPub.isStrNull(oRows[0]["物料代码"]);
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = ClsPub.isStrNull(oRows[0]["物料名称"]);
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = ClsPub.isStrNull(oRows[0]["规格型号"]);
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = ClsPub.isStrNull(oRows[0]["计量单位代码"]);
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = ClsPub.isStrNull(oRows[0]["计量单位"]);
                }
                grdMain.Rows[i].Cells[HQtyCol].Value = oSub.HQty;
                grdMain.Rows[i].Cells[HPriceCol].Value = oSub.HPrice;
                grdMain.Rows[i].Cells[HMoneyCol].Value = oSub.HMoney;
                grdMain.Rows[i].Cells[HTaxRateCol].Value = oSub.HTaxRate;
                grdMain.Rows[i].Cells[HTaxMoneyCol].Value = oSub.HTaxMoney;
                grdMain.Rows[i].Cells[HlineTotalCol].Value = oSub.HlineTotal;
                grdMain.Rows[i].Cells[HlineTotalBBCol].Value = oSub.HlineTotalBB;
                grdMain.Rows[i].Cells[HDateCol].Value = oSub.HDate.ToShortDateString();
                grdMain.Rows[i].Cells[HRemarkCol].Value = oSub.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oSub.HSourceInterID.ToString();
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID.ToString();
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                grdMain.Rows[i].Cells[HCloseManCol].Value = oSub.HCloseMan;
                // The close date is shown only when a closer name is present; otherwise it is
                // blank.
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = oSub.HCloseMan == "" ? "" : oSub.HEntryCloseDate.ToShortDateString();
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = oSub.HCloseType;
                // Fills the tax-inclusive price and recalculates the amounts from the stored
                // price, quantity and tax rate, replacing the stored amounts just displayed.
                RowCount(i, 0);//含税单价
                i++;
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);//控制表体的合计行位置
            // Runs last because the stamp and button logic reads the signature labels filled
            // above.
            Sub_OperStatus();
        }
        #endregion

        #region 打印设置
        /// <summary>
        /// Builds a new report on each call, loads the template from under the application path and
        /// hooks the events. BeforePostRecord fills the header fields and FetchRecord supplies the
        /// detail records.
        /// </summary>
        private void Sub_SetReport(string sTmp)
        {
            Report = new grproLib.GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sTmp);
            Report.BeforePostRecord += new grproLib._IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
            Report.FetchRecord += new grproLib._IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
        #endregion


    }
    #endregion
}
