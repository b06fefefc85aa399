/*
 * Basic-data view of Gy_Employee on the ClsCN connection, captioned 职员.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>职员（本库 Gy_Employee）</summary>
    public class ClsGy_Employee_View : ClsBaseView
    {
        public ClsGy_Employee_View() : base("Gy_Employee", "职员", new ClsCN()) { }
    }
}
