/*
 * Asks the user to pick a PDF, signs it with SignerNetCourt into a separate .sgn file in the
 * folder from FileIO.GetDirectoryForNetCourtSignDocs, then opens the post-action form for that
 * file. The static StartTask runs the work in a using block and logs any exception.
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
using NetSignWordAddin.Forms;

namespace NetSignWordAddin.UI
{
    class PdfSignForNet : IDisposable
    {
        public static void StartTask(string param, bool skipAlertMessage = false)
        {
            try
            {
                using (PdfSignForNet sign = new PdfSignForNet())
                {
                    
                    sign.StartTask(skipAlertMessage);
                }
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        public void StartTask(bool skipAlertMessage = false)
        {
            // With skipAlertMessage true the prompt is skipped; otherwise only a Negative answer
            // stops, and any other result continues.
            if (!skipAlertMessage)
            {
                using (frmAlert frm = new frmAlert("חתימה על מסמך PDF בפורמט נט המשפט", "האם ברצונך לאתר כעת את המסמך לחתימה לנט המשפט ?"))
                {
                    frm.ShowDialog();
                    if (frm.Result == frmAlert.FinalizeResult.Negative)
                        return;
                }
            }

            DirectoryInfo TargetDirectory = FileIO.GetDirectoryForNetCourtSignDocs();
            string selectedFile = FileIO.SelectFile(new string[] { "pdf" }, "בחר קובץ לחתימה אלקטרונית");
            if (String.IsNullOrEmpty(selectedFile))
                return;
            FileInfo fi = new FileInfo(selectedFile);
            if (!fi.Exists)
            {
                return;
            }


            // The signature file keeps the full source name and adds .sgn, so "claim.pdf" becomes
            // "claim.pdf.sgn" in the target folder.
            string signFileName = Path.Combine(TargetDirectory.FullName, fi.Name + ".sgn");
            bool res = false;

            
            SignerNetCourt sw = new SignerNetCourt();
            res = sw.Sign(fi.FullName, signFileName);
            // A failed signing returns without a message; the post-action form opens only after
            // Sign returns true.
            if (!res)
                return;
            PostActionMaker.ShowPostActionForm("חתימת המסמך הסתיימה בהצלחה", "בחר מה תרצה לעשות כעת", signFileName);
        }


        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
