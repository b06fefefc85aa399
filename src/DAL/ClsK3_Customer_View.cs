/*
 * Basic-data view of Gy_Customer on the ClsCNK3 connection, captioned 客户.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>客户（K3 库 Gy_Customer）</summary>
    public class ClsK3_Customer_View : ClsBaseView
    {
        public ClsK3_Customer_View() : base("Gy_Customer", "客户", new ClsCNK3()) { }
    }
}
