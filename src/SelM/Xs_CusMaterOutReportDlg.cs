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
            Label lblHBillNo = new Label();
            lblHBillNo.AutoSize = true;
            lblHBillNo.Location = new Point(14, 106);
            lblHBillNo.Text = "单 据 号";
            this.txtHBillNo.Location = new Point(71, 101);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new Size(121, 21);
            this.groupBox2.Controls.Add(lblHBillNo);
            this.groupBox2.Controls.Add(this.txtHBillNo);
            this.groupBox2.Height += 27;
            foreach (Control c in this.Controls)
            {
                if (c is Button) c.Top += 27;
            }
            this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + 27);
        }
    }
}
