/*
 * Handles case-event records in tblCaseAct and the files attached to them. The static lookups each
 * open and dispose their own DataAccess. ImportFileAsEventDoc instead uses the instance field db,
 * which is opened only when the constructor receives true and is closed by Dispose. The import
 * saves an ActDocument, builds its attachment name from the new ID, and moves the source file
 * there. GetFixedPathForLocalComputer maps a stored document path onto the shared folder seen from
 * this machine.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using LegalNetLib.Data;
using LegalNetLib.Shared;
using LegalNetLib.Models;
using LegalNetLib.Helpers;

namespace LegalNetLib.Core
{
    /// <summary>
    /// Handle business logic on events
    /// </summary>
    public class Events : IDisposable
    {
        #region "Members"

        /// <summary>
        /// Null unless the constructor got true. Dispose closes it and sets it back to null, so a
        /// second Dispose does nothing.
        /// </summary>
        DataAccess db;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Leaves db null. Only the static methods, which open their own connections, fit this
        /// instance.
        /// </summary>
        public Events()
        {
        }

        public Events(bool OpenInstanceWithDB)
        {
            if (OpenInstanceWithDB)
            {
                this.db = new DataAccess();
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Returns CaseID as a string through nzStr. Because actID is an int, only digits and an
        /// optional minus sign reach the SQL text.
        /// </summary>
        public static string GetCaseIDbyActID(int actID)
        {
            using (DataAccess db = new DataAccess())
            {
                return Helper.nzStr(db.ExecuteScalar(string.Format("SELECT CaseID FROM tblCaseAct WHERE ActID={0}", actID), 0));
            }
        }

        /// <summary>
        /// Same lookup as GetCaseIDbyActID, but reads the DocPath column of the act row.
        /// </summary>
        public static string GetFileAttachedbyActID(int actID)
        {
            using (DataAccess db = new DataAccess())
            {
                return Helper.nzStr(db.ExecuteScalar(string.Format("SELECT DocPath FROM tblCaseAct WHERE ActID={0}", actID), 0));
            }
        }

        /// <summary>
        /// Removes up to three leading "digits_" prefixes, then trims. Example: "C:\d\12_345_Letter
        /// .pdf" becomes "12_345_Letter ", then "345_Letter ", then "Letter ". The third pass finds
        /// no match, and Trim gives "Letter".
        /// </summary>
        public static string GetFileNameWithoutExtAndActID(string filePath)
        {
            string strFileName = Path.GetFileNameWithoutExtension(filePath);
            // The pattern is anchored by ^, so each Replace strips only one prefix. That is why
            // the call is repeated.
            strFileName = Regex.Replace(strFileName, "^\\d+_", string.Empty);
            strFileName = Regex.Replace(strFileName, "^\\d+_", string.Empty);
            strFileName = Regex.Replace(strFileName, "^\\d+_", string.Empty);
            return strFileName.Trim();
        }

        /// <summary>
        /// Convert Full File File Path to New Document 
        /// </summary>
        /// <param name="sourceFilePath"></param>
        /// <param name="targetCaseId"></param>
        /// <param name="description"></param>
        /// <returns>Return new document Id on insert success or -1 fail will delete document and return -1.</returns>
        public int ImportFileAsEventDoc(string sourceFilePath, int targetCaseId, string description, bool useModifiedAsNowForFile, int actKindID = 2)
        {
            // A lone underscore counts as no description.
            if (description == "_")
                description = string.Empty;

            ActDocument d = new ActDocument();
            d.ActKindID = actKindID;
            d.CaseID = targetCaseId;
            d.Subject = description;
            d.ToName = RegData.CurrentUserName;

            // The start date and time come from now, or from the file's last write time when
            // useModifiedAsNowForFile is false.
            d.DateCreated = DateTime.Today;
            d.DateStart = (useModifiedAsNowForFile) ? DateTime.Today : File.GetLastWriteTime(sourceFilePath);
            d.TimeStart = (useModifiedAsNowForFile) ? DateTime.Now.ToString("HH:mm") : File.GetLastWriteTime(sourceFilePath).ToString("HH:mm");
            // The record is saved before the file name is built, because GetDocFileName receives
            // d.ID.
            d.PersistToDB(db);


            string ext = Path.GetExtension(sourceFilePath);
            EventsFileHelper efh = new EventsFileHelper();

            d.Attachment = efh.GetDocFileName(d.ID, d.Subject, d.Subject, ext);

            // On a successful copy the record is saved again to store Attachment, and the source
            // is deleted, so the file is moved. On failure the record is removed and -1 returned.
            if (FileIO.CopyFileSafe(sourceFilePath, d.Attachment))
            {
                d.PersistToDB(db);
                FileIO.DeleteFileSafe(sourceFilePath);
            }
            else
            {
                // Abandon DB
                d.DeleteFromDB(db);
                return -1;
            }
            return d.ID;
        }

        public static string GetFixedPathForLocalComputer(string docPath)
        {
            if (File.Exists(docPath))
                return docPath;
            
            EventsFileHelper efh = new EventsFileHelper();
            string realDir = efh.GetSharedPath();
            // The index is found on a lowercased copy but applied to the original text, so the
            // original letter case is kept.
            int i = efh.GetFixedPathForLocalComputer_FindIndexForSubtitution(docPath.ToLower());
            if (i == -1)
            {
                throw new FileNotFoundException("הקובץ לא קיים במחשב במקומי " + docPath);
            }

            // Example: with docPath "X:\Share\Docs\a.doc" and i = 9, sub is "Docs\a.doc". That is
            // appended to the shared path.
            string sub = docPath.Substring(i, docPath.Length - i);
            string locDir = realDir + sub;
            if (!File.Exists(locDir))
            {
                throw new FileNotFoundException("הקובץ (לאחר המרה מקומית) לא קיים במחשב במקומי\n" + locDir);
            }

            return locDir;
        }



        #endregion





        /// <summary>
        /// Releases the connection opened by the true constructor. Safe to call on an instance
        /// built without one.
        /// </summary>
        public void Dispose()
        {
            if (db != null)
            {
                this.db.CloseConnection();
                db = null;
            }
        }
    }

}
