namespace AdminConsole.ServiceReference.TMSAdmin {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="ServiceReference.TMSAdmin.WarnFailureService")]
    public interface WarnFailureService {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/ClearAllResolvedWarnFailures", ReplyAction="wcf/WarnFailureService/ClearAllResolvedWarnFailuresResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/WarnFailureService/ClearAllResolvedWarnFailuresErrorInfoFault", Name="ErrorInfo")]
        void ClearAllResolvedWarnFailures(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/ClearAllResolvedWarnFailures", ReplyAction="wcf/WarnFailureService/ClearAllResolvedWarnFailuresResponse")]
        System.Threading.Tasks.Task ClearAllResolvedWarnFailuresAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/ClearResolvedWarnFailure", ReplyAction="wcf/WarnFailureService/ClearResolvedWarnFailureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/WarnFailureService/ClearResolvedWarnFailureErrorInfoFault", Name="ErrorInfo")]
        void ClearResolvedWarnFailure(string sessionId, string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/ClearResolvedWarnFailure", ReplyAction="wcf/WarnFailureService/ClearResolvedWarnFailureResponse")]
        System.Threading.Tasks.Task ClearResolvedWarnFailureAsync(string sessionId, string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/CountOccuredWarnFailures", ReplyAction="wcf/WarnFailureService/CountOccuredWarnFailuresResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/WarnFailureService/CountOccuredWarnFailuresErrorInfoFault", Name="ErrorInfo")]
        long CountOccuredWarnFailures(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/CountOccuredWarnFailures", ReplyAction="wcf/WarnFailureService/CountOccuredWarnFailuresResponse")]
        System.Threading.Tasks.Task<long> CountOccuredWarnFailuresAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/GetWarnFailures", ReplyAction="wcf/WarnFailureService/GetWarnFailuresResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/WarnFailureService/GetWarnFailuresErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.WarnFailure[] GetWarnFailures(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/GetWarnFailures", ReplyAction="wcf/WarnFailureService/GetWarnFailuresResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.WarnFailure[]> GetWarnFailuresAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/GetOccurringWarnFailures", ReplyAction="wcf/WarnFailureService/GetOccurringWarnFailuresResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/WarnFailureService/GetOccurringWarnFailuresErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.OccuredWarnFailure[] GetOccurringWarnFailures(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/GetOccurringWarnFailures", ReplyAction="wcf/WarnFailureService/GetOccurringWarnFailuresResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.OccuredWarnFailure[]> GetOccurringWarnFailuresAsync(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/GetResolvedWarnFailures", ReplyAction="wcf/WarnFailureService/GetResolvedWarnFailuresResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AdminConsole.ServiceReference.TMSAdmin.ErrorInfo), Action="wcf/WarnFailureService/GetResolvedWarnFailuresErrorInfoFault", Name="ErrorInfo")]
        AdminConsole.ServiceReference.TMSAdmin.WarnFailure[] GetResolvedWarnFailures(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnFailureService/GetResolvedWarnFailures", ReplyAction="wcf/WarnFailureService/GetResolvedWarnFailuresResponse")]
        System.Threading.Tasks.Task<AdminConsole.ServiceReference.TMSAdmin.WarnFailure[]> GetResolvedWarnFailuresAsync(string sessionId);
    }
}
