/*
 * A dialog with four answer buttons; the chosen answer is kept in Result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// A message with its question; Result says which answer was chosen (Cancel when closed).
    /// </summary>
    public class frmAlert : frmBase
    {
        public enum FinalizeResult
        {
            OK,
            Positive,
            Negative,
            Cancel,
        }

        public FinalizeResult Result { get; private set; }

        public frmAlert(string title, string text)
        {
            Text = title;
            // Set before any button exists, so closing the window with its close box leaves
            // Cancel.
            Result = FinalizeResult.Cancel;
            AddLine(title, Color.Black, true);
            AddLine(text, Color.Black);
            // Enter answers OK, while Esc goes to the cancel button below.
            AcceptButton = AddButton("אישור", () => Answer(FinalizeResult.OK));
            AddButton("כן", () => Answer(FinalizeResult.Positive));
            AddButton("לא", () => Answer(FinalizeResult.Negative));
            CancelButton = AddButton("ביטול", () => Answer(FinalizeResult.Cancel));
        }

        private void Answer(FinalizeResult result)
        {
            Result = result;
            // Every answer except Cancel ends with DialogResult.OK, so callers must read Result to
            // tell OK, Positive and Negative apart.
            Finish(result == FinalizeResult.Cancel ? DialogResult.Cancel : DialogResult.OK);
        }
    }
}
