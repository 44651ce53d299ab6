/*
 * Wraps a BouncyCastle certificate so the program can build a three-level RSA chain (root CA,
 * intermediate CA, end entity) and can load, convert and save certificates. The factory methods
 * share getCertGen for the common fields, add their own extensions, then pass the generator to the
 * private constructor. That constructor signs the certificate with the issuer's private key and
 * checks it. The intermediate and chained end-entity factories take the issuer name and authority
 * key from the certificate one level up, so the root must be created first, then the intermediate
 * from it, then end entities. Saving goes through conversion to X509Certificate2.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using Org.BouncyCastle.Pkcs;
using System.IO;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Math;

namespace Common.crypto
{
    /// <summary>
    /// X509Certificateのったーパーラッパークラスです。
    /// </summary>
    public class X509Cert
    {
        /// <summary>
        /// BouncyCastle signature algorithm names, given as text in the form its generator accepts.
        /// </summary>
        public const string Algorithm_SHA1 = "SHA1WithRSAEncryption";
        public const string Algorithm_SHA256 = "SHA256WithRSAEncryption";

        /// <summary>
        /// Every property and method reads the certificate through this entry. Both constructors
        /// set it to a non-null value.
        /// </summary>
        internal X509CertificateEntry entry;

        /// <summary>
        /// Each read wraps the issuer name in a new X509Parametor object.
        /// </summary>
        public X509Parametor IssuerDN
        {
            get
            {
                return new X509Parametor(this.entry.Certificate.IssuerDN);
            }
        }
        public X509Parametor SubjectDN
        {
            get
            {
                return new X509Parametor(this.entry.Certificate.SubjectDN);
            }
        }

        /// <summary>
        /// Wraps an already parsed certificate. A null entry is rejected here, so convert's null
        /// check does not fire for objects built this way.
        /// </summary>
        internal X509Cert(X509CertificateEntry certEntry)
        {
            if(certEntry == null)
            {
                throw new ArgumentNullException("certEntry");
            }
            this.entry = certEntry;
        }

        /// <summary>
        /// Signs with the issuer's private key in pair. The new certificate is then checked against
        /// the current time, which throws if start is in the future or end has passed. It is also
        /// verified with pair's public key, so a pair whose halves do not match fails here rather
        /// than later.
        /// </summary>
        private X509Cert(RsaKeyPair pair, X509V3CertificateGenerator certGen)
        {
            Org.BouncyCastle.X509.X509Certificate newCert = certGen.Generate(pair.PrivateKey);
            newCert.CheckValidity(DateTime.Now);
            newCert.Verify(pair.PublicKey);

            this.entry = new X509CertificateEntry(newCert);
        }
        #region define convertMethods

        /// <summary>
        /// System.Security.Cryptography.X509Certificates.X509Certificate2に変換します。
        /// </summary>
        /// <returns></returns>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 convert()
        {
            // Guards against an entry that was cleared through the internal field after
            // construction.
            if (this.entry == null)
            {
                throw new InvalidOperationException("証明書データが存在しません");
            }

            // Goes through DotNetUtilities to get a .NET certificate holding only the public
            // certificate. Because no private key is attached, the export formats used by writeTo
            // do not carry a key.
            return new System.Security.Cryptography.X509Certificates.X509Certificate2(Org.BouncyCastle.Security.DotNetUtilities.ToX509Certificate(this.entry.Certificate));
        }

        /// <summary>
        /// System.IO.Streamの現在位置から書き込みを行います。
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        public void writeTo(Stream data , X509ContentType type)
        {
            // The bytes come from X509Certificate2.Export in the chosen content type. The stream
            // is written from its current position and is left open for the caller.
            byte[] buff = this.convert().Export(type);
            data.Write(buff, 0, buff.Length);
        }

        /// <summary>
        /// 指定のパスのファイルを作成し、表現された証明書を書き込みます。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="type"></param>
        public void writeTo(String filePath , X509ContentType type)
        {
            // FileMode.Create replaces any file that already exists at the path.
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                this.writeTo(fs , type);
            }
        }

        #endregion

        /// <summary>
        /// 指定したファイルパスより証明書を読み込みます。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>

        public static X509Cert readFrom(string filePath)
        {
            X509Cert cert = null;
            using(FileStream fs = new FileStream(filePath ,FileMode.Open, FileAccess.Read))
            {

                // The parser returns null when the stream holds no certificate. Only the first
                // certificate in the file is read.
                var c = new X509CertificateParser().ReadCertificate(fs);
                
                if(c == null)
                {
                    throw new System.InvalidOperationException("このファイルは読み込み可能な証明書では有りません" + "　" + filePath);
                }
                cert = new X509Cert(new X509CertificateEntry(c));
            }
            return cert;
        }
        
        /// <summary>
        /// Fills in the fields that every factory shares: serial, issuer, subject, validity window,
        /// the public key being certified and the signature algorithm. Extensions are left to each
        /// caller.
        /// </summary>
        private static X509V3CertificateGenerator getCertGen(String Algorithm , RsaKeyPair pair , long serial , DateTime start , DateTime end , X509Name IssuerDN , X509Name SubjectDN)
        {
            X509V3CertificateGenerator gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(BigInteger.ValueOf(serial));
            gen.SetIssuerDN(IssuerDN);
            gen.SetNotBefore(start);
            gen.SetNotAfter(end);
            gen.SetSubjectDN(SubjectDN);
            gen.SetPublicKey(pair.PublicKey);
            gen.SetSignatureAlgorithm(X509Cert.Algorithm_SHA256);

            return gen;
        }

        /// <summary>
        /// Master認証局の証明書を作成します。
        /// </summary>
        /// <param name="Algorithm"></param>
        /// <param name="caKey"></param>
        /// <param name="serial"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="IssuerDN"></param>
        /// <returns></returns>
        public static X509Cert CreateMasterCert(String Algorithm, RsaKeyPair caKey , long serial , DateTime start, DateTime end , X509Parametor IssuerDN )
        {
            // Self-signed: issuer and subject are the same name. The same key pair is both
            // certified and used for signing.
            X509V3CertificateGenerator gen = X509Cert.getCertGen(Algorithm, caKey, serial, start, end, IssuerDN.convert(), IssuerDN.convert());

            gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(caKey.PublicKey));
            gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(caKey.PublicKey));
            // Marked critical. A BasicConstraints value of true makes this a CA with no path
            // length limit.
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign));

            return new X509Cert(caKey, gen);
        }


        /// <summary>
        /// Inteの認証局の証明書を作成します。
        /// </summary>
        /// <param name="Algorithm"></param>
        /// <param name="imKey"></param>
        /// <param name="caKey"></param>
        /// <param name="serial"></param>
        /// <param name="SubjectDN"></param>
        /// <param name="caCert"></param>
        /// <returns></returns>
        public static X509Cert CreateIntermediateCert(String Algorithm , RsaKeyPair imKey , RsaKeyPair caKey , long serial , X509Parametor SubjectDN , X509Cert caCert)
        {
            // NotBefore is midnight of today and NotAfter is copied from the root, so the
            // intermediate never outlives its issuer. The issuer name is the root's subject.
            X509V3CertificateGenerator gen = X509Cert.getCertGen(Algorithm, imKey, serial, DateTime.Now.Date, caCert.entry.Certificate.NotAfter, PrincipalUtilities.GetSubjectX509Principal(caCert.entry.Certificate), SubjectDN.convert());

            gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(caCert.entry.Certificate.GetPublicKey()));
            gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(imKey.PublicKey));
            // A path length of 0 makes this a CA that may sign only end-entity certificates, not
            // further CAs.
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(0));
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign));

            // Signed with caKey. That key should pair with caCert's public key, which is the one
            // placed in the authority key identifier.
            return new X509Cert(caKey, gen);
        }


        /// <summary>
        /// 最終エンティティ証明書を作成します。
        /// </summary>
        /// <param name="Algorithm"></param>
        /// <param name="endKey"></param>
        /// <param name="imKey"></param>
        /// <param name="serial"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="SubjectDN"></param>
        /// <param name="imCert"></param>
        /// <returns></returns>
        public static X509Cert GenerateEndEntityCert(String Algorithm, RsaKeyPair endKey, RsaKeyPair imKey , long serial, DateTime start, DateTime end, X509Parametor SubjectDN, X509Cert imCert)
        {
            // The issuer is the intermediate's subject, and the certificate is signed later with
            // imKey.
            X509V3CertificateGenerator gen = X509Cert.getCertGen(Algorithm, endKey, serial, start, end, PrincipalUtilities.GetSubjectX509Principal(imCert.entry.Certificate), SubjectDN.convert());

            gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(imCert.entry.Certificate.GetPublicKey())); //The Authority Entity is imCert.
            gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(endKey.PublicKey));
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation | KeyUsage.KeyEncipherment));
            // The extended key usage limits the certificate to TLS server authentication.
            gen.AddExtension(X509Extensions.ExtendedKeyUsage, false, new DerSequence(KeyPurposeID.IdKPServerAuth));

            return new X509Cert(imKey, gen);
        }

        /// <summary>
        /// Self-signed end-entity variant: issuer equals subject, endKey both signs and is
        /// certified, and it is not a CA.
        /// </summary>
        public static X509Cert GenerateEndEntityCert(String Algorithm, RsaKeyPair endKey, long serial, DateTime start, DateTime end, X509Parametor SubjectDN)
        {
            X509V3CertificateGenerator gen = X509Cert.getCertGen(Algorithm, endKey, serial, start, end, SubjectDN.convert(), SubjectDN.convert());

            gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(endKey.PublicKey));
            gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(endKey.PublicKey));
            gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation | KeyUsage.KeyEncipherment));
            gen.AddExtension(X509Extensions.ExtendedKeyUsage, false, new DerSequence(KeyPurposeID.IdKPServerAuth));

            return new X509Cert(endKey, gen);
        }

    }
}
