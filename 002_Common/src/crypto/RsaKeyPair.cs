/*
 * Generates RSA key pairs with BouncyCastle and exposes the public and private halves as RSA
 * parameter objects; instances come only from the static factory methods, since the constructor is
 * private.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using Org.BouncyCastle.X509.Extension;
using Org.BouncyCastle.OpenSsl;

namespace Common.crypto
{
    public class RsaKeyPair
    {
        public RsaKeyParameters PublicKey { get; private set; }
        public RsaPrivateCrtKeyParameters PrivateKey { get; private set; }
        private RsaKeyPair() { }


        /// <summary>
        /// strength is the modulus size in bits, for example 2048.
        /// </summary>
        public static RsaKeyPair createRandomKeyPair(int strength)
        {
            return createRandomKeyPair(new SecureRandom(), strength);
        }

        public static RsaKeyPair createRandomKeyPair(SecureRandom srndm, int strength)
        {
            RsaKeyPairGenerator r = new RsaKeyPairGenerator();
            r.Init(new KeyGenerationParameters(srndm, strength));
            AsymmetricCipherKeyPair keys = r.GenerateKeyPair();
            // Both keys are DER-encoded (as PKCS#8 PrivateKeyInfo and SubjectPublicKeyInfo) and
            // then Base64-encoded. They are decoded back through the key factories, so the
            // returned objects are rebuilt from these standard encodings rather than being the
            // generator's own objects.
            string privateBase64 = Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(keys.Private).ToAsn1Object().GetDerEncoded());
            string publicBase64 = Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(keys.Public).ToAsn1Object().GetDerEncoded());
            return new RsaKeyPair()
            {
                PublicKey = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicBase64)),
                PrivateKey = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateBase64))
            };
        }
    }
}
