/*
 * Shows read-only rich text from the resources in a fixed box, with a single close button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// Shows the licence agreement (Resources.EulaRtf).
    /// </summary>
    public class frmEula : frmBase
    {
        public frmEula()
        {
            Text = "הסכם רישיון";
            var eula = new RichTextBox { ReadOnly = true, Size = new Size(520, 360), Rtf = Properties.Resources.EulaRtf };
            Body.Controls.Add(eula);
            // One button is both accept and cancel, so Enter and Esc both close the dialog with
            // OK.
            CancelButton = AcceptButton = AddButton("סגור", () => Finish(DialogResult.OK));
        }
    }
}
