/*
 * Provides key/value settings, entity storage and a sign-action log on top of DataAccess. Each
 * static method opens its own DataAccess in a using block, so a call opens the database file,
 * creating it and its tables when absent, and closes it before returning. Settings are RegDB rows
 * named by a RepositoryKey member name, entities are XML text in EntityDB under a caller-chosen
 * key, and sign events are LogDB rows titled "SIGN".
 */
using System;
using System.Data.SQLite;

namespace NetSignRepository
{
    public class LocalRepository
    {
        /// <summary>
        /// Member names are stored as RegDB.Name, so renaming a member leaves its stored value
        /// unreachable.
        /// </summary>
        public enum RepositoryKey
        {

            LicAppKey,//id number (textbox text)
            LicClientID,//will generate one time  and save to db
            LicPublicKey,//public key from server( will save one time)
            LicRegStatus,
            UserEmail,
            UserName,
            UserPhone,
            LawyerID,
            WordVersion,
        }
        public static void AssertDB()
        {
            // Constructing DataAccess does the work: it creates the file and its tables when the
            // file is missing.
            using (DataAccess executeProc = new DataAccess())
            {
                //create tables or table if not exist
            }
        }


        public static void AssertDBTables()
        {
            // Unlike AssertDB, this also runs CreateTables on an existing file, adding any table
            // that is absent.
            using (DataAccess executeProc = new DataAccess())
            {
                //create tables or table if not exist
                executeProc.CreateTables();
            }
        }

        public static string GetValue(RepositoryKey item)
        {
            using (DataAccess executeProc = new DataAccess())
            {
                // Yields "" when the key has no row, which callers such as AssertUserExistInDB
                // read as unset.
                string sql = string.Format("SELECT Value FROM RegDB WHERE Name = '{0}'", item.ToString());
                return executeProc.ExecuteScalar(sql);
            }
        }

        public static void SetValue(RepositoryKey item, string value)
        {
            using (DataAccess executeProc = new DataAccess())
            {
                // Counts rows for the name, then inserts or updates accordingly; quotes in the
                // value are doubled. A null value throws at Replace.
                string sql = string.Format("SELECT COUNT(*) FROM RegDB WHERE Name = '{0}'", item.ToString());
                if (Helper.nzInt(executeProc.ExecuteScalar(sql)) == 0)
                {
                    sql = string.Format("INSERT INTO RegDB(Name, Value) VALUES('{0}', '{1}')", item.ToString(),value.Replace("'", "''"));
                }
                else
                {
                    sql = string.Format("UPDATE RegDB SET Value = '{1}' WHERE Name = '{0}'", item.ToString(), value.Replace("'", "''"));
                }

                executeProc.ExecuteNonQuery(sql);
            }
        }

        public static void SaveEntity<T>(T entity, string keyIndex, int statusID = 0)
        {
            using (DataAccess executeProc = new DataAccess())
            {
                string sql = "";
                // The entity is stored as XML together with its type name. On an existing key only
                // DateChanged, StatusID and Entity change, so DateCreated and EntityType keep
                // their first values.
                string myEntity = Helper.Serialze(entity);
                string myDateCreated = Helper.ToSqliteDateTime(DateTime.Now);
                string myDateChanged = Helper.ToSqliteDateTime(DateTime.Now);
                string myEntityType = typeof(T).ToString();
                sql = string.Format("SELECT COUNT(*) FROM EntityDB WHERE KeyIndex = '{0}'", keyIndex.Replace("'", "''"));
                if (Helper.nzInt(executeProc.ExecuteScalar(sql)) == 0)
                {
                    sql = string.Format("INSERT INTO EntityDB(KeyIndex, DateCreated, DateChanged, StatusID, EntityType, Entity) VALUES('{0}', '{1}', '{2}', {3}, '{4}', '{5}')"
                                , keyIndex.Replace("'", "''"), myDateCreated, myDateChanged, statusID.ToString(), myEntityType.Replace("'", "''"), myEntity.Replace("'", "''"));
                }
                else
                {
                    sql = string.Format("UPDATE EntityDB SET DateChanged = '{0}', StatusID = {1}, Entity = '{2}' WHERE KeyIndex = '{3}'"
                                , myDateChanged, statusID.ToString(), myEntity.Replace("'", "''"), keyIndex.Replace("'", "''"));

                }

                executeProc.ExecuteNonQuery(sql);
            }
        }
        public static T GetEntity<T>(string keyIndex)
        {
            using (DataAccess executeProc = new DataAccess())
            {
                // Gives default(T) for a missing row or empty text; Desrialize also gives
                // default(T) when parsing fails.
                string strVal= executeProc.ExecuteScalar(string.Format("SELECT Entity FROM EntityDB WHERE KeyIndex = '{0}' LIMIT 1", keyIndex.Replace("'", "''")));
                if(string.IsNullOrEmpty(strVal))
                {
                    return default(T);
                }
                return Helper.Desrialize<T>(strVal);
               
            }
        }

        public static void LogSignAction(string fileName = "")
        {
            using (DataAccess executeProc = new DataAccess())
            {
                string sql = "";
                // Adds one row per call, with Title SIGN, the file name and ValueInt 1.
                sql = string.Format("INSERT INTO LogDB(DateCreated, Title, Name, ValueInt) VALUES('{0}', '{1}', '{2}', {3})"
                                , Helper.ToSqliteDateTime(DateTime.Now),"SIGN", fileName.Replace("'", "''"), "1");
                executeProc.ExecuteNonQuery(sql);
            }
        }

        public static int GetLogSignCount(int lastXDays)
        {
            using (DataAccess executeProc = new DataAccess())
            {
               
                // With lastXDays 7, this counts SIGN rows from seven 24-hour days ago up to now.
                // It relies on ToSqliteDateTime's text sorting in time order.
                var startDate = DateTime.Now.AddDays(-lastXDays);
                var endDate = DateTime.Now;
                var sql = string.Format("SELECT COUNT(*) FROM LogDB WHERE Title = 'SIGN' AND DateCreated BETWEEN '{0}' AND '{1}'"
                                , Helper.ToSqliteDateTime(startDate), Helper.ToSqliteDateTime(endDate));
                return Helper.nzInt(executeProc.ExecuteScalar(sql));
            }
        }
    }
}
