namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileData", WrapperNamespace="wcf", IsWrapped=true)]
    public partial class FileData {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public long Size;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wcf", Order=0)]
        public System.IO.Stream Data;
        
        public FileData() {
        }
        
        public FileData(long Size, System.IO.Stream Data) {
            this.Size = Size;
            this.Data = Data;
        }
    }
}
