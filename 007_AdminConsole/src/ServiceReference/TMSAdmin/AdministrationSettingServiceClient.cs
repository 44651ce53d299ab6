namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AdministrationSettingServiceClient : System.ServiceModel.ClientBase<AdministrationSettingService>, AdministrationSettingService {
        
        public AdministrationSettingServiceClient() {
        }
        
        public AdministrationSettingServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AdministrationSettingServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdministrationSettingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AdministrationSettingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string AddVVAULTServer(string sessionId, string address, string password, int timeMachineRef) {
            return base.Channel.AddVVAULTServer(sessionId, address, password, timeMachineRef);
        }
        
        public System.Threading.Tasks.Task<string> AddVVAULTServerAsync(string sessionId, string address, string password, int timeMachineRef) {
            return base.Channel.AddVVAULTServerAsync(sessionId, address, password, timeMachineRef);
        }
        
        public int SetTMSConfig(string sessionId, string domainUserName, string domainUserPassword, int explorerListenPort, string calGroupName, bool domain) {
            return base.Channel.SetTMSConfig(sessionId, domainUserName, domainUserPassword, explorerListenPort, calGroupName, domain);
        }
        
        public System.Threading.Tasks.Task<int> SetTMSConfigAsync(string sessionId, string domainUserName, string domainUserPassword, int explorerListenPort, string calGroupName, bool domain) {
            return base.Channel.SetTMSConfigAsync(sessionId, domainUserName, domainUserPassword, explorerListenPort, calGroupName, domain);
        }
        
        public void SetMailConfig(string sessionId, Mail mailConfig) {
            base.Channel.SetMailConfig(sessionId, mailConfig);
        }
        
        public System.Threading.Tasks.Task SetMailConfigAsync(string sessionId, Mail mailConfig) {
            return base.Channel.SetMailConfigAsync(sessionId, mailConfig);
        }
        
        public Mail GetMailConfig(string sessionId) {
            return base.Channel.GetMailConfig(sessionId);
        }
        
        public System.Threading.Tasks.Task<Mail> GetMailConfigAsync(string sessionId) {
            return base.Channel.GetMailConfigAsync(sessionId);
        }
        
        public void SendTestMail(string sessionId, Mail mailConfig) {
            base.Channel.SendTestMail(sessionId, mailConfig);
        }
        
        public System.Threading.Tasks.Task SendTestMailAsync(string sessionId, Mail mailConfig) {
            return base.Channel.SendTestMailAsync(sessionId, mailConfig);
        }
        
        public VVAULTServer[] GetAllVVAULTServers(string sessionId) {
            return base.Channel.GetAllVVAULTServers(sessionId);
        }
        
        public System.Threading.Tasks.Task<VVAULTServer[]> GetAllVVAULTServersAsync(string sessionId) {
            return base.Channel.GetAllVVAULTServersAsync(sessionId);
        }
        
        public SharePointSetting[] GetSharePoints(string sessionId, string vvaultServerId) {
            return base.Channel.GetSharePoints(sessionId, vvaultServerId);
        }
        
        public System.Threading.Tasks.Task<SharePointSetting[]> GetSharePointsAsync(string sessionId, string vvaultServerId) {
            return base.Channel.GetSharePointsAsync(sessionId, vvaultServerId);
        }
        
        public void TestVVAULTServerConnection(string sessionId, string address, string password, int timeMachineRef) {
            base.Channel.TestVVAULTServerConnection(sessionId, address, password, timeMachineRef);
        }
        
        public System.Threading.Tasks.Task TestVVAULTServerConnectionAsync(string sessionId, string address, string password, int timeMachineRef) {
            return base.Channel.TestVVAULTServerConnectionAsync(sessionId, address, password, timeMachineRef);
        }
        
        public void UpdateVVAULTServer(string sessionId, string vvaultServerId, string address, string password, int timeMachineRef) {
            base.Channel.UpdateVVAULTServer(sessionId, vvaultServerId, address, password, timeMachineRef);
        }
        
        public System.Threading.Tasks.Task UpdateVVAULTServerAsync(string sessionId, string vvaultServerId, string address, string password, int timeMachineRef) {
            return base.Channel.UpdateVVAULTServerAsync(sessionId, vvaultServerId, address, password, timeMachineRef);
        }
        
        public void UpdateVVAULTServerDisplayName(string sessionId, string vvaultServerId, string displayName) {
            base.Channel.UpdateVVAULTServerDisplayName(sessionId, vvaultServerId, displayName);
        }
        
        public System.Threading.Tasks.Task UpdateVVAULTServerDisplayNameAsync(string sessionId, string vvaultServerId, string displayName) {
            return base.Channel.UpdateVVAULTServerDisplayNameAsync(sessionId, vvaultServerId, displayName);
        }
        
        public void UpdateSharePoint(string sessionId, string sharePointId, string displayName, bool isHidden) {
            base.Channel.UpdateSharePoint(sessionId, sharePointId, displayName, isHidden);
        }
        
        public System.Threading.Tasks.Task UpdateSharePointAsync(string sessionId, string sharePointId, string displayName, bool isHidden) {
            return base.Channel.UpdateSharePointAsync(sessionId, sharePointId, displayName, isHidden);
        }
        
        public void ChangeExplorerLaunchStatus(string sessionId, bool launchStatus) {
            base.Channel.ChangeExplorerLaunchStatus(sessionId, launchStatus);
        }
        
        public System.Threading.Tasks.Task ChangeExplorerLaunchStatusAsync(string sessionId, bool launchStatus) {
            return base.Channel.ChangeExplorerLaunchStatusAsync(sessionId, launchStatus);
        }
        
        public void DeleteVVAULTServer(string sessionId, string vvaultServerId) {
            base.Channel.DeleteVVAULTServer(sessionId, vvaultServerId);
        }
        
        public System.Threading.Tasks.Task DeleteVVAULTServerAsync(string sessionId, string vvaultServerId) {
            return base.Channel.DeleteVVAULTServerAsync(sessionId, vvaultServerId);
        }
        
        public bool GetExplorerLaunchStatus(string sessionId) {
            return base.Channel.GetExplorerLaunchStatus(sessionId);
        }
        
        public System.Threading.Tasks.Task<bool> GetExplorerLaunchStatusAsync(string sessionId) {
            return base.Channel.GetExplorerLaunchStatusAsync(sessionId);
        }
        
        public TMSConfig GetTMSConfig(string sessionId) {
            return base.Channel.GetTMSConfig(sessionId);
        }
        
        public System.Threading.Tasks.Task<TMSConfig> GetTMSConfigAsync(string sessionId) {
            return base.Channel.GetTMSConfigAsync(sessionId);
        }
        
        public void SetCSProxy(string sessionId, Proxy proxy) {
            base.Channel.SetCSProxy(sessionId, proxy);
        }
        
        public System.Threading.Tasks.Task SetCSProxyAsync(string sessionId, Proxy proxy) {
            return base.Channel.SetCSProxyAsync(sessionId, proxy);
        }
        
        public Proxy GetCSProxyConfig(string sessionId) {
            return base.Channel.GetCSProxyConfig(sessionId);
        }
        
        public System.Threading.Tasks.Task<Proxy> GetCSProxyConfigAsync(string sessionId) {
            return base.Channel.GetCSProxyConfigAsync(sessionId);
        }
        
        public bool ConnectToCS(string sessionId, Proxy proxy) {
            return base.Channel.ConnectToCS(sessionId, proxy);
        }
        
        public System.Threading.Tasks.Task<bool> ConnectToCSAsync(string sessionId, Proxy proxy) {
            return base.Channel.ConnectToCSAsync(sessionId, proxy);
        }
        
        public LockedAuthenticationInfo[] GetLockedAuthenticationInfo(string sessionId) {
            return base.Channel.GetLockedAuthenticationInfo(sessionId);
        }
        
        public System.Threading.Tasks.Task<LockedAuthenticationInfo[]> GetLockedAuthenticationInfoAsync(string sessionId) {
            return base.Channel.GetLockedAuthenticationInfoAsync(sessionId);
        }
        
        public void DeletetLockedAuthentication(string sessionId, string domainName, string accountId) {
            base.Channel.DeletetLockedAuthentication(sessionId, domainName, accountId);
        }
        
        public System.Threading.Tasks.Task DeletetLockedAuthenticationAsync(string sessionId, string domainName, string accountId) {
            return base.Channel.DeletetLockedAuthenticationAsync(sessionId, domainName, accountId);
        }
        
        public void DeleteSharePoint(string sessionId, string sharePointId) {
            base.Channel.DeleteSharePoint(sessionId, sharePointId);
        }
        
        public System.Threading.Tasks.Task DeleteSharePointAsync(string sessionId, string sharePointId) {
            return base.Channel.DeleteSharePointAsync(sessionId, sharePointId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileData AdministrationSettingService.GetGroupUserInfo(GetGroupUserInfo request) {
            return base.Channel.GetGroupUserInfo(request);
        }
        
        public long GetGroupUserInfo(string DomainUserName, string DomainUserPassword, string GroupName, string SessionId, bool isDomainGroup, out System.IO.Stream Data) {
            GetGroupUserInfo inValue = new GetGroupUserInfo();
            inValue.DomainUserName = DomainUserName;
            inValue.DomainUserPassword = DomainUserPassword;
            inValue.GroupName = GroupName;
            inValue.SessionId = SessionId;
            inValue.isDomainGroup = isDomainGroup;
            AdminConsole.ServiceReference.TMSAdmin.FileData retVal = ((AdministrationSettingService)(this)).GetGroupUserInfo(inValue);
            Data = retVal.Data;
            return retVal.Size;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FileData> AdministrationSettingService.GetGroupUserInfoAsync(GetGroupUserInfo request) {
            return base.Channel.GetGroupUserInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<FileData> GetGroupUserInfoAsync(string DomainUserName, string DomainUserPassword, string GroupName, string SessionId, bool isDomainGroup) {
            GetGroupUserInfo inValue = new GetGroupUserInfo();
            inValue.DomainUserName = DomainUserName;
            inValue.DomainUserPassword = DomainUserPassword;
            inValue.GroupName = GroupName;
            inValue.SessionId = SessionId;
            inValue.isDomainGroup = isDomainGroup;
            return ((AdministrationSettingService)(this)).GetGroupUserInfoAsync(inValue);
        }
        
        public void SetSystemLogPrivacyMode(string sessionId, bool privacyMode) {
            base.Channel.SetSystemLogPrivacyMode(sessionId, privacyMode);
        }
        
        public System.Threading.Tasks.Task SetSystemLogPrivacyModeAsync(string sessionId, bool privacyMode) {
            return base.Channel.SetSystemLogPrivacyModeAsync(sessionId, privacyMode);
        }
        
        public bool GetSystemLogPrivacyMode(string sessionId) {
            return base.Channel.GetSystemLogPrivacyMode(sessionId);
        }
        
        public System.Threading.Tasks.Task<bool> GetSystemLogPrivacyModeAsync(string sessionId) {
            return base.Channel.GetSystemLogPrivacyModeAsync(sessionId);
        }
        
        public void ReloadSharePoints(string sessionId, string vvaultServerId) {
            base.Channel.ReloadSharePoints(sessionId, vvaultServerId);
        }
        
        public System.Threading.Tasks.Task ReloadSharePointsAsync(string sessionId, string vvaultServerId) {
            return base.Channel.ReloadSharePointsAsync(sessionId, vvaultServerId);
        }
        
        public ServerCertificateInfo GetServerCertificateInfo(string sessionId) {
            return base.Channel.GetServerCertificateInfo(sessionId);
        }
        
        public System.Threading.Tasks.Task<ServerCertificateInfo> GetServerCertificateInfoAsync(string sessionId) {
            return base.Channel.GetServerCertificateInfoAsync(sessionId);
        }
        
        public int[] GetVersion(string sessionId) {
            return base.Channel.GetVersion(sessionId);
        }
        
        public System.Threading.Tasks.Task<int[]> GetVersionAsync(string sessionId) {
            return base.Channel.GetVersionAsync(sessionId);
        }
        
        public int GetNumberOfCALGroupUsers(string sessionId) {
            return base.Channel.GetNumberOfCALGroupUsers(sessionId);
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfCALGroupUsersAsync(string sessionId) {
            return base.Channel.GetNumberOfCALGroupUsersAsync(sessionId);
        }
        
        public TMSConfig GetTMSConfigWithoutCALGroupUsersCount(string sessionId) {
            return base.Channel.GetTMSConfigWithoutCALGroupUsersCount(sessionId);
        }
        
        public System.Threading.Tasks.Task<TMSConfig> GetTMSConfigWithoutCALGroupUsersCountAsync(string sessionId) {
            return base.Channel.GetTMSConfigWithoutCALGroupUsersCountAsync(sessionId);
        }
    }
}
