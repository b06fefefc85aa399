namespace SelM
{
    partial class Xs_SellOutBill_Cus2_TeeChartDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_SellOutBill_Cus2_TeeChartDlg));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmdHETypeID = new System.Windows.Forms.Button();
            this.cmdHBTypeID = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtHETypeID = new System.Windows.Forms.TextBox();
            this.txtHBTypeID = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmdHECusID = new System.Windows.Forms.Button();
            this.cmdHBCusID = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHECusID = new System.Windows.Forms.TextBox();
            this.txtHBCusID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdHEMaterID = new System.Windows.Forms.Button();
            this.cmdHBMaterID = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHEMaterID = new System.Windows.Forms.TextBox();
            this.txtHBMaterID = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdHERegionID = new System.Windows.Forms.Button();
            this.cmdHBRegionID = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHERegionID = new System.Windows.Forms.TextBox();
            this.txtHBRegionID = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbHLevel = new System.Windows.Forms.ComboBox();
            this.chkHSumFlag = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(255, 228);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.TabIndex = 22;
            this.cmdOK.Text = "确 定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(329, 228);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(73, 23);
            this.cmdCancel.TabIndex = 23;
            this.cmdCancel.Text = "取 消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // groupBox2
            // 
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
            this.groupBox2.Location = new System.Drawing.Point(12, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(406, 215);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            // 
            // cmdHETypeID
            // 
            this.cmdHETypeID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHETypeID.Image")));
            this.cmdHETypeID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHETypeID.Location = new System.Drawing.Point(368, 120);
            this.cmdHETypeID.Name = "cmdHETypeID";
            this.cmdHETypeID.Size = new System.Drawing.Size(22, 22);
            this.cmdHETypeID.TabIndex = 107;
            this.cmdHETypeID.UseVisualStyleBackColor = true;
            this.cmdHETypeID.Click += new System.EventHandler(this.cmdHETypeID_Click);
            // 
            // cmdHBTypeID
            // 
            this.cmdHBTypeID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBTypeID.Image")));
            this.cmdHBTypeID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBTypeID.Location = new System.Drawing.Point(192, 120);
            this.cmdHBTypeID.Name = "cmdHBTypeID";
            this.cmdHBTypeID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBTypeID.TabIndex = 106;
            this.cmdHBTypeID.UseVisualStyleBackColor = true;
            this.cmdHBTypeID.Click += new System.EventHandler(this.cmdHBTypeID_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(220, 125);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 105;
            this.label8.Text = "至";
            // 
            // txtHETypeID
            // 
            this.txtHETypeID.Location = new System.Drawing.Point(252, 121);
            this.txtHETypeID.Name = "txtHETypeID";
            this.txtHETypeID.Size = new System.Drawing.Size(121, 21);
            this.txtHETypeID.TabIndex = 104;
            // 
            // txtHBTypeID
            // 
            this.txtHBTypeID.Location = new System.Drawing.Point(71, 122);
            this.txtHBTypeID.Name = "txtHBTypeID";
            this.txtHBTypeID.Size = new System.Drawing.Size(121, 21);
            this.txtHBTypeID.TabIndex = 103;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 127);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 102;
            this.label9.Text = "大   类";
            // 
            // cmdHECusID
            // 
            this.cmdHECusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHECusID.Image")));
            this.cmdHECusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHECusID.Location = new System.Drawing.Point(368, 88);
            this.cmdHECusID.Name = "cmdHECusID";
            this.cmdHECusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHECusID.TabIndex = 101;
            this.cmdHECusID.UseVisualStyleBackColor = true;
            this.cmdHECusID.Click += new System.EventHandler(this.cmdHECusID_Click);
            // 
            // cmdHBCusID
            // 
            this.cmdHBCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBCusID.Image")));
            this.cmdHBCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBCusID.Location = new System.Drawing.Point(192, 88);
            this.cmdHBCusID.Name = "cmdHBCusID";
            this.cmdHBCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBCusID.TabIndex = 100;
            this.cmdHBCusID.UseVisualStyleBackColor = true;
            this.cmdHBCusID.Click += new System.EventHandler(this.cmdHBCusID_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(220, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 99;
            this.label6.Text = "至";
            // 
            // txtHECusID
            // 
            this.txtHECusID.Location = new System.Drawing.Point(252, 89);
            this.txtHECusID.Name = "txtHECusID";
            this.txtHECusID.Size = new System.Drawing.Size(121, 21);
            this.txtHECusID.TabIndex = 98;
            // 
            // txtHBCusID
            // 
            this.txtHBCusID.Location = new System.Drawing.Point(71, 90);
            this.txtHBCusID.Name = "txtHBCusID";
            this.txtHBCusID.Size = new System.Drawing.Size(121, 21);
            this.txtHBCusID.TabIndex = 97;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 96;
            this.label7.Text = "客   户";
            // 
            // cmdHEMaterID
            // 
            this.cmdHEMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEMaterID.Image")));
            this.cmdHEMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEMaterID.Location = new System.Drawing.Point(368, 56);
            this.cmdHEMaterID.Name = "cmdHEMaterID";
            this.cmdHEMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEMaterID.TabIndex = 95;
            this.cmdHEMaterID.UseVisualStyleBackColor = true;
            this.cmdHEMaterID.Click += new System.EventHandler(this.cmdHEMaterID_Click);
            // 
            // cmdHBMaterID
            // 
            this.cmdHBMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBMaterID.Image")));
            this.cmdHBMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBMaterID.Location = new System.Drawing.Point(192, 56);
            this.cmdHBMaterID.Name = "cmdHBMaterID";
            this.cmdHBMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBMaterID.TabIndex = 94;
            this.cmdHBMaterID.UseVisualStyleBackColor = true;
            this.cmdHBMaterID.Click += new System.EventHandler(this.cmdHBMaterID_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(220, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 93;
            this.label4.Text = "至";
            // 
            // txtHEMaterID
            // 
            this.txtHEMaterID.Location = new System.Drawing.Point(252, 57);
            this.txtHEMaterID.Name = "txtHEMaterID";
            this.txtHEMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHEMaterID.TabIndex = 92;
            // 
            // txtHBMaterID
            // 
            this.txtHBMaterID.Location = new System.Drawing.Point(71, 58);
            this.txtHBMaterID.Name = "txtHBMaterID";
            this.txtHBMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHBMaterID.TabIndex = 91;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 90;
            this.label5.Text = "产   品";
            // 
            // cmdHERegionID
            // 
            this.cmdHERegionID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHERegionID.Image")));
            this.cmdHERegionID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHERegionID.Location = new System.Drawing.Point(368, 152);
            this.cmdHERegionID.Name = "cmdHERegionID";
            this.cmdHERegionID.Size = new System.Drawing.Size(22, 22);
            this.cmdHERegionID.TabIndex = 89;
            this.cmdHERegionID.UseVisualStyleBackColor = true;
            this.cmdHERegionID.Click += new System.EventHandler(this.cmdHERegionID_Click);
            // 
            // cmdHBRegionID
            // 
            this.cmdHBRegionID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBRegionID.Image")));
            this.cmdHBRegionID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBRegionID.Location = new System.Drawing.Point(192, 152);
            this.cmdHBRegionID.Name = "cmdHBRegionID";
            this.cmdHBRegionID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBRegionID.TabIndex = 88;
            this.cmdHBRegionID.UseVisualStyleBackColor = true;
            this.cmdHBRegionID.Click += new System.EventHandler(this.cmdHBRegionID_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(220, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 87;
            this.label3.Text = "至";
            // 
            // txtHERegionID
            // 
            this.txtHERegionID.Location = new System.Drawing.Point(252, 153);
            this.txtHERegionID.Name = "txtHERegionID";
            this.txtHERegionID.Size = new System.Drawing.Size(121, 21);
            this.txtHERegionID.TabIndex = 86;
            // 
            // txtHBRegionID
            // 
            this.txtHBRegionID.Location = new System.Drawing.Point(71, 154);
            this.txtHBRegionID.Name = "txtHBRegionID";
            this.txtHBRegionID.Size = new System.Drawing.Size(121, 21);
            this.txtHBRegionID.TabIndex = 85;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 159);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 12);
            this.label10.TabIndex = 84;
            this.label10.Text = "区   域";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(205, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "等  级";
            // 
            // cmbHLevel
            // 
            this.cmbHLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHLevel.FormattingEnabled = true;
            this.cmbHLevel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbHLevel.Location = new System.Drawing.Point(252, 27);
            this.cmbHLevel.Name = "cmbHLevel";
            this.cmbHLevel.Size = new System.Drawing.Size(138, 20);
            this.cmbHLevel.TabIndex = 5;
            // 
            // chkHSumFlag
            // 
            this.chkHSumFlag.AutoSize = true;
            this.chkHSumFlag.Location = new System.Drawing.Point(19, 192);
            this.chkHSumFlag.Name = "chkHSumFlag";
            this.chkHSumFlag.Size = new System.Drawing.Size(72, 16);
            this.chkHSumFlag.TabIndex = 4;
            this.chkHSumFlag.Text = "分类汇总";
            this.chkHSumFlag.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "会计年";
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new System.Drawing.Point(71, 27);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(121, 20);
            this.cmbYear.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Xs_SellOutBill_Cus2_TeeChartDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 258);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Name = "Xs_SellOutBill_Cus2_TeeChartDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Load += new System.EventHandler(this.Xs_SellOutBill_Cus2_TeeChartDlg_Load);
            this.Activated += new System.EventHandler(this.Xs_SellOutDayReportDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cmbYear;
        public System.Windows.Forms.CheckBox chkHSumFlag;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cmbHLevel;
        private System.Windows.Forms.Button cmdHETypeID;
        private System.Windows.Forms.Button cmdHBTypeID;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox txtHETypeID;
        public System.Windows.Forms.TextBox txtHBTypeID;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button cmdHECusID;
        private System.Windows.Forms.Button cmdHBCusID;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtHECusID;
        public System.Windows.Forms.TextBox txtHBCusID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdHEMaterID;
        private System.Windows.Forms.Button cmdHBMaterID;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtHEMaterID;
        public System.Windows.Forms.TextBox txtHBMaterID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdHERegionID;
        private System.Windows.Forms.Button cmdHBRegionID;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtHERegionID;
        public System.Windows.Forms.TextBox txtHBRegionID;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.Timer timer1;
    }
}
