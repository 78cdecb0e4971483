/*
 * The connection contract DataConnectSQL implements: open by connection string, run readers,
 * scalars, non-queries and tables from SQL text, and group bulk statements in one transaction.
 */
using System.Data;

namespace LegalNetLib.Data
{
    interface IDataConnect
    {
        void DataConnect(string connectionString);
        //Command
        void CloseConnection();
        string GetConnectionState();
        IDataReader ExecuteReader(string SQL, int commandTimeout = 0);
        int ExecuteNonQuery(string SQL);
        string ExecuteScalar(string SQL, int commandTimeout = 0);
        DataTable ExecuteDataTable(string SQL);
        void BulkExecute(string SQL);
        void BulkCommit();
        void BulkRollback();
    }
}
