/*
 * Checks that grid data reaches a GridppReport through FillRecordToReport, and that the template
 * chooser returns the path of a bill's template.
 */
using System;
using System.IO;
using System.Windows.Forms;
using grproLib;
using Pub_Class;
using Xunit;

namespace SelM.Tests
{
    public class ReportTests
    {
        public ReportTests() { SelM.Program.Init(); }

        [Fact]
        public void FillRecordToReport_PrintsRowsWithKey()
        {
            string sTmp = Path.Combine(Path.GetTempPath(), "rpt" + Guid.NewGuid().ToString("N") + ".grf");
            File.WriteAllText(sTmp, "[表头]\n单据号\n[明细]\n物料代码\n数量\n");
            DataGridView grd = new DataGridView { ColumnCount = 3, AllowUserToAddRows = false };
            grd.Columns[0].HeaderText = "物料代码";
            grd.Columns[1].Name = "数量";
            grd.Rows.Add("A01", "5", "11");
            // This row has an empty third column and must not be printed, since 2 is passed as the
            // key column.
            grd.Rows.Add("X99", "9", "");
            grd.Rows.Add("B02", "7", "12");
            GridppReport Report = new GridppReport();
            Report.LoadFromFile(sTmp);
            Report.BeforePostRecord += () => Report.FieldByName("单据号").AsString = "XS01";
            Report.FetchRecord += () => BLL.Utility.FillRecordToReport(Report, grd, new DataGridView(), 2);
            Report.Print(true);
            string[] sLines = File.ReadAllLines(sTmp + ".print.txt");
            // The first output line is skipped. Detail fields match column 0 by header text and
            // column 1 by name, and each row's fields are tab-separated.
            Assert.Equal(new[] { "[表头]", "单据号=XS01", "[明细]", "物料代码\t数量", "A01\t5", "B02\t7" }, new ArraySegment<string>(sLines, 1, sLines.Length - 1));
            File.Delete(sTmp);
            File.Delete(sTmp + ".print.txt");
        }

        [Fact]
        public void Gy_OpenTmp_ChoosesTemplateOfBill()
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp { sBillName = "1415", sBillModel = "销售计划" };
            Dialogs.Answer(() => oTmp.ShowDialog(), f => { ((Button)f.Controls["cmdOK"]).PerformClick(); return true; });
            Assert.Equal(ClsPub.Enum_OKTag.OK, oTmp.OKTag);
            // The chosen path is relative to AppPath, built from the bill-name folder and the
            // model name.
            Assert.Equal("Report/1415/销售计划.grf", oTmp.sOpenTmp);
            Assert.True(File.Exists(ClsPub.AppPath + "/" + oTmp.sOpenTmp));
        }
    }
}
