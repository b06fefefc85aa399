/*
 * Static helpers that fill a text box or a grid row from a picker window over one basic-data view.
 * Each public method creates a new ClsBaseView subclass and runs its selection dialog. On confirm
 * it copies that view's omodel into the control; on cancel, or when the query fails, the control
 * is left as it was. Text boxes get the code in Text and the ID as a string in Tag. Grid rows get
 * ID, code and name columns, and a material pick also fills the model and default unit columns.
 */
using System.Drawing;
using System.Windows.Forms;
using DAL;

namespace BLL
{
    /// <summary>
    /// 基础资料选择：文本框的 Text 填代码、Tag 填内码；表格行填物料、单位、仓库
    /// </summary>
    public static class ClsBaseSelect
    {
        #region 文本框
        public static void SetTextByCus(TextBox txt)
        {
            SetText(new ClsGy_Customer_View(), txt);
        }

        public static void SetTextByMaterial(TextBox txt)
        {
            SetText(new ClsGy_Material_View(), txt);
        }

        /// <summary>币别；调用处 bNumber 均为 true（Text 填代码）</summary>
        public static void SetTextByCur(TextBox txt, bool bNumber)
        {
            SetText(new ClsGy_Currency_View(), txt);
        }

        public static void SetTextByDept(TextBox txt)
        {
            SetText(new ClsGy_Department_View(), txt);
        }

        public static void SetTextByEmp(TextBox txt)
        {
            SetText(new ClsGy_Employee_View(), txt);
        }

        public static void SetTextBySettleStyle(TextBox txt)
        {
            SetText(new ClsGy_SettleStyle_View(), txt);
        }

        public static void SetTextByWarehouse(TextBox txt)
        {
            SetText(new ClsGy_Warehouse_View(), txt);
        }

        /// <summary>
        /// 选择一行填入文本框；sFilter、pLocation 供下拉选择（预先过滤、窗口位置），取消时文本框不变
        /// </summary>
        internal static void SetText(ClsBaseView oView, TextBox txt, string sFilter = "", Point pLocation = default(Point))
        {
            // The empty where clause means only the view's WherePart and sFilter narrow the list.
            // A default Point equals Point.Empty, so the dialog keeps its own start position, and
            // plain callers and drop-down callers share this one path.
            if (oView.ShowSelect("", sFilter, pLocation))
            {
                txt.Text = oView.omodel.HNumber;
                // The ID is stored as text, e.g. ID 25 becomes "25", so code that reads Tag must
                // parse it back.
                txt.Tag = oView.omodel.HItemID.ToString();
            }
        }
        #endregion

        #region 表格
        /// <summary>
        /// 物料选择（F7）：填物料内码、代码、名称、规格与默认单位；另有附加属性、颜色列时清空之
        /// </summary>
        public static void SetGridByMater(DataGridView grd, int iRow, int HMaterIDCol, int HMaterNumberCol, int HMaterNameCol, int HMaterModelCol,
            int HUnitIDCol, int HUnitNumberCol, int HUnitNameCol, int HSubjoinCol = -1, int HColorCol = -1)
        {
            ClsGy_Material_View oView = new ClsGy_Material_View();
            // SetGrid returns false on cancel or on a failed query, so the model and unit columns
            // are written only after a real pick and never from an empty model.
            if (!SetGrid(oView, grd, iRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol))
                return;
            DataGridViewRow oRow = grd.Rows[iRow];
            oRow.Cells[HMaterModelCol].Value = oView.omodel.HModel;
            // Written as a string, like the ID column in SetGrid.
            oRow.Cells[HUnitIDCol].Value = oView.omodel.HUnitID.ToString();
            oRow.Cells[HUnitNumberCol].Value = oView.omodel.HUnitNumber;
            oRow.Cells[HUnitNameCol].Value = oView.omodel.HUnitName;
            // -1, the default, means the grid has no such column. Otherwise the cell is blanked so
            // no value from the previous selection stays on the row.
            if (HSubjoinCol >= 0) oRow.Cells[HSubjoinCol].Value = "";
            if (HColorCol >= 0) oRow.Cells[HColorCol].Value = "";
        }

        public static void SetGridByUnit(DataGridView grd, int iRow, int HUnitIDCol, int HUnitNumberCol, int HUnitNameCol)
        {
            SetGrid(new ClsGy_Unit_View(), grd, iRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
        }

        public static void SetGridByWareHouse(DataGridView grd, int iRow, int HWHIDCol, int HWHNumberCol, int HWHNameCol)
        {
            SetGrid(new ClsGy_Warehouse_View(), grd, iRow, HWHIDCol, HWHNumberCol, HWHNameCol);
        }

        /// <summary>选择一行，填入表格行的内码、代码、名称列；取消时行不变</summary>
        private static bool SetGrid(ClsBaseView oView, DataGridView grd, int iRow, int iIDCol, int iNumberCol, int iNameCol)
        {
            // RefreshView opens the dialog with no extra where clause and no preset filter or
            // position.
            if (!oView.RefreshView())
                return false;
            DataGridViewRow oRow = grd.Rows[iRow];
            oRow.Cells[iIDCol].Value = oView.omodel.HItemID.ToString();
            oRow.Cells[iNumberCol].Value = oView.omodel.HNumber;
            oRow.Cells[iNameCol].Value = oView.omodel.HName;
            return true;
        }
        #endregion
    }
}
