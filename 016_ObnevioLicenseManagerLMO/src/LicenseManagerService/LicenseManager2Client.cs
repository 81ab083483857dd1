namespace Obnevio.LicenseManager.LMO.LicenseManagerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LicenseManager2Client : System.ServiceModel.ClientBase<ILicenseManager2>, ILicenseManager2 {
        
        public LicenseManager2Client() {
        }
        
        public LicenseManager2Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicenseManager2Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseManager2Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseManager2Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public int RegisterTokenSigningCertificate(SessionToken token, LicenseDatabase database, TokenSigningCertificate certificate) {
            return base.Channel.RegisterTokenSigningCertificate(token, database, certificate);
        }
        
        public System.Threading.Tasks.Task<int> RegisterTokenSigningCertificateAsync(SessionToken token, LicenseDatabase database, TokenSigningCertificate certificate) {
            return base.Channel.RegisterTokenSigningCertificateAsync(token, database, certificate);
        }

        public int UnregisterTokenSigningCertificate(SessionToken token, LicenseDatabase database, int providerID, string thumbprint) {
            return base.Channel.UnregisterTokenSigningCertificate(token, database, providerID, thumbprint);
        }
        
        public System.Threading.Tasks.Task<int> UnregisterTokenSigningCertificateAsync(SessionToken token, LicenseDatabase database, int providerID, string thumbprint) {
            return base.Channel.UnregisterTokenSigningCertificateAsync(token, database, providerID, thumbprint);
        }

        public int UpdateTokenSigningCertificate(SessionToken token, LicenseDatabase database, TokenSigningCertificateUpdateHelper certificate) {
            return base.Channel.UpdateTokenSigningCertificate(token, database, certificate);
        }
        
        public System.Threading.Tasks.Task<int> UpdateTokenSigningCertificateAsync(SessionToken token, LicenseDatabase database, TokenSigningCertificateUpdateHelper certificate) {
            return base.Channel.UpdateTokenSigningCertificateAsync(token, database, certificate);
        }

        public TokenSigningCertificate GetTokenSigningCertificate(SessionToken token, LicenseDatabase database, int providerID, string thumbprint) {
            return base.Channel.GetTokenSigningCertificate(token, database, providerID, thumbprint);
        }
        
        public System.Threading.Tasks.Task<TokenSigningCertificate> GetTokenSigningCertificateAsync(SessionToken token, LicenseDatabase database, int providerID, string thumbprint) {
            return base.Channel.GetTokenSigningCertificateAsync(token, database, providerID, thumbprint);
        }

        public FederationMetadata GetFederationMetadata(SessionToken token, LicenseDatabase database, string host) {
            return base.Channel.GetFederationMetadata(token, database, host);
        }
        
        public System.Threading.Tasks.Task<FederationMetadata> GetFederationMetadataAsync(SessionToken token, LicenseDatabase database, string host) {
            return base.Channel.GetFederationMetadataAsync(token, database, host);
        }

        public string GetFederatedLoginRedirectUrl(LicenseDatabase database, string providerName, string targetUrl) {
            return base.Channel.GetFederatedLoginRedirectUrl(database, providerName, targetUrl);
        }
        
        public System.Threading.Tasks.Task<string> GetFederatedLoginRedirectUrlAsync(LicenseDatabase database, string providerName, string targetUrl) {
            return base.Channel.GetFederatedLoginRedirectUrlAsync(database, providerName, targetUrl);
        }

        public string GetFederatedLoginTargetUrl(LicenseDatabase database, string relayState) {
            return base.Channel.GetFederatedLoginTargetUrl(database, relayState);
        }
        
        public System.Threading.Tasks.Task<string> GetFederatedLoginTargetUrlAsync(LicenseDatabase database, string relayState) {
            return base.Channel.GetFederatedLoginTargetUrlAsync(database, relayState);
        }

        public IdentityProvider[] GetIdentityProvidersByType(SessionToken token, LicenseDatabase database, IdentityProviderType type) {
            return base.Channel.GetIdentityProvidersByType(token, database, type);
        }
        
        public System.Threading.Tasks.Task<IdentityProvider[]> GetIdentityProvidersByTypeAsync(SessionToken token, LicenseDatabase database, IdentityProviderType type) {
            return base.Channel.GetIdentityProvidersByTypeAsync(token, database, type);
        }

        public FederationLoginOption[] GetAllFederationLoginOptions(LicenseDatabase database) {
            return base.Channel.GetAllFederationLoginOptions(database);
        }
        
        public System.Threading.Tasks.Task<FederationLoginOption[]> GetAllFederationLoginOptionsAsync(LicenseDatabase database) {
            return base.Channel.GetAllFederationLoginOptionsAsync(database);
        }

        public int RegisterMailServerWithACEs(SessionToken token, LicenseDatabase database, MailServer server, string password, AccessControlEntry[] aces) {
            return base.Channel.RegisterMailServerWithACEs(token, database, server, password, aces);
        }
        
        public System.Threading.Tasks.Task<int> RegisterMailServerWithACEsAsync(SessionToken token, LicenseDatabase database, MailServer server, string password, AccessControlEntry[] aces) {
            return base.Channel.RegisterMailServerWithACEsAsync(token, database, server, password, aces);
        }

        public int TestExistingMailServer(SessionToken token, LicenseDatabase database, int id, string recipient, string subject, string text) {
            return base.Channel.TestExistingMailServer(token, database, id, recipient, subject, text);
        }
        
        public System.Threading.Tasks.Task<int> TestExistingMailServerAsync(SessionToken token, LicenseDatabase database, int id, string recipient, string subject, string text) {
            return base.Channel.TestExistingMailServerAsync(token, database, id, recipient, subject, text);
        }

        public int TestForthcomingMailServer(SessionToken token, LicenseDatabase database, MailServer mailServer, string password, string recipient, string subject, string text) {
            return base.Channel.TestForthcomingMailServer(token, database, mailServer, password, recipient, subject, text);
        }
        
        public System.Threading.Tasks.Task<int> TestForthcomingMailServerAsync(SessionToken token, LicenseDatabase database, MailServer mailServer, string password, string recipient, string subject, string text) {
            return base.Channel.TestForthcomingMailServerAsync(token, database, mailServer, password, recipient, subject, text);
        }
        
        public AccessControlEntry[] GetMailServerACEs(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetMailServerACEs(token, database, id);
        }
        
        public System.Threading.Tasks.Task<AccessControlEntry[]> GetMailServerACEsAsync(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetMailServerACEsAsync(token, database, id);
        }
        
        public int SetMailServerACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) {
            return base.Channel.SetMailServerACEs(token, database, id, aces);
        }
        
        public System.Threading.Tasks.Task<int> SetMailServerACEsAsync(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) {
            return base.Channel.SetMailServerACEsAsync(token, database, id, aces);
        }
        
        public int RegisterMailNotificationTemplateWithACEs(SessionToken token, LicenseDatabase database, MailNotificationTemplate template, AccessControlEntry[] aces) {
            return base.Channel.RegisterMailNotificationTemplateWithACEs(token, database, template, aces);
        }
        
        public System.Threading.Tasks.Task<int> RegisterMailNotificationTemplateWithACEsAsync(SessionToken token, LicenseDatabase database, MailNotificationTemplate template, AccessControlEntry[] aces) {
            return base.Channel.RegisterMailNotificationTemplateWithACEsAsync(token, database, template, aces);
        }
        
        public AccessControlEntry[] GetMailNotificationTemplateACEs(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetMailNotificationTemplateACEs(token, database, id);
        }
        
        public System.Threading.Tasks.Task<AccessControlEntry[]> GetMailNotificationTemplateACEsAsync(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetMailNotificationTemplateACEsAsync(token, database, id);
        }
        
        public int SetMailNotificationTemplateACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) {
            return base.Channel.SetMailNotificationTemplateACEs(token, database, id, aces);
        }
        
        public System.Threading.Tasks.Task<int> SetMailNotificationTemplateACEsAsync(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) {
            return base.Channel.SetMailNotificationTemplateACEsAsync(token, database, id, aces);
        }
        
        public User[] GetAllUsersListing(SessionToken token, LicenseDatabase database, UserListingParameters listingParams) {
            return base.Channel.GetAllUsersListing(token, database, listingParams);
        }
        
        public System.Threading.Tasks.Task<User[]> GetAllUsersListingAsync(SessionToken token, LicenseDatabase database, UserListingParameters listingParams) {
            return base.Channel.GetAllUsersListingAsync(token, database, listingParams);
        }

        public int UpdateUserEx(SessionToken token, LicenseDatabase database, UserUpdateExHelper helper) {
            return base.Channel.UpdateUserEx(token, database, helper);
        }
        
        public System.Threading.Tasks.Task<int> UpdateUserExAsync(SessionToken token, LicenseDatabase database, UserUpdateExHelper helper) {
            return base.Channel.UpdateUserExAsync(token, database, helper);
        }
    }
}
