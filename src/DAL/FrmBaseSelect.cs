/*
 * Builds a picker form entirely in code. The given table is wrapped in a DataView that feeds a
 * read-only grid with one full-row selection. Each edit in the filter box rewrites the view's
 * RowFilter, which changes only the rows shown. Columns are shown or hidden after binding, using
 * the Captions list. When the form closes with OK, the DataRow behind the current grid row is
 * stored for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DAL
{
    /// <summary>
    /// 基础资料选择窗口：上方过滤框（按代码或名称），中间为资料列表，双击或“确定”选中当前行
    /// </summary>
    public class FrmBaseSelect : Form
    {
        public TextBox txtFilter = new TextBox();
        public DataGridView grdMain = new DataGridView();
        public Button cmdOK = new Button();
        public Button cmdCancel = new Button();
        /// <summary>
        /// This is null unless the form closed with DialogResult OK while the grid had a current
        /// row; it is set in FormClosing.
        /// </summary>
        public DataRow SelectedRow;             //确定时选中的行

        /// <summary>
        /// Filtering works through this view, so rows of the source DataTable are never removed;
        /// only the grid's visible rows change.
        /// </summary>
        private readonly DataView dv;
        //列标题；以 ID 结尾的内码列不显示
        private static readonly Dictionary<string, string> Captions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "HNumber", "代码" }, { "HName", "名称" }, { "HModel", "规格型号" }, { "HUnitNumber", "单位代码" },
            { "HUnitName", "单位" }, { "HExchangeRate", "汇率" }, { "HAddress", "地址" }, { "HStatus", "状态" },
            { "HCreditLimit", "信用额度" }
        };

        public FrmBaseSelect(string sCaption, DataTable dt)
        {
            Text = sCaption + "选择";
            Size = new Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Label lblFilter = new Label { Text = "过滤", Location = new Point(8, 12), AutoSize = true };
            txtFilter.Location = new Point(48, 8);
            txtFilter.Width = 200;
            txtFilter.TextChanged += (s, e) => Sub_Filter();
            // Pressing Down in the filter box moves focus into the grid, so a row can be picked
            // without the mouse.
            txtFilter.KeyDown += (s, e) => { if (e.KeyCode == Keys.Down) grdMain.Focus(); };

            grdMain.Location = new Point(8, 36);
            grdMain.Size = new Size(528, 300);
            grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToDeleteRows = false;
            grdMain.MultiSelect = false;
            grdMain.RowHeadersVisible = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // A RowIndex below zero means the header was double-clicked, and that is ignored.
            grdMain.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) cmdOK.PerformClick(); };
            // In the grid, Enter confirms the current row in the same way a double-click does.
            grdMain.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; cmdOK.PerformClick(); } };

            cmdOK.Text = "确定";
            // On a dialog shown with ShowDialog, this button closes the form with OK, which is the
            // result FormClosing checks.
            cmdOK.DialogResult = DialogResult.OK;
            cmdOK.Location = new Point(372, 346);
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.Text = "取消";
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(456, 346);
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // AcceptButton lets Enter in the filter box confirm as well, and CancelButton maps Esc
            // to cancel.
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;

            Controls.AddRange(new Control[] { lblFilter, txtFilter, grdMain, cmdOK, cmdCancel });

            //列在绑定完成时才生成
            grdMain.DataBindingComplete += (s, e) =>
            {
                // Columns exist only after binding completes. A column is hidden unless its
                // DataPropertyName is in Captions, and the match ignores case. For example,
                // HItemID is hidden, while hname is shown with the header 名称.
                foreach (DataGridViewColumn oCol in grdMain.Columns)
                {
                    string sCaptionCol;
                    oCol.Visible = Captions.TryGetValue(oCol.DataPropertyName, out sCaptionCol);
                    if (oCol.Visible) oCol.HeaderText = sCaptionCol;
                }
            };
            // The DataBindingComplete handler is attached before DataSource is set, so the first
            // binding also gets captions.
            dv = new DataView(dt);
            grdMain.DataSource = dv;
            // The row is read through DataRowView, so even with a filter active it is the row in
            // the source table. Any result other than OK gives null.
            FormClosing += (s, e) => SelectedRow = DialogResult == DialogResult.OK && grdMain.CurrentRow != null
                ? ((DataRowView)grdMain.CurrentRow.DataBoundItem).Row : null;
        }

        /// <summary>按代码或名称过滤</summary>
        private void Sub_Filter()
        {
            // Single quotes are doubled for the filter literal. Each *, %, [ or ] is wrapped in
            // brackets so LIKE matches it literally. For example, a%b' becomes a[%]b''.
            string s = Regex.Replace(txtFilter.Text.Trim().Replace("'", "''"), @"[\*%\[\]]", "[$0]");
            // Blank input clears the filter and shows all rows. Any other input becomes a
            // substring match, so the table must have HNumber and HName columns.
            dv.RowFilter = s == "" ? "" : "HNumber like '%" + s + "%' or HName like '%" + s + "%'";
        }
    }
}
