/*
 * Shared base for basic-data views. A subclass supplies a table or view name, a caption and a
 * connection; this class queries it and fills omodel from one row. ShowSelect and RefreshView go
 * through a modal FrmBaseSelect, while GetInfoByID reads by HItemID with no window. Every read
 * goes through Query, which adds WherePart when it is set and sorts by HNumber.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 基础资料视图的公共部分：在选择窗口中选一行（RefreshView），或按内码读一行（GetInfoByID）。
    /// omodel 与 oModel 是同一个对象，两种调用都填它。
    /// </summary>
    public class ClsBaseView
    {
        public Model.ClsBaseViewModel omodel = new Model.ClsBaseViewModel();
        public Model.ClsBaseViewModel oModel { get { return omodel; } }
        /// <summary>
        /// Raw SQL condition joined with "and" into every query. Set it before RefreshView,
        /// ShowSelect or GetInfoByID to narrow all of them.
        /// </summary>
        public string WherePart = "";           //附加的过滤条件

        private readonly string sViewName;      //表或视图名
        private readonly string sCaption;       //选择窗口标题
        private readonly ClsSqlHelper oCn;

        public ClsBaseView(string sViewName, string sCaption, ClsSqlHelper oCn)
        {
            this.sViewName = sViewName;
            this.sCaption = sCaption;
            this.oCn = oCn;
        }

        /// <summary>显示选择窗口，选中一行时填模型并返回真</summary>
        public bool RefreshView(string sWhere = "")
        {
            // Point.Empty keeps the dialog at its default start position.
            return ShowSelect(sWhere, "", Point.Empty);
        }

        /// <summary>按内码读取一行</summary>
        public bool GetInfoByID(long lItemID)
        {
            DataTable dt = Query("HItemID=" + lItemID);
            // A failed query and a missing ID both return false, and omodel then keeps its earlier
            // values.
            if (dt == null || dt.Rows.Count == 0)
                return false;
            FillModel(dt.Rows[0]);
            return true;
        }

        /// <summary>
        /// 选择窗口：sFilter 为预先输入的过滤文字；pLocation 非空时窗口出现在该屏幕位置（下拉选择）
        /// </summary>
        public bool ShowSelect(string sWhere, string sFilter, Point pLocation)
        {
            DataTable dt = Query(sWhere);
            if (dt == null)
            {
                // Query passed ClsPub.sExeReturnInfo by ref to RunProcReturn, so the message shown
                // is the text the failed query left there.
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            using (FrmBaseSelect oFrm = new FrmBaseSelect(sCaption, dt))
            {
                oFrm.txtFilter.Text = sFilter;
                // Point.Empty is (0,0), so a requested location at exactly the screen origin is
                // treated as no location.
                if (pLocation != Point.Empty)
                {
                    oFrm.StartPosition = FormStartPosition.Manual;
                    oFrm.Location = pLocation;
                }
                // OK with no selected row counts as cancel, so omodel changes only on a real pick.
                if (oFrm.ShowDialog() != DialogResult.OK || oFrm.SelectedRow == null)
                    return false;
                FillModel(oFrm.SelectedRow);
                return true;
            }
        }

        private DataTable Query(string sWhere)
        {
            // "where 1=1" lets each optional condition be added as " and (...)". The brackets keep
            // an OR inside the condition, e.g. WherePart "a=1 or b=2", from spreading across the
            // whole where clause.
            string sql = "select * from " + sViewName + " where 1=1";
            if (WherePart.Trim() != "")
                sql += " and (" + WherePart + ")";
            if (sWhere.Trim() != "")
                sql += " and (" + sWhere + ")";
            DataSet ds = oCn.RunProcReturn(sql + " order by HNumber", sViewName, ref ClsPub.sExeReturnInfo);
            return ds == null ? null : ds.Tables[0];
        }

        private void FillModel(DataRow dr)
        {
            // HItemID, HNumber and HName must exist in every view. The other columns are optional
            // and fall back to "" or 0, so a view without HModel leaves the model empty.
            DataColumnCollection c = dr.Table.Columns;
            omodel.HItemID = ClsPub.isLong(dr["HItemID"]);
            omodel.HNumber = ClsPub.isStrNull(dr["HNumber"]);
            omodel.HName = ClsPub.isStrNull(dr["HName"]);
            omodel.HModel = c.Contains("HModel") ? ClsPub.isStrNull(dr["HModel"]) : "";
            omodel.HUnitID = c.Contains("HUnitID") ? ClsPub.isLong(dr["HUnitID"]) : 0;
            omodel.HUnitNumber = c.Contains("HUnitNumber") ? ClsPub.isStrNull(dr["HUnitNumber"]) : "";
            omodel.HUnitName = c.Contains("HUnitName") ? ClsPub.isStrNull(dr["HUnitName"]) : "";
            omodel.HExchangeRate = c.Contains("HExchangeRate") ? ClsPub.isDoule(dr["HExchangeRate"]) : 0;
        }
    }
}
