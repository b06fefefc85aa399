/*
 * Basic-data view of Gy_Region on the ClsCNK3 connection, captioned 区域.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>区域（K3 库 Gy_Region）</summary>
    public class ClsK3_Region_View : ClsBaseView
    {
        public ClsK3_Region_View() : base("Gy_Region", "区域", new ClsCNK3()) { }
    }
}
