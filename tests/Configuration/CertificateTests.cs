/*
 * Covers root certificate install and uninstall and PKCS#12 import and removal. The certutil taken
 * from the stubs folder keeps each certificate as a '<lowercase thumbprint>.pem' file under a
 * store subfolder such as 'root' or 'my'. Each test gets its own temp folder and store, and the
 * folder is deleted in Dispose. RootCertificate's private constants are read by reflection so the
 * tests use the same file name and fixed thumbprint as that class.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Common;
using Common.crypto;
using Configuration;
using Xunit;

namespace Tests.Configuration
{
    /// <summary>
    /// Runs certutil through the stand-in in stubs/ (first on PATH) with a fresh folder store.
    /// </summary>
    public class CertificateTests : IDisposable
    {
        private readonly string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string store;

        public CertificateTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder to the first ancestor that holds a 'stubs' folder.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            string path = Environment.GetEnvironmentVariable("PATH");
            string stubs = Path.Combine(dir, "stubs");
            // The stubs folder is prepended only once, so constructing the class for every test
            // does not keep growing PATH.
            if (!path.StartsWith(stubs + Path.PathSeparator))
            {
                Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            }
            store = Path.Combine(work, "store");
            // The variable points certutil at this test's own store folder.
            Environment.SetEnvironmentVariable("CERTUTIL_STORE", store);
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        private static string constant(string name)
        {
            // GetRawConstantValue reads a const field's compile-time value, so the name must match
            // a private static constant.
            return (string)typeof(RootCertificate).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
        }

        private static X509Parametor subject()
        {
            return new X509Parametor { CommonName = "test", Organization = "tests" };
        }

        [Fact]
        public void RootCertificateInstallAndUnInstallGoThroughCertutil()
        {
            RsaKeyPair key = RsaKeyPair.createRandomKeyPair(1024);
            X509Cert root = X509Cert.CreateMasterCert(X509Cert.Algorithm_SHA256, key, 1, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), subject());
            string folder = Path.Combine(work, "root folder");
            Directory.CreateDirectory(folder);
            // Writes the root certificate under the file name that Install looks for in RootPath.
            root.writeTo(Path.Combine(folder, constant("fileName")), X509ContentType.Cert);

            new RootCertificate { RootPath = folder }.Install();
            // Install puts the certificate in the 'root' store, named by its lowercase thumbprint.
            Assert.True(File.Exists(Path.Combine(store, "root", root.convert().Thumbprint.ToLower() + ".pem")));

            string fixedCert = Path.Combine(store, "root", constant("thumbmark") + ".pem");
            // UnInstall removes by the fixed thumbprint constant, so the installed file is copied
            // under that name to give it something to delete.
            File.Copy(Path.Combine(store, "root", root.convert().Thumbprint.ToLower() + ".pem"), fixedCert);
            new RootCertificate().UnInstall();
            Assert.False(File.Exists(fixedCert));
            // certutil fails once the thumbprint is no longer in the store.
            Assert.Throws<Win32Exception>(() => new RootCertificate().UnInstall());
        }

        [Fact]
        public void RootCertificateInstallNeedsFolderAndFile()
        {
            // A null or empty folder throws ArgumentException. An existing folder without the
            // certificate file throws FileNotFoundException.
            Assert.Throws<ArgumentException>(() => new RootCertificate().Install());
            Assert.Throws<ArgumentException>(() => new RootCertificate { RootPath = "" }.Install());
            Assert.Throws<FileNotFoundException>(() => new RootCertificate { RootPath = work }.Install());
        }

        [Fact]
        public void SetCertImportsPkcs12AndRemoveCertTakesItOut()
        {
            RsaKeyPair key = RsaKeyPair.createRandomKeyPair(1024);
            X509Cert cert = X509Cert.GenerateEndEntityCert(X509Cert.Algorithm_SHA256, key, 2, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), subject());
            Pkcs12 p12 = new Pkcs12();
            p12.set(key, "server", cert);
            string file = Path.Combine(work, "server cert.p12");
            // Both the path and the password contain spaces, so each has to reach certutil as a
            // single argument.
            p12.writeTo(file, "pass word".ToCharArray());

            // setCert returns the imported certificate's thumbprint, in the same uppercase hex
            // form that .NET reports.
            string thumbprint = CertUtil.setCert(file, "pass word");
            Assert.Equal(cert.convert().Thumbprint, thumbprint);
            string stored = Path.Combine(store, "my", thumbprint.ToLower() + ".pem");
            Assert.True(File.Exists(stored));

            // The store name 'My' corresponds to the lowercase 'my' folder in the store.
            CertUtil.removeCert("My", thumbprint);
            Assert.False(File.Exists(stored));
            // Removing what is not there is ignored.
            CertUtil.removeCert("My", thumbprint);
        }
    }
}
