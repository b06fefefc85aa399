/*
 * Builds a filter dialog of five rows, each a column choice, a comparison and a value, plus inputs
 * for display-complete and frozen-column count. On load it reads the view's columns into every
 * column list and restores the input last saved for the caller's ModName. OK turns the non-empty
 * rows into a select statement in SqlStr, saves the input and sets Tag to "OK"; Cancel or closing
 * leaves Tag empty and SqlStr unchanged. Saved input lives in a static dictionary, so it outlasts
 * each dialog instance for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;

namespace DBUtility
{
    /// <summary>
    /// 列表、查询的过滤条件对话框：列出视图 ViewName 的列，几行 “列 比较符 值” 以 and 相连；
    /// 确定时生成 SqlStr（select * from 视图 where 1=1 and …，不带 order by），Tag 置为 "OK"
    /// </summary>
    public class frmBillQueryCondition_New : Form
    {
        /// <summary>
        /// Must be set before the form loads, because Load queries this view and BuildSql puts it
        /// after "from".
        /// </summary>
        public string ViewName = "";    //视图名
        /// <summary>
        /// Key into LastCondition: forms that share one ModName, including the empty default, share
        /// one saved set of input.
        /// </summary>
        public string ModName = "";     //调用的窗体名，按它记住上次的条件
        /// <summary>
        /// Set only by OK; Cancel leaves whatever value it held before.
        /// </summary>
        public string SqlStr = "";      //生成的查询语句

        public ComboBox cmbHComplete = new ComboBox();  //显示完整：是/否
        public TextBox txtFrozenCol = new TextBox();    //冻结列数
        /// <summary>
        /// Element i of cmbField, cmbCompare and txtValue together make row i; RowCount is a const,
        /// so it can size these arrays although it is declared below.
        /// </summary>
        public ComboBox[] cmbField = new ComboBox[RowCount];
        public ComboBox[] cmbCompare = new ComboBox[RowCount];
        public TextBox[] txtValue = new TextBox[RowCount];

        private const int RowCount = 5;
        /// <summary>
        /// Index 0, "=", is the default comparison for new and cleared rows.
        /// </summary>
        private static readonly string[] Compares = { "=", "<>", ">", ">=", "<", "<=", "like" };
        //各窗体上次的条件：每行 列、比较符、值，再加 显示完整、冻结列数
        private static readonly Dictionary<string, string[]> LastCondition = new Dictionary<string, string[]>();

        public frmBillQueryCondition_New()
        {
            Text = "过滤条件";
            // Starts empty so the caller can test for "OK" to know the dialog was confirmed rather
            // than cancelled.
            Tag = "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            // With five rows: 80 + 5 * 30 = 230 pixels high; rows sit at y 32 to 152 and the
            // bottom bar at y 190.
            ClientSize = new Size(520, 80 + RowCount * 30);

            Label lblField = new Label { Text = "列", Location = new Point(12, 10), AutoSize = true };
            Label lblCompare = new Label { Text = "比较", Location = new Point(200, 10), AutoSize = true };
            Label lblValue = new Label { Text = "值（各行以“并且”相连）", Location = new Point(290, 10), AutoSize = true };
            Controls.AddRange(new Control[] { lblField, lblCompare, lblValue });
            for (int i = 0; i < RowCount; i++)
            {
                // DropDownList lets the user only pick a listed column, never type a name.
                cmbField[i] = new ComboBox { Name = "cmbField" + i, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 32 + i * 30), Width = 180 };
                cmbCompare[i] = new ComboBox { Name = "cmbCompare" + i, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, 32 + i * 30), Width = 80 };
                cmbCompare[i].Items.AddRange(Compares);
                cmbCompare[i].SelectedIndex = 0;
                txtValue[i] = new TextBox { Name = "txtValue" + i, Location = new Point(290, 32 + i * 30), Width = 218 };
                Controls.AddRange(new Control[] { cmbField[i], cmbCompare[i], txtValue[i] });
            }

            // y = 40 + 5 * 30 = 190, which puts the bottom bar below the last row at y 152.
            int y = 40 + RowCount * 30;
            Label lblHComplete = new Label { Text = "显示完整", Location = new Point(12, y + 4), AutoSize = true };
            cmbHComplete.Name = "cmbHComplete";
            cmbHComplete.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHComplete.Items.AddRange(new object[] { "是", "否" });
            cmbHComplete.SelectedIndex = 0;
            cmbHComplete.Location = new Point(75, y);
            cmbHComplete.Width = 50;
            Label lblFrozenCol = new Label { Text = "冻结列数", Location = new Point(135, y + 4), AutoSize = true };
            txtFrozenCol.Name = "txtFrozenCol";
            txtFrozenCol.Text = "0";
            txtFrozenCol.Location = new Point(198, y);
            txtFrozenCol.Width = 40;
            Button cmdRestore = new Button { Name = "cmdRestore", Text = "恢复", Location = new Point(270, y - 2), Width = 75 };
            Button cmdOK = new Button { Name = "cmdOK", Text = "确定", Location = new Point(352, y - 2), Width = 75 };
            Button cmdCancel = new Button { Name = "cmdCancel", Text = "取消", Location = new Point(434, y - 2), Width = 75 };
            cmdRestore.Click += cmdRestore_Click;
            cmdOK.Click += cmdOK_Click;
            cmdCancel.Click += cmdCancel_Click;
            Controls.AddRange(new Control[] { lblHComplete, cmbHComplete, lblFrozenCol, txtFrozenCol, cmdRestore, cmdOK, cmdCancel });
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            // Columns are loaded at Load, not in the constructor, so ViewName and ModName assigned
            // after construction are the ones used.
            Load += frmBillQueryCondition_New_Load;
        }

        private void frmBillQueryCondition_New_Load(object sender, EventArgs e)
        {
            //列出视图的列
            string sErr = "";
            // "where 1=0" matches no rows, so only the column set is read; on failure the column
            // lists stay empty and no condition can be picked.
            DataSet ds = new ClsCN().RunProcReturn("select * from " + ViewName + " where 1=0", ViewName, ref sErr);
            if (ds == null)
            {
                MessageBox.Show("不能读取视图[" + ViewName + "]：" + sErr, "提示");
                return;
            }
            for (int i = 0; i < RowCount; i++)
            {
                cmbField[i].Items.Clear();
                // The blank first item means "no condition": BuildSql skips any row whose column
                // text is empty.
                cmbField[i].Items.Add("");
                foreach (DataColumn oCol in ds.Tables[0].Columns)
                {
                    cmbField[i].Items.Add(oCol.ColumnName);
                }
            }
            //上次的条件
            string[] sLast;
            // Restored only after the lists are filled, so SelectedItem can match a saved column
            // name; row i uses slots 3i, 3i+1 and 3i+2, slot 15 holds display-complete and slot 16
            // the frozen-column count.
            if (LastCondition.TryGetValue(ModName, out sLast))
            {
                for (int i = 0; i < RowCount; i++)
                {
                    cmbField[i].SelectedItem = sLast[i * 3];
                    cmbCompare[i].SelectedItem = sLast[i * 3 + 1];
                    txtValue[i].Text = sLast[i * 3 + 2];
                }
                cmbHComplete.SelectedItem = sLast[RowCount * 3];
                txtFrozenCol.Text = sLast[RowCount * 3 + 1];
            }
        }

        /// <summary>
        /// 由各行条件生成查询语句：select * from 视图 where 1=1 and 列 比较符 '值' …（like 时值两端加 %）
        /// </summary>
        public string BuildSql()
        {
            string sWhere = "";
            for (int i = 0; i < RowCount; i++)
            {
                string sField = cmbField[i].Text;
                if (sField == "")
                {
                    continue;
                }
                string sCompare = cmbCompare[i].Text;
                // Single quotes are doubled so the value stays one SQL string, e.g. O'Brien
                // becomes 'O''Brien'.
                string sValue = txtValue[i].Text.Replace("'", "''");
                if (sCompare == "like")
                {
                    sValue = "%" + sValue + "%";
                }
                // Example: column HBillNo, comparison like, value A01 adds " and `HBillNo` like
                // '%A01%'".
                sWhere = sWhere + " and `" + sField + "` " + sCompare + " '" + sValue + "'";
            }
            // "where 1=1" lets every condition begin with " and"; with no filled row the statement
            // selects the whole view.
            return "select * from " + ViewName + " where 1=1" + sWhere;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            SqlStr = BuildSql();
            // 5 rows * 3 + 2 = 17 slots, the same layout Load reads back.
            string[] sLast = new string[RowCount * 3 + 2];
            for (int i = 0; i < RowCount; i++)
            {
                sLast[i * 3] = cmbField[i].Text;
                sLast[i * 3 + 1] = cmbCompare[i].Text;
                sLast[i * 3 + 2] = txtValue[i].Text;
            }
            sLast[RowCount * 3] = cmbHComplete.Text;
            sLast[RowCount * 3 + 1] = txtFrozenCol.Text;
            // Input is saved only on OK, and it replaces any earlier entry for this ModName.
            LastCondition[ModName] = sLast;
            Tag = "OK";
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Tag is not touched, so it stays "" and the caller sees a cancel.
            Close();
        }

        //清空条件
        private void cmdRestore_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < RowCount; i++)
            {
                // Index 0 is the blank item once columns are loaded; if loading failed the list is
                // empty and -1 clears the selection instead.
                cmbField[i].SelectedIndex = cmbField[i].Items.Count > 0 ? 0 : -1;
                cmbCompare[i].SelectedIndex = 0;
                txtValue[i].Text = "";
            }
            cmbHComplete.SelectedIndex = 0;
            txtFrozenCol.Text = "0";
        }
    }
}
