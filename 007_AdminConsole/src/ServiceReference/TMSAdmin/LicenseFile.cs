namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LicenseFile", WrapperNamespace="wcf", IsWrapped=true)]
    public partial class LicenseFile {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string SessionId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public long Size;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wcf", Order=0)]
        public System.IO.Stream Data;
        
        public LicenseFile() {
        }
        
        public LicenseFile(string SessionId, long Size, System.IO.Stream Data) {
            this.SessionId = SessionId;
            this.Size = Size;
            this.Data = Data;
        }
    }
}
