/*
 * Basic-data view of Gy_Unit on the ClsCN connection, captioned 计量单位.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>计量单位（本库 Gy_Unit）</summary>
    public class ClsIF_Unit_View : ClsBaseView
    {
        public ClsIF_Unit_View() : base("Gy_Unit", "计量单位", new ClsCN()) { }
    }
}
