/*
 * Drives modal windows during a test. A WinForms timer polls the open forms while the blocking
 * action runs, records each modal's title and control texts, and lets a callback respond. The
 * texts are returned in the order seen once the action ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelM.Tests
{
    /// <summary>
    /// 测试辅助：在 act 运行期间，用定时器找到打开的模态窗口（消息框、对话框），
    /// 记下其标题与文字，并交给 answer 处理（默认按“确定”关闭）
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(Action act, Func<Form, bool> answer = null)
        {
            List<string> texts = new List<string>();
            // A forms timer ticks on the UI thread, so it keeps firing inside the modal message
            // loop that act starts.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // The collection is copied because closing a form removes it from
                // Application.OpenForms during the loop.
                foreach (Form f in new List<Form>(ToForms(Application.OpenForms)))
                {
                    if (!f.Modal || !f.Visible) continue;
                    string text = f.Text;
                    foreach (Control c in f.Controls) text += "|" + c.Text;
                    //Mono 的消息框把正文画在窗体上，正文存于私有字段 msgbox_text
                    var fMsg = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    if (fMsg != null) text += "|" + fMsg.GetValue(f);
                    // Consecutive identical texts are stored once, so a dialog still open on later
                    // ticks is not repeated.
                    if (texts.Count == 0 || texts[texts.Count - 1] != text) texts.Add(text);
                    // A callback returning true has handled the form itself; otherwise the form is
                    // closed with OK.
                    if (answer == null || !answer(f))
                    {
                        f.DialogResult = DialogResult.OK;
                        f.Close();
                    }
                }
            };
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            return texts;
        }

        private static IEnumerable<Form> ToForms(FormCollection fc)
        {
            foreach (Form f in fc) yield return f;
        }
    }
}
