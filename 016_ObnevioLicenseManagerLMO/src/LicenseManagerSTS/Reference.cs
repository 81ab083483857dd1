namespace Obnevio.LicenseManager.LMO.LicenseManagerSTS {
    /// <summary>
    /// The security token service of the License Manager: it checks the credentials a login sends
    /// and issues the session token the other services take.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Obnevio.LicenseManager", ConfigurationName="LicenseManagerSTS.ILFSecurityTokenService")]
    public interface ILFSecurityTokenService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILFSecurityTokenService/IssueSessionToken", ReplyAction="http://Obnevio.LicenseManager/ILFSecurityTokenService/IssueSessionTokenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILFSecurityTokenService/IssueSessionTokenLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.SessionToken IssueSessionToken(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, System.Collections.Generic.Dictionary<string, string> parameters);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LFSecurityTokenServiceClient : System.ServiceModel.ClientBase<ILFSecurityTokenService>, ILFSecurityTokenService {
        
        public LFSecurityTokenServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LFSecurityTokenServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Obnevio.LicenseManager.LMO.LicenseManagerService.SessionToken IssueSessionToken(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, System.Collections.Generic.Dictionary<string, string> parameters) {
            return base.Channel.IssueSessionToken(database, parameters);
        }
    }
}
