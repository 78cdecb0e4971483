/*
 * Builds a plea PDF from a Word document and, when the user asks, signs it. StartTask loads the
 * PleaDoc saved for the document, or a fresh one covering all pages, and lets the user edit it in
 * a form. It then builds the PDF through PdfBuilder, with WordExtender.SaveDocAsPdf as the
 * converter, and can sign the result to a ".sgn" copy. Finally it saves the edited model under the
 * document path and shows the finish dialog. The local repository keeps one model for each
 * document path.
 */
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Model;
using NetSignRepository.PDF;
using NetSignRepository.Shared;
using NetSignRepository.Sign;
using System;
using System.IO;
using System.Windows.Forms;

namespace NetSignWordAddin.UI
{
    internal class PleaMaker : IDisposable
    {
        public PleaDoc DataModel { get; set; }

        public string DocFileName { get; set; }

        public static void StartTask(string docFileName)
        {
            try
            {
                using (var maker = new PleaMaker())
                {
                    maker.DocFileName = docFileName;
                    maker.StartTask();
                }
            }
            catch (Exception ex)
            {
                NetSignWordAddin.Public.Helper.ErrLog(ex);
            }
        }

        public void StartTask()
        {
            try
            {
                LoadEntity();

                var result = ShowPleaForm();
                // Any result other than Cancel continues; only Sign adds the signing step, so
                // other results produce an unsigned PDF.
                if (result == frmSignPlea.FinalizeResult.Cancel) return;

                WaitScreenMaker.Show("אנא המתן לסיום הכנת הבקשה...");

                var pdfBuilder = new PdfBuilder();
                pdfBuilder.ConvertDocToPdf = new PdfBuilder.ConvertDocToPdfFuncHandler(Public.WordExtender.SaveDocAsPdf);
                string buildedPdfFileName = pdfBuilder.BuildPlea(DataModel);
                // Cleared after building so the builder does not keep a reference to the Word
                // conversion method.
                pdfBuilder.ConvertDocToPdf = null;

                // The signed file is the built path plus ".sgn": for example, "x.pdf" becomes
                // "x.pdf.sgn".
                var signedPdfFileName = buildedPdfFileName + ".sgn";
                if (result == frmSignPlea.FinalizeResult.Sign)
                {
                    WaitScreenMaker.Hide();

                    var signer = new SignerNetCourt();
                    var successed = signer.Sign(buildedPdfFileName, signedPdfFileName);
                    // A failed signature returns before SaveEntity, so edits made in the form are
                    // not stored.
                    if (!successed) return;

                    buildedPdfFileName = signedPdfFileName;
                }

                // Must run before DataModel is cleared, because SaveEntity skips a null model.
                SaveEntity();
                DataModel = null;

                WaitScreenMaker.Hide();

                PostActionMaker.ShowPostActionForm("הכנת הבקשה הסתיימה בהצלחה", "בחר מה תרצה לעשות כעת", buildedPdfFileName);
            }
            catch (Exception ex)
            {
                // The wait screen is closed on any failure before the exception reaches the static
                // StartTask, which logs it.
                WaitScreenMaker.Hide();
               throw ex;
            }
        }

        private frmSignPlea.FinalizeResult ShowPleaForm()
        {
            using (var frmSignPlea = new frmSignPlea(DataModel))
            {
                frmSignPlea.ShowDialog();
                // The form's model replaces the current one even when the result is Cancel.
                DataModel = frmSignPlea.DataModel;
                return frmSignPlea.Result;
            }
        }

        private void LoadEntity()
        {
            // Keyed by document path, so a renamed or moved document starts with a fresh model.
            var entity = LocalRepository.GetEntity<PleaDoc>(DocFileName);
            if (entity != null)
                DataModel = entity;
            else
            {
                DataModel = new PleaDoc();
                DataModel.Plea.FullName = DocFileName;
                DataModel.Plea.Name = Path.GetFileNameWithoutExtension(DocFileName);
                DataModel.Plea.AllPages = true;
            }
        }

        private void SaveEntity()
        {
            if (string.IsNullOrEmpty(DocFileName)) return;
            if (DataModel == null) return;

            LocalRepository.SaveEntity<PleaDoc>(DataModel, DocFileName);
        }

        #region Clean Up

        /// <summary>
        /// Dispose only drops the model reference.
        /// </summary>
        public void Dispose()
        {
            DataModel = null;
        }

        #endregion Clean Up
    }
}
