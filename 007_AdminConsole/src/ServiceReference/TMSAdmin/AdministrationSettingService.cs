namespace AdminConsole.ServiceReference.TMSAdmin {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="ServiceReference.TMSAdmin.AdministrationSettingService")]
    public interface AdministrationSettingService {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/AddVVAULTServer", ReplyAction="wcf/AdministrationSettingService/AddVVAULTServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/AddVVAULTServerErrorInfoFault", Name="ErrorInfo")]
        string AddVVAULTServer(string sessionId, string address, string password, int timeMachineRef);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/AddVVAULTServer", ReplyAction="wcf/AdministrationSettingService/AddVVAULTServerResponse")]
        System.Threading.Tasks.Task<string> AddVVAULTServerAsync(string sessionId, string address, string password, int timeMachineRef);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetTMSConfig", ReplyAction="wcf/AdministrationSettingService/SetTMSConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/SetTMSConfigErrorInfoFault", Name="ErrorInfo")]
        int SetTMSConfig(string sessionId, string domainUserName, string domainUserPassword, int explorerListenPort, string calGroupName, bool domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetTMSConfig", ReplyAction="wcf/AdministrationSettingService/SetTMSConfigResponse")]
        System.Threading.Tasks.Task<int> SetTMSConfigAsync(string sessionId, string domainUserName, string domainUserPassword, int explorerListenPort, string calGroupName, bool domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetMailConfig", ReplyAction="wcf/AdministrationSettingService/SetMailConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/SetMailConfigErrorInfoFault", Name="ErrorInfo")]
        void SetMailConfig(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Mail mailConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetMailConfig", ReplyAction="wcf/AdministrationSettingService/SetMailConfigResponse")]
        System.Threading.Tasks.Task SetMailConfigAsync(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Mail mailConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetMailConfig", ReplyAction="wcf/AdministrationSettingService/GetMailConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetMailConfigErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.Mail GetMailConfig(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetMailConfig", ReplyAction="wcf/AdministrationSettingService/GetMailConfigResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.Mail> GetMailConfigAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SendTestMail", ReplyAction="wcf/AdministrationSettingService/SendTestMailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/SendTestMailErrorInfoFault", Name="ErrorInfo")]
        void SendTestMail(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Mail mailConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SendTestMail", ReplyAction="wcf/AdministrationSettingService/SendTestMailResponse")]
        System.Threading.Tasks.Task SendTestMailAsync(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Mail mailConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetAllVVAULTServers", ReplyAction="wcf/AdministrationSettingService/GetAllVVAULTServersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetAllVVAULTServersErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.VVAULTServer[] GetAllVVAULTServers(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetAllVVAULTServers", ReplyAction="wcf/AdministrationSettingService/GetAllVVAULTServersResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.VVAULTServer[]> GetAllVVAULTServersAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetSharePoints", ReplyAction="wcf/AdministrationSettingService/GetSharePointsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetSharePointsErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.SharePointSetting[] GetSharePoints(string sessionId, string vvaultServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetSharePoints", ReplyAction="wcf/AdministrationSettingService/GetSharePointsResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.SharePointSetting[]> GetSharePointsAsync(string sessionId, string vvaultServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/TestVVAULTServerConnection", ReplyAction="wcf/AdministrationSettingService/TestVVAULTServerConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/TestVVAULTServerConnectionErrorInfoFault", Name="ErrorInfo")]
        void TestVVAULTServerConnection(string sessionId, string address, string password, int timeMachineRef);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/TestVVAULTServerConnection", ReplyAction="wcf/AdministrationSettingService/TestVVAULTServerConnectionResponse")]
        System.Threading.Tasks.Task TestVVAULTServerConnectionAsync(string sessionId, string address, string password, int timeMachineRef);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/UpdateVVAULTServer", ReplyAction="wcf/AdministrationSettingService/UpdateVVAULTServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/UpdateVVAULTServerErrorInfoFault", Name="ErrorInfo")]
        void UpdateVVAULTServer(string sessionId, string vvaultServerId, string address, string password, int timeMachineRef);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/UpdateVVAULTServer", ReplyAction="wcf/AdministrationSettingService/UpdateVVAULTServerResponse")]
        System.Threading.Tasks.Task UpdateVVAULTServerAsync(string sessionId, string vvaultServerId, string address, string password, int timeMachineRef);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/UpdateVVAULTServerDisplayName", ReplyAction="wcf/AdministrationSettingService/UpdateVVAULTServerDisplayNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/UpdateVVAULTServerDisplayNameErrorInfoFault", Name="ErrorInfo")]
        void UpdateVVAULTServerDisplayName(string sessionId, string vvaultServerId, string displayName);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/UpdateVVAULTServerDisplayName", ReplyAction="wcf/AdministrationSettingService/UpdateVVAULTServerDisplayNameResponse")]
        System.Threading.Tasks.Task UpdateVVAULTServerDisplayNameAsync(string sessionId, string vvaultServerId, string displayName);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/UpdateSharePoint", ReplyAction="wcf/AdministrationSettingService/UpdateSharePointResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/UpdateSharePointErrorInfoFault", Name="ErrorInfo")]
        void UpdateSharePoint(string sessionId, string sharePointId, string displayName, bool isHidden);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/UpdateSharePoint", ReplyAction="wcf/AdministrationSettingService/UpdateSharePointResponse")]
        System.Threading.Tasks.Task UpdateSharePointAsync(string sessionId, string sharePointId, string displayName, bool isHidden);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/ChangeExplorerLaunchStatus", ReplyAction="wcf/AdministrationSettingService/ChangeExplorerLaunchStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/ChangeExplorerLaunchStatusErrorInfoFault", Name="ErrorInfo")]
        void ChangeExplorerLaunchStatus(string sessionId, bool launchStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/ChangeExplorerLaunchStatus", ReplyAction="wcf/AdministrationSettingService/ChangeExplorerLaunchStatusResponse")]
        System.Threading.Tasks.Task ChangeExplorerLaunchStatusAsync(string sessionId, bool launchStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/DeleteVVAULTServer", ReplyAction="wcf/AdministrationSettingService/DeleteVVAULTServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/DeleteVVAULTServerErrorInfoFault", Name="ErrorInfo")]
        void DeleteVVAULTServer(string sessionId, string vvaultServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/DeleteVVAULTServer", ReplyAction="wcf/AdministrationSettingService/DeleteVVAULTServerResponse")]
        System.Threading.Tasks.Task DeleteVVAULTServerAsync(string sessionId, string vvaultServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetExplorerLaunchStatus", ReplyAction="wcf/AdministrationSettingService/GetExplorerLaunchStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetExplorerLaunchStatusErrorInfoFault", Name="ErrorInfo")]
        bool GetExplorerLaunchStatus(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetExplorerLaunchStatus", ReplyAction="wcf/AdministrationSettingService/GetExplorerLaunchStatusResponse")]
        System.Threading.Tasks.Task<bool> GetExplorerLaunchStatusAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetTMSConfig", ReplyAction="wcf/AdministrationSettingService/GetTMSConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetTMSConfigErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.TMSConfig GetTMSConfig(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetTMSConfig", ReplyAction="wcf/AdministrationSettingService/GetTMSConfigResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.TMSConfig> GetTMSConfigAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetCSProxy", ReplyAction="wcf/AdministrationSettingService/SetCSProxyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/SetCSProxyErrorInfoFault", Name="ErrorInfo")]
        void SetCSProxy(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Proxy proxy);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetCSProxy", ReplyAction="wcf/AdministrationSettingService/SetCSProxyResponse")]
        System.Threading.Tasks.Task SetCSProxyAsync(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Proxy proxy);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetCSProxyConfig", ReplyAction="wcf/AdministrationSettingService/GetCSProxyConfigResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetCSProxyConfigErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.Proxy GetCSProxyConfig(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetCSProxyConfig", ReplyAction="wcf/AdministrationSettingService/GetCSProxyConfigResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.Proxy> GetCSProxyConfigAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/ConnectToCS", ReplyAction="wcf/AdministrationSettingService/ConnectToCSResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/ConnectToCSErrorInfoFault", Name="ErrorInfo")]
        bool ConnectToCS(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Proxy proxy);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/ConnectToCS", ReplyAction="wcf/AdministrationSettingService/ConnectToCSResponse")]
        System.Threading.Tasks.Task<bool> ConnectToCSAsync(string sessionId, AdminConsole.ServiceReference.TMSAdmin.Proxy proxy);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetLockedAuthenticationInfo", ReplyAction="wcf/AdministrationSettingService/GetLockedAuthenticationInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetLockedAuthenticationInfoErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.LockedAuthenticationInfo[] GetLockedAuthenticationInfo(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetLockedAuthenticationInfo", ReplyAction="wcf/AdministrationSettingService/GetLockedAuthenticationInfoResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.LockedAuthenticationInfo[]> GetLockedAuthenticationInfoAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/DeletetLockedAuthentication", ReplyAction="wcf/AdministrationSettingService/DeletetLockedAuthenticationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/DeletetLockedAuthenticationErrorInfoFault", Name="ErrorInfo")]
        void DeletetLockedAuthentication(string sessionId, string domainName, string accountId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/DeletetLockedAuthentication", ReplyAction="wcf/AdministrationSettingService/DeletetLockedAuthenticationResponse")]
        System.Threading.Tasks.Task DeletetLockedAuthenticationAsync(string sessionId, string domainName, string accountId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/DeleteSharePoint", ReplyAction="wcf/AdministrationSettingService/DeleteSharePointResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/DeleteSharePointErrorInfoFault", Name="ErrorInfo")]
        void DeleteSharePoint(string sessionId, string sharePointId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/DeleteSharePoint", ReplyAction="wcf/AdministrationSettingService/DeleteSharePointResponse")]
        System.Threading.Tasks.Task DeleteSharePointAsync(string sessionId, string sharePointId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetGroupUserInfo", ReplyAction="wcf/AdministrationSettingService/GetGroupUserInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetGroupUserInfoErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.FileData GetGroupUserInfo(AdminConsole.ServiceReference.TMSAdmin.GetGroupUserInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetGroupUserInfo", ReplyAction="wcf/AdministrationSettingService/GetGroupUserInfoResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.FileData> GetGroupUserInfoAsync(AdminConsole.ServiceReference.TMSAdmin.GetGroupUserInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetSystemLogPrivacyMode", ReplyAction="wcf/AdministrationSettingService/SetSystemLogPrivacyModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/SetSystemLogPrivacyModeErrorInfoFault", Name="ErrorInfo")]
        void SetSystemLogPrivacyMode(string sessionId, bool privacyMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/SetSystemLogPrivacyMode", ReplyAction="wcf/AdministrationSettingService/SetSystemLogPrivacyModeResponse")]
        System.Threading.Tasks.Task SetSystemLogPrivacyModeAsync(string sessionId, bool privacyMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetSystemLogPrivacyMode", ReplyAction="wcf/AdministrationSettingService/GetSystemLogPrivacyModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetSystemLogPrivacyModeErrorInfoFault", Name="ErrorInfo")]
        bool GetSystemLogPrivacyMode(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetSystemLogPrivacyMode", ReplyAction="wcf/AdministrationSettingService/GetSystemLogPrivacyModeResponse")]
        System.Threading.Tasks.Task<bool> GetSystemLogPrivacyModeAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/ReloadSharePoints", ReplyAction="wcf/AdministrationSettingService/ReloadSharePointsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/ReloadSharePointsErrorInfoFault", Name="ErrorInfo")]
        void ReloadSharePoints(string sessionId, string vvaultServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/ReloadSharePoints", ReplyAction="wcf/AdministrationSettingService/ReloadSharePointsResponse")]
        System.Threading.Tasks.Task ReloadSharePointsAsync(string sessionId, string vvaultServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetServerCertificateInfo", ReplyAction="wcf/AdministrationSettingService/GetServerCertificateInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetServerCertificateInfoErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.ServerCertificateInfo GetServerCertificateInfo(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetServerCertificateInfo", ReplyAction="wcf/AdministrationSettingService/GetServerCertificateInfoResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.ServerCertificateInfo> GetServerCertificateInfoAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetVersion", ReplyAction="wcf/AdministrationSettingService/GetVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetVersionErrorInfoFault", Name="ErrorInfo")]
        int[] GetVersion(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetVersion", ReplyAction="wcf/AdministrationSettingService/GetVersionResponse")]
        System.Threading.Tasks.Task<int[]> GetVersionAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetNumberOfCALGroupUsers", ReplyAction="wcf/AdministrationSettingService/GetNumberOfCALGroupUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetNumberOfCALGroupUsersErrorInfoFault", Name="ErrorInfo")]
        int GetNumberOfCALGroupUsers(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetNumberOfCALGroupUsers", ReplyAction="wcf/AdministrationSettingService/GetNumberOfCALGroupUsersResponse")]
        System.Threading.Tasks.Task<int> GetNumberOfCALGroupUsersAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetTMSConfigWithoutCALGroupUsersCount", ReplyAction="wcf/AdministrationSettingService/GetTMSConfigWithoutCALGroupUsersCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/AdministrationSettingService/GetTMSConfigWithoutCALGroupUsersCountErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.TMSConfig GetTMSConfigWithoutCALGroupUsersCount(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AdministrationSettingService/GetTMSConfigWithoutCALGroupUsersCount", ReplyAction="wcf/AdministrationSettingService/GetTMSConfigWithoutCALGroupUsersCountResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.TMSConfig> GetTMSConfigWithoutCALGroupUsersCountAsync(string sessionId);
    }
}
