/*
 * Print template chooser for one bill type. It lists the .grf files in AppPath/Report/sBillName,
 * sorted by name. On OK it returns the relative path in sOpenTmp and sets OKTag to OK; Cancel sets
 * OKTag to Cancel and closes. It can also copy the selected template under a new name in the same
 * folder, or delete it after a yes/no prompt, and it reloads the list after each change. Callers
 * set sBillName and sBillModel before showing the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// 打印模板选择与管理：列出 程序目录/Report/单据类型/ 下的 .grf 模板，
    /// 选中后 sOpenTmp 为相对程序目录的模板路径（如 "Report/1415/销售计划.grf"），OKTag 为 OK；
    /// 也可复制（另存为新名）或删除模板
    /// </summary>
    public class Gy_OpenTmp : Form
    {
        public string sBillName = "";       //单据类型（ModName）
        public string sBillModel = "";      //单据名称（ModCaption）
        public string sOpenTmp = "";        //选中的模板
        /// <summary>
        /// Starts as Cancel, so closing the window from the title bar also reports Cancel.
        /// </summary>
        public ClsPub.Enum_OKTag OKTag = ClsPub.Enum_OKTag.Cancel;

        private ListBox lstTmp = new ListBox { Name = "lstTmp", Location = new Point(12, 12), Size = new Size(260, 184) };
        private TextBox txtNewName = new TextBox { Name = "txtNewName", Location = new Point(12, 206), Size = new Size(176, 21) };
        private Button cmdCopy = new Button { Name = "cmdCopy", Text = "复制为", Location = new Point(196, 204), Size = new Size(76, 24) };
        private Button cmdDel = new Button { Name = "cmdDel", Text = "删除", Location = new Point(12, 240), Size = new Size(76, 24) };
        private Button cmdOK = new Button { Name = "cmdOK", Text = "确定", Location = new Point(114, 240), Size = new Size(76, 24) };
        private Button cmdCancel = new Button { Name = "cmdCancel", Text = "取消", Location = new Point(196, 240), Size = new Size(76, 24) };

        public Gy_OpenTmp()
        {
            this.ClientSize = new Size(284, 276);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { lstTmp, txtNewName, cmdCopy, cmdDel, cmdOK, cmdCancel });
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
            // Load runs after the caller has set sBillName and sBillModel, so the title and the
            // list are built here rather than in the constructor.
            this.Load += (s, e) => { this.Text = "打印模板 - " + sBillModel; Sub_LoadTmp(); };
            // Double-clicking a template does the same as OK.
            lstTmp.DoubleClick += cmdOK_Click;
            cmdOK.Click += cmdOK_Click;
            cmdCancel.Click += (s, e) => { OKTag = ClsPub.Enum_OKTag.Cancel; Close(); };
            cmdCopy.Click += cmdCopy_Click;
            cmdDel.Click += cmdDel_Click;
        }

        //模板目录
        private string TmpDir
        {
            // For example, sBillName "ABC" gives AppPath\Report\ABC.
            get { return Path.Combine(Path.Combine(ClsPub.AppPath, "Report"), sBillName); }
        }

        private string TmpFile(string sName)
        {
            return Path.Combine(TmpDir, sName + ".grf");
        }

        //列出模板
        private void Sub_LoadTmp()
        {
            lstTmp.Items.Clear();
            // A missing folder gives an empty list instead of an error.
            if (Directory.Exists(TmpDir))
            {
                string[] sFiles = Directory.GetFiles(TmpDir, "*.grf");
                // GetFiles does not promise any order, so the list is sorted to keep it
                // alphabetical.
                Array.Sort(sFiles);
                foreach (string s in sFiles)
                    lstTmp.Items.Add(Path.GetFileNameWithoutExtension(s));
            }
            if (lstTmp.Items.Count > 0)
                lstTmp.SelectedIndex = 0;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (lstTmp.SelectedItem == null)
            {
                MessageBox.Show("请选择打印模板！", "提示");
                return;
            }
            // Built with forward slashes and relative to the program folder rather than from
            // TmpDir. For example, the caller gets "Report/ABC/Sales.grf".
            sOpenTmp = "Report/" + sBillName + "/" + lstTmp.SelectedItem + ".grf";
            OKTag = ClsPub.Enum_OKTag.OK;
            Close();
        }

        //复制选中模板为新名称
        private void cmdCopy_Click(object sender, EventArgs e)
        {
            string sName = txtNewName.Text.Trim();
            // Names containing invalid file-name characters are refused, so TmpFile always yields
            // a file inside TmpDir.
            if (lstTmp.SelectedItem == null || sName == "" || sName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("请选择模板并输入新模板名称！", "提示");
                return;
            }
            // Checked first because File.Copy without overwrite throws when the target already
            // exists.
            if (File.Exists(TmpFile(sName)))
            {
                MessageBox.Show("模板 " + sName + " 已存在！", "提示");
                return;
            }
            File.Copy(TmpFile(lstTmp.SelectedItem.ToString()), TmpFile(sName));
            Sub_LoadTmp();
            // Sub_LoadTmp selects the first item, so the new copy is selected again here.
            lstTmp.SelectedItem = sName;
        }

        //删除选中模板
        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (lstTmp.SelectedItem == null)
                return;
            if (MessageBox.Show("确定删除模板 " + lstTmp.SelectedItem + "？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The list is reloaded afterwards, so the selection moves to the first remaining
            // template, or to none.
            File.Delete(TmpFile(lstTmp.SelectedItem.ToString()));
            Sub_LoadTmp();
        }
    }
}
