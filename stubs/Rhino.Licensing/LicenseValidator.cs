// Stand-in for the Rhino.Licensing library (not served here): it checks a licence file's XML
// signature against the public key it is given. It makes no licence and no key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Rhino.Licensing
{
    public enum InvalidationType
    {
        CannotGetNewLicense,
        TimeExpired,
    }

    public class LicenseValidator
    {
        private readonly string publicKey;
        private readonly string licensePath;

        public event Action<InvalidationType> LicenseInvalidated;
        public string Name { get; private set; }
        public IDictionary<string, string> LicenseAttributes { get; private set; }

        public LicenseValidator(string publicKey, string licensePath)
        {
            this.publicKey = publicKey;
            this.licensePath = licensePath;
            LicenseAttributes = new Dictionary<string, string>();
        }

        /// <summary>
        /// The stand-in never checks again later, so there is nothing to switch off.
        /// </summary>
        public void DisableFutureChecks()
        {
        }

        /// <summary>
        /// Throws unless the file is a licence whose enveloped signature verifies with the public
        /// key and whose expiration, if it has one, has not passed.
        /// </summary>
        public void AssertValidLicense()
        {
            if (string.IsNullOrEmpty(publicKey))
                throw new LicenseNotFoundException("No public key to check the licence with");
            if (!File.Exists(licensePath))
                throw new LicenseNotFoundException("Licence file not found: " + licensePath);

            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(licensePath);
            var signature = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signature.Count != 1)
                throw new LicenseNotFoundException("The licence is not signed");

            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                var signed = new SignedXml(doc);
                signed.LoadXml((XmlElement)signature[0]);
                if (!signed.CheckSignature(rsa))
                    throw new LicenseNotFoundException("The licence signature does not match the public key");
            }

            XmlElement license = doc.DocumentElement;
            var expiration = license.GetAttribute("expiration");
            if (expiration.Length > 0 && DateTime.Parse(expiration, CultureInfo.InvariantCulture) < DateTime.UtcNow)
            {
                LicenseInvalidated?.Invoke(InvalidationType.TimeExpired);
                throw new LicenseExpiredException("The licence expired on " + expiration);
            }

            Name = license["name"]?.InnerText;
            foreach (XmlAttribute attribute in license.Attributes)
                LicenseAttributes[attribute.Name] = attribute.Value;
        }
    }

    public class LicenseNotFoundException : Exception
    {
        public LicenseNotFoundException(string message) : base(message) { }
    }

    public class LicenseExpiredException : Exception
    {
        public LicenseExpiredException(string message) : base(message) { }
    }
}
