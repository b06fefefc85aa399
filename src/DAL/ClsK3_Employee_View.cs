/*
 * Basic-data view of Gy_Employee on the ClsCNK3 connection, captioned 职员.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>职员（K3 库 Gy_Employee）</summary>
    public class ClsK3_Employee_View : ClsBaseView
    {
        public ClsK3_Employee_View() : base("Gy_Employee", "职员", new ClsCNK3()) { }
    }
}
