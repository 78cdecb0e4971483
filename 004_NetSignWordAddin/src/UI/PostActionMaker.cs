/*
 * Shows the finish dialog after a document is produced and carries out the action the user picks
 * for the resulting file. ShowPostActionForm keeps the dialog result on a short-lived instance and
 * runs DocResultAction only if the file exists. PostAction first records the signing in the local
 * repository, then does the same for a signed file with its own congratulation text. The actions
 * are copying the path to the clipboard, copying it and opening a web page, saving a copy, opening
 * the file, or opening its folder.
 */
using NetSignRepository.Shared;
using NetSignWordAddin.Forms;
using System;
using System.IO;
using System.Windows.Forms;

namespace NetSignWordAddin.UI
{
   internal class PostActionMaker : IDisposable
    {
        public string Title { get; set; }

        public string SubTitle { get; set; }

        public frmNetSignFinalize.FinalizeResult Result { get; set; }

        public static void ShowPostActionForm(string title, string subTitle, string fileName)
        {
            using (var maker = new PostActionMaker())
            {
                maker.Title = title;
                maker.SubTitle = subTitle;

                // The dialog is closed and disposed before any action runs, so the action relies
                // only on the stored Result.
                using (var frmAction = new frmNetSignFinalize(maker.Title, maker.SubTitle))
                {
                    frmAction.ShowDialog();
                    maker.Result = frmAction.Result;
                }

                var fiSgn = new FileInfo(fileName);
                // If the file does not exist, no action is taken, even though the user has already
                // chosen one.
                if (!fiSgn.Exists) return;

                maker.DocResultAction(fiSgn);
            }
        }

        private void DocResultAction(FileInfo fiSgn)
        {
            // Any result not matched by a case below does nothing.
            switch (Result)
            {
                case frmNetSignFinalize.FinalizeResult.Copy:
                    Clipboard.SetText(fiSgn.FullName);
                    break;

                case frmNetSignFinalize.FinalizeResult.CopyAndWeb:
                    Clipboard.SetText(fiSgn.FullName);
                    FileIO.ShowFolder(@"http://www.court.gov.il/NGCS.Web.Site/HomePage.aspx");
                    break;

                case frmNetSignFinalize.FinalizeResult.SaveAs:
                    // The dialog suggests the file's own name, starts in the user's Documents
                    // folder and preselects the .sgn filter.
                    var saveFileDialog = new SaveFileDialog();
                    saveFileDialog.FileName = fiSgn.Name;
                    saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveFileDialog.Filter = "Digital signature Net (*.sgn)|*.sgn|All Files (*.*)|*.*";
                    saveFileDialog.FilterIndex = 1;
                    var dr = saveFileDialog.ShowDialog(
                    );
                    if (dr == DialogResult.OK)
                    {
                        // Overwrite is true, so the copy replaces an existing file that the user
                        // picked in the dialog.
                        fiSgn.CopyTo(saveFileDialog.FileName, true);
                    }
                    break;

                case frmNetSignFinalize.FinalizeResult.ShowFilePreview:
                    FileIO.ShowFolder(fiSgn.FullName);
                    break;

                case frmNetSignFinalize.FinalizeResult.ShowFolder:
                    FileIO.ShowFolder(fiSgn.Directory.FullName);
                    break;
            }
        }

        public static void PostAction(FileInfo fiSgn)
        {
            // A null file returns before anything is recorded or shown.
            if (fiSgn == null) return;

            // The signing is recorded before the dialog appears, whatever the user then chooses.
            NetSignRepository.LocalRepository.LogSignAction(fiSgn.FullName);

            var frm = new frmNetSignFinalize("ברכותינו! המסמך נחתם בהצלחה!", "בחר בעזרת הלחצנים, מה תרצה לעשות כעת.");
            frm.ShowDialog();
            var action = frm.Result;
            // Disposed right after Result is read; the switch uses only the copied value.
            frm.Dispose();
            frm = null;

            switch (action)
            {
                case frmNetSignFinalize.FinalizeResult.Copy:
                    Clipboard.SetText(fiSgn.FullName);
                    break;


                case frmNetSignFinalize.FinalizeResult.CopyAndWeb:
                    Clipboard.SetText(fiSgn.FullName);
                    FileIO.ShowFolder(@"http://www.court.gov.il/NGCS.Web.Site/HomePage.aspx");
                    break;

                case frmNetSignFinalize.FinalizeResult.SaveAs:
                    var saveFileDialog = new SaveFileDialog();
                    saveFileDialog.FileName = fiSgn.Name;
                    saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveFileDialog.Filter = "Digital signature Net (*.sgn)|*.sgn|All Files (*.*)|*.*";
                    saveFileDialog.FilterIndex = 1;
                    var dr = saveFileDialog.ShowDialog(
                    );
                    if (dr == DialogResult.OK)
                    {
                        fiSgn.CopyTo(saveFileDialog.FileName, true);
                    }
                    break;

                case frmNetSignFinalize.FinalizeResult.ShowFilePreview:
                    FileIO.ShowFolder(fiSgn.FullName);
                    break;

                case frmNetSignFinalize.FinalizeResult.ShowFolder:
                    FileIO.ShowFolder(fiSgn.Directory.FullName);
                    break;
            }
        }

        #region Clean Up

        public void Dispose()
        {
        }

        #endregion Clean Up
    }
}
