using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SelM
{
	/// <summary>
	/// 应收账款余额表条件窗口。
	/// </summary>
	public class Xs_ShouldIncomeReportDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblHSumType;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdHBCusID;
		private System.Windows.Forms.Button cmdHECusID;
		private System.Windows.Forms.Button cmdHBEmpID;
		private System.Windows.Forms.Button cmdHEEmpID;
		private System.Windows.Forms.Button cmdHBCurID;
		private System.Windows.Forms.Button cmdHECurID;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Timer timer1;
		public System.Windows.Forms.DateTimePicker dtpHBDate;
		public System.Windows.Forms.DateTimePicker dtpHEDate;
		public System.Windows.Forms.TextBox txtHBCusID;
		public System.Windows.Forms.TextBox txtHECusID;
		public System.Windows.Forms.TextBox txtHBEmpID;
		public System.Windows.Forms.TextBox txtHEEmpID;
		public System.Windows.Forms.TextBox txtHBCurID;
		public System.Windows.Forms.TextBox txtHECurID;
		public System.Windows.Forms.CheckBox chkHSumFlag;
		public System.Windows.Forms.ComboBox cmbHSumType;
		public System.Windows.Forms.CheckBox chkShow;
		public int IsOk = 0;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//窗体类的构造函数
		public Xs_ShouldIncomeReportDlg()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblHSumType = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdHBCusID = new System.Windows.Forms.Button();
			this.cmdHECusID = new System.Windows.Forms.Button();
			this.cmdHBEmpID = new System.Windows.Forms.Button();
			this.cmdHEEmpID = new System.Windows.Forms.Button();
			this.cmdHBCurID = new System.Windows.Forms.Button();
			this.cmdHECurID = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
			this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
			this.txtHBCusID = new System.Windows.Forms.TextBox();
			this.txtHECusID = new System.Windows.Forms.TextBox();
			this.txtHBEmpID = new System.Windows.Forms.TextBox();
			this.txtHEEmpID = new System.Windows.Forms.TextBox();
			this.txtHBCurID = new System.Windows.Forms.TextBox();
			this.txtHECurID = new System.Windows.Forms.TextBox();
			this.chkHSumFlag = new System.Windows.Forms.CheckBox();
			this.cmbHSumType = new System.Windows.Forms.ComboBox();
			this.chkShow = new System.Windows.Forms.CheckBox();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// 日期、客户、业务员、币别：标签在左，开始值、至、结束值
			// 
			this.label1.Text = "日    期";
			this.label1.Location = new System.Drawing.Point(14, 23);
			this.label2.Text = "客    户";
			this.label2.Location = new System.Drawing.Point(14, 50);
			this.label3.Text = "业 务 员";
			this.label3.Location = new System.Drawing.Point(14, 77);
			this.label4.Text = "币    别";
			this.label4.Location = new System.Drawing.Point(14, 104);
			this.label5.Text = "至";
			this.label5.Location = new System.Drawing.Point(222, 23);
			this.label6.Text = "至";
			this.label6.Location = new System.Drawing.Point(222, 50);
			this.label7.Text = "至";
			this.label7.Location = new System.Drawing.Point(222, 77);
			this.label8.Text = "至";
			this.label8.Location = new System.Drawing.Point(222, 104);
			this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpHBDate.Location = new System.Drawing.Point(71, 19);
			this.dtpHBDate.Name = "dtpHBDate";
			this.dtpHBDate.Size = new System.Drawing.Size(143, 21);
			this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpHEDate.Location = new System.Drawing.Point(247, 19);
			this.dtpHEDate.Name = "dtpHEDate";
			this.dtpHEDate.Size = new System.Drawing.Size(143, 21);
			this.txtHBCusID.Location = new System.Drawing.Point(71, 46);
			this.txtHBCusID.Name = "txtHBCusID";
			this.txtHECusID.Location = new System.Drawing.Point(247, 46);
			this.txtHECusID.Name = "txtHECusID";
			this.txtHBEmpID.Location = new System.Drawing.Point(71, 73);
			this.txtHBEmpID.Name = "txtHBEmpID";
			this.txtHEEmpID.Location = new System.Drawing.Point(247, 73);
			this.txtHEEmpID.Name = "txtHEEmpID";
			this.txtHBCurID.Location = new System.Drawing.Point(71, 100);
			this.txtHBCurID.Name = "txtHBCurID";
			this.txtHECurID.Location = new System.Drawing.Point(247, 100);
			this.txtHECurID.Name = "txtHECurID";
			this.cmdHBCusID.Location = new System.Drawing.Point(192, 45);
			this.cmdHBCusID.Click += new System.EventHandler(this.cmdHBCusID_Click);
			this.cmdHECusID.Location = new System.Drawing.Point(368, 45);
			this.cmdHECusID.Click += new System.EventHandler(this.cmdHECusID_Click);
			this.cmdHBEmpID.Location = new System.Drawing.Point(192, 72);
			this.cmdHBEmpID.Click += new System.EventHandler(this.cmdHBEmpID_Click);
			this.cmdHEEmpID.Location = new System.Drawing.Point(368, 72);
			this.cmdHEEmpID.Click += new System.EventHandler(this.cmdHEEmpID_Click);
			this.cmdHBCurID.Location = new System.Drawing.Point(192, 99);
			this.cmdHBCurID.Click += new System.EventHandler(this.cmdHBCurID_Click);
			this.cmdHECurID.Location = new System.Drawing.Point(368, 99);
			this.cmdHECurID.Click += new System.EventHandler(this.cmdHECurID_Click);
			foreach (System.Windows.Forms.Label oLabel in new System.Windows.Forms.Label[] { label1, label2, label3, label4, label5, label6, label7, label8 })
			{
				oLabel.AutoSize = true;
				this.groupBox2.Controls.Add(oLabel);
			}
			foreach (System.Windows.Forms.TextBox oText in new System.Windows.Forms.TextBox[] { txtHBCusID, txtHECusID, txtHBEmpID, txtHEEmpID, txtHBCurID, txtHECurID })
			{
				oText.Size = new System.Drawing.Size(121, 21);
				this.groupBox2.Controls.Add(oText);
			}
			foreach (System.Windows.Forms.Button oButton in new System.Windows.Forms.Button[] { cmdHBCusID, cmdHECusID, cmdHBEmpID, cmdHEEmpID, cmdHBCurID, cmdHECurID })
			{
				oButton.Size = new System.Drawing.Size(22, 22);
				oButton.Text = "…";
				this.groupBox2.Controls.Add(oButton);
			}
			this.groupBox2.Controls.Add(this.dtpHBDate);
			this.groupBox2.Controls.Add(this.dtpHEDate);
			this.groupBox2.Location = new System.Drawing.Point(14, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(400, 132);
			// 
			// groupBox3：分类汇总、汇总依据、显示余额为零的客户
			// 
			this.chkHSumFlag.AutoSize = true;
			this.chkHSumFlag.Location = new System.Drawing.Point(15, 24);
			this.chkHSumFlag.Name = "chkHSumFlag";
			this.chkHSumFlag.Text = "分类汇总";
			this.chkHSumFlag.CheckedChanged += new System.EventHandler(this.chkHSumFlag_CheckedChanged);
			this.lblHSumType.AutoSize = true;
			this.lblHSumType.Location = new System.Drawing.Point(134, 26);
			this.lblHSumType.Text = "汇总依据";
			this.lblHSumType.Visible = false;
			this.cmbHSumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHSumType.Items.AddRange(new object[] {
			"业务员",
			"币别"});
			this.cmbHSumType.Location = new System.Drawing.Point(201, 23);
			this.cmbHSumType.Name = "cmbHSumType";
			this.cmbHSumType.Size = new System.Drawing.Size(185, 20);
			this.cmbHSumType.Visible = false;
			this.chkShow.AutoSize = true;
			this.chkShow.Location = new System.Drawing.Point(15, 50);
			this.chkShow.Name = "chkShow";
			this.chkShow.Text = "显示余额为零的客户";
			this.groupBox3.Controls.Add(this.chkHSumFlag);
			this.groupBox3.Controls.Add(this.lblHSumType);
			this.groupBox3.Controls.Add(this.cmbHSumType);
			this.groupBox3.Controls.Add(this.chkShow);
			this.groupBox3.Location = new System.Drawing.Point(14, 150);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(400, 76);
			// 
			// cmdOK、cmdCancel
			// 
			this.cmdOK.Location = new System.Drawing.Point(266, 234);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(68, 23);
			this.cmdOK.Text = "确定";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdCancel.Location = new System.Drawing.Point(352, 234);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(62, 23);
			this.cmdCancel.Text = "取消";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Xs_ShouldIncomeReportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 266);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Xs_ShouldIncomeReportDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "过滤条件";
			this.Activated += new System.EventHandler(this.Xs_ShouldIncomeReportDlg_Activated);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		//按钮事件响应
		private void cmdHBCusID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCus(txtHBCusID);
			if(txtHECusID.Text.Trim()=="")
				txtHECusID.Text = txtHBCusID.Text;
		}

		private void cmdHECusID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCus(txtHECusID);
		}

		private void cmdHBEmpID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByEmp(txtHBEmpID);
			if(txtHEEmpID.Text.Trim()=="")
				txtHEEmpID.Text = txtHBEmpID.Text;
		}

		private void cmdHEEmpID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByEmp(txtHEEmpID);
		}

		private void cmdHBCurID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCur(txtHBCurID,true);
			if(txtHECurID.Text.Trim()=="")
				txtHECurID.Text = txtHBCurID.Text;
		}

		private void cmdHECurID_Click(object sender, System.EventArgs e)
		{
			BLL.ClsBaseSelect.SetTextByCur(txtHECurID,true);
		}

		//分类汇总时才显示汇总依据
		private void chkHSumFlag_CheckedChanged(object sender, System.EventArgs e)
		{
			lblHSumType.Visible = chkHSumFlag.Checked;
			cmbHSumType.Visible = chkHSumFlag.Checked;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			IsOk = 2;
			this.Visible=false;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			//保存控件信息
			DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2,this.Name);
			IsOk = 1;
			this.Visible=false;
		}

		private void Xs_ShouldIncomeReportDlg_Activated(object sender, System.EventArgs e)
		{
			IsOk = 0;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Enabled = false;
			//初始化时间
			dtpHBDate.Value = System.DateTime.Today.AddDays(-30);
			dtpHEDate.Value = System.DateTime.Today;
			cmbHSumType.SelectedIndex = 0;
			//获取控制件信息
			DBUtility.Gy_BaseFun.GetControlInfo(groupBox2,this.Name);
		}
	}
}
