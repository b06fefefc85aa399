/*
 * Dialog for choosing which grid columns to hide. On load it reads the saved layout for KeyItem
 * and lists each column that is visible or saved as hidden; saved-hidden columns start checked.
 * oCols keeps the grid column for each list index. OK saves a hidden flag for every listed column
 * through Xt_BaseBillFun.SaveHide and makes unchecked columns visible again.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// 隐藏列设置：列出表格 oGrd 的列，勾选的列隐藏；确定时写入列布局表（键 KeyItem），
    /// 取消勾选的列重新显示。调用处随后执行 ClsPub.HideGridView 使隐藏生效
    /// </summary>
    public class Gy_GridView_Hide : Form
    {
        public string KeyItem = "";
        public DataGridView oGrd;

        private CheckedListBox lstCol;
        private Button cmdOK;
        private Button cmdCancel;
        private readonly List<DataGridViewColumn> oCols = new List<DataGridViewColumn>();

        public Gy_GridView_Hide()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lstCol = new CheckedListBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            this.lstCol.CheckOnClick = true;
            this.lstCol.Location = new System.Drawing.Point(12, 12);
            this.lstCol.Name = "lstCol";
            this.lstCol.Size = new System.Drawing.Size(260, 340);
            this.cmdOK.Location = new System.Drawing.Point(116, 362);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.Text = "确定";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 362);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.Text = "取消";
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 399);
            this.Controls.Add(this.lstCol);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Gy_GridView_Hide";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "隐藏列设置（勾选的列隐藏）";
            this.Load += new System.EventHandler(this.Gy_GridView_Hide_Load);
            this.ResumeLayout(false);
        }

        //列出显示中的列与按设置隐藏的列（窗体自身隐藏的内码等列不列出）
        private void Gy_GridView_Hide_Load(object sender, System.EventArgs e)
        {
            List<string> oHidden = new List<string>();
            foreach (DataRow r in Xt_BaseBillFun.ReadLayout(KeyItem).Rows)
                if (ClsPub.isInt(r["HHide"]) == 1) oHidden.Add(ClsPub.isStrNull(r["HColName"]).ToLower());
            foreach (DataGridViewColumn c in Xt_BaseBillFun.DisplayCols(oGrd))
            {
                bool bHidden = oHidden.Contains(Xt_BaseBillFun.ColKey(c).ToLower());
                // A column that is hidden but not in the saved list is hidden by the form itself.
                // It is left out, so the user cannot expose it.
                if (!c.Visible && !bHidden) continue;
                // oCols grows in step with lstCol, so list index i in cmdOK_Click maps to
                // oCols[i].
                oCols.Add(c);
                lstCol.Items.Add(c.HeaderText != "" ? c.HeaderText : c.Name, bHidden);
            }
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            Dictionary<string, bool> oHide = new Dictionary<string, bool>();
            for (int i = 0; i < oCols.Count; i++)
            {
                bool bHide = lstCol.GetItemChecked(i);
                // On load, keys are compared in lower case, but here they are saved exactly as
                // ColKey returns them.
                oHide[Xt_BaseBillFun.ColKey(oCols[i])] = bHide;
                if (!bHide) oCols[i].Visible = true;
            }
            Xt_BaseBillFun.SaveHide(KeyItem, oHide);
            this.DialogResult = DialogResult.OK;
        }
    }
}
