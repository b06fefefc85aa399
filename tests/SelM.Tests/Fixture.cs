/*
 * Helpers reach the forms' private controls and handlers through Reflect, and run SQL through
 * ClsCN, where a failed call becomes a test failure carrying the error text. Preview and Print
 * share one path. They click the form's handler, choose the template in the template dialog
 * through Dialogs, then read the text file written beside the template under the application path.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    /// <summary>各区域测试共用：单据号、查询、打开窗体、填引用框、选行、取列、预览/打印输出</summary>
    public static class Fixture
    {
        /// <summary>
        /// Ticks make the number differ between runs, so bills saved by repeated runs do not clash.
        /// </summary>
        public static string NewNo(string sPrefix) { return sPrefix + DateTime.Now.Ticks; }

        /// <summary>执行语句；有结果集时返回第一张表，否则 null</summary>
        public static DataTable Query(string sql)
        {
            string sErr = "";
            DataSet ds = new ClsCN().RunProcReturn(sql, "t", ref sErr);
            Assert.True(ds != null, sErr);
            return ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>打开窗体但不让其定时器自行新增/显示单据或弹出过滤框</summary>
        public static T Open<T>(T f, string sTimer = "timer1") where T : Form
        {
            // Disabling the timer before Show keeps the form's startup tick from running.
            Reflect.Get<Timer>(f, sTimer).Enabled = false;
            f.Show();
            return f;
        }

        /// <summary>引用框（客户、部门、职员等）：显示名称，Tag 为内码</summary>
        public static void SetRef(object f, string sBox, string sText, long lID)
        {
            TextBox t = Reflect.Get<TextBox>(f, sBox);
            t.Text = sText;
            // The id is stored in Tag as text.
            t.Tag = lID.ToString();
        }

        /// <summary>选中第 r 行（当前单元格放在第一个可见列）</summary>
        public static void SelectRow(DataGridView g, int r)
        {
            foreach (DataGridViewColumn c in g.Columns)
                if (c.Visible) { g.CurrentCell = g.Rows[r].Cells[c.Index]; return; }
        }

        public static int Col(DataGridView grd, string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grd);
        }

        /// <summary>预览：在模板选择框中选 sTmp（如 Report/1415/销售计划.grf）按“确定”，返回替身写出的预览文本</summary>
        public static string Preview(Form f, string sTmp)
        {
            return Output(f, "yl_Click", sTmp, ".preview.txt");
        }

        /// <summary>打印：同上，返回替身写出的打印文本</summary>
        public static string Print(Form f, string sTmp)
        {
            return Output(f, "dy_Click", sTmp, ".print.txt");
        }

        private static string Output(Form f, string sHandler, string sTmp, string sSuffix)
        {
            string sOut = Path.Combine(ClsPub.AppPath, sTmp + sSuffix);
            // The old output is deleted first, so the read below only succeeds on text written by
            // this click.
            File.Delete(sOut);
            Dialogs.Answer(() => Reflect.Click(f, sHandler), d =>
            {
                // Returning false for other dialogs lets Dialogs close them with OK.
                if (!(d is BLL.Gy_OpenTmp)) return false;
                ListBox lst = d.Controls.OfType<ListBox>().First();
                // The list holds names without extension; for example, Report/1415/销售计划.grf is
                // picked as 销售计划.
                lst.SelectedItem = Path.GetFileNameWithoutExtension(sTmp);
                ((Button)d.AcceptButton).PerformClick();
                return true;
            });
            return File.ReadAllText(sOut);
        }
    }
}
