/*
 * Basic-data view of Gy_Currency on the ClsCN connection, captioned 币别.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>币别（本库 Gy_Currency）</summary>
    public class ClsGy_Currency_View : ClsBaseView
    {
        public ClsGy_Currency_View() : base("Gy_Currency", "币别", new ClsCN()) { }
    }
}
