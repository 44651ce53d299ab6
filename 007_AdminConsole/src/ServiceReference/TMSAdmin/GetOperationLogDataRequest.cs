namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOperationLogDataRequest", WrapperNamespace="wcf", IsWrapped=true)]
    public partial class GetOperationLogDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string SessionId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public int Type;
        
        public GetOperationLogDataRequest() {
        }
        
        public GetOperationLogDataRequest(string SessionId, int Type) {
            this.SessionId = SessionId;
            this.Type = Type;
        }
    }
}
