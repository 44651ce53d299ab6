namespace AdminConsole.ServiceReference.TMSAdminSys {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="ServiceReference.TMSAdminSys.AdministrationLoginService")]
    public interface AdministrationLoginService {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationLoginService/Login", ReplyAction="wcf/AdministrationLoginService/LoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdminSys.ErrorInfo), Action="wcf/AdministrationLoginService/LoginErrorInfoFault", Name="ErrorInfo")]
        string Login(string adminUserName, string password, int[] version);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationLoginService/Login", ReplyAction="wcf/AdministrationLoginService/LoginResponse")]
        System.Threading.Tasks.Task<string> LoginAsync(string adminUserName, string password, int[] version);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationLoginService/Logout", ReplyAction="wcf/AdministrationLoginService/LogoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdminSys.ErrorInfo), Action="wcf/AdministrationLoginService/LogoutErrorInfoFault", Name="ErrorInfo")]
        void Logout(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationLoginService/Logout", ReplyAction="wcf/AdministrationLoginService/LogoutResponse")]
        System.Threading.Tasks.Task LogoutAsync(string sessionId);
    }
}
