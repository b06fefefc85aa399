/*
 * Extends the customer sales filter dialog with a bill number row placed one row below the
 * customer box. It then grows the group box, moves the form's buttons down and enlarges the form
 * by that row height. It needs the base form to have txtHBCusID and a label7 inside groupBox2.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelM
{
    /// <summary>
    /// 退货管理进度跟踪表过滤条件：客户销售统计表的条件（日期、物料、客户）加一行单据号
    /// </summary>
    public class Xs_CusMaterOutReportDlg : Xs_CusSeReportDlg
    {
        public TextBox txtHBillNo = new TextBox();

        public Xs_CusMaterOutReportDlg()
        {
            this.Name = "Xs_CusMaterOutReportDlg";
            //单据号一行放在客户一行之下，其下的控件随之下移
            int iRow = txtHBCusID.Height + 6;
            Label lblHBillNo = new Label();
            lblHBillNo.AutoSize = true;
            lblHBillNo.Text = "单 据 号";
            lblHBillNo.Location = new Point(groupBox2.Controls["label7"].Left, groupBox2.Controls["label7"].Top + iRow);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Bounds = new Rectangle(txtHBCusID.Left, txtHBCusID.Top + iRow, txtHBCusID.Width, txtHBCusID.Height);
            this.groupBox2.Controls.Add(lblHBillNo);
            this.groupBox2.Controls.Add(this.txtHBillNo);
            this.groupBox2.Height += iRow;
            foreach (Control c in this.Controls)
            {
                if (c is Button) c.Top += iRow;
            }
            this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + iRow);
        }
    }
}
