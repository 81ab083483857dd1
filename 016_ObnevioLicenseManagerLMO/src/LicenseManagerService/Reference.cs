namespace Obnevio.LicenseManager.LMO.LicenseManagerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentityProviderType", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public enum IdentityProviderType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActiveDirectory = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObnevioServer = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObnevioDirectoryServer = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LDAP = 4,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Obnevio.LicenseManager", ConfigurationName="LicenseManagerService.ILicenseManager2")]
    public interface ILicenseManager2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificateResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificateLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterTokenSigningCertificate(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.TokenSigningCertificate certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificateResp" +
            "onse")]
        System.Threading.Tasks.Task<int> RegisterTokenSigningCertificateAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.TokenSigningCertificate certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificateR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificateLMFa" +
            "ultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterTokenSigningCertificate(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int providerID, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificateR" +
            "esponse")]
        System.Threading.Tasks.Task<int> UnregisterTokenSigningCertificateAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int providerID, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificateR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificateLMFa" +
            "ultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateTokenSigningCertificate(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.TokenSigningCertificateUpdateHelper certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificateR" +
            "esponse")]
        System.Threading.Tasks.Task<int> UpdateTokenSigningCertificateAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.TokenSigningCertificateUpdateHelper certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificateRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificateLMFaultF" +
            "ault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.TokenSigningCertificate GetTokenSigningCertificate(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int providerID, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificateRes" +
            "ponse")]
        System.Threading.Tasks.Task<Obnevio.LicenseManager.LMO.LicenseManagerService.TokenSigningCertificate> GetTokenSigningCertificateAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int providerID, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadata", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadataLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.FederationMetadata GetFederationMetadata(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, string host);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadata", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadataResponse" +
            "")]
        System.Threading.Tasks.Task<Obnevio.LicenseManager.LMO.LicenseManagerService.FederationMetadata> GetFederationMetadataAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, string host);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrl", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrlR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrlLMFault" +
            "Fault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string GetFederatedLoginRedirectUrl(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, string providerName, string targetUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrl", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrlR" +
            "esponse")]
        System.Threading.Tasks.Task<string> GetFederatedLoginRedirectUrlAsync(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, string providerName, string targetUrl);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrl", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrlRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrlLMFaul" +
            "tFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string GetFederatedLoginTargetUrl(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, string relayState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrl", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrlRe" +
            "sponse")]
        System.Threading.Tasks.Task<string> GetFederatedLoginTargetUrlAsync(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, string relayState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByType", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByTypeR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByTypeLMFault" +
            "Fault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.IdentityProvider[] GetIdentityProvidersByType(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.IdentityProviderType type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByType", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByTypeR" +
            "esponse")]
        System.Threading.Tasks.Task<Obnevio.LicenseManager.LMO.LicenseManagerService.IdentityProvider[]> GetIdentityProvidersByTypeAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.IdentityProviderType type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptions", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptionsR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptionsLMFault" +
            "Fault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.FederationLoginOption[] GetAllFederationLoginOptions(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptions", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptionsR" +
            "esponse")]
        System.Threading.Tasks.Task<Obnevio.LicenseManager.LMO.LicenseManagerService.FederationLoginOption[]> GetAllFederationLoginOptionsAsync(Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEsRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEsLMFaul" +
            "tFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterMailServerWithACEs(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailServer server, string password, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEsRe" +
            "sponse")]
        System.Threading.Tasks.Task<int> RegisterMailServerWithACEsAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailServer server, string password, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServerResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServerLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int TestExistingMailServer(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id, string recipient, string subject, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServerResp" +
            "onse")]
        System.Threading.Tasks.Task<int> TestExistingMailServerAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id, string recipient, string subject, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServerRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServerLMFaul" +
            "tFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int TestForthcomingMailServer(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailServer mailServer, string password, string recipient, string subject, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServerRe" +
            "sponse")]
        System.Threading.Tasks.Task<int> TestForthcomingMailServerAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailServer mailServer, string password, string recipient, string subject, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEsResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEsLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] GetMailServerACEs(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEsResponse" +
            "")]
        System.Threading.Tasks.Task<Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[]> GetMailServerACEsAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEsResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEsLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetMailServerACEs(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEsResponse" +
            "")]
        System.Threading.Tasks.Task<int> SetMailServerACEsAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACE" +
            "sResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACE" +
            "sLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterMailNotificationTemplateWithACEs(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailNotificationTemplate template, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACE" +
            "sResponse")]
        System.Threading.Tasks.Task<int> RegisterMailNotificationTemplateWithACEsAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.MailNotificationTemplate template, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateA" +
            "CEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateA" +
            "CEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] GetMailNotificationTemplateACEs(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateA" +
            "CEsResponse")]
        System.Threading.Tasks.Task<Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[]> GetMailNotificationTemplateACEsAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateAC" +
            "EsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateAC" +
            "EsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetMailNotificationTemplateACEs(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateAC" +
            "EsResponse")]
        System.Threading.Tasks.Task<int> SetMailNotificationTemplateACEsAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, int id, Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListing", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListingRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListingLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Obnevio.LicenseManager.LMO.LicenseManagerService.User[] GetAllUsersListing(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.UserListingParameters listingParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListing", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListingRespon" +
            "se")]
        System.Threading.Tasks.Task<Obnevio.LicenseManager.LMO.LicenseManagerService.User[]> GetAllUsersListingAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.UserListingParameters listingParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserExResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserExLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateUserEx(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.UserUpdateExHelper helper);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserExResponse" +
            "")]
        System.Threading.Tasks.Task<int> UpdateUserExAsync(SessionToken token, Obnevio.LicenseManager.LMO.LicenseManagerService.LicenseDatabase database, Obnevio.LicenseManager.LMO.LicenseManagerService.UserUpdateExHelper helper);
    }
}
