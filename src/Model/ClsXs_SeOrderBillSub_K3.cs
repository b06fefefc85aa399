namespace Model
{
    /// <summary>
    /// K3 销售订单表体（Xs_SeOrderBill_K3Sub）：销售订单表体另加含税单价
    /// </summary>
    public class ClsXs_SeOrderBillSub_K3 : ClsXs_SeOrderBillSub
    {
        public double HTaxPrice;//含税单价
    }
}
