using DBUtility;

namespace Model
{
    /// <summary>
    /// 月度人均产值表表头（Xs_MonthAvgValueBillMain）；会计年 HYear、会计月 HPeriod 在基类中
    /// </summary>
    public class ClsXs_MonthAvgValueBillMain : ClsXt_BaseBillMain
    {
        public double HQty;//管理人数
        public double HRate;//比率（%）
    }
}
