using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;

namespace NetSignRepository.Shared
{
    public static class StringCipher
    {
        // This constant is used to determine the keysize of the encryption algorithm in bits.
        // We divide this by 8 within the code below to get the equivalent number of bytes.
        private const int keysize = 256;

        /// <summary>
        /// Encrypts a string using the supplied key. Encoding is done using RijndaelManaged with CBC chaining.
        /// </summary>
        /// <param name="plainText">The text to encrypt.</param>
        /// <param name="passPhrase">The pass phrase to encrypt with.</param>
        public static string Encrypt(string plainText, string passPhrase)
        {
            // A null plainText throws. An empty string still encrypts to one full padding block,
            // which is 16 bytes or 24 Base64 characters.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            {

                // Gives 32 bytes for a 256-bit key. The same pass phrase always yields the same
                // key, so Decrypt must be given the phrase used to encrypt.
                byte[] keyBytes = password.GetBytes(keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                cryptoStream.FlushFinalBlock();
                                return Convert.ToBase64String(memoryStream.ToArray());
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Static initializers run before first use, so placing this after Encrypt is harmless. It
        /// must stay 16 bytes to match Rijndael's default 128-bit block.
        /// </summary>
        private static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");


        /// <summary>
        /// Decrypts a string using the supplied key. Encoding is done using RijndaelManaged with CBC chaining.
        /// </summary>
        /// <param name="cipherText">The text to decrypt.</param>
        /// <param name="passPhrase">The pass phrase to decrypt with.</param>
        public static string Decrypt(string cipherText, string passPhrase)
        {

            // Null or empty input comes back unchanged. Text that is not Base64 throws
            // FormatException.
            if (string.IsNullOrEmpty(cipherText)) return cipherText;

            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            {
                byte[] keyBytes = password.GetBytes(keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // The ciphertext length is enough room because padding makes the
                                // plaintext no longer than the ciphertext.
                                byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                                int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }


    }

}
