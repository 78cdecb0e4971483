/*
 * Wraps ClickOnce deployment queries and a user-driven update check for the add-in.
 * UpdateWithCheckForUpdate asks the current deployment whether an update exists. When none does,
 * it reports the installed version. When one does and the user agrees, it hands off to
 * UpdateApplication, which opens the update manifest address through explorer. The two delegate
 * fields let a caller observe progress and completion, and the private handlers forward to them
 * when they are set.
 */
using System;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.Windows.Forms;

namespace NetSignWordAddin.Public
{
  internal class ClickOnceHelper
    {
        /// <summary>
        /// Signature matching deployment progress events, so a caller can attach a handler to
        /// UpdateProgress.
        /// </summary>
        public delegate void UpdateProgressEventHandler(object sender, DeploymentProgressChangedEventArgs e);

        public delegate void UpdateCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

        /// <summary>
        /// Instance fields that stay null until a caller assigns them; the forwarding handlers
        /// check for null before invoking.
        /// </summary>
        public UpdateProgressEventHandler UpdateProgress = null;
        public UpdateCompletedEventHandler UpdateCompleted = null;

        public static bool IsNetworkDeployed()
        {
            return ApplicationDeployment.IsNetworkDeployed;
        }

        /// <summary>
        /// Reads CurrentDeployment, so the result is only meaningful when IsNetworkDeployed returns
        /// true.
        /// </summary>
        public static string GetUpdateLocation()
        {
            return
                 ApplicationDeployment.CurrentDeployment.UpdateLocation.AbsoluteUri;
        }

        public static bool CheckForUpdateApplication()
        {
            return
                ApplicationDeployment.CurrentDeployment.CheckForUpdate();
        }

        /// <summary>
        /// When the add-in was not installed through ClickOnce, a fixed placeholder text is
        /// returned instead of a version, so the version message can still be built.
        /// </summary>
        public static string getCurrentVersion()
        {
            if (IsNetworkDeployed())
                return ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            else
                return "-לא זמין-";
        }

        public static void UpdateWithCheckForUpdate()
        {
            try
            {
                string currentVer = string.Format("גירסה נוכחית {0}", getCurrentVersion());

                // CheckForUpdate is called without first checking IsNetworkDeployed; any exception
                // it raises lands in the catch below and is logged, not shown to the user.
                var hasUpdate = CheckForUpdateApplication();
                if (!hasUpdate)
                {
                    MessageBox.Show(
                        "הגירסה הנוכחית מעודכנת.\n\n" + " אין צורך להוריד גירסה חדשה לתוכנה\n\n" + currentVer, "NetSign",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                var result = MessageBox.Show("נמצא עדכון חדש לתוכנה.\n\n" + " האם לעדכן כעת ?", "NetSign",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                // Cancel stops here; OK, the only other button, goes on to the update.
                if (result == DialogResult.Cancel) return;

                ClickOnceHelper x = new ClickOnceHelper();
                x.UpdateApplication();

            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
            }
        }

        public void UpdateApplication()
        {
            Process.Start("explorer.exe", "http://updates.example/netsign/NetSignWordAddin.vsto");
        }

        private void CurrentDeployment_UpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (UpdateCompleted != null)
                UpdateCompleted(sender, e);

            // The message appears whether or not a completion delegate is attached.
            MessageBox.Show(@"Update completed...");
        }

        private void CurrentDeployment_UpdateProgressChanged(object sender, DeploymentProgressChangedEventArgs e)
        {
            if (UpdateProgress != null)
                UpdateProgress(sender, e);
        }
    }
}
