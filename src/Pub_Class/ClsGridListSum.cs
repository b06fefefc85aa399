/*
 * Keeps a one-row footer grid in step with a main grid and fills it with column totals.
 * BuildTotalCols stores which columns to sum, SetGridsum copies the main grid's column count and
 * layout and ensures the single row, and Total sums the listed columns. SetGridsum must run before
 * Total, because Total writes to the footer's row 0. AlignFooter copies the horizontal scroll
 * offset so the columns stay lined up.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>
    /// 列表、报表底部的合计栏：oGridsum 与 ogrdMain 列对齐，一行，显示合计列之和
    /// </summary>
    public class ClsGridListSum
    {
        public DataGridView ogrdMain;   //被合计的表格
        public DataGridView oGridsum;   //底部合计栏
        private string[] sTotalCols = new string[0];   //合计列：列名或列序号

        /// <summary>建立合计列数组，元素为列名（Name/表头，不分大小写）或列序号</summary>
        public void BuildTotalCols(string[] sCols)
        {
            List<string> oList = new List<string>();
            foreach (string s in sCols)
                if (s.Trim() != "") oList.Add(s.Trim());
            // Blank and whitespace-only entries are dropped and the rest trimmed, so {"HQty", " ",
            // "3 "} becomes {"HQty", "3"}.
            sTotalCols = oList.ToArray();
        }

        /// <summary>合计栏的列数、列宽、显示顺序、可见、冻结与主表格一致，只留一行</summary>
        public void SetGridsum()
        {
            // Columns are rebuilt only when the counts differ, so repeated calls keep the existing
            // footer columns.
            if (oGridsum.ColumnCount != ogrdMain.ColumnCount)
            {
                oGridsum.Columns.Clear();
                oGridsum.ColumnCount = ogrdMain.ColumnCount;
            }
            oGridsum.ColumnHeadersVisible = false;
            oGridsum.AllowUserToAddRows = false;
            oGridsum.ReadOnly = true;
            // Selection colours equal the normal ones, so a selected footer cell looks unchanged.
            oGridsum.DefaultCellStyle.SelectionBackColor = oGridsum.DefaultCellStyle.BackColor;
            oGridsum.DefaultCellStyle.SelectionForeColor = oGridsum.DefaultCellStyle.ForeColor;
            oGridsum.RowHeadersVisible = ogrdMain.RowHeadersVisible;
            oGridsum.RowHeadersWidth = ogrdMain.RowHeadersWidth;
            if (oGridsum.RowCount != 1)
            {
                oGridsum.Rows.Clear();
                oGridsum.Rows.Add();
            }
            DataGridViewColumn[] oCols = DBUtility.Xt_BaseBillFun.DisplayCols(ogrdMain);
            for (int i = 0; i < oCols.Length; i++)
            {
                // The footer column is matched by the main column's Index and given DisplayIndex
                // i, so the footer's display order follows the order of the DisplayCols array.
                DataGridViewColumn s = oGridsum.Columns[oCols[i].Index];
                if (s.DisplayIndex != i) s.DisplayIndex = i;
                s.Width = oCols[i].Width;
                s.Visible = oCols[i].Visible;
                s.Frozen = oCols[i].Frozen;
            }
            AlignFooter();
        }

        /// <summary>计算合计列之和（不计含“小计”的分类汇总行），写入合计栏；第一个可见的非合计列显示“合计”</summary>
        public void Total()
        {
            List<int> oIdx = new List<int>();
            foreach (string s in sTotalCols)
            {
                int i = DBUtility.Xt_BaseBillFun.Fun_GetCol(s, ogrdMain);
                int n;
                // Numeric fallback: "3" with no column found by that name in a 10-column grid
                // becomes column 3, while "12" is out of range and dropped.
                if (i < 0 && int.TryParse(s, out n) && n >= 0 && n < ogrdMain.ColumnCount) i = n;
                if (i >= 0) oIdx.Add(i);
            }
            List<DataGridViewRow> oRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in ogrdMain.Rows)
                if (!r.IsNewRow && !IsSubTotal(r)) oRows.Add(r);
            DataGridViewRow oSum = oGridsum.Rows[0];
            // Every footer cell is cleared first, so a column no longer totalled keeps no old
            // value.
            foreach (DataGridViewCell c in oSum.Cells) c.Value = null;
            foreach (int i in oIdx)
            {
                double d = 0;
                foreach (DataGridViewRow r in oRows)
                    d += ClsPub.isDoule(r.Cells[i].Value);
                oSum.Cells[i].Value = ClsPub.isDoule(d, 4);
            }
            foreach (DataGridViewColumn c in DBUtility.Xt_BaseBillFun.DisplayCols(ogrdMain))
            {
                // The label goes in the first visible non-total column in DisplayCols order; if
                // every visible column is a total, no label is shown.
                if (!c.Visible || oIdx.Contains(c.Index)) continue;
                oSum.Cells[c.Index].Value = "合计";
                break;
            }
        }

        /// <summary>
        /// True when any cell's text is exactly "小计".
        /// </summary>
        private static bool IsSubTotal(DataGridViewRow r)
        {
            foreach (DataGridViewCell c in r.Cells)
                if (ClsPub.isStrNull(c.Value) == "小计") return true;
            return false;
        }

        /// <summary>同 Total：计算全部行的合计</summary>
        public void TotalAll()
        {
            Total();
        }

        /// <summary>合计栏随主表格横向滚动</summary>
        protected void AlignFooter()
        {
            // The offset is copied only when the footer has columns and the offsets differ.
            if (oGridsum.ColumnCount > 0 && oGridsum.HorizontalScrollingOffset != ogrdMain.HorizontalScrollingOffset)
                oGridsum.HorizontalScrollingOffset = ogrdMain.HorizontalScrollingOffset;
        }
    }
}
