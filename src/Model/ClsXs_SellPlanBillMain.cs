namespace Model
{
    /// <summary>
    /// 销售计划表头（Xs_SellPlanBillMain）
    /// </summary>
    public class ClsXs_SellPlanBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HDeptID;     //部门
        public long HEmpID;      //业务员
        public long HCurID;      //币别
        public double HExRate;   //汇率
    }
}
