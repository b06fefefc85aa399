/*
 * Header-only bill of type 1413. The null detail table and the absent Details override leave
 * AllDetails empty, so loads, saves and deletes touch only Xs_CusRatingChangeBillMain.
 */
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 客户信用额度申请单（单据类型 1413）：只有表头 Xs_CusRatingChangeBillMain
    /// </summary>
    public class ClsXs_CusRatingChangeBill : ClsXt_BaseBill
    {
        public Model.ClsXs_CusRatingChangeBillMain omodel = new Model.ClsXs_CusRatingChangeBillMain();

        public ClsXs_CusRatingChangeBill()
            : base("1413", "Xs_CusRatingChangeBillMain", null)
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }
        #endregion
    }
}
