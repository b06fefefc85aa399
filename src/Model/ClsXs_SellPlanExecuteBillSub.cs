/*
 * Reuses every plan-line field and adds the plan quantity still remaining.
 */
namespace Model
{
    /// <summary>
    /// 销售计划执行表体（Xs_SellPlanExecuteBillSub）：销售计划表体另加剩余计划数量
    /// </summary>
    public class ClsXs_SellPlanExecuteBillSub : ClsXs_SellPlanBillSub
    {
        public double HPlanQty;  //剩余计划数量
    }
}
