/*
 * Shows a filter dialog for a date range, a material range and a customer range, and hands the
 * result back through the public IsOk field and the public controls. The form hides itself instead
 * of closing, so its controls keep their values after it is dismissed. On the timer's first tick
 * it sets both dates to today and then restores values saved earlier for groupBox2. Pressing OK
 * saves groupBox2's contents under the form's Name, which is the key the restore step reads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DBUtility;

namespace SelM
{
    public class Xs_SeGainAnalyseReportDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        
        #region Windows 窗体设计器生成的代码

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region 窗体中的变量和方法聲明
        
        /// <summary>
        /// Dialog result: 0 while the dialog is open, 1 after OK and 2 after Cancel.
        /// </summary>
        public int IsOk=0;

        #endregion

        private System.Windows.Forms.Label lblHBDate;
        public System.Windows.Forms.DateTimePicker dtpHBDate;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdHECusID;
        private System.Windows.Forms.Button cmdHBCusID;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtHECusID;
        public System.Windows.Forms.TextBox txtHBCusID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblHSumType;
        public System.Windows.Forms.ComboBox cmbHSumType;
        public System.Windows.Forms.CheckBox chkHSumFlag;
        private System.Windows.Forms.Button cmdHEMaterialID;
        private System.Windows.Forms.Button cmdHBMaterialID;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtHEMaterialID;
        public System.Windows.Forms.TextBox txtHBMaterialID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DateTimePicker dtpHEDate;


        public Xs_SeGainAnalyseReportDlg()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_SeGainAnalyseReportDlg));
            this.lblHBDate = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.cmdHEMaterialID = new System.Windows.Forms.Button();
            this.cmdHBMaterialID = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHEMaterialID = new System.Windows.Forms.TextBox();
            this.txtHBMaterialID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdHECusID = new System.Windows.Forms.Button();
            this.cmdHBCusID = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHECusID = new System.Windows.Forms.TextBox();
            this.txtHBCusID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblHSumType = new System.Windows.Forms.Label();
            this.cmbHSumType = new System.Windows.Forms.ComboBox();
            this.chkHSumFlag = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHBDate
            // 
            this.lblHBDate.AutoSize = true;
            this.lblHBDate.Location = new System.Drawing.Point(13, 23);
            this.lblHBDate.Name = "lblHBDate";
            this.lblHBDate.Size = new System.Drawing.Size(53, 12);
            this.lblHBDate.TabIndex = 0;
            this.lblHBDate.Text = "日    期";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(71, 19);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.Size = new System.Drawing.Size(143, 21);
            this.dtpHBDate.TabIndex = 5;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(266, 121);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.TabIndex = 22;
            this.cmdOK.Text = "确定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(352, 121);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(62, 23);
            this.cmdCancel.TabIndex = 23;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dtpHEDate);
            this.groupBox2.Controls.Add(this.cmdHEMaterialID);
            this.groupBox2.Controls.Add(this.cmdHBMaterialID);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtHEMaterialID);
            this.groupBox2.Controls.Add(this.txtHBMaterialID);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.lblHBDate);
            this.groupBox2.Controls.Add(this.cmdHECusID);
            this.groupBox2.Controls.Add(this.dtpHBDate);
            this.groupBox2.Controls.Add(this.cmdHBCusID);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtHECusID);
            this.groupBox2.Controls.Add(this.txtHBCusID);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(14, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 103);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(220, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 66;
            this.label2.Text = "至";
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(252, 17);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.Size = new System.Drawing.Size(138, 21);
            this.dtpHEDate.TabIndex = 67;
            // 
            // cmdHEMaterialID
            // 
            this.cmdHEMaterialID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEMaterialID.Image")));
            this.cmdHEMaterialID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEMaterialID.Location = new System.Drawing.Point(368, 45);
            this.cmdHEMaterialID.Name = "cmdHEMaterialID";
            this.cmdHEMaterialID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEMaterialID.TabIndex = 59;
            this.cmdHEMaterialID.UseVisualStyleBackColor = true;
            this.cmdHEMaterialID.Click += new System.EventHandler(this.cmdHEMaterialID_Click);
            // 
            // cmdHBMaterialID
            // 
            this.cmdHBMaterialID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBMaterialID.Image")));
            this.cmdHBMaterialID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBMaterialID.Location = new System.Drawing.Point(192, 45);
            this.cmdHBMaterialID.Name = "cmdHBMaterialID";
            this.cmdHBMaterialID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBMaterialID.TabIndex = 58;
            this.cmdHBMaterialID.UseVisualStyleBackColor = true;
            this.cmdHBMaterialID.Click += new System.EventHandler(this.cmdHBMaterialID_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(220, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 57;
            this.label1.Text = "至";
            // 
            // txtHEMaterialID
            // 
            this.txtHEMaterialID.Location = new System.Drawing.Point(252, 46);
            this.txtHEMaterialID.Name = "txtHEMaterialID";
            this.txtHEMaterialID.Size = new System.Drawing.Size(121, 21);
            this.txtHEMaterialID.TabIndex = 56;
            // 
            // txtHBMaterialID
            // 
            this.txtHBMaterialID.Location = new System.Drawing.Point(71, 47);
            this.txtHBMaterialID.Name = "txtHBMaterialID";
            this.txtHBMaterialID.Size = new System.Drawing.Size(121, 21);
            this.txtHBMaterialID.TabIndex = 55;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 54;
            this.label3.Text = "物    料";
            // 
            // cmdHECusID
            // 
            this.cmdHECusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHECusID.Image")));
            this.cmdHECusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHECusID.Location = new System.Drawing.Point(368, 72);
            this.cmdHECusID.Name = "cmdHECusID";
            this.cmdHECusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHECusID.TabIndex = 51;
            this.cmdHECusID.UseVisualStyleBackColor = true;
            this.cmdHECusID.Click += new System.EventHandler(this.cmdHECusID_Click);
            // 
            // cmdHBCusID
            // 
            this.cmdHBCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBCusID.Image")));
            this.cmdHBCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBCusID.Location = new System.Drawing.Point(192, 72);
            this.cmdHBCusID.Name = "cmdHBCusID";
            this.cmdHBCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBCusID.TabIndex = 50;
            this.cmdHBCusID.UseVisualStyleBackColor = true;
            this.cmdHBCusID.Click += new System.EventHandler(this.cmdHBCusID_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(220, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 49;
            this.label4.Text = "至";
            // 
            // txtHECusID
            // 
            this.txtHECusID.Location = new System.Drawing.Point(252, 73);
            this.txtHECusID.Name = "txtHECusID";
            this.txtHECusID.Size = new System.Drawing.Size(121, 21);
            this.txtHECusID.TabIndex = 48;
            // 
            // txtHBCusID
            // 
            this.txtHBCusID.Location = new System.Drawing.Point(71, 74);
            this.txtHBCusID.Name = "txtHBCusID";
            this.txtHBCusID.Size = new System.Drawing.Size(121, 21);
            this.txtHBCusID.TabIndex = 47;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 46;
            this.label7.Text = "客    户";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblHSumType);
            this.groupBox3.Controls.Add(this.cmbHSumType);
            this.groupBox3.Controls.Add(this.chkHSumFlag);
            this.groupBox3.Location = new System.Drawing.Point(17, 176);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(400, 53);
            this.groupBox3.TabIndex = 54;
            this.groupBox3.TabStop = false;
            this.groupBox3.Visible = false;
            // 
            // lblHSumType
            // 
            this.lblHSumType.AutoSize = true;
            this.lblHSumType.Location = new System.Drawing.Point(134, 26);
            this.lblHSumType.Name = "lblHSumType";
            this.lblHSumType.Size = new System.Drawing.Size(53, 12);
            this.lblHSumType.TabIndex = 5;
            this.lblHSumType.Text = "汇总依据";
            this.lblHSumType.Visible = false;
            // 
            // cmbHSumType
            // 
            this.cmbHSumType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHSumType.FormattingEnabled = true;
            this.cmbHSumType.Items.AddRange(new object[] {
            "物料+班组",
            "仓库"});
            this.cmbHSumType.Location = new System.Drawing.Point(201, 23);
            this.cmbHSumType.Name = "cmbHSumType";
            this.cmbHSumType.Size = new System.Drawing.Size(185, 20);
            this.cmbHSumType.TabIndex = 4;
            this.cmbHSumType.Visible = false;
            // 
            // chkHSumFlag
            // 
            this.chkHSumFlag.AutoSize = true;
            this.chkHSumFlag.Location = new System.Drawing.Point(14, 25);
            this.chkHSumFlag.Name = "chkHSumFlag";
            this.chkHSumFlag.Size = new System.Drawing.Size(72, 16);
            this.chkHSumFlag.TabIndex = 3;
            this.chkHSumFlag.Text = "分类汇总";
            this.chkHSumFlag.UseVisualStyleBackColor = true;
            this.chkHSumFlag.CheckedChanged += new System.EventHandler(this.chkHSumFlag_CheckedChanged);
            // 
            // Xs_SeGainAnalyseReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 153);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Name = "Xs_SeGainAnalyseReportDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 退出
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.IsOk=2;
            this.Visible=false;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Saves before hiding, so the restore in timer1_Tick can bring these values back,
            // since both calls use the same form Name.
            Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            this.IsOk=1;
            this.Visible=false;
        }

        private void CB_DeptMentDlg_Activated(object sender, System.EventArgs e)
        {
            this.IsOk=0;
        }

        private void cmdHBCusID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByCus(txtHBCusID);
            // When the end customer is empty, it is copied from the start so that one pick gives a
            // single-value range. For example, picking only the start code C01 leaves both boxes
            // holding C01.
            if (txtHECusID.Text.Trim()=="")
            {
                txtHECusID.Text=txtHBCusID.Text;
            }
        }

        private void cmdHECusID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByCus(txtHECusID);
        }

        private void CB_DeptMentDlg_Load(object sender, System.EventArgs e)
        {

        }

        private void cmdHBMaterialID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByMaterial(txtHBMaterialID);
            // Same rule as for customers: an empty end material takes the start value, giving a
            // one-item range.
            if (txtHEMaterialID.Text.Trim()=="")
            {
                txtHEMaterialID.Text=txtHBMaterialID.Text;
            }
        }

        private void cmdHEMaterialID_Click(object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByMaterial(txtHEMaterialID);
        }

        private void chkHSumFlag_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkHSumFlag.Checked)
            {
                lblHSumType.Visible=true;
                cmbHSumType.Visible=true;
            }
            else
            {
                lblHSumType.Visible=false;
                cmbHSumType.Visible=false;
            }
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Disabling the timer first makes this body run only once, after the form exists,
            // rather than on every tick.
            this.timer1.Enabled=false;
            dtpHBDate.Value=System.DateTime.Today;
            dtpHEDate.Value=System.DateTime.Today;
            // cmbHSumType is outside groupBox2, so the restore below never changes it, and it
            // always starts at the first option.
            cmbHSumType.SelectedIndex=0;

            // This runs after the defaults are set, so any values it restores for groupBox2's
            // controls, including the dates, replace the defaults.
            Gy_BaseFun.GetControlInfo(groupBox2,this.Name);

        }

    }
}
