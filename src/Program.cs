/*
 * Starts the sales program: it sets culture, paths, user and colours from configuration, then runs
 * the main window. An Application.Idle handler watches for a visible modal form and, once none is
 * left, enables every open form again; the bModal flag carries that state from one idle pass to
 * the next.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Pub_Class;

namespace SelM
{
    /// <summary>
    /// Entry point and process-wide start-up settings.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            // Init runs before FrmMain is built, so every form sees the culture and the ClsPub
            // settings.
            Init();
            Application.EnableVisualStyles();
            Application.Idle += ReEnableAfterHiddenDialog;
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// True when the previous idle pass saw a visible modal form; re-enabling happens only on
        /// the change from true to false, not on every idle pass.
        /// </summary>
        private static bool bModal;

        /// <summary>
        /// Mono 的 ShowDialog 把其余窗体设为 Enabled=false，只在对话框关闭（FormClosed）时恢复；
        /// 条件窗体以 Visible=false 隐藏而不关闭，故模态窗体不再显示时由此恢复
        /// </summary>
        private static void ReEnableAfterHiddenDialog(object sender, EventArgs e)
        {
            // Set when any open form is modal and still visible.
            bool b = false;
            foreach (Form f in Application.OpenForms)
                if (f.Modal && f.Visible) b = true;
            if (bModal && !b)
                foreach (Form f in Application.OpenForms)
                    f.Enabled = true;
            bModal = b;
        }

        /// <summary>区域设为 zh-CN，按配置设置程序目录、当前用户与颜色</summary>
        public static void Init()
        {
            CultureInfo ci = new CultureInfo("zh-CN");
            // The current thread is set directly, while DefaultThreadCurrentCulture covers threads
            // created later.
            Thread.CurrentThread.CurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentCulture = ci;
            //CodeBase 为程序原位置（测试运行器影子复制时 Location 在临时目录，其中没有 Report、Pic）
            ClsPub.AppPath = Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath);
            ClsPub.CurUserName = ConfigurationManager.AppSettings["CurUserName"];
            ClsPub.EditColor = Color.FromName(ConfigurationManager.AppSettings["EditColor"]);
            ClsPub.ViewColor = Color.FromName(ConfigurationManager.AppSettings["ViewColor"]);
        }
    }
}
