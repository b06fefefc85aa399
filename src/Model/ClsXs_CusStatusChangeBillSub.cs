namespace Model
{
    /// <summary>
    /// 客户状态变更单表体（Xs_CusStatusChangeBillSub）
    /// </summary>
    public class ClsXs_CusStatusChangeBillSub : DBUtility.ClsXt_BaseBillSub
    {
    }
}
