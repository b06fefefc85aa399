/*
 * Basic-data view of Gy_Currency on the ClsCNK3 connection, captioned 币别.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>币别（K3 库 Gy_Currency）</summary>
    public class ClsK3_Currency_View : ClsBaseView
    {
        public ClsK3_Currency_View() : base("Gy_Currency", "币别", new ClsCNK3()) { }
    }
}
