/*
 * Passes table Gy_Unit and a ClsCNK3 connection to the base view.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>计量单位（K3 库 Gy_Unit）</summary>
    public class ClsK3_Unit_View : ClsBaseView
    {
        public ClsK3_Unit_View() : base("Gy_Unit", "计量单位", new ClsCNK3()) { }
    }
}
