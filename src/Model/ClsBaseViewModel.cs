/*
 * Holds one row of any basic-data view; fields a view lacks keep their defaults of 0 or an empty
 * string.
 */
namespace Model
{
    /// <summary>
    /// 基础资料视图的一行（客户、职员、部门、币别、结算方式、销售方式、物料、单位、仓库、区域、物料类别）；
    /// 各视图只填其有的列，其余取默认值
    /// </summary>
    public class ClsBaseViewModel
    {
        public long HItemID;
        public string HNumber = "";
        public string HName = "";
        public string HModel = "";          //物料：规格型号
        public long HUnitID;                //物料：默认单位
        public string HUnitNumber = "";
        public string HUnitName = "";
        public double HExchangeRate;        //币别：汇率
    }
}
