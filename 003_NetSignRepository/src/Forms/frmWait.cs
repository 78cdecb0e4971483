/*
 * A topmost wait window with no control box. ShowWait shows it modeless and paints it at once,
 * SetSmallCaption adds a second line under the main caption, and HideWait closes it when the work
 * ends.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// A small window that asks the user to wait while work runs, with an optional second line.
    /// </summary>
    public class frmWait : Form
    {
        public delegate void HideWaitScreenCallback();

        private readonly Label caption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Tahoma", 12F, FontStyle.Bold) };
        private readonly Label smallCaption = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleCenter, Visible = false };

        public frmWait()
        {
            RightToLeft = RightToLeft.Yes;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(380, 120);
            Text = "NetSign";
            Controls.Add(caption);
            Controls.Add(smallCaption);
        }

        public void ShowWait()
        {
            ShowWait("אנא המתן...");
        }

        public void ShowWait(string title)
        {
            caption.Text = title;
            // Show is modeless, so the caller keeps running its work. Refresh paints the window
            // now, since the caller's thread may not return to the message loop until the work is
            // done.
            Show();
            Refresh();
        }

        public void HideWait()
        {
            // Closing a window shown with Show disposes it, so waiting again needs a new frmWait.
            Close();
        }

        public void SetSmallCaption(string text)
        {
            smallCaption.Text = text;
            smallCaption.Visible = true;
            Refresh();
        }

        public void HideSmallCaption(string text)
        {
            smallCaption.Visible = false;
            Refresh();
        }
    }
}
