/*
 * Shows one order line in read-only boxes that the caller fills through public fields, then takes
 * a new unit price in txtHNewPrice. OK accepts a price only if the check gives a value above zero;
 * it then sets bOK and closes. Cancel clears bOK and closes. The caller reads bOK and txtHNewPrice
 * after the form closes.
 */
using System;
using System.Windows.Forms;
using Pub_Class;

namespace SelM
{
    /// <summary>
    /// 销售订单变更单价：显示订单行（只读），录入新单价
    /// </summary>
    public class Xs_SeOrderBillChangePrice : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtHBillNo;
        public System.Windows.Forms.TextBox txtHMaterNumber;
        public System.Windows.Forms.TextBox txtHMaterName;
        public System.Windows.Forms.TextBox txtHMaterModel;
        public System.Windows.Forms.TextBox txtHPrice;
        public System.Windows.Forms.TextBox txtHNewPrice;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        /// <summary>
        /// This stays false when the form is closed with its title-bar button, because only cmdOK
        /// sets it true.
        /// </summary>
        public bool bOK = false;//* 是否确定变更

        public Xs_SeOrderBillChangePrice()
        {
            InitializeComponent();
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.txtHMaterNumber = new System.Windows.Forms.TextBox();
            this.txtHMaterName = new System.Windows.Forms.TextBox();
            this.txtHMaterModel = new System.Windows.Forms.TextBox();
            this.txtHPrice = new System.Windows.Forms.TextBox();
            this.txtHNewPrice = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1..label6
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 22);
            this.label1.Text = "单 据 号";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 52);
            this.label2.Text = "物料代码";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 82);
            this.label3.Text = "物料名称";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 112);
            this.label4.Text = "规格型号";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 142);
            this.label5.Text = "原 单 价";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 172);
            this.label6.Text = "新 单 价";
            // 
            // 只读的订单行字段
            // 
            this.txtHBillNo.Location = new System.Drawing.Point(90, 18);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.ReadOnly = true;
            this.txtHBillNo.Size = new System.Drawing.Size(200, 21);
            this.txtHMaterNumber.Location = new System.Drawing.Point(90, 48);
            this.txtHMaterNumber.Name = "txtHMaterNumber";
            this.txtHMaterNumber.ReadOnly = true;
            this.txtHMaterNumber.Size = new System.Drawing.Size(200, 21);
            this.txtHMaterName.Location = new System.Drawing.Point(90, 78);
            this.txtHMaterName.Name = "txtHMaterName";
            this.txtHMaterName.ReadOnly = true;
            this.txtHMaterName.Size = new System.Drawing.Size(200, 21);
            this.txtHMaterModel.Location = new System.Drawing.Point(90, 108);
            this.txtHMaterModel.Name = "txtHMaterModel";
            this.txtHMaterModel.ReadOnly = true;
            this.txtHMaterModel.Size = new System.Drawing.Size(200, 21);
            this.txtHPrice.Location = new System.Drawing.Point(90, 138);
            this.txtHPrice.Name = "txtHPrice";
            this.txtHPrice.ReadOnly = true;
            this.txtHPrice.Size = new System.Drawing.Size(200, 21);
            // 
            // txtHNewPrice
            // 
            this.txtHNewPrice.BackColor = System.Drawing.Color.Beige;
            this.txtHNewPrice.Location = new System.Drawing.Point(90, 168);
            this.txtHNewPrice.Name = "txtHNewPrice";
            this.txtHNewPrice.Size = new System.Drawing.Size(200, 21);
            this.txtHNewPrice.TabIndex = 0;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(90, 206);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "确定";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(215, 206);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // Xs_SeOrderBillChangePrice
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 248);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
                this.txtHBillNo, this.txtHMaterNumber, this.txtHMaterName, this.txtHMaterModel, this.txtHPrice, this.txtHNewPrice,
                this.cmdOK, this.cmdCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Xs_SeOrderBillChangePrice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "变更单价";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // A check result of zero or below shows a message and keeps the form open, leaving bOK
            // unchanged.
            if (ClsPub.isDoule(txtHNewPrice.Text) <= 0)
            {
                MessageBox.Show("新单价必须大于0！", "提示");
                return;
            }
            // bOK is set before Close, so the caller sees it once the form has closed.
            bOK = true;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            bOK = false;
            this.Close();
        }
    }
}
