/*
 * Exposes the base dialog's material range boxes under two other names for the report to read.
 */
using System.Windows.Forms;

namespace SelM
{
    /// <summary>
    /// 客户销售统计表过滤条件：即 Xs_SeGainAnalyseReportDlg（日期、物料、客户、分类汇总），
    /// 物料范围以报表读取的名字 txtHBMaterID/txtHEMaterID 给出
    /// </summary>
    public class Xs_CusSeReportDlg : Xs_SeGainAnalyseReportDlg
    {
        /// <summary>
        /// These return the same TextBox objects, so reading or writing through either name affects
        /// one control.
        /// </summary>
        public TextBox txtHBMaterID { get { return txtHBMaterialID; } }
        public TextBox txtHEMaterID { get { return txtHEMaterialID; } }

        public Xs_CusSeReportDlg()
        {
            this.Name = "Xs_CusSeReportDlg";
        }
    }
}
