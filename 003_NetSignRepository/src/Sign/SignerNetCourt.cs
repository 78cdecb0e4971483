using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Collections;

namespace NetSignRepository.Sign
{
    /// <summary>
    /// Makes the court's signed file: a CMS (PKCS#7) signature that carries the signed file, made
    /// with the user's certificate.
    /// </summary>
    public class SignerNetCourt
    {
        /// <summary>
        /// The user's signing certificate: the first one of the CurrentUser "My" store that has a
        /// private key (on a real desk, the smart card's), or null.
        /// </summary>
        public static X509Certificate2 FindUserCertificate()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                return store.Certificates.Cast<X509Certificate2>().FirstOrDefault(c => c.HasPrivateKey);
            }
            finally
            {
                store.Close();
            }
        }

        public bool Sign(string sourceFile, string signedFile)
        {
            try
            {
                X509Certificate2 certificate = FindUserCertificate();
                if (certificate == null)
                    return false;

                var bcCertificate = DotNetUtilities.FromX509Certificate(certificate);
                var generator = new CmsSignedDataGenerator();
                generator.AddSigner(DotNetUtilities.GetKeyPair(certificate.PrivateKey).Private, bcCertificate, CmsSignedGenerator.DigestSha256);
                generator.AddCertificates(CollectionUtilities.CreateStore(new[] { bcCertificate }));
                var signed = generator.Generate(new CmsProcessableByteArray(File.ReadAllBytes(sourceFile)), true);
                File.WriteAllBytes(signedFile, signed.GetEncoded());
                return true;
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                return false;
            }
        }
    }
}
