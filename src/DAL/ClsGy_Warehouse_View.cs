/*
 * Basic-data view of Gy_Warehouse on the ClsCN connection, captioned 仓库.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>仓库（本库 Gy_Warehouse）</summary>
    public class ClsGy_Warehouse_View : ClsBaseView
    {
        public ClsGy_Warehouse_View() : base("Gy_Warehouse", "仓库", new ClsCN()) { }
    }
}
