/*
 * Runs the help menu: a starter dialog returns a choice, and StartTaskNormal dispatches it to a
 * web page, the license agreement form, the suggestion box, a license reset, or registration after
 * purchase. StartTask wraps the work in a using block and logs any exception. RegAfterPurchase
 * reads the key from the license file and then either calls AppValidator.AssertValid or shows the
 * registration flow. The reset branch also ends by calling RegAfterPurchase, so a completed reset
 * is always followed by a registration attempt.
 */
using System;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Tools;
using System.Windows;
using System.Windows.Forms;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Shared;
using NetSignWordAddin.Forms;


namespace NetSignWordAddin.UI
{
    class HelpMaker : IDisposable
    {
        public String DocFileName { get; set; }
        public static void StartTask()
        {
            try
            {
                using (HelpMaker wm = new HelpMaker())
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
            using (frmHelpStarter frm = new frmHelpStarter())
            {
                frm.ShowDialog();
                // Cancel leaves before the switch; a result not listed in the switch does nothing.
                if (frm.Result == frmHelpStarter.FinalizeResult.Cancel)
                    return;

                switch (frm.Result)
                {
                    // The three web choices and the download choice each pass a fixed address to
                    // FileIO.ShowFolder.
                    case frmHelpStarter.FinalizeResult.ShowLegalWeb:
                        FileIO.ShowFolder( "http://www.office-suite.example");
                        break;
                    case frmHelpStarter.FinalizeResult.ShowNetSignWeb:
                        FileIO.ShowFolder( "http://www.sign-toolbar.example");
                        break;
                    case frmHelpStarter.FinalizeResult.ShowHelpClips:
                        FileIO.ShowFolder( "http://www.sign-toolbar.example/home/tutorial");
                        break;
                    case frmHelpStarter.FinalizeResult.ShowTermAgreement:
                        using (frmEula frmEula = new frmEula())
                        {
                            frmEula.ShowDialog();
                        }
                        break;
                    case frmHelpStarter.FinalizeResult.DownloadUpdate:
                        FileIO.ShowFolder("http://www.downloads.example/setup/NetSign_Setup.exe");
                        break;
                    case frmHelpStarter.FinalizeResult.SuggestIdea:
                        // Runs the suggestion flow through its own StartTask, so failures inside
                        // it are logged there rather than here.
                        SuggestBoxMaker.StartTask();
                        break;
                    case frmHelpStarter.FinalizeResult.RevokeLicRegStatus:
                        using (frmLicResetAprove frm2 = new frmLicResetAprove())
                        {
                            frm2.ShowDialog();
                            // The reset goes ahead only on a positive answer and when the entered
                            // text equals "3361" followed by today's DayOfWeek value plus one. On
                            // a Sunday (value 0) the text must be "33611"; on a Saturday it must
                            // be "33617".
                            if (frm2.Result == frmLicResetAprove.FinalizeResult.Positive && frm2.DataModel == "3361" + ((int)DateTime.Now.DayOfWeek + 1).ToString())
                            {
                                WaitScreenMaker.Show("המתן לסיום איפוס הרישוי");
                                // The wait screen covers only the reset call; RegAfterPurchase
                                // then runs just as if it had been chosen from the menu.
                                AppValidator.UpdateRegIsEmpty();
                                WaitScreenMaker.Hide();
                                RegAfterPurchase();
                            }
                        }
                        break;
                    case frmHelpStarter.FinalizeResult.RegAfterPurchase:
                        RegAfterPurchase();
                        break;
                }
            }
        }

        protected void RegAfterPurchase()
        {
            AppActivator aa = new AppActivator();
            AppValidator av = new AppValidator();
            string key = av.ExtractLicKeyFromLicFile();

            // The missing-file marker is handled apart from other errors: AssertValid(false) is
            // called instead of the register dialog.
            if (key == "ERROR_LIC_FILE_MISSING")
            {
                bool validRes = av.AssertValid( false);
            }
            else
            {
                // An empty key, or any other value starting with "ERROR_", ends the method without
                // a message.
                if (String.IsNullOrEmpty(key))
                    return;
                if (key.Substring(0, 6) == "ERROR_")
                    return;

                ActivatorResult regRes = aa.ShowRegister(key);
                // Only a Negative result is reported; any other ActivatorResult ends silently.
                if (regRes == ActivatorResult.Negative)
                    MessageBox.Show("ארעה שגיאה בעת הרישום. לא ניתן לבצע רישום לסרגל נטסיין כרגע", "NetSign", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
