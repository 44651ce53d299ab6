namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGroupUserInfo", WrapperNamespace="wcf", IsWrapped=true)]
    public partial class GetGroupUserInfo {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string DomainUserName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string DomainUserPassword;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string GroupName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string SessionId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public bool isDomainGroup;
        
        public GetGroupUserInfo() {
        }
        
        public GetGroupUserInfo(string DomainUserName, string DomainUserPassword, string GroupName, string SessionId, bool isDomainGroup) {
            this.DomainUserName = DomainUserName;
            this.DomainUserPassword = DomainUserPassword;
            this.GroupName = GroupName;
            this.SessionId = SessionId;
            this.isDomainGroup = isDomainGroup;
        }
    }
}
