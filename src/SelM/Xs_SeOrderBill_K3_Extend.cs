/*
 * Asks for a new delivery date in dtpHBDate. OK and Cancel do not close the form; they only record
 * a result in IsOk and hide it. The instance and its picked date therefore stay readable by the
 * caller afterwards. IsOk is reset to 0 each time the form is activated, so an answer from an
 * earlier showing is not reused.
 */
using System;
using System.Windows.Forms;

namespace SelM
{
    /// <summary>
    /// K3 销售订单列表【更改】时输入新的交货日期
    /// </summary>
    public class Xs_SeOrderBill_K3_Extend : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Only components is disposed here, and only when it is non-null, before the form's own
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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
        /// IsOk is 0 while no answer is given, 1 after OK and 2 after Cancel.
        /// </summary>
        public int IsOk = 0;

        #endregion

        private System.Windows.Forms.Label lblHBDate;
        public System.Windows.Forms.DateTimePicker dtpHBDate;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        public Xs_SeOrderBill_K3_Extend()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblHBDate = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHBDate
            // 
            this.lblHBDate.AutoSize = true;
            this.lblHBDate.Location = new System.Drawing.Point(13, 23);
            this.lblHBDate.Name = "lblHBDate";
            this.lblHBDate.Size = new System.Drawing.Size(53, 12);
            this.lblHBDate.TabIndex = 0;
            this.lblHBDate.Text = "交货日期";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(71, 19);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.Size = new System.Drawing.Size(143, 21);
            this.dtpHBDate.TabIndex = 1;
            this.dtpHBDate.Value = System.DateTime.Today;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(71, 56);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "确定";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(152, 56);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(62, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // Xs_SeOrderBill_K3_Extend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 94);
            this.Controls.Add(this.lblHBDate);
            this.Controls.Add(this.dtpHBDate);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Xs_SeOrderBill_K3_Extend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更改交货日期";
            this.Activated += new System.EventHandler(this.Xs_SeOrderBill_K3_Extend_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 退出
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.IsOk = 2;
            // The form is hidden rather than closed, so the same instance can be shown again.
            this.Visible = false;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            this.IsOk = 1;
            this.Visible = false;
        }

        private void Xs_SeOrderBill_K3_Extend_Activated(object sender, System.EventArgs e)
        {
            // This clears the last answer whenever the form is activated, so closing it without
            // either button leaves 0.
            this.IsOk = 0;
        }
    }
}
