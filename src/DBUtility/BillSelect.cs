/*
 * One picked source row: its bill type, header id and detail id.
 */
namespace DBUtility
{
    /// <summary>选单时选中的一行源单</summary>
    public class BillSelect
    {
        public string BillType = "";
        public long BillMainID;
        public long BillSubID;
    }
}
