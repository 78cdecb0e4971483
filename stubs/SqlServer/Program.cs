// Stand-in for the office's SQL Server: it speaks TDS on 127.0.0.1 to System.Data.SqlClient and
// keeps the data in a SQLite file, created with LegalNetLib's schema when new. It rewrites only
// the T-SQL forms LegalNetLib sends: TOP n, N'..', SCOPE_IDENTITY(), + between strings, IDENTITY.
// Usage: SqlServer.exe PORT DBFILE [SHARED-FOLDER USER]; with the last two it also writes the
// registry settings that point LegalNetLib at it.
using System;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LegalNetLib.Data;
using NetSignRepository.Shared;

namespace SqlServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            Start(port, args[1]);
            if (args.Length > 3)
                WriteClientSettings(port, args[2], args[3]);
            Console.WriteLine("SQL Server stand-in on 127.0.0.1,{0} ({1})", port, args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static TcpListener Start(int port, string dbFile)
        {
            if (!File.Exists(dbFile))
                CreateDatabase(dbFile);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
                    {
                        return;
                    }
                    new Thread(() => new TdsSession(client, dbFile).Run()) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// The settings LegalNetLib reads: the shared folder, the SQL Server switch, the user, and
        /// the encrypted connection values.
        /// </summary>
        public static void WriteClientSettings(int port, string sharedFolder, string user)
        {
            RegData.RegSet("DataPath", sharedFolder);
            RegData.RegSet("UseSqlServer", "-1");
            RegData.RegSetCU("CurrentUser", user);
            RegData.RegSetCU("AzureSERVER", StringCipher.Encrypt("127.0.0.1," + port, ""));
            RegData.RegSetCU("AzureDB", StringCipher.Encrypt("Legal", ""));
            RegData.RegSetCU("AzureUSER", StringCipher.Encrypt("legal", ""));
            RegData.RegSetCU("AzurePWS", StringCipher.Encrypt("legal", ""));
        }

        private static void CreateDatabase(string dbFile)
        {
            using (var db = new SQLiteConnection("Data Source=" + dbFile))
            {
                db.Open();
                string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LegalDB.sql"));
                foreach (string statement in TSql.Split(schema))
                    using (var command = new SQLiteCommand(TSql.Rewrite(statement), db))
                        command.ExecuteNonQuery();
            }
        }
    }
}
