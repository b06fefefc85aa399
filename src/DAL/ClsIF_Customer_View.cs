/*
 * Basic-data view of Gy_Customer on the ClsCN connection, captioned 客户.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>客户（本库 Gy_Customer）</summary>
    public class ClsIF_Customer_View : ClsBaseView
    {
        public ClsIF_Customer_View() : base("Gy_Customer", "客户", new ClsCN()) { }
    }
}
