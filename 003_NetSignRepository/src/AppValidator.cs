/*
 * Decides whether the app may run by checking for a stored user and for a license file under
 * Helper.CommonPath, and opens the AppActivator dialogs when either is missing. The license is
 * checked with Rhino.Licensing's LicenseValidator against the public key kept in LocalRepository,
 * and its "cnum" attribute must equal this machine's Helper.HdSerialHash. A passing check stores
 * an encrypted "ok" status keyed by the computer id, which AssertRegAppIsOk reads back.
 * UpdateRegIsEmpty empties that status and deletes the license and database files.
 */
using Rhino.Licensing;
using System;
using System.IO;
using Common.Logger;
using NetSignRepository.Shared;
using log4net;

namespace NetSignRepository
{
    public class AppValidator
    {
        /// <summary>
        /// Set by AssertLicenceFile from the license's Name even when the later cnum check fails,
        /// so TryRegisterUser can prefill the activation number.
        /// </summary>
        string currentActNum = "";
        const string LIC_FILE = "ns.lic";

        private static readonly ILog logger = LogManager.GetLogger(
             typeof(AppValidator));

        /// <summary>
        /// With no stored UserEmail, it runs the new-customer dialog and then the license check.
        /// With a user but a failing license, it runs the register dialog and then the license
        /// check, unless skipRegisterScreen is set, which returns false with no UI. With both in
        /// place it returns true. Any exception is logged and gives false.
        /// </summary>
        public bool AssertValid(bool skipRegisterScreen = false)
        {
            var licPath = Path.Combine(Helper.CommonPath, LIC_FILE);
            bool result = false;
            try
            {
                //check #1
                //do we have user
                if (!AssertUserExistInDB())
                {
                    result = TryAddNewCustomer();
                    // The license just written by the activator is verified again before the
                    // result is trusted.
                    if (result) result = AssertLicenceFile(licPath);
                    return result;
                }
                //check #2
                //do we have valid license
                bool assertLicenceFile = AssertLicenceFile(licPath);
                if (!assertLicenceFile)
                {
                    if (skipRegisterScreen)
                        return false;

                    result = TryRegisterUser();
                    if (result) result = AssertLicenceFile(licPath);
                    return result;
                }

            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// this function check if the stored registration status is ok
        /// </summary>
        /// <returns></returns>
        public bool AssertRegAppIsOk()
        {
            try
            {
                // The stored text is decrypted with the computer id as the key. Anything other
                // than "ok", or a decryption that throws, is logged and gives false.
                string computerID = SysParams.GetComputerId();
                string strVal = StringCipher.Decrypt(LocalRepository.GetValue(LocalRepository.RepositoryKey.LicRegStatus), computerID);
                if (strVal == "ok")
                    return true;
                else
                    throw new Exception("LicRegStatus is not ok");
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
                return false;
            }
        }
        /// <summary>
        /// Called by AssertLicenceFile after every successful check.
        /// </summary>
        public void UpdateRegIsOk()
        {
            var computerID = SysParams.GetComputerId();
            LocalRepository.SetValue(LocalRepository.RepositoryKey.LicRegStatus, StringCipher.Encrypt("ok", computerID));
        }

        /// <summary>
        /// Empties LicRegStatus first, while nsRep.db still exists, and then deletes the license
        /// file and the database. Delete failures are logged and not thrown.
        /// </summary>
        public static void UpdateRegIsEmpty()
        {
            LocalRepository.SetValue(LocalRepository.RepositoryKey.LicRegStatus, string.Empty);
            try
            {
                //debug
                string computerID = SysParams.GetComputerId();
                Helper.AlertLog("cpuId",computerID);

                // After these deletes, the next DataAccess creates a fresh database with a new
                // LicClientID. AssertUserExistInDB then finds no email, so AssertValid takes the
                // new-customer path.
                File.Delete(Path.Combine(Helper.CommonPath, LIC_FILE));
                File.Delete(Path.Combine(Helper.CommonPath, "nsRep.db"));
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
            }
        }
        private bool TryAddNewCustomer()
        {
            var appActivator = new AppActivator();
            var lastAccess = appActivator.AddNewUser();
            if (lastAccess == ActivatorResult.Success)
                return true;
            else
                return false;
        }
        private bool TryRegisterUser()
        {
            var appActivator = new AppActivator();
            var lastAccess = appActivator.ShowRegister(currentActNum);
            if (lastAccess == ActivatorResult.Success)
                return true;
            else
                return false;
        }

        private bool AssertUserExistInDB()
        {
            // A user counts as existing when UserEmail is non-empty; both activation flows store
            // it on success.
            var entity = LocalRepository.GetValue(LocalRepository.RepositoryKey.UserEmail);
            if (string.IsNullOrEmpty(entity))
                return false;
            return true;
        }

        /// <summary>
        /// read ns.lic file from app-data
        /// </summary>
        /// <returns></returns>
        public string ExtractLicKeyFromLicFile()
        {
            
            // Returns the license's Name on success, otherwise one of the fixed ERROR_ codes.
            // Unlike AssertLicenceFile, it neither checks cnum nor records the status.
            var licPath = Path.Combine(Helper.CommonPath, LIC_FILE);
            if (!File.Exists(licPath))
                return "ERROR_LIC_FILE_MISSING";
            var mPublicKey = LocalRepository.GetValue(LocalRepository.RepositoryKey.LicPublicKey);
            if (string.IsNullOrEmpty(mPublicKey))
                return "ERROR_PUBLIC_KEY_IN_DB_EMPTY";
            try
            {
                var lv = new LicenseValidator(mPublicKey, licPath);
                lv.LicenseInvalidated += lv_LicenseInvalidated;
                lv.DisableFutureChecks();
                lv.AssertValidLicense();
                return lv.Name;

            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                return "ERROR_LicenseValidator";
            }
        }

        /// <summary>
        /// Returns true only when the license validates against the stored public key and its
        /// "cnum" attribute matches HdSerialHash, and only then records the "ok" status. A missing
        /// file, a missing key or a failed validation throws here and is logged as false.
        /// </summary>
        private bool AssertLicenceFile(string licFile)
        {
            try
            {
                var mPublicKey = LocalRepository.GetValue(LocalRepository.RepositoryKey.LicPublicKey);
                var lv = new LicenseValidator(mPublicKey, licFile);
                lv.LicenseInvalidated += lv_LicenseInvalidated;
                lv.DisableFutureChecks();
                lv.AssertValidLicense();
                currentActNum = lv.Name;
                // Ties the license to the disk serial; the exception message carries the local
                // hash into the log.
                if (lv.LicenseAttributes["cnum"] != Helper.HdSerialHash())
                    throw new Exception("cnum invalid: " + Helper.HdSerialHash());
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                return false;
            }
            UpdateRegIsOk();
            return true;
        }

        void lv_LicenseInvalidated(InvalidationType obj)
        {
        }

        /// <summary>
        /// write license file to app-local-data folder
        /// </summary>
        /// <param name="licence"></param>
        public static void WriteLicence(string licence)
        {
            try
            {
                // Replaces any existing license file. Write errors are only logged, so
                // AppActivator still reports Success, and the AssertLicenceFile call that follows
                // in AssertValid is what catches a failed write.
                var path = Path.Combine(Helper.CommonPath, LIC_FILE);
                if (File.Exists(path))
                    File.Delete(path);
                File.WriteAllText(path, licence);
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
            }
        }



    }
}
