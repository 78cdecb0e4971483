using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DataUI.InputData
{
    /// <summary>
    /// A calendar that opens under a date text box; picking a day raises DateSelected and closes it.
    /// </summary>
    public class InputMonthCalendar : MonthCalendar
    {
        private const string DateMask = "dd/MM/yy";
        private readonly TextBox target;

        public InputMonthCalendar(TextBox target)
        {
            this.target = target;
            Font = target.Font;
            MaxSelectionCount = 1;
            Visible = false;
            DateSelected += (s, e) => Hide();
        }

        public void ShowMonthCalendar()
        {
            Form form = target.FindForm();
            if (form == null)
                return;
            if (Parent != form)
                form.Controls.Add(this);
            Location = form.PointToClient(target.PointToScreen(new Point(0, target.Height)));
            DateTime date;
            if (DateTime.TryParse(target.Text, out date))
                SetDate(date);
            BringToFront();
            Show();
            Focus();
        }

        /// <summary>
        /// Keeps only digits and the culture's date separator, no longer than dd/MM/yy.
        /// </summary>
        public void SetDateInputMask(TextBox txt)
        {
            string masked = new string(txt.Text.Where(c => char.IsDigit(c) || CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator.IndexOf(c) >= 0).Take(DateMask.Length).ToArray());
            if (masked != txt.Text)
            {
                txt.Text = masked;
                txt.SelectionStart = masked.Length;
            }
        }
    }
}
