using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// The plain right-to-left dialog the NetSign forms share: a title line, rows of fields and a
    /// row of buttons at the bottom.
    /// </summary>
    public class frmBase : Form
    {
        protected readonly TableLayoutPanel Body = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(10) };
        protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, Padding = new Padding(10) };

        public frmBase()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Font = new Font("Tahoma", 10F);
            Controls.Add(Body);
            Controls.Add(Buttons);
        }

        protected Label AddLine(string text, Color color)
        {
            var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(520, 0), ForeColor = color, Margin = new Padding(3, 6, 3, 6) };
            Body.Controls.Add(label);
            Body.SetColumnSpan(label, 2);
            return label;
        }

        protected TextBox AddField(string caption, string value)
        {
            var box = new TextBox { Text = value, Width = 280 };
            Body.Controls.Add(new Label { Text = caption, AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            Body.Controls.Add(box);
            return box;
        }

        protected Button AddButton(string text, Action onClick)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => onClick();
            Buttons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Ends a modal dialog with the given result.
        /// </summary>
        protected void Finish(DialogResult result)
        {
            DialogResult = result;
            Hide();
        }
    }
}
