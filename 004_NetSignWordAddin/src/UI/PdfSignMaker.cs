/*
 * Turns a Word document into a signed PDF in the signed-documents folder. The static StartTask
 * sets DocFileName and runs the instance flow. That flow asks for confirmation unless told to skip
 * it, shows a wait screen, and runs conversion and signing on a worker task. It then hides the
 * wait screen and, only when signing succeeded, shows the finish dialog with the output path.
 * Conversion writes to a fixed temporary file, and the signer reads from it.
 */
using NetSignRepository.PDF;
using NetSignWordAddin.Public;
using System;
using System.IO;
using System.Windows.Forms;

namespace NetSignWordAddin.UI
{
    internal class PdfSignMaker : IDisposable
    {
        public string DocFileName { get; set; }

        public static void StartTask(string docFileName, bool skipAlertMessage = false)
        {
            try
            {
                // The instance StartTask is async void, so it returns to this block at its first
                // await; errors in the background part are handled by the lambda's own catch.
                using (var maker = new PdfSignMaker())
                {
                    maker.DocFileName = docFileName;
                    maker.StartTask(skipAlertMessage);
                }
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
            }
        }

        /// <summary>
        /// Converts the document to PDF and signs it into the signed-documents folder. An optional
        /// confirmation dialog comes first, and the finish dialog comes last, after a signing that
        /// worked.
        /// </summary>
        public async void StartTask(bool skipAlertMessage = false)
        {
            if (!skipAlertMessage)
                using (var frm = new NetSignRepository.Forms.frmAlert("חתימה על המסמך בפורמט PDF", "חתימה זו אינה מתאימה להגשות לנט המשפט. חתימה זו הינה חתימה מאושרת ומוכרת כחתימה דיגיטלית. החתימה מותאמת להחלפה של מסמכי PDF. פעולה זו תוודא שלא בוצעו שינויים במסמך לאחר הוספת החתימה למסמך. האם להמשיך?"))
                {
                    frm.ShowDialog();
                    if (frm.Result == NetSignRepository.Forms.frmAlert.FinalizeResult.Cancel) return;
                }

            WaitScreenMaker.Show("אנא המתן לסיום ההמרה לקובץ PDF...");

            string pdfFileNameTemp = string.Empty;
            string pdfFileNameFinal = string.Empty;
            bool signed = false;

            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // Uses a fixed name in the temp work folder, so each run overwrites the
                    // previous temporary PDF.
                    pdfFileNameTemp = Path.Combine(NetSignRepository.Shared.FileIO.GetDirectoryForTempWork().FullName, "1.pdf");

                    pdfFileNameFinal = Path.Combine(NetSignRepository.Shared.FileIO.GetDirectoryForPdfSignDocs().FullName, Path.GetFileNameWithoutExtension(DocFileName) + ".pdf");
                    // The final name keeps the document's base name and is passed through
                    // AssertUniqueFileName before use.
                    pdfFileNameFinal = NetSignRepository.Shared.FileIO.AssertUniqueFileName(pdfFileNameFinal);

                    // SaveDocAsPdf logs its own errors and returns false, which returns from the
                    // lambda with signed still false.
                    var successed = WordExtender.SaveDocAsPdf(DocFileName, pdfFileNameTemp);
                    if (!successed) return;

                    var pdfWrapper = new PdfWrapper();
                    var successed2 = pdfWrapper.SignPdfFile(pdfFileNameTemp, pdfFileNameFinal, true, false);
                    if (!successed2) return;
                    signed = true;
                }
                catch (Exception ex)
                {
                    Helper.ErrLog(ex);
                }
            });
           

            // When StartTask was started on the UI thread, execution resumes there after the
            // await, so the forms below run on that thread.
            WaitScreenMaker.Hide();
            // As in signing for the court, a failure shows nothing.
            if (!signed) return;

            PostActionMaker.ShowPostActionForm("חתימת המסמך הסתיימה בהצלחה", "בחר מה תרצה לעשות כעת", pdfFileNameFinal);

        }

        #region Clean Up

        /// <summary>
        /// Holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion Clean Up
    }
}
