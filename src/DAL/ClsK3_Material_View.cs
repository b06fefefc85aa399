/*
 * Basic-data view of h_v_Gy_Material on the ClsCNK3 connection, captioned 物料.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>物料（K3 库 h_v_Gy_Material）</summary>
    public class ClsK3_Material_View : ClsBaseView
    {
        public ClsK3_Material_View() : base("h_v_Gy_Material", "物料", new ClsCNK3()) { }
    }
}
