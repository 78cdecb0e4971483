/*
 * Opens one SQL connection when constructed, using server, database, user and password values read
 * through Settings. It passes each query straight through to that connection, and disposing closes
 * it.
 */
using System;
using System.Data;
using LegalNetLib.Core;

namespace LegalNetLib.Data
{
    /// <summary>
    /// A connection to the office's case database, whose server, database, user and password are
    /// the registry's Azure values.
    /// </summary>
    public class DataAccess : IDisposable
    {
        /// <summary>
        /// Created and connected together with the object, so every DataAccess holds its own
        /// connection from construction until Dispose or CloseConnection.
        /// </summary>
        private readonly IDataConnect connection = new DataConnectSQL();

        public DataAccess()
        {
            connection.DataConnect(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                Settings.GetAzureValue(Settings.AzureKey.AzureSERVER), Settings.GetAzureValue(Settings.AzureKey.AzureDB),
                Settings.GetAzureValue(Settings.AzureKey.AzureUSER), Settings.GetAzureValue(Settings.AzureKey.AzurePWS)));
        }

        /// <summary>
        /// The timeout is passed on unchanged to the connection, just like the SQL text.
        /// </summary>
        public string ExecuteScalar(string SQL, int commandTimeout = 0)
        {
            return connection.ExecuteScalar(SQL, commandTimeout);
        }

        public IDataReader ExecuteReader(string SQL, int commandTimeout = 0)
        {
            return connection.ExecuteReader(SQL, commandTimeout);
        }

        /// <summary>
        /// For an INSERT, the new row's identity.
        /// </summary>
        public int ExecuteNonQuery(string SQL)
        {
            return connection.ExecuteNonQuery(SQL);
        }

        public string GetConnectionState()
        {
            return connection.GetConnectionState();
        }

        public void CloseConnection()
        {
            connection.CloseConnection();
        }

        /// <summary>
        /// Disposing only closes the connection, so a using block around a DataAccess closes it at
        /// the end.
        /// </summary>
        public void Dispose()
        {
            CloseConnection();
        }
    }
}
