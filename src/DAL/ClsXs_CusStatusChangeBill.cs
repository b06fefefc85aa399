/*
 * Customer status change bill of type 1409, with a header model and one detail list. The base
 * class maps both to their tables by field name, loads them in ShowBill and rewrites them in one
 * transaction on save.
 */
using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 客户状态变更单（单据类型 1409）：表头 Xs_CusStatusChangeBillMain，表体 Xs_CusStatusChangeBillSub
    /// </summary>
    public class ClsXs_CusStatusChangeBill : ClsXt_BaseBill
    {
        public Model.ClsXs_CusStatusChangeBillMain omodel = new Model.ClsXs_CusStatusChangeBillMain();
        public List<Model.ClsXs_CusStatusChangeBillSub> DetailColl = new List<Model.ClsXs_CusStatusChangeBillSub>();

        public ClsXs_CusStatusChangeBill()
            : base("1409", "Xs_CusStatusChangeBillMain", "Xs_CusStatusChangeBillSub")
        {
        }

        #region 继承自ClsXt_BaseBill的必须重写函数
        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        /// <summary>
        /// Without this override the base Details returns null, and DetailColl would be neither
        /// loaded nor saved.
        /// </summary>
        protected override IList Details { get { return DetailColl; } }
        #endregion
    }
}
