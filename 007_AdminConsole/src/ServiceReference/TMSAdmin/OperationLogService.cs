namespace AdminConsole.ServiceReference.TMSAdmin {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="ServiceReference.TMSAdmin.OperationLogService")]
    public interface OperationLogService {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/OperationLogService/GetOperationLogData", ReplyAction="wcf/OperationLogService/GetOperationLogDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/OperationLogService/GetOperationLogDataErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.LogFileData GetOperationLogData(AdminConsole.ServiceReference.TMSAdmin.GetOperationLogDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/OperationLogService/GetOperationLogData", ReplyAction="wcf/OperationLogService/GetOperationLogDataResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.LogFileData> GetOperationLogDataAsync(AdminConsole.ServiceReference.TMSAdmin.GetOperationLogDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/OperationLogService/GetOperationLogs", ReplyAction="wcf/OperationLogService/GetOperationLogsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/OperationLogService/GetOperationLogsErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.OperationLog[] GetOperationLogs(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/OperationLogService/GetOperationLogs", ReplyAction="wcf/OperationLogService/GetOperationLogsResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.OperationLog[]> GetOperationLogsAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/OperationLogService/UpdateOperationLogging", ReplyAction="wcf/OperationLogService/UpdateOperationLoggingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/OperationLogService/UpdateOperationLoggingErrorInfoFault", Name="ErrorInfo")]
        void UpdateOperationLogging(string sessionId, int type, bool logging);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/OperationLogService/UpdateOperationLogging", ReplyAction="wcf/OperationLogService/UpdateOperationLoggingResponse")]
        System.Threading.Tasks.Task UpdateOperationLoggingAsync(string sessionId, int type, bool logging);
    }
}
