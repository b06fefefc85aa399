/*
 * Lets the user pick rows from a source-bill view in a modal grid and turns the selection into
 * BillSelect entries. Refresh first clears oBillSelectColl and queries the view with the caller's
 * extra condition. It then hides columns whose names are all ASCII letters. After OK or a
 * double-click, it copies hmainid and hsubid of each selected row, in grid order, tagged with
 * sBillType. Subclasses supply only the view name, bill type and caption.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 选源单的公共部分：在源单视图（须有 hmainid、hsubid 列）上列出候选行，
    /// 选中的行（可多选）作为 BillSelect 放入 oBillSelectColl
    /// </summary>
    public class Cls_S_BaseBill
    {
        /// <summary>
        /// Refilled by each Refresh. It stays empty after a failed query or a cancelled dialog,
        /// because it is cleared first.
        /// </summary>
        public List<BillSelect> oBillSelectColl = new List<BillSelect>();

        private readonly string sViewName;      //源单视图
        private readonly string sBillType;      //源单类型
        private readonly string sCaption;       //选择窗口标题

        public Cls_S_BaseBill(string sViewName, string sBillType, string sCaption)
        {
            this.sViewName = sViewName;
            this.sBillType = sBillType;
            this.sCaption = sCaption;
        }

        /// <summary>按附加条件 sWhere（如 " And 实发数量>开票数量 "）列出源单行，选中后返回真</summary>
        public bool Refresh(string sWhere)
        {
            oBillSelectColl.Clear();
            // sWhere follows 'where 1=1', so it must be empty or begin with And. The view must
            // also expose a 单据号 column for the sort.
            DataSet ds = new ClsCN().RunProcReturn("select * from " + sViewName + " where 1=1 " + sWhere + " order by 单据号,hsubid", sViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            using (Form oFrm = new Form())
            {
                DataGridView grd = new DataGridView();
                grd.Dock = DockStyle.Fill;
                grd.ReadOnly = true;
                grd.AllowUserToAddRows = false;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grd.MultiSelect = true;
                //内码列（英文列名）不显示，列在绑定完成时才生成
                grd.DataBindingComplete += (s, e) =>
                {
                    foreach (DataGridViewColumn oCol in grd.Columns)
                        oCol.Visible = !Regex.IsMatch(oCol.Name, "^[A-Za-z]+$");
                };
                grd.DataSource = ds.Tables[0];
                // Double-clicking a data row closes the form with OK, like the button. Header
                // cells have RowIndex -1 and are ignored.
                grd.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) oFrm.DialogResult = DialogResult.OK; };
                Button cmdOK = new Button();
                cmdOK.Text = "确定";
                cmdOK.Dock = DockStyle.Bottom;
                // Setting DialogResult on the button closes the modal form without a click
                // handler. AcceptButton makes Enter do the same.
                cmdOK.DialogResult = DialogResult.OK;
                oFrm.Text = sCaption;
                // The form name combines a fixed prefix with the source bill type, for example
                // Cls_S_1401.
                oFrm.Name = "Cls_S_" + sBillType;
                oFrm.Width = 900;
                oFrm.Height = 500;
                oFrm.StartPosition = FormStartPosition.CenterScreen;
                oFrm.Controls.Add(grd);
                oFrm.Controls.Add(cmdOK);
                oFrm.AcceptButton = cmdOK;
                if (oFrm.ShowDialog() != DialogResult.OK)
                    return false;
                // SelectedRows need not be in grid order, so the rows are copied and sorted by
                // index to keep the query's order.
                List<DataGridViewRow> oRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow r in grd.SelectedRows)
                    oRows.Add(r);
                oRows.Sort((a, b) => a.Index.CompareTo(b.Index));
                foreach (DataGridViewRow r in oRows)
                {
                    // The indexer throws if the view lacks hmainid or hsubid, and that ends
                    // Refresh with the exception.
                    DataRowView v = (DataRowView)r.DataBoundItem;
                    BillSelect oSel = new BillSelect();
                    oSel.BillType = sBillType;
                    oSel.BillMainID = ClsPub.isLong(v["hmainid"]);
                    oSel.BillSubID = ClsPub.isLong(v["hsubid"]);
                    oBillSelectColl.Add(oSel);
                }
            }
            // Pressing OK with no row selected still returns false.
            return oBillSelectColl.Count > 0;
        }
    }
}
