/*
 * Basic-data view of h_v_Gy_Material on the ClsCN connection, captioned 物料.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>物料（本库 h_v_Gy_Material）</summary>
    public class ClsIF_Material_View : ClsBaseView
    {
        public ClsIF_Material_View() : base("h_v_Gy_Material", "物料", new ClsCN()) { }
    }
}
