/*
 * Basic-data view of Gy_MaterType on the ClsCNK3 connection, captioned 物料类别.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>物料类别（K3 库 Gy_MaterType）</summary>
    public class ClsK3_MaterType_View : ClsBaseView
    {
        public ClsK3_MaterType_View() : base("Gy_MaterType", "物料类别", new ClsCNK3()) { }
    }
}
