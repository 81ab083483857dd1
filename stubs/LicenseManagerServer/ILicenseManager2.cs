/*
 * Stand-in for the License Manager server: the ILicenseManager2 contract as the server declares it,
 * with synchronous operations only (the client's copy in 016 adds Task-based ones, which Mono's WCF
 * does not serve). Same names, namespace and actions as 016's LicenseManagerService.ILicenseManager2.
 */
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace LicenseManagerServer
{
    [System.ServiceModel.ServiceContractAttribute(Name="ILicenseManager2", Namespace="http://Obnevio.LicenseManager")]
    public interface ILicenseManager2
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificateResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterTokenSigningCertificateLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterTokenSigningCertificate(SessionToken token, LicenseDatabase database, TokenSigningCertificate certificate);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificateR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/UnregisterTokenSigningCertificateLMFa" +
            "ultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterTokenSigningCertificate(SessionToken token, LicenseDatabase database, int providerID, string thumbprint);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificateR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateTokenSigningCertificateLMFa" +
            "ultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateTokenSigningCertificate(SessionToken token, LicenseDatabase database, TokenSigningCertificateUpdateHelper certificate);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificateRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetTokenSigningCertificateLMFaultF" +
            "ault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        TokenSigningCertificate GetTokenSigningCertificate(SessionToken token, LicenseDatabase database, int providerID, string thumbprint);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadata", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadataResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederationMetadataLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        FederationMetadata GetFederationMetadata(SessionToken token, LicenseDatabase database, string host);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrl", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrlR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginRedirectUrlLMFault" +
            "Fault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string GetFederatedLoginRedirectUrl(LicenseDatabase database, string providerName, string targetUrl);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrl", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrlRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetFederatedLoginTargetUrlLMFaul" +
            "tFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string GetFederatedLoginTargetUrl(LicenseDatabase database, string relayState);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByType", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByTypeR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetIdentityProvidersByTypeLMFault" +
            "Fault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        IdentityProvider[] GetIdentityProvidersByType(SessionToken token, LicenseDatabase database, IdentityProviderType type);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptions", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptionsR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllFederationLoginOptionsLMFault" +
            "Fault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        FederationLoginOption[] GetAllFederationLoginOptions(LicenseDatabase database);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEsRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailServerWithACEsLMFaul" +
            "tFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterMailServerWithACEs(SessionToken token, LicenseDatabase database, MailServer server, string password, AccessControlEntry[] aces);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServerResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/TestExistingMailServerLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int TestExistingMailServer(SessionToken token, LicenseDatabase database, int id, string recipient, string subject, string text);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServerRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/TestForthcomingMailServerLMFaul" +
            "tFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int TestForthcomingMailServer(SessionToken token, LicenseDatabase database, MailServer mailServer, string password, string recipient, string subject, string text);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEsResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailServerACEsLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetMailServerACEs(SessionToken token, LicenseDatabase database, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEsResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailServerACEsLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetMailServerACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACE" +
            "sResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/RegisterMailNotificationTemplateWithACE" +
            "sLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterMailNotificationTemplateWithACEs(SessionToken token, LicenseDatabase database, MailNotificationTemplate template, AccessControlEntry[] aces);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateA" +
            "CEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetMailNotificationTemplateA" +
            "CEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetMailNotificationTemplateACEs(SessionToken token, LicenseDatabase database, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateAC" +
            "EsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/SetMailNotificationTemplateAC" +
            "EsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetMailNotificationTemplateACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListing", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListingRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/GetAllUsersListingLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User[] GetAllUsersListing(SessionToken token, LicenseDatabase database, UserListingParameters listingParams);

        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserExResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager2/UpdateUserExLMFaultFault" +
            "", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateUserEx(SessionToken token, LicenseDatabase database, UserUpdateExHelper helper);
    }
}
