/*
 * Wraps a BouncyCastle PKCS#12 store so that a key pair and its certificate chain can be stored
 * under an alias and written to or read from a password-protected stream or file. All the set
 * overloads funnel into the array form, which tags the private key with a local key ID derived
 * from the public key and stores the chain in the given order. writeTo serialises the store, while
 * readFrom builds a new instance and loads data into its store. getAllCert and getCert read
 * certificates back as X509Cert objects.
 */
using System;
using System.Collections.Generic;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509.Extension;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Utilities.Encoders;
using System.IO;
using System.Collections;

namespace Common.crypto
{
    public class Pkcs12
    {
        private Pkcs12Store store;

        public Pkcs12()
        {
            store = new Pkcs12StoreBuilder().Build();
        }

        public void set(RsaKeyPair endKey, string alias, X509Cert master, X509Cert intermediate, X509Cert end)
        {
            // The chain is stored leaf first, then intermediate, then master.
            X509Cert[] certs = new X509Cert[] { end, intermediate, master };
            set(endKey, alias, certs);
        }
        public void set(RsaKeyPair endKey, string alias, X509Cert end)
        {
            X509Cert[] certs = new X509Cert[] { end };
            set(endKey, alias, certs);
        }

        public void set(RsaKeyPair endKey, string alias, X509Cert[] certs)
        {
            IDictionary attrs = new Hashtable();
            // The local key ID attribute is the subject key identifier computed from endKey's
            // public key, which ties the key entry to its certificate.
            attrs.Add(PkcsObjectIdentifiers.Pkcs9AtLocalKeyID.Id,
                new SubjectKeyIdentifierStructure(endKey.PublicKey));
            X509CertificateEntry[] chain = new X509CertificateEntry[certs.Length];
            for (int i = 0; i < certs.Length; i++)
            {
                chain[i] = certs[i].entry;
            }
            store.SetKeyEntry(alias, new AsymmetricKeyEntry(endKey.PrivateKey, attrs), chain);
        }

        public void writeTo(Stream stream, char[] passWord)
        {
            // A fresh SecureRandom supplies the random values that the password-based protection
            // of the saved data needs.
            store.Save(stream, passWord, new SecureRandom());
        }

        public void writeTo(string filePath, char[] passWord)
        {
            // FileMode.Create overwrites any existing file at this path.
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                writeTo(fs, passWord);
            }
        }

        public static Pkcs12 readFrom(Stream stream, char[] passWord)
        {
            Pkcs12 p12 = new Pkcs12();
            // The password must match the one used when the data was written; otherwise Load
            // throws.
            p12.store.Load(stream, passWord);
            return p12;
        }

        public static Pkcs12 readFrom(string filePath, char[] passWord)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return readFrom(fs, passWord);
            }
        }

        /// <summary>
        /// An alias with no certificate chain (a certificate-only entry) is listed with its one
        /// certificate.
        /// </summary>
        public Dictionary<string, List<X509Cert>> getAllCert()
        {
            Dictionary<string, List<X509Cert>> certs = new Dictionary<string, List<X509Cert>>();
            foreach (string alias in store.Aliases)
            {
                X509CertificateEntry[] entrys = store.GetCertificateChain(alias) ?? new X509CertificateEntry[] { store.GetCertificate(alias) };
                List<X509Cert> temp = new List<X509Cert>(entrys.Length);
                foreach (X509CertificateEntry entry in entrys)
                {
                    temp.Add(new X509Cert(entry));
                }
                certs.Add(alias.ToString(), temp);
            }
            return certs;
        }

        public X509Cert getCert()
        {
            // Returns the certificate of the first alias that has one, in the store's enumeration
            // order, so with several entries the result depends on that order.
            foreach (object alias in store.Aliases)
            {
                X509CertificateEntry cert = store.GetCertificate(alias.ToString());
                if (cert != null)
                {
                    return new X509Cert(cert);
                }
            }
            throw new InvalidOperationException("証明書が読み込まれていません");
        }

    }
}
