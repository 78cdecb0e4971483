/*
 * Collects a free-text suggestion from the user and sends it through WebConnect.AddSuggestBox,
 * thanking the user only when the send succeeds. StartTask runs the flow in a using block and logs
 * any exception.
 */
using System;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Tools;
using System.Windows;
using System.Windows.Forms;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Shared;


namespace NetSignWordAddin.UI
{
    class SuggestBoxMaker : IDisposable
    {
        public String DocFileName { get; set; }
        public static void StartTask()
        {
            try
            {
                using (SuggestBoxMaker wm = new SuggestBoxMaker())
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
            bool sendRes = false;
            using (frmUserSuggest frm = new frmUserSuggest())
            {
                frm.ShowDialog();
                // Cancel or an empty text ends the task before anything is sent.
                if (frm.Result == frmUserSuggest.FinalizeResult.Cancel)
                    return;
                if (String.IsNullOrEmpty(frm.DataModel))
                    return;
                // The wait screen spans only the repository read and the web call.
                WaitScreenMaker.Show("אנא המתן לסיום שליחת ההצעה");
                string bd = frm.DataModel;
                // The stored client id is sent with the suggestion text.
                string clid = LocalRepository.GetValue(LocalRepository.RepositoryKey.LicClientID);
                // sendRes is kept outside the using block, so the thank-you alert opens after the
                // input form is disposed; a false result ends silently.
                sendRes = WebConnect.AddSuggestBox(clid, bd);
                WaitScreenMaker.Hide();
            }

            if (sendRes)
            {
                using (frmAlert frm = new frmAlert("תודה רבה!", "קיבלנו את הצעתך, נקדיש לה את מירב תשומת הלב."))
                {
                    frm.ShowDialog();
                }
            }
        }
      
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
