/*
 * Builds comma-separated CaseID lists for the case screens: newest cases, the current user's
 * recently active cases, favorites and a text search. Each method returns "0" instead of an empty
 * string when no rows come back. The static methods open and dispose their own DataAccess. The
 * search runs on the DataAccess passed to the constructor, which this class never closes.
 * Apostrophes in user text are doubled before being placed in N'...' literals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LegalNetLib.Data;
using LegalNetLib.Shared;

namespace LegalNetLib.Core
{
    public class Matters
    {
        /// <summary>
        /// Borrowed connection used only by GetCaseSearchCaseIdList. The caller keeps ownership.
        /// </summary>
        DataAccess dbInstance;
        public Matters(DataAccess _db)
        {
            this.dbInstance = _db;
        }


        /// <summary>
        /// Returns CaseNum as a string through nzStr.
        /// </summary>
        public static string GetCaseNum(int caseID)
        {
            using (DataAccess db = new DataAccess())
            {
                return Helper.nzStr(db.ExecuteScalar(string.Format("SELECT CaseNum FROM tblCase WHERE CaseID={0}", caseID), 0));
            }
        }

        /// <summary>
        /// The ten most recently opened cases, excluding CaseNum '0' and '00'. A result looks like
        /// "105,104,99".
        /// </summary>
        public static string GetCaseNewlyAddedCaseIdList()
        {
            List<string> qcases = new List<string>();
            using (DataAccess db = new DataAccess())
            {
                IDataReader rs2 = db.ExecuteReader("SELECT TOP 10 CaseID FROM tblCase WHERE CaseNum NOT IN('0','00') ORDER BY CaseOpenDate DESC", 0);
                while (rs2.Read())
                {
                    qcases.Add(Helper.nzStr(rs2[0]));
                }
                // The reader is disposed before returning.
                rs2.Dispose();
                if (qcases.Count == 0)
                    return "0";

                //Build case id list...
                return string.Join(",", qcases);
            }
        }

        /// <summary>
        /// Up to twelve cases ranked by the latest act the current user entered, excluding CaseID 1
        /// and 2.
        /// </summary>
        public static string GetCaseRecentCaseIdList()
        {
            string user = RegData.CurrentUserName;
            List<string> qcases = new List<string>();
            using (DataAccess db = new DataAccess())
            {
                string SQL = string.Format(@"
                    SELECT TOP 12 tblCaseAct.CaseID, Max(tblCaseAct.ActDate) AS MaxOfActDate 
                    From tblCaseAct 
                    WHERE CaseID NOT IN(1,2) AND tblCaseAct.InputUser=N'{0}'
                    GROUP BY tblCaseAct.CaseID 
                    ORDER BY Max(tblCaseAct.ActDate) DESC
                ", user.Replace("'", "''"));
                IDataReader rs2 = db.ExecuteReader(SQL,0);
                while (rs2.Read())
                {
                    qcases.Add(Helper.nzStr(rs2[0]));
                }
                rs2.Dispose();
                if (qcases.Count == 0)
                    return "0";
                
                //Build case id list...
                return string.Join(",", qcases);
            }
        }

        /// <summary>
        /// Every CaseID that tblCaseFavorites holds for the current user name, in database order.
        /// </summary>
        public static string GetCaseFavoritesCaseIdList()
        {
            List<string> qcases = new List<string>();
            using (DataAccess db = new DataAccess())
            {
                IDataReader rs2 = db.ExecuteReader(string.Format("SELECT CaseID FROM tblCaseFavorites WHERE UserName=N'{0}'", RegData.CurrentUserName.Replace("'", "''")),0);
                while (rs2.Read())
                {
                    qcases.Add(Helper.nzStr(rs2[0]));
                }
                rs2.Dispose();
                if (qcases.Count == 0)
                    return "0";

                //Build case id list...
                return string.Join(",", qcases);
            }
        }

        /// <summary>
        /// Splits q on single spaces. Each word forms an OR group over six columns, and the groups
        /// are joined by AND, so every word must match some column. Example: "lease 2021" gives
        /// (CaseNum = N'lease' OR … CaseNotes LIKE N'%lease%') AND (… '2021' …). An empty q or a
        /// double space yields an empty word, whose LIKE N'%%' matches any non-null value.
        /// </summary>
        public string GetCaseSearchCaseIdList(string q,bool matchExact = false, bool parentMattersOnly = false)
        {
            List<string> qcases = new List<string>();
            
            //Split query in the middle by space character... 
            //If string empty from here no search but all list...
            
            //Split by space...
            List<string> qSplit = new List<string>(q.Split(' '));
            List<string> cpSqlStrings = new List<string>();
            foreach (string w in qSplit)
            {
                List<string> filterList = new List<string>();
                // The three number columns are always compared exactly, whatever matchExact is.
                filterList.Add(string.Format("CaseNum = N'{0}'", w.Replace("'", "''")));
                filterList.Add(string.Format("InsureNum = N'{0}'", w.Replace("'", "''")));
                filterList.Add(string.Format("CivilCaseNum = N'{0}'", w.Replace("'", "''")));

                if (matchExact)
                {
                    filterList.Add(string.Format("CaseCustName = N'{0}'", w.Replace("'", "''")));
                    filterList.Add(string.Format("CaseSubject = N'{0}'", w.Replace("'", "''")));
                    filterList.Add(string.Format("CaseNotes = N'{0}'", w.Replace("'", "''")));
                }
                    
                else
                {
                    filterList.Add(string.Format("CaseCustName LIKE N'%{0}%'", w.Replace("'", "''")));
                    filterList.Add(string.Format("CaseSubject LIKE N'%{0}%'", w.Replace("'", "''")));
                    filterList.Add(string.Format("CaseNotes LIKE N'%{0}%'", w.Replace("'", "''")));
                }
                string filterString = string.Format("({0})", string.Join(" OR ", filterList));
                cpSqlStrings.Add(filterString);
            }

            string itemAnd = string.Join(" AND ", cpSqlStrings);

            // The first query adds every match, in database order.
            IDataReader rs= dbInstance.ExecuteReader(string.Format("SELECT CaseID FROM tblCase WHERE {0}", itemAnd),0);
            while (rs.Read())
            {
                qcases.Add(Helper.nzStr(rs[0]));
            }
            rs.Dispose();

            {
                // The second query adds up to six cases whose CaseNum starts with the whole q.
                // These are appended after the first results, so the list can hold an ID twice.
                rs = dbInstance.ExecuteReader(string.Format("SELECT TOP 6 CaseID FROM tblCase WHERE CaseNum LIKE N'{0}%'", q.Replace("'", "''")),0);
                while (rs.Read())
                {
                    qcases.Add(Helper.nzStr(rs[0]));
                }
            }
            rs.Dispose();
            // "0" when neither query found a row.
            if (qcases.Count == 0)
                return "0";
            return string.Join(",", qcases);
         }


    }
}
