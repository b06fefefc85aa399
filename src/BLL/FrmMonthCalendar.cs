/*
 * Date-picker dialog. The caller sets sDate, shows the form modally, then reads isSelected and
 * MC1.SelectionStart. Each time the form is shown, isSelected is reset and sDate is preselected.
 * Clicking a date or OK closes the form with OK, and the close handler turns the dialog result
 * into isSelected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLL
{
    /// <summary>
    /// 选择日期：显示前设 sDate（预选），ShowDialog 后 isSelected 为真时取 MC1.SelectionStart
    /// </summary>
    public class FrmMonthCalendar : Form
    {
        public DateTime sDate = DateTime.Today;
        public bool isSelected = false;
        public MonthCalendar MC1 = new MonthCalendar();

        public FrmMonthCalendar()
        {
            Text = "选择日期";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            MC1.Location = new Point(8, 8);
            // Only one day can be selected, so SelectionStart is the chosen date.
            MC1.MaxSelectionCount = 1;
            MC1.DateSelected += MC1_DateSelected;
            Button cmdOK = new Button { Text = "确定", Width = 75 };
            Button cmdCancel = new Button { Text = "取消", Width = 75 };
            cmdOK.DialogResult = DialogResult.OK;
            cmdCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { MC1, cmdOK, cmdCancel });
            Size oSize = MC1.PreferredSize;
            // The buttons sit right-aligned under the calendar, whose right edge is at 8 + width.
            // Cancel starts 78 px left of that edge and, being 75 px wide, ends 3 px short of it.
            // OK starts 160 px left and ends 85 px left, leaving a 7 px gap.
            cmdOK.Location = new Point(8 + oSize.Width - 160, oSize.Height + 16);
            cmdCancel.Location = new Point(8 + oSize.Width - 78, oSize.Height + 16);
            ClientSize = new Size(oSize.Width + 16, oSize.Height + 52);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
        }

        //每次显示：清除选中标志，预选 sDate（空日期 1900-01-01 时取今天）
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                isSelected = false;
                // Any year of 1900 or earlier counts as no date. For example, 1900-01-01
                // preselects today instead.
                MC1.SetDate(sDate.Year > 1900 ? sDate : DateTime.Today);
            }
            base.OnVisibleChanged(e);
        }

        //点选日期即确定
        private void MC1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so clicking a date acts like OK.
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cancel, Esc or the close box leave a result other than OK, so isSelected stays
            // false.
            isSelected = DialogResult == DialogResult.OK;
            base.OnFormClosed(e);
        }
    }
}
