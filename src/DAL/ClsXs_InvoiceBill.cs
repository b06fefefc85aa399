using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 销售发票（单据类型 1404）：表 Xs_InvoiceBillMain / Xs_InvoiceBillSub
    /// </summary>
    public class ClsXs_InvoiceBill : ClsXt_BaseBill
    {
        public Model.ClsXs_InvoiceBillMain omodel = new Model.ClsXs_InvoiceBillMain();
        public List<Model.ClsXs_InvoiceBillSub> DetailColl = new List<Model.ClsXs_InvoiceBillSub>();

        public ClsXs_InvoiceBill() : base("1404", "Xs_InvoiceBillMain", "Xs_InvoiceBillSub")
        {
        }

        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }
    }
}
