/*
 * A confirmation dialog for a licence reset. The reset button sets Result to Positive and closes
 * with OK, and DataModel gives the typed code, trimmed.
 */
using System.Drawing;
using System.Windows.Forms;
using NetSignRepository.Forms;

namespace NetSignWordAddin.Forms
{
    /// <summary>
    /// Asks for the licence reset code that support gives; DataModel is the code typed.
    /// </summary>
    public class frmLicResetAprove : frmBase
    {
        public enum FinalizeResult
        {
            Positive,
            Negative,
        }

        private readonly TextBox code;

        public FinalizeResult Result { get; private set; }
        public string DataModel { get { return code.Text.Trim(); } }

        public frmLicResetAprove()
        {
            Text = "איפוס רישוי";
            // Stays Negative until the reset button is pressed, so closing another way declines.
            Result = FinalizeResult.Negative;
            AddLine("איפוס הרישוי ימחק את פרטי הרישום מהמחשב. להמשך הקלד את קוד האיפוס שקיבלת מהתמיכה.", Color.Black);
            code = AddField("קוד איפוס", "");
            // As AcceptButton, the reset button also fires on Enter.
            AcceptButton = AddButton("אפס", () => { Result = FinalizeResult.Positive; Finish(DialogResult.OK); });
            CancelButton = AddButton("ביטול", () => Finish(DialogResult.Cancel));
        }
    }
}
