/*
 * Adds delivery place, contract name and contract date to the shared sell-bill header; the date
 * defaults to today when the object is created.
 */
using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 销售合同表头（Xs_ContractBillMain）
    /// </summary>
    public class ClsXs_ContractBillMain : ClsXt_BaseSellBillMain
    {
        public string HAddress = "";//交货地点
        public string HContractName = "";//合同名称
        public DateTime HContractDate = DateTime.Today;//合同日期
    }
}
