namespace Model
{
    /// <summary>
    /// 月度人均产值表表体（Xs_MonthAvgValueBillSub）：每个产值项目一行
    /// </summary>
    public class ClsXs_MonthAvgValueBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HValueID;//产值项目（Gy_Value）
        public double HSumValue;//总产值
        public double HQty_JJG;//机加工人数
        public double HQty_ZP;//装配人数
        public double HQty_CJJS;//车间计时人数
        public double HQty_ZZYB;//制造一部人数
        public double HQty_ZZSB;//制造三部人数
        public double HQty_BMCL;//表面处理车间人数
        public double HQty_CK;//仓库人数
        public double HQty_JH;//计划人数
        public double HQty_JY;//检验人数
        public double HQty_JS;//技术人员人数
        public double HQty_GY;//工艺人员人数
        public double HlineTotal;//小计人数
        public double HAvgValue;//月人均产值
        public double HQty_GLFT;//管理分摊人数
        public double HSumTotal;//合计人数
        public double HAvgValue2;//月人均产值2
    }
}
