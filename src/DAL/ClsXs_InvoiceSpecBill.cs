using System.Collections;
using System.Collections.Generic;
using DBUtility;

namespace DAL
{
    /// <summary>
    /// 销售专用发票（单据类型 1406）：表 Xs_InvoiceSpecBillMain / Xs_InvoiceSpecBillSub，模型同销售发票
    /// </summary>
    public class ClsXs_InvoiceSpecBill : ClsXt_BaseBill
    {
        public Model.ClsXs_InvoiceSpecBillMain omodel = new Model.ClsXs_InvoiceSpecBillMain();
        public List<Model.ClsXs_InvoiceSpecBillSub> DetailColl = new List<Model.ClsXs_InvoiceSpecBillSub>();

        public ClsXs_InvoiceSpecBill() : base("1406", "Xs_InvoiceSpecBillMain", "Xs_InvoiceSpecBillSub")
        {
        }

        public override ClsXt_BaseBillMain BaseMain { get { return omodel; } }

        protected override IList Details { get { return DetailColl; } }
    }
}
