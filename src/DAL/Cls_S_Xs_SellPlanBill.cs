using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 销售计划选单：列出 h_v_Xs_SellPlanBillList_Source 中的计划明细供选择，选中的行放入 oBillSelectColl
    /// </summary>
    public class Cls_S_Xs_SellPlanBill
    {
        public const string ViewName = "h_v_Xs_SellPlanBillList_Source";
        public List<BillSelect> oBillSelectColl = new List<BillSelect>();

        /// <summary>sWhere 为附加条件（" And ..."）；确定且至少选中一行时返回 true</summary>
        public bool Refresh(string sWhere)
        {
            string sErr = "";
            oBillSelectColl.Clear();
            DataSet ds = new ClsCN().RunProcReturn("select * from " + ViewName + " where 1=1 " + sWhere + " order by 单据号,hsubid", ViewName, ref sErr);
            if (ds == null)
            {
                MessageBox.Show("读取销售计划失败!原因:" + sErr, "提示");
                return false;
            }
            Form frm = new Form { Text = "选择销售计划", Width = 900, Height = 500, StartPosition = FormStartPosition.CenterParent };
            DataGridView grd = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true };
            Button cmdOK = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button cmdCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 80 };
            Panel pnl = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            pnl.Controls.Add(cmdOK);
            pnl.Controls.Add(cmdCancel);
            frm.Controls.Add(grd);
            frm.Controls.Add(pnl);
            frm.AcceptButton = cmdOK;
            frm.CancelButton = cmdCancel;
            grd.DataSource = ds.Tables[0];
            grd.DoubleClick += (s, e) => frm.DialogResult = DialogResult.OK;
            if (frm.ShowDialog() != DialogResult.OK)
                return false;
            foreach (DataGridViewRow g in grd.Rows)
            {
                if (!g.Selected)
                    continue;
                DataRow r = ((DataRowView)g.DataBoundItem).Row;
                oBillSelectColl.Add(new BillSelect { BillType = ClsPub.isStrNull(r["hbilltype"]), BillMainID = ClsPub.isLong(r["hmainid"]), BillSubID = ClsPub.isLong(r["hsubid"]) });
            }
            return oBillSelectColl.Count > 0;
        }
    }
}
