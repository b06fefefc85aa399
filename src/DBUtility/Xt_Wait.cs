/*
 * Shows a fixed-size tool window holding one label centred in its whole client area; it has no
 * close box and stays above other windows, so only its caller can dismiss it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>
    /// 查询时的等待提示窗：调用者非模态 Show，DoEvents 后执行查询，完成后 Close
    /// </summary>
    public class Xt_Wait : Form
    {
        public Xt_Wait()
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            // ControlBox false removes the close button, and TopMost keeps the message visible
            // above the main window.
            TopMost = true;
            ClientSize = new Size(260, 80);
            Label lblWait = new Label();
            lblWait.Text = "正在查询，请稍候…";
            lblWait.Dock = DockStyle.Fill;
            lblWait.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblWait);
        }
    }
}
