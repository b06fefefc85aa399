namespace grproLib
{
    /// <summary>报表接口（Grid++Report 替身，见 GridppReport.cs 文件头）</summary>
    public interface IGridppReport
    {
        IGRDetailGrid DetailGrid { get; }
        bool LoadFromFile(string sPath);
        IGRField FieldByName(string sName);
        void Print(bool bShowPrintDialog);
        void PrintPreview(bool bShowModal);
    }
}
