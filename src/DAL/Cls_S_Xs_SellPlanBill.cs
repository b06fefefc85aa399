/*
 * Source-bill picker for sales plans: type 1415 over h_v_Xs_SellPlanBillList_Source.
 */
namespace DAL
{
    /// <summary>选源单：销售计划（单据类型 1415，视图 h_v_Xs_SellPlanBillList_Source：已审核、未关闭、未作废的计划明细）</summary>
    public class Cls_S_Xs_SellPlanBill : Cls_S_BaseBill
    {
        public Cls_S_Xs_SellPlanBill() : base("h_v_Xs_SellPlanBillList_Source", "1415", "选择销售计划")
        {
        }
    }
}
