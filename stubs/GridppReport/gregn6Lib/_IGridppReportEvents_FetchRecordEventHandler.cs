namespace gregn6Lib
{
    /// <summary>取数事件（Grid++Report 6 替身）</summary>
    public delegate void _IGridppReportEvents_FetchRecordEventHandler();
}
