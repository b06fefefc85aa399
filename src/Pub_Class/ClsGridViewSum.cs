/*
 * Extends the footer-total helper with state for an editable bill grid: the number column, edit
 * flags, the editable column list and the last current cell position. LeaveCell records that
 * position, and the colour methods set the default text colour of the main grid and the footer
 * together.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Pub_Class
{
    /// <summary>
    /// 单据表体表格与其合计栏：序号列、可编辑列（initGridLast 登记）、合计列、上一个单元格
    /// </summary>
    public class ClsGridViewSum : ClsGridListSum
    {
        /// <summary>
        /// -1 means the grid has no number column.
        /// </summary>
        public int NoCol = -1;              //序号列
        public bool EditStatus;             //正在编辑单元格
        public bool Changelock;             //成批改动表体时为真，此时不重算合计
        internal List<int> EditCols = new List<int>();   //可编辑列
        /// <summary>
        /// A single readonly instance: OldCell returns this same object, so a reference held by a
        /// caller sees later updates.
        /// </summary>
        private readonly Cell oOldCell = new Cell();

        /// <summary>上一个当前单元格（LeaveCell、SetSumGrid 时记下）</summary>
        public Cell OldCell
        {
            get { return oOldCell; }
        }

        /// <summary>记下当前单元格为 OldCell</summary>
        public void LeaveCell()
        {
            // With no grid or no current cell, the previous position is kept.
            if (ogrdMain == null || ogrdMain.CurrentCell == null) return;
            oOldCell.Row = ogrdMain.CurrentCell.RowIndex;
            oOldCell.Col = ogrdMain.CurrentCell.ColumnIndex;
        }

        /// <summary>滚动后合计栏对齐当前显示的列</summary>
        public void DisplayCurRow()
        {
            AlignFooter();
        }

        /// <summary>红字单据：表体与合计栏用红色字</summary>
        public void SetGridRedMain()
        {
            SetForeColor(Color.Red);
        }

        /// <summary>蓝字（正常）单据</summary>
        public void SetGridMain()
        {
            SetForeColor(SystemColors.ControlText);
        }

        private void SetForeColor(Color c)
        {
            ogrdMain.DefaultCellStyle.ForeColor = c;
            oGridsum.DefaultCellStyle.ForeColor = c;
        }
    }
}
