namespace AdminConsole.ServiceReference.TMSAdmin {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WarnFailureServiceClient : System.ServiceModel.ClientBase<WarnFailureService>, WarnFailureService {
        
        public WarnFailureServiceClient() {
        }
        
        public WarnFailureServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WarnFailureServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WarnFailureServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WarnFailureServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void ClearAllResolvedWarnFailures(string sessionId) {
            base.Channel.ClearAllResolvedWarnFailures(sessionId);
        }
        
        public System.Threading.Tasks.Task ClearAllResolvedWarnFailuresAsync(string sessionId) {
            return base.Channel.ClearAllResolvedWarnFailuresAsync(sessionId);
        }
        
        public void ClearResolvedWarnFailure(string sessionId, string id) {
            base.Channel.ClearResolvedWarnFailure(sessionId, id);
        }
        
        public System.Threading.Tasks.Task ClearResolvedWarnFailureAsync(string sessionId, string id) {
            return base.Channel.ClearResolvedWarnFailureAsync(sessionId, id);
        }
        
        public long CountOccuredWarnFailures(string sessionId) {
            return base.Channel.CountOccuredWarnFailures(sessionId);
        }
        
        public System.Threading.Tasks.Task<long> CountOccuredWarnFailuresAsync(string sessionId) {
            return base.Channel.CountOccuredWarnFailuresAsync(sessionId);
        }
        
        public WarnFailure[] GetWarnFailures(string sessionId) {
            return base.Channel.GetWarnFailures(sessionId);
        }
        
        public System.Threading.Tasks.Task<WarnFailure[]> GetWarnFailuresAsync(string sessionId) {
            return base.Channel.GetWarnFailuresAsync(sessionId);
        }
        
        public OccuredWarnFailure[] GetOccurringWarnFailures(string sessionId) {
            return base.Channel.GetOccurringWarnFailures(sessionId);
        }
        
        public System.Threading.Tasks.Task<OccuredWarnFailure[]> GetOccurringWarnFailuresAsync(string sessionId) {
            return base.Channel.GetOccurringWarnFailuresAsync(sessionId);
        }
        
        public WarnFailure[] GetResolvedWarnFailures(string sessionId) {
            return base.Channel.GetResolvedWarnFailures(sessionId);
        }
        
        public System.Threading.Tasks.Task<WarnFailure[]> GetResolvedWarnFailuresAsync(string sessionId) {
            return base.Channel.GetResolvedWarnFailuresAsync(sessionId);
        }
    }
}
