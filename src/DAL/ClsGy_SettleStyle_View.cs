/*
 * Basic-data view of Gy_SettleStyle on the ClsCN connection, captioned 结算方式.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>结算方式（本库 Gy_SettleStyle）</summary>
    public class ClsGy_SettleStyle_View : ClsBaseView
    {
        public ClsGy_SettleStyle_View() : base("Gy_SettleStyle", "结算方式", new ClsCN()) { }
    }
}
