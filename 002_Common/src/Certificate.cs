/*
 * Holds the display fields that CertUtil.getCertificate reads from an installed certificate:
 * subject and issuer name parts, friendly name, and validity dates as strings.
 */
namespace Common
{
    public class Certificate
    {
        public string SubjectC { get; set; }
        public string SubjectCN { get; set; }
        public string SubjectO { get; set; }
        public string SubjectOU { get; set; }
        public string SubjectL { get; set; }
        public string SubjectS { get; set; }
        public string FriendlyName { get; set; }
        public string IssuerO { get; set; }
        public string IssuerOU { get; set; }
        public string EffectiveDate { get; set; }
        public string ExpirationDate { get; set; }
    }
}
