/*
 * Holds process-wide add-in state in static fields, together with the startup routine that fills
 * it. InitAddinEnv first runs set-up guarded by DbCheckOK: the log path, the local database tables
 * and the Word version record. It then runs the licence check guarded by IsEnabled, so repeat
 * calls skip any step that already succeeded. ErrLog and AlertLog write to the shared logger under
 * CommonPath and swallow any failure of the logging itself.
 */
using Microsoft.Office.Tools.Ribbon;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Sign;
using System;
using System.IO;
using System.Windows.Forms;

namespace NetSignWordAddin.Public
{
    public static class Helper
    {
        public static bool IsEnabled = false;
        public static bool DbCheckOK = false;

        public static DirectoryInfo AppDirectory;
        public static DirectoryInfo AppDirectoryArchive;
        /// <summary>
        /// Empty until InitAddinEnv sets it; log calls made before that pass the empty path to the
        /// logger.
        /// </summary>
        public static string CommonPath = "";

        public static void ErrLog(Exception ex)
        {
            try
            {
                Common.Logger.ErrorLogger.Log(ex, CommonPath);
            }
            catch (Exception)
            {
            }
        }

        public static void AlertLog(string title, string description)
        {
            try
            {
                Common.Logger.ErrorLogger.Log(title, description, "", CommonPath);
            }
            catch (Exception)
            {
            }
        }

        public static void InitAddinEnv()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // DbCheckOK becomes true only after every step in this block succeeds, so a
                // failure here repeats the whole block on the next call.
                if (!DbCheckOK)
                {
                    CommonPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign");
                    NetSignRepository.LocalRepository.AssertDBTables();

                    // Stores WordExtender.WordVersion, so that field must be set before this runs.
                    NetSignRepository.LocalRepository.SetValue(LocalRepository.RepositoryKey.WordVersion, WordExtender.WordVersion);

                    DbCheckOK = true;
                }

                if (!IsEnabled) CheckLicenceFirstRun();

                Cursor.Current = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Arrow;

                // Any failure leaves the add-in disabled, and the exception is passed on to the
                // caller.
                IsEnabled = false;
                throw ex;
            }
        }

        private static void CheckLicenceFirstRun()
        {
            var av = new AppValidator();

            // A passing registration check enables the add-in directly; otherwise
            // AssertValid(false) decides.
            var regAppOK = av.AssertRegAppIsOk();
            if (regAppOK)
            {
                av = null;
                IsEnabled = true;
            }
            else
            {
                IsEnabled = av.AssertValid(false);
                av = null;
            }
        }

        public static bool AssertLicence()
        {
            return true;
        }
    }
}
