/*
 * Reuses the detail-analysis dialog and reshapes groupBox2 when it is built. Rows in the product,
 * category and region band are hidden, the customer row is lifted one row, and a period list is
 * added. The group box, the form's buttons and the client area then shrink by three rows. All
 * design offsets are multiplied by f, so the layout holds at any font scale.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelM
{
    /// <summary>
    /// 应收款报表2过滤条件：即 Xs_SellOutBill_Mx_TeeChartDlg 的会计年与客户范围（K3 客户代码），
    /// 另加期间；不用产品、大类、区域；条件另存于本窗体名下
    /// </summary>
    public class Xs_ContactBal2_K3Dlg : Xs_SellOutBill_Mx_TeeChartDlg
    {
        public ComboBox cmbPeriod = new ComboBox();
        private Label lblPeriod = new Label();

        public Xs_ContactBal2_K3Dlg()
        {
            this.Name = "Xs_ContactBal2_K3Dlg";
            //设计尺寸按 6x12 的字体；字体不同时窗体已整体缩放，这里移动、新加的控件按同一比例换算
            SizeF f = new SizeF(CurrentAutoScaleDimensions.Width / 6F, CurrentAutoScaleDimensions.Height / 12F);
            //条件框：隐去产品、大类、区域三行，客户行上移到第二行
            foreach (Control oCtl in groupBox2.Controls)
            {
                // The else-if order matters, because the customer band would otherwise fall under
                // the hide test. At f 1, a control at 85 moves to 53, controls at 50 or 120 are
                // hidden, and one at 20 stays.
                if (oCtl.Top >= 80 * f.Height && oCtl.Top < 112 * f.Height)
                    oCtl.Top -= (int)(32 * f.Height);
                else if (oCtl.Top >= 45 * f.Height)
                    oCtl.Visible = false;
            }
            //期间：1-12，默认本月
            lblPeriod.AutoSize = true;
            // These positions are in design units and are converted by Scale(f) below.
            lblPeriod.Location = new Point(220, 27);
            lblPeriod.Text = "期间";
            cmbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPeriod.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            cmbPeriod.Location = new Point(252, 24);
            cmbPeriod.Name = "cmbPeriod";
            cmbPeriod.Size = new Size(121, 20);
            // Items run in order from 1 to 12, so January selects index 0 (item 1) and December
            // selects index 11.
            cmbPeriod.SelectedIndex = DateTime.Today.Month - 1;
            foreach (Control oCtl in new Control[] { lblPeriod, cmbPeriod })
            {
                // The controls are scaled because they are added after the form's own autoscaling.
                // At f of 1,1 they are left unchanged.
                oCtl.Scale(f);
                groupBox2.Controls.Add(oCtl);
            }
            //条件框少了三行，确定、取消随之上移
            int iUp = (int)(96 * f.Height);
            groupBox2.Height -= iUp;
            foreach (Control oCtl in this.Controls)
            {
                // Only buttons placed directly on the form move; the controls inside groupBox2 are
                // not in this.Controls.
                if (oCtl is Button)
                    oCtl.Top -= iUp;
            }
            this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - iUp);
        }
    }
}
