using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;
using NetSignRepository.PDF;
using NetSignRepository.Sign;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace NetSign.Tests.NetSignRepository
{
    /// <summary>
    /// Signing with a software certificate that the test imports into the user's store with Mono's
    /// certmgr (the test command gives the tests a store of their own through XDG_CONFIG_HOME).
    /// </summary>
    [Collection("NetSign")]
    public class SigningTests
    {
        /// <summary>
        /// Each test instance gets its own folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "NetSignSign", Guid.NewGuid().ToString())).FullName;

        /// <summary>
        /// Makes a self-signed 2048-bit RSA certificate, imports it with its key into the user's My
        /// store through certmgr, and returns a copy loaded from the same PFX bytes for checks and
        /// removal.
        /// </summary>
        internal static X509Certificate2 ImportUserCertificate()
        {
            var keys = new RsaKeyPairGenerator();
            keys.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new SecureRandom(), 2048));
            // Mono keeps a key whose numbers are all of full length (no leading zero byte); others
            // lose their private part in its store.
            Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair pair;
            RsaPrivateCrtKeyParameters key;
            do
            {
                pair = keys.GenerateKeyPair();
                key = (RsaPrivateCrtKeyParameters)pair.Private;
            } while (key.Exponent.BitLength <= 2040 || new[] { key.P, key.Q, key.DP, key.DQ, key.QInv }.Any(n => n.BitLength <= 1016));
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name("CN=Test Lawyer");
            // Issuer and subject are the same name, so the certificate signs itself.
            generator.SetSerialNumber(BigInteger.One);
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            // Valid from a day back, so a clock slightly behind still sees it as valid.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", pair.Private));

            var pkcs12 = new Pkcs12StoreBuilder().SetUseDerEncoding(true).Build();
            pkcs12.SetKeyEntry("signer", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
            var pfx = new MemoryStream();
            pkcs12.Save(pfx, "pw".ToCharArray(), new SecureRandom());
            string pfxFile = Path.GetTempFileName() + ".pfx";
            File.WriteAllBytes(pfxFile, pfx.ToArray());
            // Each certmgr run is waited for, so the store is filled before any signing starts.
            foreach (string action in new[] { "-importKey", "-add" })
                Process.Start(new ProcessStartInfo("certmgr", action + " -c -p pw My " + pfxFile) { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            // Loaded from the PFX bytes, not the store. Its thumbprint is what the signatures are
            // compared with.
            var imported = new X509Certificate2(pfx.ToArray(), "pw");
            return imported;
        }

        internal static void RemoveUserCertificate(X509Certificate2 certificate)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(certificate);
            store.Close();
        }

        [Fact]
        public void SignsForCourtAndPdfWithTheUsersCertificateOnly()
        {
            string pdf = PdfTests.MakePdf(folder, "doc", 2);
            string sgn = pdf + ".sgn";
            string signedPdf = Path.Combine(folder, "signed.pdf");
            var certificate = ImportUserCertificate();
            try
            {
                // The .sgn file is CMS data with one signer, and it embeds the PDF byte for byte.
                Assert.True(new SignerNetCourt().Sign(pdf, sgn));
                var cms = new CmsSignedData(File.ReadAllBytes(sgn));
                var signer = cms.GetSignerInfos().GetSigners().Cast<SignerInformation>().Single();
                Assert.True(signer.Verify(DotNetUtilities.FromX509Certificate(certificate)));
                var content = new MemoryStream();
                cms.SignedContent.Write(content);
                Assert.Equal(File.ReadAllBytes(pdf), content.ToArray());

                // Signing removes the source PDF, as the next check shows.
                Assert.True(new PdfWrapper().SignPdfFile(pdf, signedPdf, true, true));
                Assert.False(File.Exists(pdf));
                var fields = new PdfReader(signedPdf).AcroFields;
                string name = fields.GetSignatureNames().Single();
                // The signature must cover every byte of the signed file.
                Assert.True(fields.SignatureCoversWholeDocument(name));
                var signature = fields.VerifySignature(name);
                Assert.True(signature.Verify());
                Assert.Equal(certificate.Thumbprint, new X509Certificate2(signature.SigningCertificate.GetEncoded()).Thumbprint);
            }
            finally
            {
                RemoveUserCertificate(certificate);
            }
            // Once the certificate is gone from the store, both kinds of signing return false.
            Assert.False(new SignerNetCourt().Sign(signedPdf, sgn));
            Assert.False(new PdfWrapper().SignPdfFile(signedPdf, pdf, false, false));
        }
    }
}
