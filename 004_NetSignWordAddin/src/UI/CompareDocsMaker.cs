/*
 * Lets the user pick a second Word document, either from disk or through the legal application's
 * bridge, and passes it with the active document to Public.WordExtender.CompareDocsDiff. The
 * static StartTask creates an instance, runs StartTaskNormal inside a using block and logs any
 * exception so it does not reach Word. StartTaskNormal reads the dialog's Result after ShowDialog
 * returns, picks the source, and stops quietly whenever no path comes back.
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
using Microsoft.Office.Interop.Word;

namespace NetSignWordAddin.UI
{
    class CompareDocsMaker : IDisposable
    {
        public String DocFileName { get; set; }





        public static void StartTask()
        {
            try
            {
                using (CompareDocsMaker wm = new CompareDocsMaker())
                {
                    wm.StartTaskNormal();
                }
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        public void StartTaskNormal()
        {
            using (frmCompareDocs frm = new frmCompareDocs())
            {
                frm.ShowDialog();
                // Cancel ends the task before any file prompt; a result not named in the switch
                // leaves the path empty and ends at the check below.
                if (frm.Result == frmCompareDocs.FinalizeResult.Cancel)
                    return;
                string fileToCompare = "";
                switch (frm.Result)
                {
                    case frmCompareDocs.FinalizeResult.FromFile:
                        fileToCompare = FileIO.SelectFile(new string[] { "doc,docx" });
                        break;
                    case frmCompareDocs.FinalizeResult.FromLegal:
                        fileToCompare = LegalDocOpen();
                        break;
                }

                
                // Both sources report a failure or a cancel as an empty string, so this one check
                // covers all of them.
                if (String.IsNullOrEmpty(fileToCompare))
                    return;

                Public.WordExtender.CompareDocsDiff( Public.WordExtender.WordApp.ActiveDocument, fileToCompare);
                 

            }
        }




        /// <summary>
        /// Asks the bridge for a file and returns its path only if the file exists and ends in
        /// .pdf, .doc or .docx; the extension is compared in lower case, so ".DOCX" also passes.
        /// Every other outcome yields an empty string.
        /// </summary>
        string LegalDocOpen()
        {
            LegalComBridge.Bridge lb = new LegalComBridge.Bridge();
            string fileName = lb.DocOpen(false);
            // ErrorNoLegal is read before Dispose, so the flag is captured before the bridge is
            // released.
            bool error = lb.ErrorNoLegal;
            lb.Dispose();
            lb = null;

            if (error)
            {
                using (Forms.frmLegalAppMissing frm = new Forms.frmLegalAppMissing())
                {
                    frm.ShowDialog();
                }
                return "";
            }

            if (String.IsNullOrEmpty(fileName))
                return "";
            if (fileName.Length == 0)
                return "";
            if (!File.Exists(fileName))
                return "";
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext != ".pdf" && ext != ".doc" && ext != ".docx")
                return "";
            return fileName;
        }


        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
