// Stand-in for the MetroFramework UI library (not served here): plain WinForms controls with the
// members the LegalNetLib designers and dialogs use.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Blue }
    public enum MetroThemeStyle { Light }
    public enum MetroTextBoxSize { Medium, Tall }
    public enum MetroButtonSize { Medium, Tall }
    public enum MetroLabelSize { Medium, Tall }
    public enum MetroTabControlSize { Medium, Tall }

    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string title)
        {
            return MessageBox.Show(owner, text, title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }
    }
}

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
    }
}

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        public MetroButtonSize FontSize { get; set; }
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }

        /// <summary>
        /// Raises Click before the button's DialogResult reaches the form: under Mono the form
        /// starts closing as soon as it gets a result, and the dialogs' Click handlers decide
        /// whether it may close.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            DialogResult result = DialogResult;
            DialogResult = DialogResult.None;
            base.OnClick(e);
            DialogResult = result;
            Form form = FindForm();
            if (form != null && result != DialogResult.None)
                form.DialogResult = result;
        }
    }

    public class MetroLabel : Label
    {
        public MetroLabelSize FontSize { get; set; }
    }

    public class MetroTabControl : TabControl
    {
        public MetroTabControlSize FontSize { get; set; }
        public bool UseSelectable { get; set; }
    }

    /// <summary>
    /// A text box that shows its water mark while it is empty and has no focus.
    /// </summary>
    public class MetroTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        public MetroButton CustomButton { get; } = new MetroButton();
        public MetroTextBoxSize FontSize { get; set; }
        public bool UseSelectable { get; set; }
        public string PromptText { get; set; }
        public string WaterMark { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && !Focused && TextLength == 0 && !string.IsNullOrEmpty(WaterMark))
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, WaterMark, WaterMarkFont ?? Font, ClientRectangle, WaterMarkColor, BackColor,
                        RightToLeft == RightToLeft.Yes ? TextFormatFlags.Right | TextFormatFlags.RightToLeft : TextFormatFlags.Left);
            }
        }
    }
}
