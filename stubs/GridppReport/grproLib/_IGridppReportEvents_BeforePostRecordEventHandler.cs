namespace grproLib
{
    /// <summary>记录提交前事件（Grid++Report 替身）</summary>
    public delegate void _IGridppReportEvents_BeforePostRecordEventHandler();
}
