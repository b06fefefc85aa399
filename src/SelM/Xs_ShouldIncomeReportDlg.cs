/*
 * Turns the contract report filter into the receivables balance filter inside its constructor,
 * scaling design positions by the current font's ratio to 6x12. In the condition group box, some
 * rows move up, others are hidden, and summary options fill the freed space. The group box, the
 * buttons and the form then shrink by one row. The summary checkbox shows or hides the summary
 * basis label and list.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelM
{
    /// <summary>
    /// 应收账款余额表过滤条件：即 Xs_ContractReportDlg（日期、客户、业务员、币别），
    /// 不用合同名称、部门、产品，另加分类汇总、汇总依据、显示余额为零的客户；条件另存于本窗体名下
    /// </summary>
    public class Xs_ShouldIncomeReportDlg : Xs_ContractReportDlg
    {
        public CheckBox chkHSumFlag = new CheckBox();
        public ComboBox cmbHSumType = new ComboBox();
        public CheckBox chkShow = new CheckBox();
        private Label lblHSumType = new Label();

        public Xs_ShouldIncomeReportDlg()
        {
            this.Name = "Xs_ShouldIncomeReportDlg";
            //设计尺寸按 6x12 的字体；字体不同时窗体已整体缩放，这里移动、新加的控件按同一比例换算
            SizeF f = new SizeF(CurrentAutoScaleDimensions.Width / 6F, CurrentAutoScaleDimensions.Height / 12F);
            //条件框：隐去合同名称、部门、产品三行，业务员、币别两行上移
            GroupBox groupBox2 = (GroupBox)txtHBCusID.Parent;
            foreach (Control oCtl in groupBox2.Controls)
            {
                // The thresholds are design pixels times the vertical factor. At 1.0, a control
                // with Top 100 moves to 44, one at 60 or 150 is hidden, and one above 40 stays.
                if (oCtl.Top >= 90 * f.Height && oCtl.Top < 140 * f.Height)
                    oCtl.Top -= (int)(56 * f.Height);
                else if (oCtl.Top >= 40 * f.Height)
                    oCtl.Visible = false;
            }
            //分类汇总时才显示汇总依据
            chkHSumFlag.AutoSize = true;
            // These design-pixel positions are not pre-scaled; oCtl.Scale(f) below converts them
            // together with the sizes.
            chkHSumFlag.Location = new Point(14, 102);
            chkHSumFlag.Name = "chkHSumFlag";
            chkHSumFlag.Text = "分类汇总";
            chkHSumFlag.CheckedChanged += new System.EventHandler(this.chkHSumFlag_CheckedChanged);
            lblHSumType.AutoSize = true;
            lblHSumType.Location = new Point(134, 104);
            lblHSumType.Text = "汇总依据";
            lblHSumType.Visible = false;
            cmbHSumType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHSumType.Items.AddRange(new object[] { "业务员", "币别" });
            cmbHSumType.Location = new Point(205, 100);
            cmbHSumType.Name = "cmbHSumType";
            cmbHSumType.Size = new Size(185, 20);
            cmbHSumType.Visible = false;
            // Preselects the first basis, so a value is already chosen before the list is first
            // shown.
            cmbHSumType.SelectedIndex = 0;
            chkShow.AutoSize = true;
            chkShow.Location = new Point(14, 129);
            chkShow.Name = "chkShow";
            chkShow.Text = "显示余额为零的客户";
            foreach (Control oCtl in new Control[] { chkHSumFlag, lblHSumType, cmbHSumType, chkShow })
            {
                oCtl.Scale(f);
                groupBox2.Controls.Add(oCtl);
            }
            //条件框少了一行，确定、取消随之上移
            int iUp = (int)(28 * f.Height);
            groupBox2.Height -= iUp;
            foreach (Control oCtl in this.Controls)
            {
                if (oCtl is Button)
                    oCtl.Top -= iUp;
            }
            this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - iUp);
        }

        private void chkHSumFlag_CheckedChanged(object sender, System.EventArgs e)
        {
            lblHSumType.Visible = chkHSumFlag.Checked;
            cmbHSumType.Visible = chkHSumFlag.Checked;
        }
    }
}
