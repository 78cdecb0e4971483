using System;
using System.Data.SQLite;
using System.IO;
using System.Net.Sockets;
using Xunit;

namespace NetSign.Tests.LegalNetLib
{
    /// <summary>
    /// The case database for LegalNetLib's tests: the SQL Server stand-in on a free loopback port
    /// with a new database, a shared folder, and the registry settings that point at them. Test data
    /// goes straight into the stand-in's SQLite file.
    /// </summary>
    public class LegalDatabase : IDisposable
    {
        public const string User = "tester";
        public readonly string SharedFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LegalShared", Guid.NewGuid().ToString())).FullName;
        private readonly string dbFile = Path.Combine(Path.GetTempPath(), "legal-" + Guid.NewGuid() + ".db");
        private readonly TcpListener server;

        public LegalDatabase()
        {
            int port = NetSignServiceStandIn.FreePort();
            server = SqlServer.Program.Start(port, dbFile);
            // Written after Start, so the library reads settings for a server that is already
            // listening.
            SqlServer.Program.WriteClientSettings(port, SharedFolder, User);

            // Customer 1 owns cases 1, 2 and 4. Case 2 is a child of case 1, case 3 has no
            // customer and SueKind 77, and case 4 is closed. The tests rely on these ids and
            // numbers.
            Insert("INSERT INTO tblCustomer (CustomerID, Lname, Pname, IDnum) VALUES (@p0, @p1, @p2, @p3)", 1, "כהן", "דוד", "012345678");
            Insert("INSERT INTO tblCase (CaseID, CaseNum, CaseNumSort, CaseSubject, CustomerID, SueKind, CaseOpenDate) VALUES (@p0, @p1, @p1, @p2, 1, 1, @p3)", 1, "1001", "תביעת נזיקין רכב", "20260101");
            Insert("INSERT INTO tblCase (CaseID, CaseNum, CaseNumSort, CaseSubject, CustomerID, SueKind, CaseParentID, CaseOpenDate) VALUES (@p0, @p1, @p1, @p2, 1, 1, 1, @p3)", 2, "1001-1", "ערעור", "20260201");
            Insert("INSERT INTO tblCase (CaseID, CaseNum, CaseNumSort, CaseSubject, SueKind, CaseOpenDate) VALUES (@p0, @p1, @p1, @p2, 77, @p3)", 3, "2000", "תיקיית גבייה", "20260301");
            Insert("INSERT INTO tblCase (CaseID, CaseNum, CaseNumSort, CaseSubject, CustomerID, SueKind, CaseStatus, CaseOpenDate) VALUES (@p0, @p1, @p1, @p2, 1, 1, @p3, @p4)", 4, "1002", "חוזה שכירות", "סגור", "20260401");
            // Keyed by the same User name the client settings carry. Its flags 1, 0, 1, 0, 0 are
            // what the permission test reads back.
            Insert("INSERT INTO tblBankOwner (OwenrName, AuthReportsDeny, AuthCaseNewDeny, AuthOptionsDeny, AuthAlertRetainer, BlockInOutEdit) VALUES (@p0, 1, 0, 1, 0, 0)", User);
        }

        public void Insert(string sql, params object[] values)
        {
            using (var db = new SQLiteConnection("Data Source=" + dbFile))
            {
                db.Open();
                using (var command = new SQLiteCommand(sql, db))
                {
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            // Only the listener is stopped; the database file and shared folder stay in the temp
            // folder.
            server.Stop();
        }
    }
}
