using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DBUtility;

namespace SelM
{
    /// <summary>
    /// 应收款报表2条件窗口：会计年度、期间、客户范围（K3 客户代码）
    /// </summary>
    public class Xs_ContactBal2_K3Dlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        public int IsOk = 0;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdHBCusID;
        private System.Windows.Forms.Button cmdHECusID;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.ComboBox cmbYear;
        public System.Windows.Forms.ComboBox cmbPeriod;
        public System.Windows.Forms.TextBox txtHBCusID;
        public System.Windows.Forms.TextBox txtHECusID;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public Xs_ContactBal2_K3Dlg()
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
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdHBCusID = new System.Windows.Forms.Button();
            this.cmdHECusID = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.txtHBCusID = new System.Windows.Forms.TextBox();
            this.txtHECusID = new System.Windows.Forms.TextBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // 会计年度、期间
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 23);
            this.label1.Text = "会计年度";
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.Location = new System.Drawing.Point(71, 19);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(121, 20);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(220, 23);
            this.label2.Text = "期间";
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.cmbPeriod.Location = new System.Drawing.Point(252, 19);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(121, 20);
            // 
            // 客户范围
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 50);
            this.label3.Text = "客    户";
            this.txtHBCusID.Location = new System.Drawing.Point(71, 46);
            this.txtHBCusID.Name = "txtHBCusID";
            this.txtHBCusID.Size = new System.Drawing.Size(121, 21);
            this.cmdHBCusID.Location = new System.Drawing.Point(192, 45);
            this.cmdHBCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBCusID.Text = "…";
            this.cmdHBCusID.Click += new System.EventHandler(this.cmdHBCusID_Click);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(220, 50);
            this.label4.Text = "至";
            this.txtHECusID.Location = new System.Drawing.Point(252, 46);
            this.txtHECusID.Name = "txtHECusID";
            this.txtHECusID.Size = new System.Drawing.Size(121, 21);
            this.cmdHECusID.Location = new System.Drawing.Point(368, 45);
            this.cmdHECusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHECusID.Text = "…";
            this.cmdHECusID.Click += new System.EventHandler(this.cmdHECusID_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmbYear);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cmbPeriod);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtHBCusID);
            this.groupBox2.Controls.Add(this.cmdHBCusID);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtHECusID);
            this.groupBox2.Controls.Add(this.cmdHECusID);
            this.groupBox2.Location = new System.Drawing.Point(14, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 78);
            // 
            // cmdOK、cmdCancel
            // 
            this.cmdOK.Location = new System.Drawing.Point(266, 98);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.Text = "确定";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.Location = new System.Drawing.Point(352, 98);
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
            // Xs_ContactBal2_K3Dlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 131);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Xs_ContactBal2_K3Dlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Activated += new System.EventHandler(this.Xs_ContactBal2_K3Dlg_Activated);
            this.Load += new System.EventHandler(this.Xs_ContactBal2_K3Dlg_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private void Xs_ContactBal2_K3Dlg_Load(object sender, EventArgs e)
        {
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year);
            cmbYear.Items.Add(DateTime.Today.Year - 1);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.SelectedIndex = 0;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            cmbPeriod.SelectedIndex = DateTime.Today.Month - 1;
            Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Customer_View o_View = new DAL.ClsK3_Customer_View();
            if (o_View.RefreshView(""))
            {
                txtHBCusID.Tag = o_View.oModel.HItemID.ToString();
                txtHBCusID.Text = o_View.oModel.HNumber;
                if (txtHECusID.Text.Trim() == "") { txtHECusID.Text = txtHBCusID.Text; }
            }
        }

        private void cmdHECusID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Customer_View o_View = new DAL.ClsK3_Customer_View();
            if (o_View.RefreshView(""))
            {
                txtHECusID.Tag = o_View.oModel.HItemID.ToString();
                txtHECusID.Text = o_View.oModel.HNumber;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            IsOk = 1;
            this.Visible = false;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }

        private void Xs_ContactBal2_K3Dlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }
    }
}
