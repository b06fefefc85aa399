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
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Init();
            Application.EnableVisualStyles();
            Application.Run(new FrmMain());
        }

        /// <summary>区域设为 zh-CN，按配置设置程序目录、当前用户与颜色</summary>
        public static void Init()
        {
            CultureInfo ci = new CultureInfo("zh-CN");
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
