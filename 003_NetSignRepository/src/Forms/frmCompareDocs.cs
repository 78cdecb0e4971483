/*
 * Offers two document sources as image buttons. The chosen source is recorded in Result before the
 * dialog closes with OK. The cancel button, also bound to Esc, records Cancel and closes with
 * Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// Asks where the document to compare with comes from: a file or Legal.
    /// </summary>
    public class frmCompareDocs : frmBase
    {
        public enum FinalizeResult
        {
            Cancel,
            FromFile,
            FromLegal,
        }

        public FinalizeResult Result { get; private set; }

        public frmCompareDocs()
        {
            Text = "השוואת מסמכים";
            AddLine("בחר את המסמך שתרצה להשוות מולו את המסמך הנוכחי", Color.Black);
            // Result is set before Finish, so it is already in place when ShowDialog returns.
            AddButton("מקובץ", () => { Result = FinalizeResult.FromFile; Finish(DialogResult.OK); }).Image = Properties.Resources.FileOpen48_1;
            AddButton("מליגל", () => { Result = FinalizeResult.FromLegal; Finish(DialogResult.OK); }).Image = Properties.Resources.versions32;
            CancelButton = AddButton("ביטול", () => { Result = FinalizeResult.Cancel; Finish(DialogResult.Cancel); });
        }
    }
}
