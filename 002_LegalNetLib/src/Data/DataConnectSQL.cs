/*
 * Implements IDataConnect over one SqlConnection that DataConnect must open before any other call.
 * Every command runs on that connection. BulkExecute lazily starts a transaction that BulkCommit
 * or BulkRollback ends. ExecuteScalar turns results into strings, and ExecuteNonQuery returns the
 * new identity for INSERT statements. CloseConnection, also reached through Dispose, releases the
 * connection and can be called repeatedly.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using LegalNetLib.Shared;

namespace LegalNetLib.Data
{
    class DataConnectSQL : IDataConnect, IDisposable
    {
        #region "Members"


        public string LastError = string.Empty;

        /// <summary>
        /// Null before DataConnect and after CloseConnection.
        /// </summary>
        private SqlConnection SQLconnect;
        /// <summary>
        /// Non-null only between the first BulkExecute and the next BulkCommit or BulkRollback.
        /// </summary>
        private SqlTransaction BulkTransaction;

        #endregion

        #region "Methods"

        public void DataConnect(string connectionString)
        {
            try
            {
                this.SQLconnect = new SqlConnection(connectionString);
                SQLconnect.Open();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public bool ExistTable(string tblName)
        {
            try
            {
                // Only the name is embedded. The dbo schema is fixed.
                string SQL = string.Format("SELECT OBJECT_ID('dbo.{0}')", tblName.Replace("'", "''"));
                return Helper.nzInt(this.ExecuteScalar(SQL, 0)) != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Matches the name either plain or bracketed. For example, "[Legal]" and "Legal" both find
        /// a database named Legal. No row gives "", which means false.
        /// </summary>
        public bool ExistDatabase(string dbName)
        {
            string SQL = string.Format("SELECT name FROM master.dbo.sysdatabases WHERE ('[' + name + ']' = '{0}' OR name = '{0}' )", (dbName ?? string.Empty).Replace("'", "''"));
            if (!string.IsNullOrEmpty(this.ExecuteScalar(SQL, 0)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// After this, commands fail until DataConnect is called again.
        /// </summary>
        public void CloseConnection()
        {
            if (this.SQLconnect != null)
            {
                this.SQLconnect.Close();
                this.SQLconnect.Dispose();
                this.SQLconnect = null;
            }
        }

        void IDisposable.Dispose()
        {
            this.CloseConnection();
        }

        public string GetConnectionState()
        {
            // Throws NullReferenceException after CloseConnection, since SQLconnect is then null.
            return this.SQLconnect.State.ToString();
        }

        /// <summary>
        /// The reader is returned open, and the caller must dispose it. Without MARS, SqlClient
        /// allows only one open reader per connection. A timeout of 0 or less keeps the command's
        /// default.
        /// </summary>
        public IDataReader ExecuteReader(string SQL, int commandTimeout = 0)
        {
            SqlCommand command = new SqlCommand(SQL, this.SQLconnect);
            if (commandTimeout > 0)
                command.CommandTimeout = commandTimeout;

            SqlDataReader myReader = command.ExecuteReader(CommandBehavior.Default);
            command.Dispose();
            command = null;
            return myReader;
        }

        public void BulkExecute(string SQL)
        {
            // The first call opens the transaction, and later calls join it until it is committed
            // or rolled back.
            if (BulkTransaction == null)
                BulkTransaction = this.SQLconnect.BeginTransaction();

            SqlCommand command = new SqlCommand(SQL, this.SQLconnect, BulkTransaction);
            command.ExecuteNonQuery();
            command.Dispose();
        }

        public void BulkCommit()
        {
            // Throws NullReferenceException if no BulkExecute ran first, since BulkTransaction is
            // then null.
            this.BulkTransaction.Commit();
            this.BulkTransaction.Dispose();
            this.BulkTransaction = null;
        }

        public void BulkRollback()
        {
            // Any rollback error is swallowed, but the field is cleared, so the next BulkExecute
            // starts a new transaction.
            try
            {
                this.BulkTransaction.Rollback();
                this.BulkTransaction.Dispose();
                this.BulkTransaction = null;
            }
            catch (Exception)
            {
                this.BulkTransaction = null;
            }
        }

        public int ExecuteNonQuery(string SQL)
        {
            if (this.SQLconnect.State == ConnectionState.Closed)
            {
                this.SQLconnect.Open();
            }
            //Figure if we need Last inserted ID if yes append command to return our value.
            if (SQL.Trim().Substring(0, 6).ToUpper() == "INSERT")
            {
                SQL += ";SELECT SCOPE_IDENTITY()";
                return Helper.nzInt(this.ExecuteScalar(SQL, 0));
            }

            SqlCommand command = new SqlCommand(SQL, this.SQLconnect);
            command.ExecuteNonQuery();
            command.Dispose();
            return 0;
        }

        public string ExecuteScalar(string SQL, int commandTimeout = 0)
        {
            if (this.SQLconnect.State == ConnectionState.Closed)
            {
                SQLconnect.Open();
            }

            SqlCommand command = new SqlCommand(SQL, this.SQLconnect);
            if (commandTimeout > 0)
                 command.CommandTimeout = commandTimeout;
            
            object obj = command.ExecuteScalar();
            string ret = "";
            // Both null (no row) and DBNull give "", since DBNull.ToString() is empty.
            if (obj != null)
                ret = obj.ToString();
            command.Dispose();
            command = null;
            return ret;
        }

        /// <summary>
        /// Binds the command to this connection and disposes it after running, so the caller must
        /// not reuse it.
        /// </summary>
        public void ExecuteCommand(SqlCommand command)
        {
            command.Connection = SQLconnect;
            command.ExecuteNonQuery();
            command.Dispose();
        }

        public DataTable ExecuteDataTable(string SQL)
        {
            // The adapter opens and closes the connection itself when it is closed.
            using (SqlDataAdapter da = new SqlDataAdapter(SQL, this.SQLconnect))
            {
                DataSet ds = new DataSet();
                da.Fill(ds, "onetable");
                return ds.Tables["onetable"];
            }
        }
        /// <summary>
        /// Errors are logged through ErrLog, not thrown. A missing table is skipped.
        /// </summary>
        public void DropTable(string tableName)
        {
            try
            {
                if (this.ExistTable(tableName))
                {
                    this.ExecuteNonQuery("DROP TABLE " + tableName);
                }
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
            }

        }

        /// <summary>
        /// fields are raw column definitions. For example, "ID int, Name nvarchar(50)" with table T
        /// runs "CREATE TABLE T (ID int, Name nvarchar(50))". Errors are logged.
        /// </summary>
        public void CreateTable(string tableName,string fields)
        {
            try
            {
                string SQL = String.Format("CREATE TABLE {0} ({1})", tableName, fields);
                this.ExecuteNonQuery(SQL);
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
            }

        }

        #endregion

    }
}
