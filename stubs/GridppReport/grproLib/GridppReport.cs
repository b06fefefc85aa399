// Grid++Report 报表 COM 组件（grproLib / gregn6Lib）的替身。
// 真组件是 Windows 上的 COM 报表设计与打印器，此处不重建；本库只有 SelM 各窗体与 BLL.Utility 调用到的成员。
// 模板是纯文本文件（扩展名仍为 .grf），每行一个字段名，"#" 开头为注释：
//     [表头]        报表参数，窗体在 BeforePostRecord 里用 FieldByName(名).AsString 赋值
//     单据号
//     [明细]        明细字段，BLL.Utility.FillRecordToReport 按表格列的 Name 或 HeaderText 填入
//     物料代码
// Print / PrintPreview 触发窗体挂上的 FetchRecord（窗体在其中 Append/Post 记录，每次 Post 前触发 BeforePostRecord），
// 再把表头字段与明细记录写成纯文本，放在模板旁：<模板>.print.txt / <模板>.preview.txt。
//
// 窗体的 Sub_SetReport 写法（写在各窗体自己的 .cs 中）：
//     模板由 BLL.Gy_OpenTmp 选出：sOpenTmp 是相对程序目录的路径，如 "Report/1415/销售计划.grf"
//     private void Sub_SetReport(string sTmp)
//     {
//         Report = new GridppReport();
//         Report.LoadFromFile(ClsPub.AppPath + "/" + sTmp);
//         Report.BeforePostRecord += new _IGridppReportEvents_BeforePostRecordEventHandler(ReportBeforePostRecord);
//         Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
//     }
//     不经 Gy_OpenTmp 的报表（Sub_SetReport() 无参）用以窗体名命名的固定模板：
//         Report.LoadFromFile(ClsPub.AppPath + "/Report/" + this.Name + ".grf");   其余同上
//     用 gregn6Lib 的窗体写法相同（其 GridppReport 与两个委托在 gregn6Lib 中）。
using System;

namespace grproLib
{
    /// <summary>报表对象（真组件中为 CoClass 接口，可转换为 IGridppReport）</summary>
    public class GridppReport : IGridppReport
    {
        private readonly ReportTemplate oTmp = new ReportTemplate();

        public event _IGridppReportEvents_BeforePostRecordEventHandler BeforePostRecord;
        public event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;

        public GridppReport() { oTmp.BeforePost = () => BeforePostRecord?.Invoke(); }

        public IGRDetailGrid DetailGrid => oTmp.DetailGrid;
        public bool LoadFromFile(string sPath) => oTmp.Load(sPath);
        public IGRField FieldByName(string sName) => oTmp.FieldByName(sName);
        public void Print(bool bShowPrintDialog) => oTmp.Output(() => FetchRecord?.Invoke(), "print");
        public void PrintPreview(bool bShowModal) => oTmp.Output(() => FetchRecord?.Invoke(), "preview");
    }
}
