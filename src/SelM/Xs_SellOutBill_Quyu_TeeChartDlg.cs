/*
 * Changes only Name, so everything else behaves exactly as in Xs_SellOutBill_Type_TeeChartDlg.
 */
namespace SelM
{
    /// <summary>
    /// 区域销售分析的过滤条件：与大类销售分析的条件窗体完全相同，只是条件另存于本窗体名下
    /// </summary>
    public class Xs_SellOutBill_Quyu_TeeChartDlg : Xs_SellOutBill_Type_TeeChartDlg
    {
        public Xs_SellOutBill_Quyu_TeeChartDlg()
        {
            this.Name = "Xs_SellOutBill_Quyu_TeeChartDlg";
        }
    }
}
