namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicenseSettingServiceClient : System.ServiceModel.ClientBase<AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService>, AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService {
        public LicenseSettingServiceClient() {
        }
        
        public LicenseSettingServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicenseSettingServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseSettingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseSettingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TMSLicense GetRegisteredTMSLicense(string sessionId) {
            return base.Channel.GetRegisteredTMSLicense(sessionId);
        }
        
        public System.Threading.Tasks.Task<TMSLicense> GetRegisteredTMSLicenseAsync(string sessionId) {
            return base.Channel.GetRegisteredTMSLicenseAsync(sessionId);
        }
        
        public CAL[] GetRegisteredCALs(string sessionId) {
            return base.Channel.GetRegisteredCALs(sessionId);
        }
        
        public System.Threading.Tasks.Task<CAL[]> GetRegisteredCALsAsync(string sessionId) {
            return base.Channel.GetRegisteredCALsAsync(sessionId);
        }
        
        public bool CanLoginCS(string sessionId, string csLoginId, string csPassword) {
            return base.Channel.CanLoginCS(sessionId, csLoginId, csPassword);
        }
        
        public System.Threading.Tasks.Task<bool> CanLoginCSAsync(string sessionId, string csLoginId, string csPassword) {
            return base.Channel.CanLoginCSAsync(sessionId, csLoginId, csPassword);
        }
        
        public LicenseMode GetTMSLicenseMode(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            return base.Channel.GetTMSLicenseMode(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public System.Threading.Tasks.Task<LicenseMode> GetTMSLicenseModeAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            return base.Channel.GetTMSLicenseModeAsync(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public void RegisterActivatedTMSLicense(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            base.Channel.RegisterActivatedTMSLicense(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public System.Threading.Tasks.Task RegisterActivatedTMSLicenseAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            return base.Channel.RegisterActivatedTMSLicenseAsync(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public ActivatedLicense[] GetActivatedTMSLicenses(string sessionId, string csLoginId, string csPassword) {
            return base.Channel.GetActivatedTMSLicenses(sessionId, csLoginId, csPassword);
        }
        
        public System.Threading.Tasks.Task<ActivatedLicense[]> GetActivatedTMSLicensesAsync(string sessionId, string csLoginId, string csPassword) {
            return base.Channel.GetActivatedTMSLicensesAsync(sessionId, csLoginId, csPassword);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AdminConsole.ServiceReference.TMSAdmin.FileData AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.GetTMSLicenseRequest(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request) {
            return base.Channel.GetTMSLicenseRequest(request);
        }
        
        public long GetTMSLicenseRequest(string LicenseCode, string SessionId, out System.IO.Stream Data) {
            AdminConsole.ServiceReference.TMSAdmin.RequestLicense inValue = new AdminConsole.ServiceReference.TMSAdmin.RequestLicense();
            inValue.LicenseCode = LicenseCode;
            inValue.SessionId = SessionId;
            AdminConsole.ServiceReference.TMSAdmin.FileData retVal = ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).GetTMSLicenseRequest(inValue);
            Data = retVal.Data;
            return retVal.Size;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.FileData> AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.GetTMSLicenseRequestAsync(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request) {
            return base.Channel.GetTMSLicenseRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.FileData> GetTMSLicenseRequestAsync(string LicenseCode, string SessionId) {
            AdminConsole.ServiceReference.TMSAdmin.RequestLicense inValue = new AdminConsole.ServiceReference.TMSAdmin.RequestLicense();
            inValue.LicenseCode = LicenseCode;
            inValue.SessionId = SessionId;
            return ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).GetTMSLicenseRequestAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AdminConsole.ServiceReference.TMSAdmin.RegisterTMSLicenseFileResponse AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.RegisterTMSLicenseFile(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request) {
            return base.Channel.RegisterTMSLicenseFile(request);
        }
        
        public void RegisterTMSLicenseFile(string SessionId, long Size, System.IO.Stream Data) {
            AdminConsole.ServiceReference.TMSAdmin.LicenseFile inValue = new AdminConsole.ServiceReference.TMSAdmin.LicenseFile();
            inValue.SessionId = SessionId;
            inValue.Size = Size;
            inValue.Data = Data;
            ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).RegisterTMSLicenseFile(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.RegisterTMSLicenseFileResponse> AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.RegisterTMSLicenseFileAsync(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request) {
            return base.Channel.RegisterTMSLicenseFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.RegisterTMSLicenseFileResponse> RegisterTMSLicenseFileAsync(string SessionId, long Size, System.IO.Stream Data) {
            AdminConsole.ServiceReference.TMSAdmin.LicenseFile inValue = new AdminConsole.ServiceReference.TMSAdmin.LicenseFile();
            inValue.SessionId = SessionId;
            inValue.Size = Size;
            inValue.Data = Data;
            return ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).RegisterTMSLicenseFileAsync(inValue);
        }
        
        public bool CanRegisterCAL(string sessionId) {
            return base.Channel.CanRegisterCAL(sessionId);
        }
        
        public System.Threading.Tasks.Task<bool> CanRegisterCALAsync(string sessionId) {
            return base.Channel.CanRegisterCALAsync(sessionId);
        }
        
        public LicenseMode GetCALMode(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            return base.Channel.GetCALMode(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public System.Threading.Tasks.Task<LicenseMode> GetCALModeAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            return base.Channel.GetCALModeAsync(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public void RegisterActivatedCAL(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            base.Channel.RegisterActivatedCAL(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public System.Threading.Tasks.Task RegisterActivatedCALAsync(string sessionId, string csLoginId, string csPassword, string licenseCode, string activationId) {
            return base.Channel.RegisterActivatedCALAsync(sessionId, csLoginId, csPassword, licenseCode, activationId);
        }
        
        public ActivatedLicense[] GetActivatedCALs(string sessionId, string csLoginId, string csPassword) {
            return base.Channel.GetActivatedCALs(sessionId, csLoginId, csPassword);
        }
        
        public System.Threading.Tasks.Task<ActivatedLicense[]> GetActivatedCALsAsync(string sessionId, string csLoginId, string csPassword) {
            return base.Channel.GetActivatedCALsAsync(sessionId, csLoginId, csPassword);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AdminConsole.ServiceReference.TMSAdmin.FileData AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.GetCALRequest(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request) {
            return base.Channel.GetCALRequest(request);
        }
        
        public long GetCALRequest(string LicenseCode, string SessionId, out System.IO.Stream Data) {
            AdminConsole.ServiceReference.TMSAdmin.RequestLicense inValue = new AdminConsole.ServiceReference.TMSAdmin.RequestLicense();
            inValue.LicenseCode = LicenseCode;
            inValue.SessionId = SessionId;
            AdminConsole.ServiceReference.TMSAdmin.FileData retVal = ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).GetCALRequest(inValue);
            Data = retVal.Data;
            return retVal.Size;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.FileData> AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.GetCALRequestAsync(AdminConsole.ServiceReference.TMSAdmin.RequestLicense request) {
            return base.Channel.GetCALRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.FileData> GetCALRequestAsync(string LicenseCode, string SessionId) {
            AdminConsole.ServiceReference.TMSAdmin.RequestLicense inValue = new AdminConsole.ServiceReference.TMSAdmin.RequestLicense();
            inValue.LicenseCode = LicenseCode;
            inValue.SessionId = SessionId;
            return ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).GetCALRequestAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AdminConsole.ServiceReference.TMSAdmin.RegisterCALFileResponse AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.RegisterCALFile(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request) {
            return base.Channel.RegisterCALFile(request);
        }
        
        public void RegisterCALFile(string SessionId, long Size, System.IO.Stream Data) {
            AdminConsole.ServiceReference.TMSAdmin.LicenseFile inValue = new AdminConsole.ServiceReference.TMSAdmin.LicenseFile();
            inValue.SessionId = SessionId;
            inValue.Size = Size;
            inValue.Data = Data;
            ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).RegisterCALFile(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.RegisterCALFileResponse> AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService.RegisterCALFileAsync(AdminConsole.ServiceReference.TMSAdmin.LicenseFile request) {
            return base.Channel.RegisterCALFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.RegisterCALFileResponse> RegisterCALFileAsync(string SessionId, long Size, System.IO.Stream Data) {
            AdminConsole.ServiceReference.TMSAdmin.LicenseFile inValue = new AdminConsole.ServiceReference.TMSAdmin.LicenseFile();
            inValue.SessionId = SessionId;
            inValue.Size = Size;
            inValue.Data = Data;
            return ((AdminConsole.ServiceReference.TMSAdmin.LicenseSettingService)(this)).RegisterCALFileAsync(inValue);
        }
    }
}
