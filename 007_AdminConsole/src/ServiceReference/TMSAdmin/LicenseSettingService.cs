namespace AdminConsole.ServiceReference.TMSAdmin {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="ServiceReference.TMSAdmin.LicenseSettingService")]
    public interface LicenseSettingService {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetRegisteredTMSLicense", ReplyAction="wcf/LicenseSettingService/GetRegisteredTMSLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetRegisteredTMSLicenseErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.TMSLicense GetRegisteredTMSLicense(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetRegisteredTMSLicense", ReplyAction="wcf/LicenseSettingService/GetRegisteredTMSLicenseResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.TMSLicense> GetRegisteredTMSLicenseAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetRegisteredCALs", ReplyAction="wcf/LicenseSettingService/GetRegisteredCALsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetRegisteredCALsErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.CAL[] GetRegisteredCALs(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetRegisteredCALs", ReplyAction="wcf/LicenseSettingService/GetRegisteredCALsResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.CAL[]> GetRegisteredCALsAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/CanLoginCS", ReplyAction="wcf/LicenseSettingService/CanLoginCSResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/CanLoginCSErrorInfoFault", Name="ErrorInfo")]
        bool CanLoginCS(string sessionId, string csLoginId, string csPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/CanLoginCS", ReplyAction="wcf/LicenseSettingService/CanLoginCSResponse")]
        System.Threading.Tasks.Task<bool> CanLoginCSAsync(string sessionId, string csLoginId, string csPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetTMSLicenseMode", ReplyAction="wcf/LicenseSettingService/GetTMSLicenseModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetTMSLicenseModeErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.LicenseMode GetTMSLicenseMode(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetTMSLicenseMode", ReplyAction="wcf/LicenseSettingService/GetTMSLicenseModeResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.LicenseMode> GetTMSLicenseModeAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterActivatedTMSLicense", ReplyAction="wcf/LicenseSettingService/RegisterActivatedTMSLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/RegisterActivatedTMSLicenseErrorInfoFault", Name="ErrorInfo")]
        void RegisterActivatedTMSLicense(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterActivatedTMSLicense", ReplyAction="wcf/LicenseSettingService/RegisterActivatedTMSLicenseResponse")]
        System.Threading.Tasks.Task RegisterActivatedTMSLicenseAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetActivatedTMSLicenses", ReplyAction="wcf/LicenseSettingService/GetActivatedTMSLicensesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetActivatedTMSLicensesErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.ActivatedLicense[] GetActivatedTMSLicenses(string sessionId, string csLoginId, string csPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetActivatedTMSLicenses", ReplyAction="wcf/LicenseSettingService/GetActivatedTMSLicensesResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.ActivatedLicense[]> GetActivatedTMSLicensesAsync(string sessionId, string csLoginId, string csPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetTMSLicenseRequest", ReplyAction="wcf/LicenseSettingService/GetTMSLicenseRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetTMSLicenseRequestErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.FileData GetTMSLicenseRequest(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetTMSLicenseRequest", ReplyAction="wcf/LicenseSettingService/GetTMSLicenseRequestResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.FileData> GetTMSLicenseRequestAsync(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterTMSLicenseFile", ReplyAction="wcf/LicenseSettingService/RegisterTMSLicenseFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/RegisterTMSLicenseFileErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.RegisterTMSLicenseFileResponse RegisterTMSLicenseFile(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterTMSLicenseFile", ReplyAction="wcf/LicenseSettingService/RegisterTMSLicenseFileResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.RegisterTMSLicenseFileResponse> RegisterTMSLicenseFileAsync(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/CanRegisterCAL", ReplyAction="wcf/LicenseSettingService/CanRegisterCALResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/CanRegisterCALErrorInfoFault", Name="ErrorInfo")]
        bool CanRegisterCAL(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/CanRegisterCAL", ReplyAction="wcf/LicenseSettingService/CanRegisterCALResponse")]
        System.Threading.Tasks.Task<bool> CanRegisterCALAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetCALMode", ReplyAction="wcf/LicenseSettingService/GetCALModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetCALModeErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.LicenseMode GetCALMode(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetCALMode", ReplyAction="wcf/LicenseSettingService/GetCALModeResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.LicenseMode> GetCALModeAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterActivatedCAL", ReplyAction="wcf/LicenseSettingService/RegisterActivatedCALResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/RegisterActivatedCALErrorInfoFault", Name="ErrorInfo")]
        void RegisterActivatedCAL(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterActivatedCAL", ReplyAction="wcf/LicenseSettingService/RegisterActivatedCALResponse")]
        System.Threading.Tasks.Task RegisterActivatedCALAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetActivatedCALs", ReplyAction="wcf/LicenseSettingService/GetActivatedCALsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetActivatedCALsErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.ActivatedLicense[] GetActivatedCALs(string sessionId, string csLoginId, string csPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetActivatedCALs", ReplyAction="wcf/LicenseSettingService/GetActivatedCALsResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.ActivatedLicense[]> GetActivatedCALsAsync(string sessionId, string csLoginId, string csPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetCALRequest", ReplyAction="wcf/LicenseSettingService/GetCALRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/GetCALRequestErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.FileData GetCALRequest(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/GetCALRequest", ReplyAction="wcf/LicenseSettingService/GetCALRequestResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.FileData> GetCALRequestAsync(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterCALFile", ReplyAction="wcf/LicenseSettingService/RegisterCALFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/LicenseSettingService/RegisterCALFileErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.RegisterCALFileResponse RegisterCALFile(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingService/RegisterCALFile", ReplyAction="wcf/LicenseSettingService/RegisterCALFileResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.RegisterCALFileResponse> RegisterCALFileAsync(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request);
    }
}
