// Stand-in for FiddlerCore's certificate maker (CertMaker and its CertMaker.dll plug-in), which is
// not served here. It makes a self-signed root certificate with BouncyCastle, keeps it in the
// preferences that FiddlerHelper reads (base64 DER certificate, base64 PKCS#8 key) and trusts or
// removes it in the current user's root store (Mono keeps one under ~/.config/.mono/certs).
// Example and test projects copy Stubs.dll beside themselves as CertMaker.dll, the file that
// FiddlerHelper requires.
using System;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Fiddler
{
    public static class CertMaker
    {
        private const string CertPref = "fiddler.certmaker.bc.cert";
        private const string KeyPref = "fiddler.certmaker.bc.key";
        private const string RootName = "Capture Proxy Stand-in Root";

        /// <summary>
        /// Makes the root certificate unless the preferences already hold one.
        /// </summary>
        public static bool createRootCert()
        {
            if (!string.IsNullOrEmpty(FiddlerApplication.Prefs.GetStringPref(CertPref, null)))
            {
                return true;
            }
            var random = new SecureRandom();
            var keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(random, 2048));
            var keys = keyGenerator.GenerateKeyPair();
            var name = new X509Name("CN=" + RootName);
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ProbablePrime(120, random));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(10));
            generator.SetPublicKey(keys.Public);
            generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));
            FiddlerApplication.Prefs.SetStringPref(CertPref, Convert.ToBase64String(certificate.GetEncoded()));
            FiddlerApplication.Prefs.SetStringPref(KeyPref, Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(keys.Private).GetEncoded()));
            return true;
        }

        /// <summary>
        /// Removes the root from the preferences and the root store; only end-entity certificates,
        /// which the stand-in never makes, would go otherwise.
        /// </summary>
        public static bool removeFiddlerGeneratedCerts(bool removeRoot)
        {
            if (!removeRoot)
            {
                return true;
            }
            using (var store = OpenRootStore())
            {
                store.RemoveRange(store.Certificates.Find(X509FindType.FindBySubjectName, RootName, false));
            }
            FiddlerApplication.Prefs.RemovePref(CertPref);
            FiddlerApplication.Prefs.RemovePref(KeyPref);
            return true;
        }

        /// <summary>
        /// Adds the root certificate to the current user's root store.
        /// </summary>
        public static bool trustRootCert()
        {
            var certificate = FiddlerApplication.Prefs.GetStringPref(CertPref, null);
            if (string.IsNullOrEmpty(certificate))
            {
                return false;
            }
            using (var store = OpenRootStore())
            {
                store.Add(new X509Certificate2(Convert.FromBase64String(certificate)));
            }
            return true;
        }

        private static X509Store OpenRootStore()
        {
            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            return store;
        }
    }
}
