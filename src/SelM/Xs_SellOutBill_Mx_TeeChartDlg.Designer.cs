namespace SelM
{
    partial class Xs_SellOutBill_Mx_TeeChartDlg
    {
        /// <summary>
        ///必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///清理所有正在使用的资源。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Xs_SellOutBill_Mx_TeeChartDlg));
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
            this.label2 = new System.Windows.Forms.Label();
            this.txtHERegionID = new System.Windows.Forms.TextBox();
            this.txtHBRegionID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(268, 202);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.TabIndex = 22;
            this.cmdOK.Text = "确 定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(339, 202);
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
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtHERegionID);
            this.groupBox2.Controls.Add(this.txtHBRegionID);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmbYear);
            this.groupBox2.Location = new System.Drawing.Point(12, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 189);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            // 
            // cmdHETypeID
            // 
            this.cmdHETypeID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHETypeID.Image")));
            this.cmdHETypeID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHETypeID.Location = new System.Drawing.Point(368, 117);
            this.cmdHETypeID.Name = "cmdHETypeID";
            this.cmdHETypeID.Size = new System.Drawing.Size(22, 22);
            this.cmdHETypeID.TabIndex = 83;
            this.cmdHETypeID.UseVisualStyleBackColor = true;
            this.cmdHETypeID.Click += new System.EventHandler(this.cmdHETypeID_Click);
            // 
            // cmdHBTypeID
            // 
            this.cmdHBTypeID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBTypeID.Image")));
            this.cmdHBTypeID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBTypeID.Location = new System.Drawing.Point(192, 117);
            this.cmdHBTypeID.Name = "cmdHBTypeID";
            this.cmdHBTypeID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBTypeID.TabIndex = 82;
            this.cmdHBTypeID.UseVisualStyleBackColor = true;
            this.cmdHBTypeID.Click += new System.EventHandler(this.cmdHBTypeID_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(220, 122);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 81;
            this.label8.Text = "至";
            // 
            // txtHETypeID
            // 
            this.txtHETypeID.Location = new System.Drawing.Point(252, 118);
            this.txtHETypeID.Name = "txtHETypeID";
            this.txtHETypeID.Size = new System.Drawing.Size(121, 21);
            this.txtHETypeID.TabIndex = 80;
            // 
            // txtHBTypeID
            // 
            this.txtHBTypeID.Location = new System.Drawing.Point(71, 119);
            this.txtHBTypeID.Name = "txtHBTypeID";
            this.txtHBTypeID.Size = new System.Drawing.Size(121, 21);
            this.txtHBTypeID.TabIndex = 79;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 124);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 78;
            this.label9.Text = "大   类";
            // 
            // cmdHECusID
            // 
            this.cmdHECusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHECusID.Image")));
            this.cmdHECusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHECusID.Location = new System.Drawing.Point(368, 85);
            this.cmdHECusID.Name = "cmdHECusID";
            this.cmdHECusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHECusID.TabIndex = 77;
            this.cmdHECusID.UseVisualStyleBackColor = true;
            this.cmdHECusID.Click += new System.EventHandler(this.cmdHECusID_Click);
            // 
            // cmdHBCusID
            // 
            this.cmdHBCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBCusID.Image")));
            this.cmdHBCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBCusID.Location = new System.Drawing.Point(192, 85);
            this.cmdHBCusID.Name = "cmdHBCusID";
            this.cmdHBCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBCusID.TabIndex = 76;
            this.cmdHBCusID.UseVisualStyleBackColor = true;
            this.cmdHBCusID.Click += new System.EventHandler(this.cmdHBCusID_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(220, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 75;
            this.label6.Text = "至";
            // 
            // txtHECusID
            // 
            this.txtHECusID.Location = new System.Drawing.Point(252, 86);
            this.txtHECusID.Name = "txtHECusID";
            this.txtHECusID.Size = new System.Drawing.Size(121, 21);
            this.txtHECusID.TabIndex = 74;
            // 
            // txtHBCusID
            // 
            this.txtHBCusID.Location = new System.Drawing.Point(71, 87);
            this.txtHBCusID.Name = "txtHBCusID";
            this.txtHBCusID.Size = new System.Drawing.Size(121, 21);
            this.txtHBCusID.TabIndex = 73;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 72;
            this.label7.Text = "客   户";
            // 
            // cmdHEMaterID
            // 
            this.cmdHEMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHEMaterID.Image")));
            this.cmdHEMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHEMaterID.Location = new System.Drawing.Point(368, 53);
            this.cmdHEMaterID.Name = "cmdHEMaterID";
            this.cmdHEMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHEMaterID.TabIndex = 71;
            this.cmdHEMaterID.UseVisualStyleBackColor = true;
            this.cmdHEMaterID.Click += new System.EventHandler(this.cmdHEMaterID_Click);
            // 
            // cmdHBMaterID
            // 
            this.cmdHBMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBMaterID.Image")));
            this.cmdHBMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBMaterID.Location = new System.Drawing.Point(192, 53);
            this.cmdHBMaterID.Name = "cmdHBMaterID";
            this.cmdHBMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBMaterID.TabIndex = 70;
            this.cmdHBMaterID.UseVisualStyleBackColor = true;
            this.cmdHBMaterID.Click += new System.EventHandler(this.cmdHBMaterID_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(220, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 69;
            this.label4.Text = "至";
            // 
            // txtHEMaterID
            // 
            this.txtHEMaterID.Location = new System.Drawing.Point(252, 54);
            this.txtHEMaterID.Name = "txtHEMaterID";
            this.txtHEMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHEMaterID.TabIndex = 68;
            // 
            // txtHBMaterID
            // 
            this.txtHBMaterID.Location = new System.Drawing.Point(71, 55);
            this.txtHBMaterID.Name = "txtHBMaterID";
            this.txtHBMaterID.Size = new System.Drawing.Size(121, 21);
            this.txtHBMaterID.TabIndex = 67;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 66;
            this.label5.Text = "产   品";
            // 
            // cmdHERegionID
            // 
            this.cmdHERegionID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHERegionID.Image")));
            this.cmdHERegionID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHERegionID.Location = new System.Drawing.Point(368, 149);
            this.cmdHERegionID.Name = "cmdHERegionID";
            this.cmdHERegionID.Size = new System.Drawing.Size(22, 22);
            this.cmdHERegionID.TabIndex = 65;
            this.cmdHERegionID.UseVisualStyleBackColor = true;
            this.cmdHERegionID.Click += new System.EventHandler(this.cmdHEMaterialID_Click);
            // 
            // cmdHBRegionID
            // 
            this.cmdHBRegionID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHBRegionID.Image")));
            this.cmdHBRegionID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHBRegionID.Location = new System.Drawing.Point(192, 149);
            this.cmdHBRegionID.Name = "cmdHBRegionID";
            this.cmdHBRegionID.Size = new System.Drawing.Size(22, 22);
            this.cmdHBRegionID.TabIndex = 64;
            this.cmdHBRegionID.UseVisualStyleBackColor = true;
            this.cmdHBRegionID.Click += new System.EventHandler(this.cmdHBMaterialID_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(220, 154);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 63;
            this.label2.Text = "至";
            // 
            // txtHERegionID
            // 
            this.txtHERegionID.Location = new System.Drawing.Point(252, 150);
            this.txtHERegionID.Name = "txtHERegionID";
            this.txtHERegionID.Size = new System.Drawing.Size(121, 21);
            this.txtHERegionID.TabIndex = 62;
            // 
            // txtHBRegionID
            // 
            this.txtHBRegionID.Location = new System.Drawing.Point(71, 151);
            this.txtHBRegionID.Name = "txtHBRegionID";
            this.txtHBRegionID.Size = new System.Drawing.Size(121, 21);
            this.txtHBRegionID.TabIndex = 61;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 60;
            this.label3.Text = "区   域";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "会计年";
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.Location = new System.Drawing.Point(71, 24);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(143, 20);
            this.cmbYear.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Xs_SellOutBill_Mx_TeeChartDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 234);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Name = "Xs_SellOutBill_Mx_TeeChartDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤条件";
            this.Load += new System.EventHandler(this.Xs_SellOutBill_Mx_TeeChartDlg_Load);
            this.Activated += new System.EventHandler(this.Xs_SellOutDayReportDlg_Activated);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Button cmdHERegionID;
        private System.Windows.Forms.Button cmdHBRegionID;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtHERegionID;
        public System.Windows.Forms.TextBox txtHBRegionID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdHEMaterID;
        private System.Windows.Forms.Button cmdHBMaterID;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtHEMaterID;
        public System.Windows.Forms.TextBox txtHBMaterID;
        private System.Windows.Forms.Label label5;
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
        public System.Windows.Forms.Timer timer1;
    }
}
