/*
 * Basic-data view of Gy_Department on the ClsCN connection, captioned 部门.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>部门（本库 Gy_Department）</summary>
    public class ClsGy_Department_View : ClsBaseView
    {
        public ClsGy_Department_View() : base("Gy_Department", "部门", new ClsCN()) { }
    }
}
