namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class OperationLogServiceClient : System.ServiceModel.ClientBase<OperationLogService>, OperationLogService {
        
        public OperationLogServiceClient() {
        }
        
        public OperationLogServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OperationLogServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OperationLogServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OperationLogServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogFileData OperationLogService.GetOperationLogData(GetOperationLogDataRequest request) {
            return base.Channel.GetOperationLogData(request);
        }
        
        public string GetOperationLogData(string SessionId, int Type, out long Size, out System.IO.Stream Data) {
            GetOperationLogDataRequest inValue = new GetOperationLogDataRequest();
            inValue.SessionId = SessionId;
            inValue.Type = Type;
            AdminConsole.ServiceReference.TMSAdmin.LogFileData retVal = ((OperationLogService)(this)).GetOperationLogData(inValue);
            Size = retVal.Size;
            Data = retVal.Data;
            return retVal.FileName;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LogFileData> OperationLogService.GetOperationLogDataAsync(GetOperationLogDataRequest request) {
            return base.Channel.GetOperationLogDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<LogFileData> GetOperationLogDataAsync(string SessionId, int Type) {
            GetOperationLogDataRequest inValue = new GetOperationLogDataRequest();
            inValue.SessionId = SessionId;
            inValue.Type = Type;
            return ((OperationLogService)(this)).GetOperationLogDataAsync(inValue);
        }
        
        public OperationLog[] GetOperationLogs(string sessionId) {
            return base.Channel.GetOperationLogs(sessionId);
        }
        
        public System.Threading.Tasks.Task<OperationLog[]> GetOperationLogsAsync(string sessionId) {
            return base.Channel.GetOperationLogsAsync(sessionId);
        }
        
        public void UpdateOperationLogging(string sessionId, int type, bool logging) {
            base.Channel.UpdateOperationLogging(sessionId, type, logging);
        }
        
        public System.Threading.Tasks.Task UpdateOperationLoggingAsync(string sessionId, int type, bool logging) {
            return base.Channel.UpdateOperationLoggingAsync(sessionId, type, logging);
        }
    }
}
