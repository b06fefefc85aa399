/*
 * Tests three things against the live database: a helper that names the total columns, the SQL the
 * bill query-condition dialog builds on OK versus Cancel, and saving and restoring control values.
 * The constructor runs SelM.Program.Init before each test touches the database. Each test uses a
 * form name with a fresh Guid suffix so that rows from earlier runs do not match.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class DialogTests
    {
        public DialogTests() { SelM.Program.Init(); }

        [Fact]
        public void GetTotalCols_NamesNumericColumnsButNotIds()
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("t");
            dt.Columns.Add("hmainid", typeof(long));
            dt.Columns.Add("hsubid", typeof(int));
            dt.Columns.Add("HMaterID", typeof(long));
            dt.Columns.Add("单据号", typeof(string));
            dt.Columns.Add("数量", typeof(decimal));
            dt.Columns.Add("金额", typeof(double));
            // Only the decimal and double columns are named, joined by a comma in column order.
            // The three id columns are numeric but are left out, and the string column is left out
            // as well.
            Assert.Equal("数量,金额", Gy_BaseFun.GetTotalCols(ds));
        }

        [Fact]
        public void QueryCondition_OkBuildsSqlOverView_CancelKeepsTag()
        {
            // The embedded quote makes both the insert and the dialog's generated SQL double it.
            string sForm = "t'Dlg" + Guid.NewGuid().ToString("N");
            string sErr = "";
            ClsCN oCN = new ClsCN();
            Assert.NotNull(oCN.RunProcReturn("insert into Xt_ControlInfo (HFormName,HControlName) values ('" + sForm.Replace("'", "''") + "','c')", "t", ref sErr));

            //调用者不显示对话框时读取的默认值
            frmBillQueryCondition_New frm = new frmBillQueryCondition_New();
            Assert.Equal("是", frm.cmbHComplete.Text);
            Assert.Equal(0, Pub_Class.ClsPub.isInt(frm.txtFrozenCol.Text));

            frm.Tag = "";
            frm.ViewName = "Xt_ControlInfo";
            frm.ModName = "DialogTests";
            // The callback fills the first condition row and clicks OK from inside the modal loop.
            // Returning true stops Dialogs from force-closing the form itself.
            Dialogs.Answer(() => frm.ShowDialog(), f =>
            {
                frm.cmbField[0].SelectedItem = "HFormName";
                frm.cmbCompare[0].SelectedItem = "=";
                frm.txtValue[0].Text = sForm;
                ((Button)frm.Controls["cmdOK"]).PerformClick();
                return true;
            });
            Assert.Equal("OK", frm.Tag.ToString());
            // The field is backquoted and the value's quote doubled, after a fixed "where 1=1"
            // prefix.
            Assert.Equal("select * from Xt_ControlInfo where 1=1 and `HFormName` = '" + sForm.Replace("'", "''") + "'", frm.SqlStr);
            DataSet ds = oCN.RunProcReturn(frm.SqlStr + " order by HControlName", "t", ref sErr);
            // Running the built SQL finds exactly the one row inserted above.
            Assert.Equal(1, ds.Tables[0].Rows.Count);

            frm = new frmBillQueryCondition_New { Tag = "", ViewName = "Xt_ControlInfo", ModName = "DialogTests" };
            Dialogs.Answer(() => frm.ShowDialog(), f => { ((Button)frm.Controls["cmdCancel"]).PerformClick(); return true; });
            // Cancel leaves Tag as the empty string set before showing.
            Assert.Equal("", frm.Tag.ToString());
        }

        [Fact]
        public void SaveControlInfo_GetControlInfo_RoundTrip()
        {
            string sForm = "tCtl" + Guid.NewGuid().ToString("N");
            GroupBox gb = new GroupBox();
            TextBox txt = new TextBox { Name = "txtHCusID", Text = "C'01\\", Tag = "12" };
            ComboBox cmb = new ComboBox { Name = "cmbYear" };
            cmb.Items.AddRange(new object[] { "2025", "2026" });
            cmb.Text = "2026";
            CheckBox chk = new CheckBox { Name = "chkAll", Checked = true };
            DateTimePicker dtp = new DateTimePicker { Name = "dtpHBDate", Value = new DateTime(2026, 3, 5) };
            // The DateTimePicker sits inside a Panel, so the round trip must reach controls nested
            // in child containers.
            Panel p = new Panel();
            p.Controls.Add(dtp);
            gb.Controls.AddRange(new Control[] { txt, cmb, chk, p });

            Gy_BaseFun.SaveControlInfo(gb, sForm);
            // Every value is changed here, so each assertion below proves the value came back from
            // storage.
            txt.Text = ""; txt.Tag = null; cmb.Text = "2025"; chk.Checked = false; dtp.Value = DateTime.Today;
            Gy_BaseFun.GetControlInfo(gb, sForm);

            Assert.Equal("C'01\\", txt.Text);
            // The text box's Tag is restored along with its text, including the quote and
            // backslash in the text.
            Assert.Equal("12", txt.Tag);
            Assert.Equal("2026", cmb.Text);
            Assert.True(chk.Checked);
            // Only the date part is compared.
            Assert.Equal(new DateTime(2026, 3, 5), dtp.Value.Date);
        }
    }
}
