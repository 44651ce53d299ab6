/*
 * Static settings for the server certificate: file name, password, a thumbprint, and a volatile
 * file path set at runtime.
 */
namespace Common
{
    public class CertificateSetting
    {
        public static readonly string CertFileName = "VVAULTAUDITServerCert.p12";
        public static volatile string CertFilePath = null;
        public static readonly string CertPassWD = "<cert-password>";
        public static readonly string CAThumbprint = "ed13a65897458971c4a7fde02539185bb5391db9";
    }
}
