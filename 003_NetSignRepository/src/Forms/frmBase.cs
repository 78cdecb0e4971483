/*
 * A fixed-size, mirrored base dialog. Subclasses call AddLine and AddField to stack rows in Body,
 * and AddButton to add buttons in the row below. The form sizes itself to that content when it
 * loads, and Finish ends it with a chosen result.
 */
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
        protected readonly FlowLayoutPanel Body = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Padding = new Padding(10, 10, 10, 0) };
        protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { WrapContents = false, AutoSize = true, Padding = new Padding(10) };
        /// <summary>
        /// The outer column that holds Body above Buttons; its preferred size becomes the client
        /// size.
        /// </summary>
        private readonly FlowLayoutPanel page = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };

        public frmBase()
        {
            RightToLeft = RightToLeft.Yes;
            // RightToLeftLayout mirrors the whole form, so rows and the button row run from the
            // right.
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Font = new Font("Tahoma", 10F);
            page.Controls.Add(Body);
            page.Controls.Add(Buttons);
            Controls.Add(page);
        }

        /// <summary>
        /// A line of text, wrapped at 520 pixels.
        /// </summary>
        protected Label AddLine(string text, Color color, bool bold = false)
        {
            // The 0 height in MaximumSize means no height limit, so the label grows downward as it
            // wraps.
            var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(520, 0), ForeColor = color, Margin = new Padding(3, 6, 3, 6) };
            if (bold)
                label.Font = new Font(Font, FontStyle.Bold);
            Body.Controls.Add(label);
            return label;
        }

        protected TextBox AddField(string caption, string value)
        {
            var box = new TextBox { Text = value, Width = 300 };
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            // Captions have a fixed width of 200, so the boxes of all fields line up in one
            // column.
            row.Controls.Add(new Label { Text = caption, Width = 200, Margin = new Padding(3, 6, 3, 3) });
            row.Controls.Add(box);
            Body.Controls.Add(row);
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
        /// Sizes the dialog to its fields and buttons.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Measured with no size limit, and before base.OnLoad raises Load, so Load handlers
            // already see the final size.
            ClientSize = page.GetPreferredSize(Size.Empty);
            base.OnLoad(e);
        }

        /// <summary>
        /// Ends a modal dialog with the given result.
        /// </summary>
        protected void Finish(DialogResult result)
        {
            DialogResult = result;
            // Setting DialogResult ends a ShowDialog loop, and Hide also hides a form that was
            // shown without it.
            Hide();
        }
    }
}
