using System;

using LegalNetLib.Data;
using LegalNetLib.Shared;

namespace LegalNetLib.Core
{
    /// <summary>
    /// Maps each permission key to a column of tblBankOwner and reads that column for the current
    /// user.
    /// </summary>
    public class Authorize
    {
        #region "Members"

        /// <summary>
        /// The numeric values are fixed per member. GetAuthValue returns the stored column without
        /// inverting it, so what true means depends on each column.
        /// </summary>
        public enum enumAuthKey
        {
            /// <summary>
            /// Deny from adding new case
            /// </summary>
            AuthCaseNewDeny = 1,
            AuthCheckPopDeny = 2,
            /// <summary>User won't get case list of all system</summary>
            AuthHozlapCaseListDeny = 3,
            /// <summary>From the form case(עסקאות)</summary>
            AuthCaseListShowClosedDeny = 4,
            /// <summary>Deny Access to Reports</summary>
            AuthReportsDeny = 5,
            /// <summary>Deny access to the form options(הגדרות)</summary>
            AuthOptionsDeny = 6,
            /// <summary>Alert to close the time on the cases that front.</summary>
            AuthAlertRetainer = 7,
            /// <summary>Check in and out blocked</summary>
            BlockInOutEdit = 8,
            /// <summary>Charge table entry - access to a patent report </summary>
            AuthZnBillEntry = 9,
            /// <summary>Charge table entry - access to an attorney's report</summary>
            AuthZinBillBI = 10,
            /// <summary>Charge table entry - access to a client report</summary>
            AuthZnInvoiceEntry = 11,
            /// <summary>Charge table entry - access to a feature that allows you to manipulate quantities </summary>
            AuthZnCaseEdit = 12,
            /// <summary>Charge table entry - Access to a feature that allows you to approve the number</summary>
            AuthZnCaseAgree = 13,
            /// <summary>Charge table entry - access to lists of open cases in the form of rights - open cases</summary>
            AuthZnRptAllow = 14,
            /// <summary>Provides full access to Fei Board Manager</summary>
            AllowFaySpanManager = 15,
            /// <summary>Charge table entry - hide the q number column for partners </summary>
            AuthOwnerBilEdit = 16,
           /// <summary>
           /// Deactivate editing court date calendar(בית משפט)
           /// </summary>
            AuthDisableCourtCalendaerEdit = 17
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Reads one flag from the tblBankOwner row whose OwenrName equals RegData.CurrentUserName.
        /// Each call opens and closes its own connection.
        /// </summary>
        public static bool GetAuthValue(enumAuthKey key)
        {
            // Every enum member has a branch below. A new member needs one too, or colName stays
            // empty and the SELECT has no column.
            string colName = string.Empty;
            //Question brackets
            if ((key == enumAuthKey.AuthOwnerBilEdit))
            {
                // This column name drops the "Auth" prefix, so column names cannot be derived from
                // key.ToString().
                colName = "OwnerBilEdit";
            }

            //Deny things - אין לך הרשאה
            if ((key == enumAuthKey.AuthCaseNewDeny))
            {
                colName = "AuthCaseNewDeny";
            }
            if ((key == enumAuthKey.AuthCheckPopDeny))
            {
                colName = "AuthCheckPopDeny";
            }
            if ((key == enumAuthKey.AuthHozlapCaseListDeny))
            {
                colName = "AuthHozlapCaseListDeny";
            }
            if ((key == enumAuthKey.AuthCaseListShowClosedDeny))
            {
                colName = "AuthCaseListShowClosedDeny";
            }
            if ((key == enumAuthKey.AuthReportsDeny))
            {
                colName = "AuthReportsDeny";
            }
            if ((key == enumAuthKey.AuthOptionsDeny))
            {
                colName = "AuthOptionsDeny";
            }
            if ((key == enumAuthKey.BlockInOutEdit))
            {
                colName = "BlockInOutEdit";
            }

            //Bypass alert
            if ((key == enumAuthKey.AuthAlertRetainer))
            {
                colName = "AuthAlertRetainer";
            }

            if (key == enumAuthKey.AuthDisableCourtCalendaerEdit)
            {
                colName = "AuthDisableCourtCalendaerEdit";
            }
            if (key == enumAuthKey.AllowFaySpanManager)
            {
                colName = "AllowFaySpanManager";
            }


            //Charges Entry
            if (key == enumAuthKey.AuthZnBillEntry)
            {
                colName = "AuthZnBillEntry";
            }
            if ((key == enumAuthKey.AuthZinBillBI))
            {
                colName = "AuthZinBillBI";
            }
            if (key == enumAuthKey.AuthZnInvoiceEntry)
            {
                colName = "AuthZnInvoiceEntry";
            }
            if (key == enumAuthKey.AuthZnCaseEdit)
            {
                colName = "AuthZnCaseEdit";
            }
            if (key == enumAuthKey.AuthZnCaseAgree)
            {
                colName = "AuthZnCaseAgree";
            }
            if (key == enumAuthKey.AuthZnRptAllow)
            {
                // The column is "AuthZnRpt", not the member name "AuthZnRptAllow".
                colName = "AuthZnRpt";
            }

            using (DataAccess db = new DataAccess())
            {
                // Only the user name is quoted. Single quotes are doubled so a name containing an
                // apostrophe stays inside the N'' literal. The column name goes into the text as
                // is.
                return Helper.nzBool(db.ExecuteScalar(string.Format("SELECT {0} FROM tblBankOwner WHERE OwenrName=N'{1}'",colName,RegData.CurrentUserName.Replace("'", "''")),0));
            }
        }
        #endregion
    }
}
