namespace grproLib
{
    /// <summary>取数事件（Grid++Report 替身）</summary>
    public delegate void _IGridppReportEvents_FetchRecordEventHandler();
}
