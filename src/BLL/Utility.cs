/*
 * Fills a report's detail recordset directly from a DataGridView. The four overloads differ only
 * in report type and extra arguments, and each passes the recordset, grid and key column to
 * FillRecord. Each grid row with a non-blank key becomes one record. Each report field takes the
 * value from the first column whose name or header text matches the field's RunningDBField,
 * ignoring case.
 */
using System;
using System.Data;
using System.Windows.Forms;
using grproLib;

namespace BLL
{
    /// <summary>
    /// 报表公用：用表格数据直接填充报表明细记录集
    /// </summary>
    public static class Utility
    {
        /// <summary>将表格中关键列不为空的行逐行填入报表明细（字段名对应列名或列标题；grdPrint 不参与）</summary>
        public static void FillRecordToReport(IGridppReport Report, DataGridView grd, DataGridView grdPrint, int KeyCol)
        {
            FillRecord(Report.DetailGrid.Recordset, grd, KeyCol);
        }

        public static void FillRecordToReport(gregn6Lib.GridppReport Report, DataGridView grd, DataGridView grdPrint, int KeyCol)
        {
            FillRecord(Report.DetailGrid.Recordset, grd, KeyCol);
        }

        /// <summary>同上；bIsPrintGrid 的原意不明，不影响填充</summary>
        public static void FillRecordToReport(IGridppReport Report, DataGridView grd, DataGridView grdPrint, bool bIsPrintGrid, int KeyCol)
        {
            FillRecord(Report.DetailGrid.Recordset, grd, KeyCol);
        }

        /// <summary>同上；辅助数据表 dt 不参与（调用处传空表）</summary>
        public static void FillRecordToReport(IGridppReport Report, DataGridView grd, DataTable dt, int KeyCol)
        {
            FillRecord(Report.DetailGrid.Recordset, grd, KeyCol);
        }

        private static void FillRecord(IGRRecordset rs, DataGridView grd, int KeyCol)
        {
            foreach (DataGridViewRow oRow in grd.Rows)
            {
                //空行（关键列为空）不打印
                if (oRow.IsNewRow || Convert.ToString(oRow.Cells[KeyCol].Value).Trim() == "")
                    continue;
                // Append and Post bracket one record, and its fields are set between the two
                // calls.
                rs.Append();
                foreach (IGRField oField in rs.Fields)
                {
                    foreach (DataGridViewColumn oCol in grd.Columns)
                    {
                        // Columns are scanned left to right, and the first column matching by
                        // either name or header wins.
                        if (string.Equals(oField.RunningDBField, oCol.Name, StringComparison.OrdinalIgnoreCase)
                            || string.Equals(oField.RunningDBField, oCol.HeaderText, StringComparison.OrdinalIgnoreCase))
                        {
                            object o = oRow.Cells[oCol.Index].Value;
                            // A null or DBNull cell leaves the field at its default for the new
                            // record.
                            if (o != null && o != DBNull.Value) oField.Value = o;
                            break;
                        }
                    }
                }
                rs.Post();
            }
        }
    }
}
