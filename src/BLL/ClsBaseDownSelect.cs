/*
 * Shows the customer or material picker as a drop-down at screen point (x, y), pre-filtered by the
 * text box's trimmed text. Picking a row writes its code into Text and its internal ID into Tag
 * through ClsBaseSelect.SetText.
 */
using System.Drawing;
using System.Windows.Forms;
using DAL;

namespace BLL
{
    /// <summary>
    /// 下拉选择：在 x,y（屏幕坐标，见 ClsPub_BLL.SetXY）处列出代码或名称含已输入文字的资料，
    /// 可继续输入以缩小范围；选中后 Text 填代码、Tag 填内码
    /// </summary>
    public static class ClsBaseDownSelect
    {
        public static void SetTextByCustomerNum(TextBox txt, int x, int y)
        {
            ClsBaseSelect.SetText(new ClsGy_Customer_View(), txt, txt.Text.Trim(), new Point(x, y));
        }

        public static void SetTextByMaterNum(TextBox txt, int x, int y)
        {
            ClsBaseSelect.SetText(new ClsGy_Material_View(), txt, txt.Text.Trim(), new Point(x, y));
        }
    }
}
