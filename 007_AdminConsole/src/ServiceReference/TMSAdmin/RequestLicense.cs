namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RequestLicense", WrapperNamespace="wcf", IsWrapped=true)]
    public partial class RequestLicense {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string LicenseCode;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string SessionId;
        
        public RequestLicense() {
        }
        
        public RequestLicense(string LicenseCode, string SessionId) {
            this.LicenseCode = LicenseCode;
            this.SessionId = SessionId;
        }
    }
}
