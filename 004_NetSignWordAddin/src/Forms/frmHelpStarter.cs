/*
 * A help menu dialog with its buttons stacked top to bottom. Each button stores its FinalizeResult
 * in Result and closes the dialog, so the caller acts on Result.
 */
using System.Drawing;
using System.Windows.Forms;
using NetSignRepository.Forms;

namespace NetSignWordAddin.Forms
{
    /// <summary>
    /// The help menu: one choice per help action, or Cancel.
    /// </summary>
    public class frmHelpStarter : frmBase
    {
        public enum FinalizeResult
        {
            Cancel,
            ShowLegalWeb,
            ShowNetSignWeb,
            ShowHelpClips,
            ShowTermAgreement,
            DownloadUpdate,
            SuggestIdea,
            RevokeLicRegStatus,
            RegAfterPurchase,
        }

        /// <summary>
        /// Never set before a button is pressed, so it keeps Cancel, the enum's zero value, if the
        /// dialog closes another way.
        /// </summary>
        public FinalizeResult Result { get; private set; }

        public frmHelpStarter()
        {
            Text = "עזרה";
            Buttons.FlowDirection = FlowDirection.TopDown;
            AddLine("במה נוכל לעזור?", Color.Black, true);
            Choice("אתר ליגל", FinalizeResult.ShowLegalWeb);
            Choice("אתר נטסיין", FinalizeResult.ShowNetSignWeb);
            Choice("סרטוני הדרכה", FinalizeResult.ShowHelpClips);
            Choice("הסכם רישיון", FinalizeResult.ShowTermAgreement);
            Choice("הורדת גרסה מעודכנת", FinalizeResult.DownloadUpdate);
            Choice("תיבת הצעות", FinalizeResult.SuggestIdea);
            Choice("איפוס רישוי", FinalizeResult.RevokeLicRegStatus);
            Choice("רישום לאחר רכישה", FinalizeResult.RegAfterPurchase);
            CancelButton = Choice("ביטול", FinalizeResult.Cancel);
        }

        private Button Choice(string text, FinalizeResult result)
        {
            // Only the Cancel choice closes with DialogResult.Cancel and every other choice closes
            // with OK, so callers that check only DialogResult can't tell the actions apart.
            return AddButton(text, () => { Result = result; Finish(result == FinalizeResult.Cancel ? DialogResult.Cancel : DialogResult.OK); });
        }
    }
}
