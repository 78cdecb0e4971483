/*
 * Shared static helpers for error logging into the NetSign application-data folder and for
 * tolerant conversion of loosely typed objects to int, double, bool, string and DateTime. They
 * also give fixed date-text formats for SQLite and Access, and XML serialization. Failed
 * conversions and failed serialization return a default (0, false, empty string, DateTime.MinValue
 * or default(T)) instead of throwing. Serialze and Desrialize also log the failure through ErrLog.
 */
using System;
using System.IO;

using System.Xml.Serialization;
using Common.Logger;

namespace LegalNetLib.Shared
{
    public static class Helper
    {
        /// <summary>
        /// This public static field is the folder passed to ErrorLogger for every log call here.
        /// </summary>
        public static string CommonPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign");
        public static void ErrLog(Exception ex)
        {
            try
            {

                // Any exception from the logger is swallowed, so ErrLog can be called from inside
                // catch blocks without throwing again.
                ErrorLogger.Log(ex, CommonPath);

            }
            catch (Exception)
            {
                //do nothing
            }
        }

        /// <summary>
        /// Allert log with description and title
        /// </summary>
        public static void AlertLog(string title, string description)
        {
            // Unlike ErrLog, this call has no try block, so logger exceptions reach the caller.
            ErrorLogger.Log(title, description, "", CommonPath);
        }

        public static string AppPath()
        {
            // This path sits under the machine-wide CommonApplicationData folder, not under the
            // per-user root in CommonPath.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NetSign", "bin");
        }

        public static int nzInt(object obj)
        {
            if (obj == null)
                return 0;

            int ret = 0;

            // Parses the object's text, so "12.5", an out-of-range value or any non-integer text
            // gives 0.
            if (!Int32.TryParse(obj.ToString(), out ret))
                return 0;

            return ret;
        }

        public static double nzDbl(object obj)
        {
            if (obj == null)
                return 0;

            double ret = 0;

            // Parsing uses the current culture, so the decimal separator it accepts depends on the
            // machine settings.
            if (!double.TryParse(obj.ToString(), out ret))
                return 0;

            return ret;
        }

        public static bool nzBool(object obj)
        {
            if (obj == null)
                return false;

            string objStr = obj.ToString().Trim().ToLower();

            if (objStr == "true")
                return true;

            if (objStr == "false")
                return false;

            // Besides "true" and "false" in any case, only numeric 1 or -1 count as true: "-1"
            // gives true, while "2" or "yes" give false.
            if (Math.Abs(nzInt(obj)) == 1)
                return true;

            return false;
        }

        public static string nzStr(object obj)
        {
            if (obj == null)
                return string.Empty;

            return obj.ToString() ?? "";
        }

        public static string ToSqliteDateTime(DateTime value)
        {
            // This is a sortable format with milliseconds, for example "2024-03-05 14:07:09.250".
            return value.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        public static DateTime FromSqliteDateTime(object value)
        {
            if (value == null)
                return DateTime.MinValue;

            if (string.IsNullOrEmpty(value.ToString()))
                return DateTime.MinValue;

            DateTime date;
            // Parses with the current culture. Null, empty or unparsable input returns
            // DateTime.MinValue.
            if (!DateTime.TryParse(value.ToString(), out date))
                return DateTime.MinValue;

            return date;
        }

        public static string ToAccessDateTime(DateTime value)
        {
            // The '/' and ':' in this pattern take the current culture's separators.
            return value.ToString("MM/dd/yyyy HH:mm:ss");
        }

        public static DateTime FromAccessDateTime(string value)
        {
            if (string.IsNullOrEmpty(value))
                return DateTime.MinValue;

            DateTime date;
            // Accepts four en-US patterns, with a two- or four-digit year and with or without a
            // time. Any other text returns DateTime.MinValue.
            if (!DateTime.TryParseExact(value,
                new string[] { "MM/dd/yyyy HH:mm:ss", "MM/dd/yy HH:mm:ss", "MM/dd/yyyy", "MM/dd/yy" },
                new System.Globalization.CultureInfo("en-US", true),
                System.Globalization.DateTimeStyles.None, out date))
                return DateTime.MinValue;

            return date;
        }

        public static string Serialze(object obj)
        {
            try
            {
                string serialxml = "";
                // The serializer is built for the runtime type. A null obj throws here, which is
                // logged, and "" is returned.
                XmlSerializer xsManager = new XmlSerializer(obj.GetType());
                using (StringWriter osw = new StringWriter())
                {
                    xsManager.Serialize(osw, obj);
                    serialxml = osw.ToString();
                }
              
                return serialxml;
            }
            catch (Exception ex)
            {
                ErrLog(ex);
                return "";
            }
        }

        public static T Desrialize<T>(string value)
        {
            try
            {

                Object obj = null;
                // On any failure the error is logged and default(T) is returned, which is null for
                // reference types.
                XmlSerializer xsManager = new XmlSerializer(typeof(T));
                using (StringReader xsr = new StringReader(value))
                {
                    obj = xsManager.Deserialize(xsr);
                }


                return (T)obj;
            }
            catch (Exception ex)
            {
                ErrLog(ex);
                return default(T);
            }
        }
    }
}
