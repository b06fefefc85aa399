/*
 * Collects filter criteria for a sales order report: a date range plus begin/end code ranges for
 * customer, settle style, department, employee, currency and material, all exposed as public
 * controls for the caller to read. OK and Cancel hide the dialog rather than close it, so the
 * caller checks IsOk and the fields after it disappears. Soon after creation a one-shot timer sets
 * default dates and restores the last saved range values, which OK saves again under the form's
 * Name. Each begin-side picker button also copies its result into the matching end box when that
 * box is empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BLL;
using DBUtility;
using Model;
namespace SelM
{
	/// <summary>
	/// Xs_SeOrderReportDlg 的摘要说明。
	/// </summary> 
	public class Xs_SeOrderReportDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
        /// <summary>
        /// Public so the calling code can read the chosen range; they sit in groupBox1 and so are
        /// not covered by the saved control info.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dtpHBDate;
        public System.Windows.Forms.DateTimePicker dtpHEDate;
		public System.Windows.Forms.TextBox txtHBCusID;
		public System.Windows.Forms.TextBox txtHECusID;
		public System.Windows.Forms.TextBox txtHBEmpID;
		public System.Windows.Forms.TextBox txtHEEmpID;
		public System.Windows.Forms.TextBox txtHBCurID;
		public System.Windows.Forms.TextBox txtHECurID;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdHBCusID;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cmdHECurID;
		private System.Windows.Forms.Button cmdHEEmpID;
		private System.Windows.Forms.Button cmdHECusID;
		private System.Windows.Forms.Button cmdHBCurID;
		private System.Windows.Forms.Button cmdHBEmpID;
        private System.Windows.Forms.Button cmdHEDeptID;
        private System.Windows.Forms.Button cmdHBDeptID;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button cmdHEMaterID;
        private System.Windows.Forms.Button cmdHBMaterID;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button cmdHESStyID;
        private System.Windows.Forms.Button cmdHBSStyID;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox txtHEDeptID;
        public System.Windows.Forms.TextBox txtHBDeptID;
        public System.Windows.Forms.TextBox txtHEMaterID;
        public System.Windows.Forms.TextBox txtHBMaterID;
        public System.Windows.Forms.TextBox txtHESStyID;
        public System.Windows.Forms.TextBox txtHBSStyID;
        /// <summary>
        /// Enabled at construction with the default interval; its Tick handler loads the defaults
        /// once the form is running.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary> 
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Result flag read by the caller: 0 while the dialog is active, 1 after OK, 2 after
        /// Cancel.
        /// </summary>
        public int IsOk=0;
		public Xs_SeOrderReportDlg()
		{
			//
			// Windows 窗体设计器支持所必需的
			// 
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary> 
		protected override void Dispose( bool disposing )
		{
			if(disposing&&components!=null)
			{components.Dispose();}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary> 
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_SeOrderReportDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.txtHBCusID = new System.Windows.Forms.TextBox();
            this.txtHECusID = new System.Windows.Forms.TextBox();
            this.txtHBEmpID = new System.Windows.Forms.TextBox();
            this.txtHEEmpID = new System.Windows.Forms.TextBox();
            this.txtHBCurID = new System.Windows.Forms.TextBox();
            this.txtHECurID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdHBCusID = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmdHESStyID = new System.Windows.Forms.Button();
            this.cmdHBSStyID = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHESStyID = new System.Windows.Forms.TextBox();
            this.txtHBSStyID = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmdHEDeptID = new System.Windows.Forms.Button();
            this.cmdHBDeptID = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHEDeptID = new System.Windows.Forms.TextBox();
            this.txtHBDeptID = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmdHEMaterID = new System.Windows.Forms.Button();
            this.cmdHBMaterID = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtHEMaterID = new System.Windows.Forms.TextBox();
            this.txtHBMaterID = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmdHECurID = new System.Windows.Forms.Button();
            this.cmdHEEmpID = new System.Windows.Forms.Button();
            this.cmdHECusID = new System.Windows.Forms.Button();
            this.cmdHBCurID = new System.Windows.Forms.Button();
            this.cmdHBEmpID = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "开始日期";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(193, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "结束日期";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "客户";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "业务员";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 131);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "币别";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(73, 20);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.Size = new System.Drawing.Size(107, 21);
            this.dtpHBDate.TabIndex = 5;
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(252, 20);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.Size = new System.Drawing.Size(137, 21);
            this.dtpHEDate.TabIndex = 6;
            // 
            // txtHBCusID
            // 
            this.txtHBCusID.Location = new System.Drawing.Point(70, 17);
            this.txtHBCusID.Name = "txtHBCusID";
            this.txtHBCusID.Size = new System.Drawing.Size(121, 21);
            this.txtHBCusID.TabIndex = 7;
            // 
            // txtHECusID
            // 
            this.txtHECusID.Location = new System.Drawing.Point(252, 16);
            this.txtHECusID.Name = "txtHECusID";
            this.txtHECusID.Size = new System.Drawing.Size(121, 21);
            this.txtHECusID.TabIndex = 9;
            // 
            // txtHBEmpID
            // 
            this.txtHBEmpID.Location = new System.Drawing.Point(70, 100);
            this.txtHBEmpID.Name = "txtHBEmpID";
            this.txtHBEmpID.Size = new System.Drawing.Size(121, 21);
            this.txtHBEmpID.TabIndex = 11;
            // 
            // txtHEEmpID
            // 
            this.txtHEEmpID.Location = new System.Drawing.Point(252, 99);
            this.txtHEEmpID.Name = "txtHEEmpID";
            this.txtHEEmpID.Size = new System.Drawing.Size(121, 21);
            this.txtHEEmpID.TabIndex = 13;
            // 
            // txtHBCurID
            // 
            this.txtHBCurID.Location = new System.Drawing.Point(70, 127);
            this.txtHBCurID.Name = "txtHBCurID";
            this.txtHBCurID.Size = new System.Drawing.Size(121, 21);
            this.txtHBCurID.TabIndex = 15;
            // 
            // txtHECurID
            // 
            this.txtHECurID.Location = new System.Drawing.Point(252, 126);
            this.txtHECurID.Name = "txtHECurID";
            this.txtHECurID.Size = new System.Drawing.Size(121, 21);
            this.txtHECurID.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(220, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 19;
            this.label6.Text = "至";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(220, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "至";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(220, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "至";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(246, 261);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.TabIndex = 22;
            this.cmdOK.Text = "确定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(340, 261);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(62, 23);
            this.cmdCancel.TabIndex = 23;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdHBCusID
            // 
            this.cmdHBCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBCusID.Image")));
            this.cmdHBCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBCusID.Location = new System.Drawing.Point(185, 15);
            this.cmdHBCusID.Name = "cmdHBCusID";
            this.cmdHBCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBCusID.TabIndex = 24;
            this.cmdHBCusID.UseVisualStyleBackColor = true;
            this.cmdHBCusID.Click += new System.EventHandler(this.cmdHBCusID_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpHEDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtpHBDate);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(403, 52);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmdHESStyID);
            this.groupBox2.Controls.Add(this.cmdHBSStyID);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtHESStyID);
            this.groupBox2.Controls.Add(this.txtHBSStyID);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.cmdHEDeptID);
            this.groupBox2.Controls.Add(this.cmdHBDeptID);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtHEDeptID);
            this.groupBox2.Controls.Add(this.txtHBDeptID);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.cmdHEMaterID);
            this.groupBox2.Controls.Add(this.cmdHBMaterID);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtHEMaterID);
            this.groupBox2.Controls.Add(this.txtHBMaterID);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.cmdHECurID);
            this.groupBox2.Controls.Add(this.cmdHEEmpID);
            this.groupBox2.Controls.Add(this.cmdHECusID);
            this.groupBox2.Controls.Add(this.cmdHBCurID);
            this.groupBox2.Controls.Add(this.cmdHBEmpID);
            this.groupBox2.Controls.Add(this.cmdHBCusID);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtHECurID);
            this.groupBox2.Controls.Add(this.txtHBCurID);
            this.groupBox2.Controls.Add(this.txtHEEmpID);
            this.groupBox2.Controls.Add(this.txtHBEmpID);
            this.groupBox2.Controls.Add(this.txtHECusID);
            this.groupBox2.Controls.Add(this.txtHBCusID);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(12, 70);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 185);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            // 
            // cmdHESStyID
            // 
            this.cmdHESStyID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHESStyID.Image")));
            this.cmdHESStyID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHESStyID.Location = new System.Drawing.Point(368, 41);
            this.cmdHESStyID.Name = "cmdHESStyID";
            this.cmdHESStyID.Size = new System.Drawing.Size(22, 22);
            this.cmdHESStyID.TabIndex = 57;
            this.cmdHESStyID.UseVisualStyleBackColor = true;
            this.cmdHESStyID.Click += new System.EventHandler(this.cmdHESStyID_Click);
            // 
            // cmdHBSStyID
            // 
            this.cmdHBSStyID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBSStyID.Image")));
            this.cmdHBSStyID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBSStyID.Location = new System.Drawing.Point(185, 41);
            this.cmdHBSStyID.Name = "cmdHBSStyID";
            this.cmdHBSStyID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBSStyID.TabIndex = 56;
            this.cmdHBSStyID.UseVisualStyleBackColor = true;
            this.cmdHBSStyID.Click += new System.EventHandler(this.cmdHBSStyID_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(220, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 55;
            this.label13.Text = "至";
            // 
            // txtHESStyID
            // 
            this.txtHESStyID.Location = new System.Drawing.Point(252, 42);
            this.txtHESStyID.Name = "txtHESStyID";
            this.txtHESStyID.Size = new System.Drawing.Size(121, 21);
            this.txtHESStyID.TabIndex = 54;
            // 
            // txtHBSStyID
            // 
            this.txtHBSStyID.Location = new System.Drawing.Point(70, 43);
            this.txtHBSStyID.Name = "txtHBSStyID";
            this.txtHBSStyID.Size = new System.Drawing.Size(121, 21);
            this.txtHBSStyID.TabIndex = 53;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(14, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 52;
            this.label14.Text = "结算方式";
            // 
            // cmdHEDeptID
            // 
            this.cmdHEDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEDeptID.Image")));
            this.cmdHEDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEDeptID.Location = new System.Drawing.Point(368, 68);
            this.cmdHEDeptID.Name = "cmdHEDeptID";
            this.cmdHEDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEDeptID.TabIndex = 51;
            this.cmdHEDeptID.UseVisualStyleBackColor = true;
            this.cmdHEDeptID.Click += new System.EventHandler(this.cmdHEDeptID_Click);
            // 
            // cmdHBDeptID
            // 
            this.cmdHBDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBDeptID.Image")));
            this.cmdHBDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBDeptID.Location = new System.Drawing.Point(185, 68);
            this.cmdHBDeptID.Name = "cmdHBDeptID";
            this.cmdHBDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBDeptID.TabIndex = 50;
            this.cmdHBDeptID.UseVisualStyleBackColor = true;
            this.cmdHBDeptID.Click += new System.EventHandler(this.cmdHBDeptID_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(220, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 49;
            this.label11.Text = "至";
            // 
            // txtHEDeptID
            // 
            this.txtHEDeptID.Location = new System.Drawing.Point(252, 69);
            this.txtHEDeptID.Name = "txtHEDeptID";
            this.txtHEDeptID.Size = new System.Drawing.Size(121, 21);
            this.txtHEDeptID.TabIndex = 48;
            // 
            // txtHBDeptID
            // 
            this.txtHBDeptID.Location = new System.Drawing.Point(70, 70);
            this.txtHBDeptID.Name = "txtHBDeptID";
            this.txtHBDeptID.Size = new System.Drawing.Size(121, 21);
            this.txtHBDeptID.TabIndex = 47;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 46;
            this.label12.Text = "部门";
            // 
            // cmdHEMaterID
            // 
            this.cmdHEMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEMaterID.Image")));
            this.cmdHEMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEMaterID.Location = new System.Drawing.Point(368, 153);
            this.cmdHEMaterID.Name = "cmdHEMaterID";
            this.cmdHEMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEMaterID.TabIndex = 45;
            this.cmdHEMaterID.UseVisualStyleBackColor = true;
            this.cmdHEMaterID.Click += new System.EventHandler(this.cmdHEMaterID_Click);
            // 
            // cmdHBMaterID
            // 
            this.cmdHBMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBMaterID.Image")));
            this.cmdHBMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBMaterID.Location = new System.Drawing.Point(185, 153);
            this.cmdHBMaterID.Name = "cmdHBMaterID";
            this.cmdHBMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBMaterID.TabIndex = 44;
            this.cmdHBMaterID.UseVisualStyleBackColor = true;
            this.cmdHBMaterID.Click += new System.EventHandler(this.cmdHBMaterID_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(220, 158);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 43;
            this.label9.Text = "至";
            // 
            // txtHEMaterID
            // 
            this.txtHEMaterID.Location = new System.Drawing.Point(252, 154);
            this.txtHEMaterID.Name = "txtHEMaterID";
            this.txtHEMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHEMaterID.TabIndex = 42;
            // 
            // txtHBMaterID
            // 
            this.txtHBMaterID.Location = new System.Drawing.Point(70, 155);
            this.txtHBMaterID.Name = "txtHBMaterID";
            this.txtHBMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHBMaterID.TabIndex = 41;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 160);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 40;
            this.label10.Text = "产品";
            // 
            // cmdHECurID
            // 
            this.cmdHECurID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHECurID.Image")));
            this.cmdHECurID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHECurID.Location = new System.Drawing.Point(368, 126);
            this.cmdHECurID.Name = "cmdHECurID";
            this.cmdHECurID.Size = new System.Drawing.Size(22, 22);
            this.cmdHECurID.TabIndex = 29;
            this.cmdHECurID.UseVisualStyleBackColor = true;
            this.cmdHECurID.Click += new System.EventHandler(this.cmdHECurID_Click);
            // 
            // cmdHEEmpID
            // 
            this.cmdHEEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEEmpID.Image")));
            this.cmdHEEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEEmpID.Location = new System.Drawing.Point(368, 96);
            this.cmdHEEmpID.Name = "cmdHEEmpID";
            this.cmdHEEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEEmpID.TabIndex = 28;
            this.cmdHEEmpID.UseVisualStyleBackColor = true;
            this.cmdHEEmpID.Click += new System.EventHandler(this.cmdHEEmpID_Click);
            // 
            // cmdHECusID
            // 
            this.cmdHECusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHECusID.Image")));
            this.cmdHECusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHECusID.Location = new System.Drawing.Point(368, 15);
            this.cmdHECusID.Name = "cmdHECusID";
            this.cmdHECusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHECusID.TabIndex = 27;
            this.cmdHECusID.UseVisualStyleBackColor = true;
            this.cmdHECusID.Click += new System.EventHandler(this.cmdHECusID_Click);
            // 
            // cmdHBCurID
            // 
            this.cmdHBCurID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBCurID.Image")));
            this.cmdHBCurID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBCurID.Location = new System.Drawing.Point(185, 125);
            this.cmdHBCurID.Name = "cmdHBCurID";
            this.cmdHBCurID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBCurID.TabIndex = 26;
            this.cmdHBCurID.UseVisualStyleBackColor = true;
            this.cmdHBCurID.Click += new System.EventHandler(this.cmdBCurID_Click);
            // 
            // cmdHBEmpID
            // 
            this.cmdHBEmpID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBEmpID.Image")));
            this.cmdHBEmpID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBEmpID.Location = new System.Drawing.Point(185, 99);
            this.cmdHBEmpID.Name = "cmdHBEmpID";
            this.cmdHBEmpID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBEmpID.TabIndex = 25;
            this.cmdHBEmpID.UseVisualStyleBackColor = true;
            this.cmdHBEmpID.Click += new System.EventHandler(this.cmdHBEmpID_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Xs_SeOrderReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 293);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Name = "Xs_SeOrderReportDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Load += new System.EventHandler(this.Xs_SeOrderReportDlg_Load);
            this.Activated += new System.EventHandler(this.Xs_SeOrderReportDlg_Activated);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handles the begin-currency button cmdHBCurID, although its name omits the H used by the
		/// other handlers.
		/// </summary>
		private void cmdBCurID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCur(txtHBCurID,true);
			// Only an empty end box is filled, so an end code already typed or picked is kept;
			// picking a begin code with the end blank gives a range from that code to itself.
			if(txtHECurID.Text.Trim()=="")
			{
				txtHECurID.Text=txtHBCurID.Text;	
			}
		}

		private void cmdHECurID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCur(txtHECurID,true);			
		}

		private void cmdHBCusID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCus(txtHBCusID);
			if(txtHECusID.Text.Trim()=="")
			{
				txtHECusID.Text=txtHBCusID.Text;	
			}
		}

		private void cmdHECusID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCus(txtHECusID);			
		}

		private void cmdHBEmpID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByEmp(txtHBEmpID);
			if(txtHEEmpID.Text.Trim()=="")
			{
				txtHEEmpID.Text=txtHBEmpID.Text;	
			}
		}

		private void cmdHEEmpID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByEmp(txtHEEmpID);	
		}

		/// <summary>
		/// Hiding instead of closing keeps the form and its values alive for the caller to read and
		/// for reuse.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			IsOk=2;
			this.Visible=false;		
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Persists the groupBox2 values keyed by the form's Name before signalling success;
			// timer1_Tick reads them back with the same key.
			Gy_BaseFun.SaveControlInfo(this.groupBox2,this.Name);	
			IsOk=1;
			this.Visible=false;
		}

		private void Xs_SeOrderReportDlg_Activated(object sender, System.EventArgs e)
		{
            // Clears the previous result each time the form is activated, so a 1 or 2 from an
            // earlier showing is not read again.
            IsOk = 0;
		}

        private void cmdHBMaterID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect.SetTextByMaterial(this.txtHBMaterID);
            if (this.txtHEMaterID.Text.Trim() == "")
            {
                this.txtHEMaterID.Text = this.txtHBMaterID.Text;
            }
            
        }

        private void cmdHEMaterID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect.SetTextByMaterial(this.txtHEMaterID);
        }

        private void cmdHBDeptID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect.SetTextByDept(this.txtHBDeptID);
            if (this.txtHEDeptID.Text.Trim() == "")
            {
                this.txtHEDeptID.Text = this.txtHBDeptID.Text;
            }
        }

        private void cmdHEDeptID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect.SetTextByDept(this.txtHEDeptID);
        }

        private void cmdHBSStyID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect.SetTextBySettleStyle(this.txtHBSStyID);
            if (this.txtHESStyID.Text.Trim() == "")
            {
                this.txtHESStyID.Text = this.txtHBSStyID.Text;
            }
        }

        private void cmdHESStyID_Click(object sender, System.EventArgs e)
        {
            ClsBaseSelect.SetTextBySettleStyle(this.txtHESStyID);
        }

        private void Xs_SeOrderReportDlg_Load(object sender, System.EventArgs e)
        {
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Disabled first so the handler runs only once for this form instance.
            this.timer1.Enabled = false;
            // Dates are reset rather than restored: the start defaults to thirty days before today
            // and the end to today.
            this.dtpHBDate.Value = System.DateTime.Today.AddDays(-30);
            this.dtpHEDate.Value = System.DateTime.Today;
            // Must use the same container and key as SaveControlInfo in cmdOK_Click for the saved
            // codes to come back.
            Gy_BaseFun.GetControlInfo(this.groupBox2, this.Name);
        }
	}
} 
