/*
 * Appends exceptions or titled messages as timestamped text entries to one file in a folder. The
 * two exception overloads both reduce to the four-string one, which does the writing.
 */
using System;
using System.IO;

namespace Common.Logger
{
    /// <summary>
    /// Appends dated entries to ErrorLog.txt in the given folder (ApplicationData\NetSign when none is given).
    /// </summary>
    public static class ErrorLogger
    {
        private const string LOG_FILE = "ErrorLog.txt";
        /// <summary>
        /// Serialises appends from the threads of this process to the one log file.
        /// </summary>
        private static readonly object fileLock = new object();

        public static void Log(Exception ex)
        {
            Log(ex, "");
        }

        public static void Log(Exception ex, string folder)
        {
            // The title is the exception's type name, the text is its message and the details are
            // its full ToString, including the stack trace.
            Log(ex.GetType().Name, ex.Message, ex.ToString(), folder);
        }

        public static void Log(string title, string text, string details, string folder)
        {
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign");

            lock (fileLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, LOG_FILE), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}{4}",
                    DateTime.Now, title, text, string.IsNullOrEmpty(details) ? "" : Environment.NewLine + details, Environment.NewLine));
            }
        }
    }
}
