/*
 * Static utilities used across the library: the user data folder, error logging into it, a machine
 * identifier derived from a disk serial number, SQLite date-time text, lenient integer parsing and
 * XML serialization. The identifier flows from HdSeriel into HdSerialHash, which AppActivator
 * sends as ClientNum and AppValidator compares with the license's "cnum". Most methods log and
 * return a fallback value instead of throwing.
 */
using System;
using System.IO;
using System.Management;
using System.Text;
using System.Xml.Serialization;
using NetSignRepository.Model;

namespace NetSignRepository
{
    public static class Helper
    {
        /// <summary>
        /// The current user's ApplicationData folder plus "NetSign". It holds ns.lic, nsRep.db and
        /// the logs written through ErrorLogger.
        /// </summary>
        public static string CommonPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign");

        public static void ErrLog(Exception ex)
        {
            Common.Logger.ErrorLogger.Log(ex, Helper.CommonPath);
        }


        public static void AlertLog(string title,string description)
        {
            Common.Logger.ErrorLogger.Log(title, description, "",Helper.CommonPath);
        }

        public static string AppPath()
        {
            // Unlike CommonPath, this uses the machine-wide CommonApplicationData folder.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            path = Path.Combine(path, "NetSign", "bin");
            return path;
        }

        /// <summary>
        /// Queries WMI for Win32_DiskDrive and takes GetSerialNameByDeviceName0's result. If that
        /// found nothing, it falls back to the first drive with any SerialNumber. It returns "NONE"
        /// when no drive reports a serial or when the query throws.
        /// </summary>
        private static string HdSeriel()
        {
            var result = "NONE";
            try
            {

                var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                ManagementObjectCollection series = searcher.Get();
                result = GetSerialNameByDeviceName0(series);
                if (result == "NONE")
                {
                    //take first hd and get serialNum
                    foreach (ManagementObject wmi in series)
                    {
                        if (wmi["SerialNumber"] != null)
                        {
                            result = wmi["SerialNumber"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrLog(ex);
                return result;
            }

            return result;
        }

        /// <summary>
        /// return the first SerialNumber found on the drives
        /// </summary>
        /// <param name="series"></param>
        /// <returns>serialNum or NONE</returns>
        private static string GetSerialNameByDeviceName0(ManagementObjectCollection series)
        {
            try
            {
                foreach (ManagementObject search in series)
                {
                    if (search["Name"] != (object)@"\\.\PHYSICALDRIVE0")
                        if (search["SerialNumber"] != null)
                        {
                            var strLn = search["SerialNumber"].ToString();
                            return strLn;
                        }
                }
                return "NONE";
            }
            catch (Exception ex)
            {
                ErrLog(ex);
                return "NONE";
            }
        }

        /// <summary>
        /// Base64 of the UTF-8 serial, cut to at most 30 characters, then stripped of = \ / ! ? and
        /// dots. The cut comes before the removals, so the result can be shorter than 30. For
        /// example, "NONE" becomes "Tk9ORQ==", then "Tk9ORQ".
        /// </summary>
        public static string HdSerialHash()
        {
            var str = HdSeriel();
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(str);
            var encstr = Convert.ToBase64String(plainTextBytes);
            encstr = encstr.Substring(0, encstr.Length < 30 ? encstr.Length : 30);
            encstr = encstr.Replace("=", "");
            encstr = encstr.Replace("\\", "");
            encstr = encstr.Replace("/", "");
            encstr = encstr.Replace("!", "");
            encstr = encstr.Replace("?", "");
            encstr = encstr.Replace(".", "");

            return encstr;
        }

        /// <summary>
        /// Returns 0 for null, for non-numeric text and for values outside the int range; used on
        /// ExecuteScalar results.
        /// </summary>
        public static int nzInt(object obj)
        {
            if (obj == null) return 0;
            int myVal = 0;
            if (!int.TryParse(obj.ToString(), out myVal))
                return 0;
            return myVal;
        }
        public static string ToSqliteDateTime(DateTime value)
        {
            // Fixed-width year-first format with milliseconds, so text comparisons such as BETWEEN
            // in GetLogSignCount order the same way as the times themselves.
            return value.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
        public static DateTime FromSqliteDateTime(string value)
        {
            // Empty or unparsable text gives default(DateTime) instead of an exception.
            if (string.IsNullOrEmpty(value))
                return new DateTime();

            DateTime dt;
            if (!DateTime.TryParse(value, out dt))
                return new DateTime();

            return dt;
        }

        /// <summary>
        /// Serializes with the runtime type of obj. Any failure, including a null obj, is logged
        /// and returns "".
        /// </summary>
        public static string Serialze(object obj)
        {
            try
            {
                string serializeString = "";
                XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
                using (StringWriter textWriter = new StringWriter())
                {
                    xmlSerializer.Serialize(textWriter, obj);
                    serializeString = textWriter.ToString();
                }
                return serializeString;
            }
            catch (Exception ex)
            {
                ErrLog(ex);
                return "";
            }
        }
        /// <summary>
        /// Returns default(T) on any failure, the same value GetEntity returns for a missing row,
        /// so callers cannot tell the two cases apart.
        /// </summary>
        public static T Desrialize<T>(string value)
        {
            try
            {
                object ob = null;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                using (StringReader textReader = new StringReader(value))
                {
                    ob = xmlSerializer.Deserialize(textReader);
                }
                return (T)ob;
            }
            catch (Exception ex)
            {
                ErrLog(ex);
                return default(T);
            }
        }
    }

}
