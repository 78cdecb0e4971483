/*
 * Runs the two interactive activation flows: sign-up of a new customer, and registration of an
 * existing customer by activation number. Each flow loops on its dialog. The dialog comes back
 * with the last error until the server calls succeed or the user cancels, which makes the dialog
 * return null. On success the license text goes to AppValidator.WriteLicence, and the server's
 * public key and user details go to LocalRepository, where AppValidator later reads them. Both
 * flows share the waitScreen field, which holds a wait form only between a show call and its
 * matching hide call.
 */
using NetSignRepository.Forms;
using NetSignRepository.Model;
using NetSignRepository.NetSignWebServices;
using System;

namespace NetSignRepository
{
    public class AppActivator
    {
        /// <summary>
        /// Set by ShowWaitScreenAsync and cleared by HideWaitScreenAsync, which dereferences it, so
        /// every hide must follow a show.
        /// </summary>
        private frmWait waitScreen;

        /// <summary>
        /// Returns Success only when AddNewCustomer and RegisterApp both succeed in the same pass,
        /// and Cancel when the dialog returns null. The same dialog instance and NewCustomer object
        /// are reused, so the user's entries and the last error come back on a retry.
        /// </summary>
        public ActivatorResult AddNewUser()
        {
            var activatorResult = ActivatorResult.Fail;
            var newCustomer = new NewCustomer();
            var frm = new frmNewCustomer();
            var lastError = "";
            // A Fail result means one of the web calls returned false, so the loop goes back to
            // the dialog with lastError filled in by WebConnect.
            while (activatorResult == ActivatorResult.Fail)
            {
                newCustomer = frm.ShowNewCustomer(newCustomer, lastError);
                if (newCustomer == null)
                {
                    activatorResult = ActivatorResult.Cancel;
                    break;
                }
               ShowWaitScreenAsync();
                // ClientNum is the disk-derived value that AssertLicenceFile later compares with
                // the license's "cnum" attribute, so both sides must come from
                // Helper.HdSerialHash.
                newCustomer.ClientNum =Helper.HdSerialHash();
                // LicClientID is the GUID that DataAccess stores when it first creates the RegDB
                // table.
                newCustomer.ClientID = LocalRepository.GetValue(LocalRepository.RepositoryKey.LicClientID);
                // AddNewCustomer may replace ActivationNumber with the server's result, and
                // RegisterApp then sends that number.
                if (WebConnect.AddNewCustomer(ref newCustomer, out lastError))
                {
                    //success try register;
                    var keysFile = new NetSignKeyFile();
                    if (WebConnect.RegisterApp(ref newCustomer, out lastError, out keysFile))
                    {
                        LocalRepository.SetValue(LocalRepository.RepositoryKey.LicPublicKey, keysFile.PublicKey);
                        LocalRepository.SetValue(LocalRepository.RepositoryKey.UserEmail, newCustomer.Email);
                        LocalRepository.SetValue(LocalRepository.RepositoryKey.UserName, newCustomer.Name);
                        LocalRepository.SetValue(LocalRepository.RepositoryKey.UserPhone, newCustomer.Phone);
                        LocalRepository.SetValue(LocalRepository.RepositoryKey.LawyerID, newCustomer.LawyerID);
                        AppValidator.WriteLicence(keysFile.LicenceFile);
                        activatorResult = ActivatorResult.Success;
                    }
                }
               // Paired with the show earlier in the pass; it clears waitScreen, so the next pass
               // creates a new wait form.
               HideWaitScreenAsync();
            }
            frm.Close();
            frm = null;
            return activatorResult;
        }

        private void ShowWaitScreenAsync()
        {
            this.waitScreen = new frmWait();
            waitScreen.ShowWait();
        }

        private void HideWaitScreenAsync()
        {
            if (waitScreen.InvokeRequired)
            {
                var cb = new frmWait.HideWaitScreenCallback(waitScreen.HideWait);
                waitScreen.Invoke(cb);
            }
            else
            {
                waitScreen.HideWait();
            }
            waitScreen = null;
        }

        /// <summary>
        /// Registers this machine against an existing account. The email is prefilled from the
        /// stored UserEmail, and the activation number comes from the caller. On success only the
        /// public key, the email and the license are stored. An exception from the web call is
        /// logged and counted as Fail, so the dialog shows again.
        /// </summary>
        public ActivatorResult ShowRegister(string activationNumber)
        {
            var activatorResult = ActivatorResult.Fail;
            var appRegister = new AppRegister();
            var frm = new frmAppRegister();
            var lastError = "";

            appRegister.Email = LocalRepository.GetValue(LocalRepository.RepositoryKey.UserEmail);
            appRegister.ActivationNumber = activationNumber;
            while (activatorResult == ActivatorResult.Fail)
            {
                appRegister = frm.ShowRegisterApp(appRegister, lastError);
                if (appRegister == null)
                {
                    activatorResult = ActivatorResult.Cancel;
                    break;
                }

                ShowWaitScreenAsync();
                NewCustomer newCustomer = new NewCustomer
                {
                    Email = appRegister.Email,
                    ActivationNumber = appRegister.ActivationNumber
                };
                var keysFile = new NetSignKeyFile();
                try
                {
                    // Must be the same value that the license's "cnum" attribute is later checked
                    // against.
                    newCustomer.ClientNum =Helper.HdSerialHash() ;
                    if (WebConnect.RegisterApp(ref newCustomer, out lastError, out keysFile))
                    {
                        LocalRepository.SetValue(LocalRepository.RepositoryKey.LicPublicKey, keysFile.PublicKey);
                        LocalRepository.SetValue(LocalRepository.RepositoryKey.UserEmail, newCustomer.Email);
                        AppValidator.WriteLicence(keysFile.LicenceFile);
                        activatorResult = ActivatorResult.Success;
                    }
                }
                catch (Exception ex)
                {
                    Helper.ErrLog(ex);
                    activatorResult = ActivatorResult.Fail;
                }
                finally
                {
                    // The finally block hides the wait form after success, failure and exception
                    // alike, before the loop checks the result.
                    this.HideWaitScreenAsync();
                }              
            }
            return activatorResult;
        }
    }
}
