/*
 * Basic-data view of Gy_SellStyle on the ClsCN connection, captioned 销售方式.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>销售方式（本库 Gy_SellStyle）</summary>
    public class ClsGy_SellStyle_View : ClsBaseView
    {
        public ClsGy_SellStyle_View() : base("Gy_SellStyle", "销售方式", new ClsCN()) { }
    }
}
