/*
 * Basic-data view of Gy_Department on the ClsCNK3 connection, captioned 部门.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>部门（K3 库 Gy_Department）</summary>
    public class ClsK3_Department_View : ClsBaseView
    {
        public ClsK3_Department_View() : base("Gy_Department", "部门", new ClsCNK3()) { }
    }
}
