namespace grproLib
{
    /// <summary>明细网格（Grid++Report 替身；真组件中为接口）</summary>
    public class IGRDetailGrid
    {
        public IGRRecordset Recordset { get; } = new IGRRecordset();
    }
}
