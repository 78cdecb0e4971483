/*
 * Reads and writes settings in two stores. One is string values under HKEY_CURRENT_USER, in a
 * fixed application subkey and its LM child. The other is key/value rows in tblBankReg.
 * CurrentUserName comes from the registry and suffixes the tblBankReg keys used by the Profile
 * methods. Some values pass through StringCipher. Reading through GetValue inserts a missing key
 * with its default, so reads can write.
 */
using System;
using Microsoft.Win32;

using LegalNetLib.Shared;
using NetSignRepository.Shared;

namespace LegalNetLib.Data
{
    /// <summary>
    /// Handles structured data for the registry and text data of the user interface.
    /// </summary>
    public class RegData
    {
        #region "Members"

        /// <summary>
        /// Reads the parent subkey first, then the LM child, and returns "" if neither has a value.
        /// The setter writes only the parent subkey.
        /// </summary>
        public static string CurrentUserName
        {
            get
            {
                //First try read from current user.
                string current = RegGetCU("CurrentUser", "");
                //Check value if not exsit
                if (string.IsNullOrEmpty(current))
                {
                    //Fall to Machine
                    current = RegGet("CurrentUser", "");
                }
                return current;
            }
            set { RegSetCU("CurrentUser", value); }
        }

        public static string OfficeGuid
        {
            get
            {
                // The key text is the enum member name, "OFFICEID". The row holds the encrypted
                // form.
                string db_cypher = GetValue(enumRepositoryKeyStore.OFFICEID.ToString(), "");
                return StringCipher.Decrypt(db_cypher, "");
            }

            set
            {
                string sendString = StringCipher.Encrypt(value, "");
                SetValue(enumRepositoryKeyStore.OFFICEID.ToString(), sendString);
            }
        }

        public static string AutenticationIdCurrentUser
        {
            get
            {
                // Stored per user under "CurrentLicNumHozKL_<user>".
                string db_cypher = GetValueProfile(enumRepositoryKeyStore.CurrentLicNumHozKL.ToString(), "");
                return StringCipher.Decrypt(db_cypher, "");
            }

            set
            {
                string sendString = StringCipher.Encrypt(value, "");
                SetValueProfile(enumRepositoryKeyStore.CurrentLicNumHozKL.ToString(), sendString);
            }
        }

        /// <summary>
        /// ToString of these members is the stored key, so renaming a member changes which row is
        /// read.
        /// </summary>
        private enum enumRepositoryKeyStore
        {
            OFFICEID,
            CurrentLicNumHozKL,
            ShowSubjectToEmail,
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Example: the first GetValue("Theme", "Dark") inserts the row and returns "Dark". Later
        /// calls return the stored value and ignore the default. Each call opens its own
        /// connection.
        /// </summary>
        public static string GetValue(string key, string defaultValue = "")
        {
            using (DataAccess db = new DataAccess())
            {
                //Create key if not exists with defaultValue
                if (Helper.nzInt(db.ExecuteScalar(string.Format("SELECT COUNT(*) FROM tblBankReg WHERE rdbKey=N'{0}'", key.Replace("'", "''")), 0)) == 0)
                {
                    //We need to create key do set value.
                    db.ExecuteNonQuery(string.Format("INSERT INTO tblBankReg (rdbKey,rdbValue) VALUES (N'{0}',N'{1}')", key.Replace("'", "''"), defaultValue.Replace("'", "''")));
                }
                return db.ExecuteScalar(string.Format("SELECT rdbValue FROM tblBankReg WHERE rdbKey=N'{0}'", key.Replace("'", "''")), 0);
            }
        }

        public static void SetValue(string key, string value)
        {
            // Ensures the row exists, inserting value itself when it is missing, so the UPDATE
            // always has a row to change. This uses two connections.
            GetValue(key, value);
            using (DataAccess db = new DataAccess())
            {
                db.ExecuteScalar(string.Format("UPDATE tblBankReg SET rdbValue=N'{0}' WHERE rdbKey=N'{1}'", value.Replace("'", "''"), key.Replace("'", "''")), 0);
            }
        }

        public static string GetValueProfile(string key, string defaultValue = "")
        {
            // Example: key "X" and user "user1" become "X_user1". With no current user the key is
            // "X_".
            string user = RegData.CurrentUserName;
            return RegData.GetValue(key + "_" + user, defaultValue);
        }

        public static void SetValueProfile(string key, string value)
        {
            string user = RegData.CurrentUserName;
            RegData.SetValue(key + "_" + user, value);
        }

        public static string GetValueMemo(string key, string defaultValue = "")
        {
            return string.Empty;
        }

        public static void SetValueMemo(string key, string value)
        {
        }

        public static void RegSet(string key, string value)
        {
            /// <summary>
            /// Hold path to legal software registry
            /// </summary>
            string root = @"HKEY_CURRENT_USER";
            string companyPath = @"Software\Telrizo\Timin\LM";
            // Registry.SetValue creates the subkey if it is missing.
            Registry.SetValue(root + @"\" + companyPath, key, value, RegistryValueKind.String);
        }

        public static string RegGet(string key, string defaultValue = "")
        {
            /// <summary>
            /// Hold path to legal software registry
            /// </summary>
            string root = @"HKEY_CURRENT_USER";
            string companyPath = @"Software\Telrizo\Timin\LM";
            // GetValue returns null when the subkey is absent and the default when only the value
            // is absent. The ?? covers the first case.
            return (Registry.GetValue(root + @"\" + companyPath, key, defaultValue) ?? defaultValue).ToString();
        }

        public static void RegSetDWORD(string key, string value)
        {
            /// <summary>
            /// Hold path to legal software registry
            /// </summary>
            string root = @"HKEY_CURRENT_USER";
            string companyPath = @"Software\Telrizo\Timin\LM";
            // The string must convert to a 32-bit integer, else Registry.SetValue throws
            // ArgumentException.
            Registry.SetValue(root + @"\" + companyPath, key, value, RegistryValueKind.DWord);
        }

        public static void RegSetCU(string key, string value)
        {
            /// <summary>
            /// Hold path to legal software registry
            /// </summary>
            string root = @"HKEY_CURRENT_USER";
            // The parent subkey, not the LM child used by RegGet and RegSet.
            string companyPath = @"Software\Telrizo\Timin";
            Registry.SetValue(root + @"\" + companyPath, key, value, RegistryValueKind.String);
        }

        public static string RegGetCU(string key, string defaultValue = "")
        {
            /// <summary>
            /// Hold path to legal software registry
            /// </summary>
            string root = @"HKEY_CURRENT_USER";
            string companyPath = @"Software\Telrizo\Timin";
            return (Registry.GetValue(root + @"\" + companyPath, key, defaultValue) ?? defaultValue).ToString();
        }

        /// <summary>
        /// path is relative to HKEY_CURRENT_USER. Returns "" when the subkey does not exist.
        /// </summary>
        public static string RegGetCUFromPath(string path, string key, string defaultValue = "")
        {
            string root = @"HKEY_CURRENT_USER";
            object v = Registry.GetValue(root + @"\" + path, key, defaultValue);
            if (v != null)
                return v.ToString();
            return "";
        }

        #endregion
    }
}
