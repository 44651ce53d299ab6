namespace AdminConsole.ServiceReference.TMSAdminSys {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AdministrationLoginServiceClient : System.ServiceModel.ClientBase<AdminConsole.ServiceReference.TMSAdminSys.AdministrationLoginService>, AdminConsole.ServiceReference.TMSAdminSys.AdministrationLoginService {
        public AdministrationLoginServiceClient() {
        }
        
        public AdministrationLoginServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AdministrationLoginServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdministrationLoginServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdministrationLoginServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string Login(string adminUserName, string password, int[] version) {
            return base.Channel.Login(adminUserName, password, version);
        }
        
        public System.Threading.Tasks.Task<string> LoginAsync(string adminUserName, string password, int[] version) {
            return base.Channel.LoginAsync(adminUserName, password, version);
        }
        
        public void Logout(string sessionId) {
            base.Channel.Logout(sessionId);
        }
        
        public System.Threading.Tasks.Task LogoutAsync(string sessionId) {
            return base.Channel.LogoutAsync(sessionId);
        }
    }
}
