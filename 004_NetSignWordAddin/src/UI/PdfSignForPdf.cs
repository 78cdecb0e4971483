/*
 * Signs a user-chosen PDF into a new PDF under the folder from FileIO.GetDirectoryForPdfSignDocs,
 * then shows the post-action form for the result. The prompt and the file selection run on the
 * calling thread. PdfWrapper.SignPdfFile runs on a thread-pool task while a wait screen is shown,
 * and the rest of the method resumes after that task finishes.
 */
using System;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Tools;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Shared;
using NetSignWordAddin.Public;
using NetSignRepository.Sign;
using NetSignRepository.PDF;
using System.Threading.Tasks;

namespace NetSignWordAddin.UI
{
    class PdfSignForPdf : IDisposable
    {
        public static void StartTask(string param, bool skipAlertMessage = false)
        {
            try
            {
                using (PdfSignForPdf sign = new PdfSignForPdf())
                {
                    
                    sign.StartTask(skipAlertMessage);
                }
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }


        /// <summary>
        /// Async void, so the using block in the static caller disposes this object and returns at
        /// the first await, and exceptions after that point do not reach its catch; the signing
        /// logs its own.
        /// </summary>
        public async void StartTask(bool skipAlertMessage = false)
        {
            // skipAlertMessage bypasses the prompt; otherwise only a Negative answer stops.
            if (!skipAlertMessage)
            {
                using (NetSignRepository.Forms.frmAlert frm = new NetSignRepository.Forms.frmAlert("חתימה על מסמך PDF בפורמט נט המשפט", "האם ברצונך לאתר כעת את המסמך לחתימה לנט המשפט ?"))
                {
                    frm.ShowDialog();
                    if (frm.Result == NetSignRepository.Forms.frmAlert.FinalizeResult.Negative)
                        return;
                }
            }

            string pdfFileNameSource = FileIO.SelectFile(new string[] { "pdf" }, "בחר קובץ לחתימה לנט המשפט");
            if (String.IsNullOrEmpty(pdfFileNameSource))
                return;

            FileInfo fiPdf = new FileInfo(pdfFileNameSource);
            if (!fiPdf.Exists)
                return;

        
            // The wait screen goes up before the folder lookup and stays until the signing task
            // ends, whatever its result.
            WaitScreenMaker.Show("אנא המתן לסיום החתימה של קובץ PDF...");
            DirectoryInfo TargetDirectory = FileIO.GetDirectoryForPdfSignDocs();
            // The output keeps the source file name inside the target folder and passes through
            // FileIO.AssertUniqueFileName before signing.
            string pdfFileNameFinal = Path.Combine(TargetDirectory.FullName, fiPdf.Name);
            pdfFileNameFinal = FileIO.AssertUniqueFileName(pdfFileNameFinal);
            
            bool signRes = false;
            // signRes is captured by the lambda and set on the worker thread. An exception there
            // is logged and leaves it false, so the code after the await treats it as a failed
            // signing.
            await Task.Run(() => {
                try
                {
                    PdfWrapper pw = new PdfWrapper();
                    signRes = pw.SignPdfFile(pdfFileNameSource, pdfFileNameFinal, false,false);
                }
                catch (Exception ex)
                {
                    Public.Helper.ErrLog(ex);
                }
            });

            // The wait screen is hidden before the success check, so it closes on both outcomes.
            WaitScreenMaker.Hide();
            // As in signing for the court, a failure shows nothing.
            if (!signRes)
                return;
            PostActionMaker.ShowPostActionForm("חתימת המסמך הסתיימה בהצלחה", "בחר מה תרצה לעשות כעת", pdfFileNameFinal);

        }


        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
