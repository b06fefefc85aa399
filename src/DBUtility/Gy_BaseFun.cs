/*
 * Helpers shared by list and report forms. GetTotalCols picks the numeric quantity and amount
 * columns of a query result for the sum row. DataToExcel writes a grid's visible columns and rows,
 * in on-screen order, to a tab- or comma-separated text file, and ExcelCell quotes each value.
 * SaveControlInfo and GetControlInfo store and restore a condition group's input values in
 * Xt_ControlInfo, keyed by form and control name. Both walk the same control set through
 * GetInfoControls, so each value returns to the control it was read from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MySqlConnector;
using Pub_Class;
using SQLHelper;

namespace DBUtility
{
    /// <summary>
    /// 列表、报表的公用函数：合计列、导出 Excel、条件对话框的控件值记忆
    /// </summary>
    public static class Gy_BaseFun
    {
        #region 合计列
        //不是数量、金额或计数的数值列：单价、税率汇率比率、内码、会计年月、序号、账龄天数
        private static readonly string[] sNotTotal = { "单价", "率", "内码", "会计", "序", "账龄" };

        /// <summary>
        /// 取 Tables[0] 中要合计的列名（数量、金额、计数等数值列，除 hmainid、hsubid 及以 ID 结尾的内码列与 sNotTotal 各列），以逗号分隔
        /// </summary>
        public static string GetTotalCols(DataSet oDs)
        {
            List<string> oCols = new List<string>();
            foreach (DataColumn oCol in oDs.Tables[0].Columns)
            {
                // Names ending in "id" in any case (hmainid, HCusID) and names containing any
                // sNotTotal fragment are dropped before the type test; the fragment match is
                // ordinal, so "单价" also drops "含税单价".
                if (oCol.ColumnName.EndsWith("id", StringComparison.OrdinalIgnoreCase)
                    || Array.Exists(sNotTotal, s => oCol.ColumnName.Contains(s)))
                {
                    continue;
                }
                // Only integer, floating and decimal columns pass; text, date and bool columns
                // fall through. Example: 数量 (decimal), 单价 (decimal), HMaterID (int) and 物料名称
                // (string) yield "数量".
                switch (Type.GetTypeCode(oCol.DataType))
                {
                    case TypeCode.Byte:
                    case TypeCode.SByte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        oCols.Add(oCol.ColumnName);
                        break;
                }
            }
            // With no qualifying column the result is an empty string.
            return string.Join(",", oCols.ToArray());
        }
        #endregion

        #region 导出
        /// <summary>
        /// 把表格的可见列、行导出为 Excel 能打开的文本文件（.xls 用制表符分隔，.csv 用逗号分隔；UTF-8 带 BOM），首行为标题
        /// </summary>
        public static void DataToExcel(string sTitle, DataGridView grd)
        {
            SaveFileDialog oDlg = new SaveFileDialog();
            oDlg.Title = "导出";
            oDlg.Filter = "Excel 文件(*.xls)|*.xls|CSV 文件(*.csv)|*.csv";
            oDlg.FileName = sTitle;
            // Cancelling the dialog writes nothing.
            if (oDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The separator follows the extension of the chosen name, not the selected filter; any
            // name not ending in .csv gets tabs, so an .xls file is tab-separated text rather than
            // a binary workbook.
            string sSep = oDlg.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase) ? "," : "\t";
            List<DataGridViewColumn> oCols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn oCol in grd.Columns)
            {
                if (oCol.Visible)
                {
                    oCols.Add(oCol);
                }
            }
            // Sorting by DisplayIndex makes the file's column order match the order the user has
            // dragged the columns into.
            oCols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            StringBuilder sb = new StringBuilder();
            sb.Append(ExcelCell(sTitle, sSep)).Append("\r\n");
            List<string> oLine = new List<string>();
            foreach (DataGridViewColumn oCol in oCols)
            {
                oLine.Add(ExcelCell(oCol.HeaderText, sSep));
            }
            sb.Append(string.Join(sSep, oLine.ToArray())).Append("\r\n");
            foreach (DataGridViewRow oRow in grd.Rows)
            {
                // Hidden rows and the grid's new-row placeholder are skipped.
                if (!oRow.Visible || oRow.IsNewRow)
                {
                    continue;
                }
                oLine.Clear();
                foreach (DataGridViewColumn oCol in oCols)
                {
                    // FormattedValue exports the text as displayed, with the column's format
                    // applied, rather than the raw cell value.
                    oLine.Add(ExcelCell(ClsPub.isStrNull(oRow.Cells[oCol.Index].FormattedValue), sSep));
                }
                sb.Append(string.Join(sSep, oLine.ToArray())).Append("\r\n");
            }
            // UTF8Encoding(true) writes a byte order mark so Excel reads the Chinese text as
            // UTF-8.
            File.WriteAllText(oDlg.FileName, sb.ToString(), new UTF8Encoding(true));
            MessageBox.Show("已导出到 " + oDlg.FileName, "提示");
        }

        //含分隔符、引号或换行的单元格加引号
        private static string ExcelCell(string s, string sSep)
        {
            // Inner quotes are doubled, so a"b becomes "a""b". Only the active separator triggers
            // quoting, so commas in a tab-separated file stay bare.
            if (s.Contains(sSep) || s.Contains("\"") || s.Contains("\n") || s.Contains("\r"))
            {
                return "\"" + s.Replace("\"", "\"\"") + "\"";
            }
            return s;
        }
        #endregion

        #region 条件对话框的控件值
        /// <summary>
        /// 保存 groupBox 内各控件（TextBox 的 Text 与 Tag、ComboBox、CheckBox、DateTimePicker）的值，按 窗体名 + 控件名 存入 Xt_ControlInfo
        /// </summary>
        public static void SaveControlInfo(GroupBox groupBox, string sFormName)
        {
            List<Control> oCtls = new List<Control>();
            GetInfoControls(groupBox, oCtls);
            // One command on one connection is built once; only the control-specific parameters
            // change, and each control costs one statement.
            using (MySqlConnection cn = new ClsCN().OpenConnection())
            using (MySqlCommand cmd = new MySqlCommand("replace into Xt_ControlInfo (HFormName,HControlName,HText,HTag) values (@f,@c,@t,@g)", cn))
            {
                cmd.Parameters.AddWithValue("@f", sFormName);
                cmd.Parameters.Add("@c", MySqlDbType.VarChar);
                cmd.Parameters.Add("@t", MySqlDbType.VarChar);
                cmd.Parameters.Add("@g", MySqlDbType.VarChar);
                foreach (Control oCtl in oCtls)
                {
                    // Only a TextBox saves its Tag; a ComboBox falls through with its Text and an
                    // empty Tag.
                    string sTag = "";
                    string sText = oCtl.Text;
                    if (oCtl is TextBox)
                    {
                        sTag = ClsPub.isStrNull(oCtl.Tag);
                    }
                    else if (oCtl is CheckBox)
                    {
                        sText = ClsPub.BoolToString(((CheckBox)oCtl).Checked);
                    }
                    else if (oCtl is DateTimePicker)
                    {
                        // A fixed invariant-culture format lets GetControlInfo parse the value
                        // back whatever the machine's regional settings.
                        sText = ((DateTimePicker)oCtl).Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    cmd.Parameters["@c"].Value = oCtl.Name;
                    cmd.Parameters["@t"].Value = sText;
                    cmd.Parameters["@g"].Value = sTag;
                    // REPLACE INTO swaps out a row whose primary or unique key matches, so
                    // repeated saves overwrite rather than add rows when the table's key spans
                    // form and control name.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 恢复 SaveControlInfo 保存的控件值
        /// </summary>
        public static void GetControlInfo(GroupBox groupBox, string sFormName)
        {
            // Single quotes in the form name are doubled to keep the literal intact. A failed
            // query returns quietly and leaves every control as it is.
            DataSet ds = new ClsCN().RunProcReturn("select HControlName,HText,HTag from Xt_ControlInfo where HFormName='" + sFormName.Replace("'", "''") + "'", "Xt_ControlInfo");
            if (ds == null)
            {
                return;
            }
            // Lookup ignores case; if two rows share a control name, the later row wins.
            Dictionary<string, DataRow> oRows = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                oRows[ClsPub.isStrNull(r["HControlName"])] = r;
            }
            List<Control> oCtls = new List<Control>();
            GetInfoControls(groupBox, oCtls);
            foreach (Control oCtl in oCtls)
            {
                DataRow r;
                // Controls with no saved row keep their current value.
                if (!oRows.TryGetValue(oCtl.Name, out r))
                {
                    continue;
                }
                string sText = ClsPub.isStrNull(r["HText"]);
                if (oCtl is CheckBox)
                {
                    ((CheckBox)oCtl).Checked = ClsPub.isBool(sText);
                }
                else if (oCtl is DateTimePicker)
                {
                    DateTime d;
                    // An unparsable date leaves the picker unchanged.
                    if (DateTime.TryParse(sText, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    {
                        ((DateTimePicker)oCtl).Value = d;
                    }
                }
                else
                {
                    // TextBox and ComboBox get the stored text back; only a TextBox also gets its
                    // Tag.
                    oCtl.Text = sText;
                    if (oCtl is TextBox)
                    {
                        oCtl.Tag = ClsPub.isStrNull(r["HTag"]);
                    }
                }
            }
        }

        //递归取出要记忆的控件（有名字的 TextBox、ComboBox、CheckBox、DateTimePicker）
        private static void GetInfoControls(Control oParent, List<Control> oCtls)
        {
            foreach (Control oCtl in oParent.Controls)
            {
                // A matching named control is taken and its children are not searched. Every other
                // control, including unnamed input controls, is descended into, so panels nested
                // inside the group box are covered.
                if (oCtl.Name != "" && (oCtl is TextBox || oCtl is ComboBox || oCtl is CheckBox || oCtl is DateTimePicker))
                {
                    oCtls.Add(oCtl);
                }
                else
                {
                    GetInfoControls(oCtl, oCtls);
                }
            }
        }
        #endregion
    }
}
