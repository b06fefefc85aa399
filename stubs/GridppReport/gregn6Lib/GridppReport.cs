// Grid++Report 6 COM 组件的替身，与 grproLib 的替身共用模板、字段与记录集（见 grproLib/GridppReport.cs 文件头）。
using grproLib;

namespace gregn6Lib
{
    /// <summary>报表对象（Grid++Report 6 替身）</summary>
    public class GridppReport
    {
        private readonly ReportTemplate oTmp = new ReportTemplate();

        public event _IGridppReportEvents_BeforePostRecordEventHandler BeforePostRecord;
        public event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;

        public GridppReport() { oTmp.BeforePost = () => BeforePostRecord?.Invoke(); }

        public IGRDetailGrid DetailGrid => oTmp.DetailGrid;
        public bool LoadFromFile(string sPath) => oTmp.Load(sPath);
        /// <summary>
        /// bShowPrintDialog is ignored in this stub, unlike Grid++Report, which shows the print
        /// dialog when it is true.
        /// </summary>
        public void Print(bool bShowPrintDialog) => oTmp.Output(() => FetchRecord?.Invoke(), "print");
        public void PrintPreview(bool bShowModal) => oTmp.Output(() => FetchRecord?.Invoke(), "preview");
    }
}
