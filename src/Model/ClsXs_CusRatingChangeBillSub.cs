namespace Model
{
    /// <summary>
    /// 客户信用额度申请单表体：此单据没有表体表，窗体只创建其实例
    /// </summary>
    public class ClsXs_CusRatingChangeBillSub
    {
    }
}
