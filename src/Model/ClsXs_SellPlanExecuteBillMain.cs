namespace Model
{
    /// <summary>
    /// 销售计划执行表头（Xs_SellPlanExecuteBillMain），字段与销售计划表头相同
    /// </summary>
    public class ClsXs_SellPlanExecuteBillMain : ClsXs_SellPlanBillMain
    {
    }
}
