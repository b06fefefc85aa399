/*
 * Lets the user pick a material from the view on the ClsCNK3 connection into a text box.
 */
using System.Windows.Forms;
using DAL;

namespace BLL
{
    /// <summary>K3 库基础资料选择</summary>
    public static class ClsBaseSelect_K3
    {
        public static void SetTextByMater_K3(TextBox txt)
        {
            ClsBaseSelect.SetText(new ClsK3_Material_View(), txt);
        }
    }
}
