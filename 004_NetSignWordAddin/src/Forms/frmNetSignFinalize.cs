/*
 * The closing dialog for a signed file, built from a title, a subtitle and one button per action;
 * each button stores its FinalizeResult and closes.
 */
using System.Drawing;
using System.Windows.Forms;
using NetSignRepository.Forms;

namespace NetSignWordAddin.Forms
{
    /// <summary>
    /// The finish dialog: what to do with the signed file now (Close when just closed).
    /// </summary>
    public class frmNetSignFinalize : frmBase
    {
        public enum FinalizeResult
        {
            Close,
            Copy,
            CopyAndWeb,
            SaveAs,
            ShowFilePreview,
            ShowFolder,
        }

        /// <summary>
        /// Close is the enum's zero value, so Result reads Close when no button was pressed.
        /// </summary>
        public FinalizeResult Result { get; private set; }

        public frmNetSignFinalize(string title, string subTitle)
        {
            Text = "נט-סיין";
            AddLine(title, Color.Black, true);
            AddLine(subTitle, Color.Black);
            Choice("העתק את נתיב הקובץ", FinalizeResult.Copy);
            Choice("העתק ופתח את נט המשפט", FinalizeResult.CopyAndWeb);
            Choice("שמור בשם", FinalizeResult.SaveAs);
            Choice("הצג את הקובץ", FinalizeResult.ShowFilePreview);
            Choice("פתח את התיקייה", FinalizeResult.ShowFolder);
            // As CancelButton, this button is also what Escape picks, giving Close.
            CancelButton = Choice("סגור", FinalizeResult.Close);
        }

        private Button Choice(string text, FinalizeResult result)
        {
            // Every choice, Close included, finishes with DialogResult.OK, so only Result tells
            // them apart.
            return AddButton(text, () => { Result = result; Finish(DialogResult.OK); });
        }
    }
}
