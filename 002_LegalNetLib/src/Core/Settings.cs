using LegalNetLib.Data;
using LegalNetLib.Shared;
using NetSignRepository.Shared;

namespace LegalNetLib.Core
{
    public class Settings
    {
        /// <summary>
        /// Last dir is depends with "\" back slash
        /// </summary>
        /// <returns></returns>
        public static string DirShared()
        {
            // Returns an empty string when DataPath is unset. Otherwise the path always ends with
            // a backslash, e.g. "D:\Data" becomes "D:\Data\".
            string path = RegData.RegGet("DataPath", "");
            if (string.IsNullOrEmpty(path))
                return string.Empty;

            if (path.Substring(path.Length - 1, 1) != @"\")
                path += @"\";
            return path;
        }

        public static bool IsSQLDB()
        {
            // Only -1 counts as SQL Server. A stored 1 returns false.
            if (Helper.nzInt(RegData.RegGet("UseSqlServer", "")) == -1)
            {
                return true;
            }
            return false;
        }

        public static bool IsOffice64Bit()
        {
            // Reads Winword's App Paths default value under HKEY_CURRENT_USER. If GetBinaryType
            // fails, for example on an empty path, the result is 32-bit.
            WinP32.BinaryType t = WinP32.BinaryType.SCS_32BIT_BINARY;
            string word = RegData.RegGetCUFromPath("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Winword.exe", "(Default)", "");
            bool isWord = WinP32.GetBinaryType(word, out t);
            if (isWord)
            {
                if (t == WinP32.BinaryType.SCS_64BIT_BINARY)
                    return true;
                else
                {
                    return false;
                }
            }
            else
            {
                //Must be true of false assume no :)
                return false;
            }
        }

        /// <summary>
        /// Force Word which is not so good in listing word before saving...
        /// The save window can popup instaed of inserting into the form...
        /// </summary>
        /// <returns></returns>
        public static bool UseSaveWithListDialog()
        {
            // This is a per-user profile value. Only a value reading as 0 returns false; any other
            // number returns true.
            if (Helper.nzInt(RegData.GetValueProfile("UseSaveWithListDialogWordAddin", "")) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public enum AzureKey
        {
            AzureSERVER,
            AzureDB,
            AzureUSER,
            AzurePWS,
            AzureConSQLNCLI
        }

        /// <summary>
        /// If it is empty method return ""
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetAzureValue(AzureKey key)
        {
            // Enum member names are the registry value names, so renaming a member changes which
            // value is read.
            string text = RegData.RegGetCU(key.ToString(), "");
            return StringCipher.Decrypt(text, "");
        }




    }

}
