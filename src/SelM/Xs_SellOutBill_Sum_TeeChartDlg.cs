/*
 * Hides each groupBox2 control whose Top lies more than 10 outside the band from txtHBMaterID to
 * txtHBCusID. For example, tops of 80 and 112 keep only controls from 70 to 122. Nothing is moved.
 */
using System.Windows.Forms;

namespace SelM
{
    /// <summary>
    /// 销售综合查询分析的过滤条件：只用明细分析条件窗体中的产品、客户两行，条件另存于本窗体名下
    /// </summary>
    public class Xs_SellOutBill_Sum_TeeChartDlg : Xs_SellOutBill_Mx_TeeChartDlg
    {
        public Xs_SellOutBill_Sum_TeeChartDlg()
        {
            this.Name = "Xs_SellOutBill_Sum_TeeChartDlg";
            foreach (Control c in groupBox2.Controls)
            {
                if (c.Top < txtHBMaterID.Top - 10 || c.Top > txtHBCusID.Top + 10)
                    c.Visible = false;
            }
        }
    }
}
