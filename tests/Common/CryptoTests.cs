/*
 * Builds a three-level RSA certificate chain, checks issuers and signatures, and writes the end
 * certificate and a PKCS#12 bundle, then reads them back. It then parses distinguished names from
 * certificates made directly with BouncyCastle. The generate helper signs each certificate with a
 * fresh key, whatever issuer name it is given.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Common;
using Common.crypto;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace Tests.Common
{
    public class CryptoTests
    {
        [Fact]
        public void ChainsCertificatesAndRoundTripsPkcs12WithKey()
        {
            var alg = X509Cert.Algorithm_SHA256;
            var now = DateTime.Now;
            // There are three separate key pairs, so each certificate's signature verifies only
            // against the public key of the key that issued it.
            RsaKeyPair caKey = RsaKeyPair.createRandomKeyPair(1024), imKey = RsaKeyPair.createRandomKeyPair(1024), endKey = RsaKeyPair.createRandomKeyPair(1024);
            var ca = X509Cert.CreateMasterCert(alg, caKey, 1, now.AddDays(-1), now.AddYears(1), new X509Parametor { CommonName = "Test CA", Country = "JP" });
            var im = X509Cert.CreateIntermediateCert(alg, imKey, caKey, 2, new X509Parametor { CommonName = "Test IM" }, ca);
            var end = X509Cert.GenerateEndEntityCert(alg, endKey, imKey, 3, now.AddDays(-1), now.AddDays(30), new X509Parametor { CommonName = "localhost" }, im);

            Assert.Equal("Test IM", end.IssuerDN.CommonName);
            Assert.Equal("Test CA", im.IssuerDN.CommonName);
            // Verify throws when the signature does not match, so these lines pass only if each
            // certificate was signed by the key one level up the chain.
            DotNetUtilities.FromX509Certificate(end.convert()).Verify(imKey.PublicKey);
            DotNetUtilities.FromX509Certificate(im.convert()).Verify(caKey.PublicKey);

            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var certPath = Path.Combine(dir, "end.cer");
            end.writeTo(certPath, X509ContentType.Cert);
            Assert.Equal("localhost", X509Cert.readFrom(certPath).SubjectDN.CommonName);

            var p12 = new Pkcs12();
            p12.set(endKey, "server", ca, im, end);
            var path = Path.Combine(dir, "server.p12");
            // A 100000-byte file of zeros is put at the path first, so writeTo has to overwrite
            // content longer than its own output before the reads below.
            File.WriteAllBytes(path, new byte[100000]);
            p12.writeTo(path, "pw".ToCharArray());

            var back = Pkcs12.readFrom(path, "pw".ToCharArray());
            // The chain stored under the alias comes back leaf first: end, intermediate, root.
            // This is the reverse of the order ca, im, end that was passed to set.
            Assert.Equal(new[] { "localhost", "Test IM", "Test CA" }, back.getAllCert()["server"].Select(c => c.SubjectDN.CommonName));
            Assert.Equal("localhost", back.getCert().SubjectDN.CommonName);
            // Loading the file with the .NET class shows that it is readable outside the library
            // and that the private key was stored with the end certificate.
            var withKey = new X509Certificate2(path, "pw");
            Assert.True(withKey.HasPrivateKey);
            Assert.Equal(end.convert().Thumbprint, withKey.Thumbprint);
            // A wrong password makes reading fail with an exception.
            Assert.ThrowsAny<Exception>(() => Pkcs12.readFrom(path, "bad".ToCharArray()));
        }

        /// <summary>
        /// Returns a certificate with the given subject and issuer names, valid from one day ago to
        /// one day ahead, signed by a newly generated key.
        /// </summary>
        static Org.BouncyCastle.X509.X509Certificate generate(string subject, string issuer)
        {
            var key = RsaKeyPair.createRandomKeyPair(1024);
            var gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(BigInteger.One);
            gen.SetSubjectDN(new X509Name(subject));
            gen.SetIssuerDN(new X509Name(issuer));
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gen.SetNotAfter(DateTime.UtcNow.AddDays(1));
            gen.SetPublicKey(key.PublicKey);
            return gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", key.PrivateKey));
        }

        [Fact]
        public void CertificateFieldsAreTakenOnlyFromTheirOwnKeys()
        {
            // Subject as an Active Directory CA issues it: "C=" appears only inside "DC=".
            var cert = new X509Certificate2(generate("CN=srv.corp.local, DC=corp, DC=local", "CN=Corp CA, DC=corp, OU=PKI, O=Corp").GetEncoded());

            // SubjectC must be null even though 'DC=' contains 'C='. So a field is matched on its
            // whole key, not on a substring.
            var crt = CertUtil.getCertificate(cert);

            Assert.Equal("srv.corp.local", crt.SubjectCN);
            Assert.Null(crt.SubjectC);
            Assert.Equal("Corp", crt.IssuerO);
            Assert.Equal("PKI", crt.IssuerOU);
        }

        [Fact]
        public void RepeatedSubjectFieldsAndCertificateOnlyEntriesAreRead()
        {
            // The subject holds OU twice, to check which value is kept.
            var entry = new X509CertificateEntry(generate("CN=Corp CA, OU=PKI, OU=Tokyo", "CN=Corp CA, OU=PKI, OU=Tokyo"));

            // A PKCS#12 file holding only a trusted certificate, with no key entry.
            var store = new Pkcs12StoreBuilder().Build();
            store.SetCertificateEntry("ca", entry);
            var bytes = new MemoryStream();
            store.Save(bytes, "pw".ToCharArray(), new SecureRandom());
            // A store holding only a certificate entry, with no key, still loads, and the
            // certificate appears under its alias.
            var p12 = Pkcs12.readFrom(new MemoryStream(bytes.ToArray()), "pw".ToCharArray());

            X509Cert cert = p12.getAllCert()["ca"].Single();
            Assert.Equal("PKI", cert.SubjectDN.OrganizationUnit);
            // Only the first OU is kept. ToString lists just the fields that are set, inside
            // brackets, so an empty parameter gives '[]'.
            Assert.Equal("[CN=Corp CA, OU=PKI]", cert.SubjectDN.ToString());
            Assert.Equal("[]", new X509Parametor().ToString());
        }
    }
}
