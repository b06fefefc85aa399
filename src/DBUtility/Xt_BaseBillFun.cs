/*
 * Grid and bill-state helpers shared by bill, list and report forms. Column layouts live in
 * Xt_GridLayout, one row per window key and column key: SaveGrid and SaveHide write them, and
 * ApplyLayout reads them back through ReadLayout. Detail grids need two calls in order:
 * initGridFst records the window key in oGridKeys, then initGridLast restores the layout and
 * builds the sum row through SetSumGrid, which AddRow and DelRow rerun. One RowPostPaint handler
 * paints row numbers and bill dividers from per-grid state in oPaintStates, and the Fun_Allow…Bill
 * methods reduce each bill action to checked, closed and deleted flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DBUtility
{
    /// <summary>
    /// 单据、列表、报表共用的表格函数与单据状态检查。
    /// 列布局（顺序、列宽、隐藏）存于表 Xt_GridLayout，按窗体键 HKeyItem（通常为 this.Name）区分
    /// </summary>
    public static class Xt_BaseBillFun
    {
        //initGridFst 记下表体表格的窗体键，initGridLast 据此恢复列布局
        private static readonly ConditionalWeakTable<DataGridView, string> oGridKeys = new ConditionalWeakTable<DataGridView, string>();

        #region 表格初始化与列布局
        /// <summary>列表表格：只读、整行选择</summary>
        public static void initGridList(DataGridView grd, string sKey)
        {
            grd.ReadOnly = true;
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            // AutoGenerateColumns creates one column per data column when a DataSource is bound,
            // which DisplayGrid then formats.
            grd.AutoGenerateColumns = true;
            grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>报表表格：格式同列表</summary>
        public static void initGridRpt(DataGridView grd, string sKey)
        {
            initGridList(grd, sKey);
        }

        /// <summary>表体表格：列数已由窗体设定；清空行，可编辑（由 AllowEdit 逐列控制）</summary>
        public static void initGridFst(DataGridView grd, string sKey)
        {
            // ConditionalWeakTable.Add throws when the grid already has an entry, so the old key
            // is removed first and a repeated call just replaces it; the table does not keep a
            // closed form's grid alive.
            oGridKeys.Remove(grd);
            oGridKeys.Add(grd, sKey);
            grd.Rows.Clear();
            grd.ReadOnly = false;
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Columns are not sortable, so the row order and the row numbers SetSumGrid writes
            // stay as entered.
            foreach (DataGridViewColumn c in grd.Columns)
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// 表体表格收尾：sEditCols 可编辑列、sSumCols 合计列（均为逗号分隔的列序号），
        /// 留出空行，恢复保存的列布局，建立合计栏
        /// </summary>
        public static void initGridLast(string sEditCols, string sSumCols, ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            oSumGrid.EditCols.Clear();
            // Blank entries are skipped, so "2,5,," gives edit columns 2 and 5.
            foreach (string s in sEditCols.Split(','))
                if (s.Trim() != "") oSumGrid.EditCols.Add(ClsPub.isInt(s));
            oSumGrid.BuildTotalCols(sSumCols.Split(','));
            while (grd.RowCount < 10) grd.Rows.Add();
            string sKey;
            // The layout is restored only when initGridFst has recorded a window key for this
            // grid, so initGridFst must run first.
            if (oGridKeys.TryGetValue(grd, out sKey)) ApplyLayout(grd, sKey);
            SetSumGrid(oSumGrid);
        }

        /// <summary>解冻全部列</summary>
        public static void CancelFrozenCol(DataGridView grd)
        {
            foreach (DataGridViewColumn c in grd.Columns) c.Frozen = false;
        }

        /// <summary>
        /// 绑定数据后：隐藏内码列，数值右对齐，恢复保存的列布局，冻结前 iFrozenCol 列。
        /// 单据是否完整显示（sComplete）由 GraphLine 处理
        /// </summary>
        public static void DisplayGrid(DataGridView grd, string sKey, string sComplete, int iFrozenCol = 0)
        {
            foreach (DataGridViewColumn c in grd.Columns)
            {
                // IsIDCol hides internal-key columns such as hmainid or HCusID; numeric columns
                // are right-aligned.
                if (IsIDCol(c.Name)) c.Visible = false;
                Type t = c.ValueType;
                if (t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long))
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            // This runs after the ID hiding, so saved hide flags can hide further columns but
            // never show an ID column again.
            ApplyLayout(grd, sKey);
            // Setting Frozen on a column also freezes every column to its left in display order,
            // so only the column at display index n-1 is marked. Example: iFrozenCol 3 freezes the
            // first three displayed columns, 0 or less freezes none, and a count above the column
            // count is clamped.
            int n = Math.Min(iFrozenCol, grd.ColumnCount);
            foreach (DataGridViewColumn c in grd.Columns)
                if (n > 0 && c.DisplayIndex == n - 1) c.Frozen = true;
        }

        /// <summary>行表头显示行号</summary>
        public static void SetColNo(DataGridView grd, bool bShow = true)
        {
            foreach (DataGridViewRow r in grd.Rows)
                r.HeaderCell.Value = bShow ? (r.Index + 1).ToString() : null;
            // The width grows with the digit count of the row count: 1234 rows need 24 + 8 × 4 =
            // 56 pixels. It never shrinks here.
            if (bShow) grd.RowHeadersWidth = Math.Max(grd.RowHeadersWidth, 24 + 8 * grd.RowCount.ToString().Length);
        }

        /// <summary>恢复保存的列顺序、列宽与隐藏列</summary>
        public static void GetGrid(DataGridView grd, string sKey)
        {
            ApplyLayout(grd, sKey);
        }

        /// <summary>保存列顺序与列宽（已设的隐藏标志不变）</summary>
        public static void SaveGrid(DataGridView grd, string sKey)
        {
            // An empty grid writes nothing.
            if (grd.ColumnCount == 0) return;
            string sValues = "";
            // Every column goes into one multi-row insert. New rows get HHide 0, but on a key
            // clash only HIndex and HWidth are updated, so a column's existing hide flag survives.
            foreach (DataGridViewColumn c in grd.Columns)
                sValues += (sValues == "" ? "" : ",") + "('" + Q(sKey) + "','" + Q(ColKey(c)) + "'," + c.DisplayIndex + "," + c.Width + ",0)";
            string sErr = "";
            // The upsert relies on a unique key over window and column key; a failed statement is
            // reported to the user.
            if (new ClsCN().RunProcReturn("insert into Xt_GridLayout (HKeyItem,HColName,HIndex,HWidth,HHide) values " + sValues
                + " on duplicate key update HIndex=values(HIndex),HWidth=values(HWidth)", "Xt_GridLayout", ref sErr) == null)
                MessageBox.Show("保存列宽失败！原因:" + sErr, "提示");
        }

        /// <summary>删除保存的列顺序与列宽（隐藏列设置保留），恢复默认列宽与顺序</summary>
        public static void DefaultGridView(DataGridView grd, string sKey)
        {
            string sErr = "";
            // Rows that carry only order and width are deleted, while rows with a hide flag keep
            // it but lose their index and width, so hidden columns stay hidden.
            new ClsCN().RunProcReturn("delete from Xt_GridLayout where HKeyItem='" + Q(sKey) + "' and HHide=0;"
                + "update Xt_GridLayout set HIndex=null,HWidth=null where HKeyItem='" + Q(sKey) + "'", "Xt_GridLayout", ref sErr);
            foreach (DataGridViewColumn c in grd.Columns)
            {
                // Frozen columns keep their place; every other column goes back to its creation
                // order, and all widths return to 100.
                if (!c.Frozen && c.DisplayIndex != c.Index) c.DisplayIndex = c.Index;
                c.Width = 100;
            }
        }

        /// <summary>按列名（Name、数据列名或表头，不分大小写）取列序号，没有时为 -1</summary>
        public static int Fun_GetCol(string sColName, DataGridView grd)
        {
            // The first column, in collection order, that matches on any of Name, DataPropertyName
            // or HeaderText wins.
            foreach (DataGridViewColumn c in grd.Columns)
                if (string.Equals(c.Name, sColName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.DataPropertyName, sColName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.HeaderText, sColName, StringComparison.OrdinalIgnoreCase))
                    return c.Index;
            return -1;
        }

        /// <summary>在 Paint 中调用：行表头没有内容的行画上行号（首次调用时挂上行绘制事件，之后不做事）</summary>
        public static void GraphicsGrid(DataGridView grd)
        {
            // Only the registration matters: PaintState hooks the painter once, and later calls
            // just look it up.
            PaintState(grd);
        }

        /// <summary>在 Paint 中调用：单据（iMainCol）变化处画分隔线。只画显示中的行，故 iFromRow、iToRow 不需要</summary>
        public static void GraphicsRowGrid(DataGridView grd, int iFromRow, int iToRow, int iMainCol)
        {
            // The new column takes effect at the next repaint.
            PaintState(grd).Value = iMainCol;
        }

        //各表格的绘制状态：单据内码列（-1 为不画分隔线）
        private static readonly ConditionalWeakTable<DataGridView, StrongBox<int>> oPaintStates = new ConditionalWeakTable<DataGridView, StrongBox<int>>();

        /// <summary>
        /// Returns the grid's state, creating it on first use with -1 (no divider), hooking
        /// RowPostPaint and forcing a repaint so numbers appear at once. Because the hook is added
        /// only together with the state, a grid is never hooked twice.
        /// </summary>
        private static StrongBox<int> PaintState(DataGridView grd)
        {
            StrongBox<int> oState;
            if (oPaintStates.TryGetValue(grd, out oState)) return oState;
            oState = new StrongBox<int>(-1);
            oPaintStates.Add(grd, oState);
            grd.RowPostPaint += new DataGridViewRowPostPaintEventHandler(Grid_RowPostPaint);
            grd.Invalidate();
            return oState;
        }

        private static void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView grd = (DataGridView)sender;
            // Rows whose header cell already holds a value, as SetColNo sets, are drawn by the
            // grid itself; only empty headers get the gray number, right-aligned 4 pixels short of
            // the header edge.
            if (grd.RowHeadersVisible && grd.Rows[e.RowIndex].HeaderCell.Value == null)
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), grd.RowHeadersDefaultCellStyle.Font ?? grd.Font,
                    new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grd.RowHeadersWidth - 4, e.RowBounds.Height), Color.Gray,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            int iMainCol = PaintState(grd).Value;
            // No divider when the column is unset or out of range, or for the last row, which has
            // no next row to compare.
            if (iMainCol < 0 || iMainCol >= grd.ColumnCount || e.RowIndex + 1 >= grd.RowCount) return;
            // A line goes at the bottom of a row whose main-column text differs from the next
            // row's. Example: 单据号 A, A, B draws one line, under the second row.
            if (ClsPub.isStrNull(grd.Rows[e.RowIndex].Cells[iMainCol].Value) == ClsPub.isStrNull(grd.Rows[e.RowIndex + 1].Cells[iMainCol].Value)) return;
            e.Graphics.DrawLine(Pens.SteelBlue, e.RowBounds.Left, e.RowBounds.Bottom - 1, e.RowBounds.Right, e.RowBounds.Bottom - 1);
        }
        #endregion

        #region 列表与查询
        /// <summary>基础单据公共过滤条件：本模块没有公共条件，sWhere 不变</summary>
        public static void Sub_SQLWhere(ref string sWhere)
        {
        }

        /// <summary>
        /// 按单据（iMainCol）分组：返回单据张数；sComplete 不为“是”时，
        /// 同一单据后续行中与上一行相同的表头列（iSubCol 左边）不显示
        /// </summary>
        public static void GraphLine(DataGridView grd, int iMainCol, int iSubCol, string sComplete, ref long lBillCount)
        {
            lBillCount = 0;
            // A negative main column leaves the count at 0 and hides nothing.
            if (iMainCol < 0) return;
            for (int i = 0; i < grd.RowCount; i++)
            {
                DataGridViewRow r = grd.Rows[i];
                // The first row, and each row whose main-column text differs from the row above,
                // starts a new bill. Example: A, A, B, B, B gives 2.
                if (i == 0 || ClsPub.isStrNull(r.Cells[iMainCol].Value) != ClsPub.isStrNull(grd.Rows[i - 1].Cells[iMainCol].Value))
                {
                    lBillCount++;
                    continue;
                }
                // With complete display every cell stays visible and only the count is taken.
                if (sComplete == "是") continue;
                for (int j = 0; j < iSubCol; j++)
                {
                    if (ClsPub.isStrNull(r.Cells[j].Value) != ClsPub.isStrNull(grd.Rows[i - 1].Cells[j].Value)) continue;
                    // Repeated cells left of iSubCol are hidden by painting the text in the
                    // background colour, and in the selection background when selected; the values
                    // stay in the cells.
                    r.Cells[j].Style.ForeColor = grd.DefaultCellStyle.BackColor;
                    r.Cells[j].Style.SelectionForeColor = grd.DefaultCellStyle.SelectionBackColor;
                }
            }
        }
        #endregion

        #region 单据表体
        /// <summary>表体重排序号、记下当前单元格、重算合计栏并与表体对齐；成批改动（Changelock）时不做</summary>
        public static void SetSumGrid(ClsGridViewSum oSumGrid)
        {
            // Nothing happens without both the main grid and the sum grid.
            if (oSumGrid.Changelock || oSumGrid.ogrdMain == null || oSumGrid.oGridsum == null) return;
            DataGridView grd = oSumGrid.ogrdMain;
            // Row numbers are rewritten only where they differ from index + 1: after deleting row
            // 2 of 4, the old numbers 3 and 4 become 2 and 3.
            if (oSumGrid.NoCol >= 0 && oSumGrid.NoCol < grd.ColumnCount)
                foreach (DataGridViewRow r in grd.Rows)
                    if (ClsPub.isLong(r.Cells[oSumGrid.NoCol].Value) != r.Index + 1) r.Cells[oSumGrid.NoCol].Value = r.Index + 1;
            oSumGrid.LeaveCell();
            // LeaveCell runs even on a grid with no columns; the sum row is rebuilt and totalled
            // only when columns exist.
            if (grd.ColumnCount == 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        /// <summary>在当前行前插入一行</summary>
        public static void AddRow(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            // Without a current row the new row is appended at the end.
            if (grd.CurrentRow == null)
                grd.Rows.Add();
            else
                grd.Rows.Insert(grd.CurrentRow.Index, 1);
            SetSumGrid(oSumGrid);
        }

        /// <summary>删除当前行</summary>
        public static void DelRow(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            // Without a current row nothing is removed and the sum row is not recomputed.
            if (grd.CurrentRow == null) return;
            grd.Rows.RemoveAt(grd.CurrentRow.Index);
            SetSumGrid(oSumGrid);
        }

        /// <summary>关键列（通常为物料内码，也有代码、备注列）为空或 0 的行是空行</summary>
        public static bool IsNullRow(int iRow, int iKeyCol, DataGridView grd)
        {
            // The key text is trimmed, so " 0 " counts as empty while "0.00" does not.
            string s = ClsPub.isStrNull(grd.Rows[iRow].Cells[iKeyCol].Value).Trim();
            return s == "" || s == "0";
        }

        /// <summary>返回真表示“不允许编辑”（调用处据此取消编辑）：表格不可编辑，或该列不是可编辑列</summary>
        public static bool AllowEdit(bool grdStatus, ClsGridViewSum oSumGrid, int iCol)
        {
            // The result is inverted: with an editable grid and edit columns {2, 5}, column 3
            // gives true (block) and column 5 gives false.
            return !grdStatus || !oSumGrid.EditCols.Contains(iCol);
        }

        /// <summary>清空表头控件：文本框（文字与 Tag）、可输入的下拉框、日期取今天</summary>
        public static void Sub_ClearBill(GroupBox gbUp)
        {
            ClearControls(gbUp);
        }

        private static void ClearControls(Control oParent)
        {
            // Drop-down-list combo boxes and check boxes keep their values; any other control with
            // children is searched recursively, so nested panels are covered.
            foreach (Control c in oParent.Controls)
            {
                if (c is TextBox)
                {
                    c.Text = "";
                    c.Tag = null;
                }
                else if (c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)
                    c.Text = "";
                else if (c is DateTimePicker)
                    ((DateTimePicker)c).Value = DateTime.Today;
                else if (c.HasChildren)
                    ClearControls(c);
            }
        }

        /// <summary>把表头的签名栏（制单、审核、关闭、作废、修改的人与日期）写入窗体上同名的 txtH… 控件</summary>
        public static void Sub_ShowSign(Form oFrm, ClsXt_BaseBillMain oMain)
        {
            // Find searches all descendants. All ten txtH… controls must exist, because indexing
            // the empty array Find returns for a missing name throws.
            Func<string, Control> F = sName => oFrm.Controls.Find(sName, true)[0];
            F("txtHMaker").Text = oMain.HMaker;
            F("txtHMakeDate").Text = oMain.HMakeDate;
            F("txtHChecker").Text = oMain.HChecker;
            F("txtHCheckDate").Text = oMain.HCheckDate;
            F("txtHCloseMan").Text = oMain.HCloseMan;
            F("txtHCloseDate").Text = oMain.HCloseDate;
            F("txtHDeleteMan").Text = oMain.HDeleteMan;
            F("txtHDeleteDate").Text = oMain.HDeleteDate;
            F("txtHUpDater").Text = oMain.HUpDater;
            F("txtHUpDateDate").Text = oMain.HUpDateDate;
        }
        #endregion

        #region 单据状态与会计期间
        public static bool Fun_AllowEditBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            // Editing, deleting, checking and deleting-as-void (Fun_AllowCancelltionBill) all need
            // a saved bill that is not checked, closed or deleted.
            return Fun_AllowState(oBill, -1, -1, -1, ref sErr);
        }

        public static bool Fun_AllowDeleteBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, -1, -1, -1, ref sErr);
        }

        public static bool Fun_AllowCheckBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, -1, -1, -1, ref sErr);
        }

        public static bool Fun_AllowAbandonCheckBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            // Unchecking and closing need a checked bill that is neither closed nor deleted.
            return Fun_AllowState(oBill, 1, -1, -1, ref sErr);
        }

        public static bool Fun_AllowCloseBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, 1, -1, -1, ref sErr);
        }

        /// <summary>恢复（反关闭）</summary>
        public static bool Fun_AllowCancelBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            // Reopening needs a closed, undeleted bill, whatever its check state.
            return Fun_AllowState(oBill, 0, 1, -1, ref sErr);
        }

        /// <summary>作废</summary>
        public static bool Fun_AllowCancelltionBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, -1, -1, -1, ref sErr);
        }

        /// <summary>恢复作废</summary>
        public static bool Fun_AllowAbandonCancelltionBill(ClsXt_BaseBill oBill, ref string sErr)
        {
            // Restoring needs only the deleted flag; check and close states are not tested.
            return Fun_AllowState(oBill, 0, 0, 1, ref sErr);
        }

        /// <summary>
        /// 单据状态检查。iChecked/iClosed/iDeleted：1 须已审核/关闭/作废，-1 须未，0 不论。
        /// 已审核指有审核人或状态大于录入。不允许时 sErr 为简短原因（不带标点）
        /// </summary>
        private static bool Fun_AllowState(ClsXt_BaseBill oBill, int iChecked, int iClosed, int iDeleted, ref string sErr)
        {
            ClsXt_BaseBillMain m = oBill.BaseMain;
            // A non-blank checker or a status above Input each count as checked on their own.
            bool bChecked = ClsPub.isStrNull(m.HChecker).Trim() != "" || m.HBillStatus > (int)ClsPub.Enum_BillStatus.Input;
            bool bClosed = ClsPub.isStrNull(m.HCloseMan).Trim() != "";
            bool bDeleted = ClsPub.isStrNull(m.HDeleteMan).Trim() != "";
            // Checks stop at the first failure, in this order: existence, deleted, closed,
            // checked. Example: a bill both closed and deleted, asked to close, reports "单据已作废",
            // not "单据已关闭".
            if (m.HInterID == 0) sErr = "单据不存在";
            else if (iDeleted != 0 && bDeleted != (iDeleted > 0)) sErr = bDeleted ? "单据已作废" : "单据未作废";
            else if (iClosed != 0 && bClosed != (iClosed > 0)) sErr = bClosed ? "单据已关闭" : "单据未关闭";
            else if (iChecked != 0 && bChecked != (iChecked > 0)) sErr = bChecked ? "单据已审核" : "单据未审核";
            else
            {
                sErr = "";
                return true;
            }
            return false;
        }

        /// <summary>由日期取会计年度与期间（表 Gy_Period）；没有该期间或期间已结账时不允许，sErr 为提示句</summary>
        public static bool Fun_AllowYearPeriod(DateTime dDate, ref int iYear, ref int iPeriod, ref string sErr)
        {
            string sDate = dDate.ToString("yyyy-MM-dd");
            string sReturn = "";
            // BETWEEN includes both ends, so a period's first and last days both belong to it; if
            // periods overlap, the first row returned is used.
            DataSet ds = new ClsCN().RunProcReturn("select HYear,HPeriod,HCloseFlag from Gy_Period where '" + sDate
                + "' between HBeginDate and HEndDate", "Gy_Period", ref sReturn);
            if (ds == null)
            {
                sErr = "读取会计期间失败！原因:" + sReturn;
                return false;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                sErr = "日期 " + sDate + " 不在任何会计期间内，请先设置会计期间！";
                return false;
            }
            DataRow r = ds.Tables[0].Rows[0];
            // A period whose HCloseFlag is 1 is rejected; iYear and iPeriod are set only on
            // success.
            if (ClsPub.isLong(r["HCloseFlag"]) == 1)
            {
                sErr = "会计期间 " + r["HYear"] + " 年第 " + r["HPeriod"] + " 期已结账，不能录入该期间的单据！";
                return false;
            }
            iYear = ClsPub.isInt(r["HYear"]);
            iPeriod = ClsPub.isInt(r["HPeriod"]);
            sErr = "";
            return true;
        }
        #endregion

        #region 列布局存取（SaveGrid、GetGrid、DisplayGrid、initGridLast、HideGridView、Gy_GridView_Hide 共用）
        /// <summary>列在布局表中的名字：列名，没有列名时为列序号</summary>
        internal static string ColKey(DataGridViewColumn c)
        {
            // Unnamed columns are keyed by their index, so their saved layout follows column
            // position.
            return c.Name != "" ? c.Name : c.Index.ToString();
        }

        /// <summary>按显示顺序排列的列</summary>
        internal static DataGridViewColumn[] DisplayCols(DataGridView grd)
        {
            DataGridViewColumn[] oCols = new DataGridViewColumn[grd.ColumnCount];
            // Each column lands in the slot of its DisplayIndex, giving the columns left to right
            // as shown.
            foreach (DataGridViewColumn c in grd.Columns) oCols[c.DisplayIndex] = c;
            return oCols;
        }

        internal static DataGridViewColumn FindCol(DataGridView grd, string sColKey)
        {
            foreach (DataGridViewColumn c in grd.Columns)
                if (string.Equals(ColKey(c), sColKey, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        /// <summary>读出窗体键 sKey 的列布局（HColName, HIndex, HWidth, HHide，按 HIndex 排序）</summary>
        internal static DataTable ReadLayout(string sKey)
        {
            string sErr = "";
            DataSet ds = new ClsCN().RunProcReturn("select HColName,HIndex,HWidth,HHide from Xt_GridLayout where HKeyItem='"
                + Q(sKey) + "' order by HIndex", "Xt_GridLayout", ref sErr);
            // A failed read returns an empty table, so ApplyLayout then changes nothing. Rows with
            // no HIndex sort first, as MySQL orders NULL before any value in ascending order.
            return ds == null ? new DataTable() : ds.Tables[0];
        }

        /// <summary>写隐藏标志：oHide 为列名 → 是否隐藏</summary>
        internal static void SaveHide(string sKey, Dictionary<string, bool> oHide)
        {
            // An empty map writes nothing.
            if (oHide.Count == 0) return;
            string sValues = "";
            foreach (KeyValuePair<string, bool> kv in oHide)
                sValues += (sValues == "" ? "" : ",") + "('" + Q(sKey) + "','" + Q(kv.Key) + "'," + (kv.Value ? 1 : 0) + ")";
            string sErr = "";
            // Only the hide flag is written: a new row leaves HIndex and HWidth to the table's
            // defaults, and an existing row keeps them.
            if (new ClsCN().RunProcReturn("insert into Xt_GridLayout (HKeyItem,HColName,HHide) values " + sValues
                + " on duplicate key update HHide=values(HHide)", "Xt_GridLayout", ref sErr) == null)
                MessageBox.Show("保存隐藏列失败！原因:" + sErr, "提示");
        }

        /// <summary>按保存的布局设置列宽、顺序，隐藏设为隐藏的列</summary>
        private static void ApplyLayout(DataGridView grd, string sKey)
        {
            // Rows arrive in HIndex order, so each DisplayIndex assignment, which shifts other
            // columns, is done before the higher ones are placed. Saved columns no longer in the
            // grid are skipped.
            foreach (DataRow r in ReadLayout(sKey).Rows)
            {
                DataGridViewColumn c = FindCol(grd, ClsPub.isStrNull(r["HColName"]));
                if (c == null) continue;
                // A width that is not positive keeps the current one.
                if (ClsPub.isInt(r["HWidth"]) > 0) c.Width = ClsPub.isInt(r["HWidth"]);
                // Indexes beyond the grid are clamped, so a saved 12 on an 8-column grid becomes
                // 7. A null HIndex leaves the position alone, and frozen columns are never moved.
                int iIndex = Math.Min(ClsPub.isInt(r["HIndex"]), grd.ColumnCount - 1);
                if (r["HIndex"] != DBNull.Value && !c.Frozen && c.DisplayIndex != iIndex) c.DisplayIndex = iIndex;
                // The hide flag only hides; no column is made visible here.
                if (ClsPub.isInt(r["HHide"]) == 1) c.Visible = false;
            }
        }

        private static bool IsIDCol(string sName)
        {
            // Case is ignored: "HCusID" and "hsubid" match, while "MaterialID" does not start with
            // h.
            string s = sName.ToLower();
            return s.StartsWith("h") && s.EndsWith("id");   //含 hmainid、hsubid
        }

        private static string Q(string s)
        {
            // Doubles single quotes so a value can sit inside the SQL string literals built in
            // this class.
            return s.Replace("'", "''");
        }
        #endregion
    }
}
