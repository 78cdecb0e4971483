/*
 * A suggestion dialog with a caption line, a multiline text box and two buttons. The caller reads
 * Result to learn whether Send was pressed, and DataModel for the trimmed text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// A suggestion box: DataModel is the typed text, Result says whether to send it.
    /// </summary>
    public class frmUserSuggest : frmBase
    {
        public enum FinalizeResult
        {
            OK,
            Cancel,
        }

        public FinalizeResult Result { get; private set; }
        public string DataModel { get { return text.Text.Trim(); } }

        private readonly TextBox text = new TextBox { Multiline = true, Size = new Size(420, 160), ScrollBars = ScrollBars.Vertical };

        public frmUserSuggest()
        {
            Text = "תיבת הצעות";
            // Starts as Cancel, so any way of closing other than the send button reports Cancel.
            Result = FinalizeResult.Cancel;
            AddLine("נשמח לשמוע את הצעתך לשיפור הסרגל", Color.Black);
            Body.Controls.Add(text);
            AddButton("שלח", () => { Result = FinalizeResult.OK; Finish(DialogResult.OK); });
            CancelButton = AddButton("ביטול", () => Finish(DialogResult.Cancel));
        }
    }
}
