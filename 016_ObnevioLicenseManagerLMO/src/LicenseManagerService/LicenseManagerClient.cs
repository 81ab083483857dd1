namespace Obnevio.LicenseManager.LMO.LicenseManagerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LicenseManagerClient : System.ServiceModel.ClientBase<ILicenseManager>, ILicenseManager {

        public LicenseManagerClient() {
        }

        public LicenseManagerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public LicenseManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public int ActivateMasterLicense(SessionToken token, LicenseDatabase database, string key) {
            return base.Channel.ActivateMasterLicense(token, database, key);
        }

        public LicenseUsageErrorInfo[] ActivateMasterLicense2(SessionToken token, LicenseDatabase database, string key, int flags) {
            return base.Channel.ActivateMasterLicense2(token, database, key, flags);
        }

        public LicenseUpdateResult ActivateMasterLicense3(SessionToken token, LicenseDatabase database, string key, string productClass, string productVersion, int flags) {
            return base.Channel.ActivateMasterLicense3(token, database, key, productClass, productVersion, flags);
        }

        public int AddHostToCluster(SessionToken token, LicenseDatabase database, string fqdn) {
            return base.Channel.AddHostToCluster(token, database, fqdn);
        }

        public LicenseDatabase AttachLicenseDatabase(LicenseDatabase database, string dbmsUser, string dbmsPassword, string[] files) {
            return base.Channel.AttachLicenseDatabase(database, dbmsUser, dbmsPassword, files);
        }

        public void BeginPasswordReset2(LicenseDatabase database, string userName, string organizationName, string url) {
            base.Channel.BeginPasswordReset2(database, userName, organizationName, url);
        }

        public System.Guid BeginUserListing(SessionToken token, LicenseDatabase database, UserListingParameters parameters) {
            return base.Channel.BeginUserListing(token, database, parameters);
        }

        public void CheckTokenValid(string resetToken, LicenseDatabase database) {
            base.Channel.CheckTokenValid(resetToken, database);
        }

        public void CloseOperation(SessionToken token, System.Guid opToken) {
            base.Channel.CloseOperation(token, opToken);
        }

        public int CompletePasswordReset(string resetToken, LicenseDatabase database, string password) {
            return base.Channel.CompletePasswordReset(resetToken, database, password);
        }

        public LicenseDatabase CreateLicenseDatabase(LicenseDatabase database, string dbmsUser, string dbmsPassword) {
            return base.Channel.CreateLicenseDatabase(database, dbmsUser, dbmsPassword);
        }

        public int DeactivateMasterLicense(SessionToken token, LicenseDatabase database) {
            return base.Channel.DeactivateMasterLicense(token, database);
        }

        public int DetachLicenseDatabase(SessionToken token, LicenseDatabase database, int flags) {
            return base.Channel.DetachLicenseDatabase(token, database, flags);
        }

        public void ExecuteADGS(SessionToken token, LicenseDatabase database) {
            base.Channel.ExecuteADGS(token, database);
        }

        public ADGSRule[] GetADGSRulesByIdentityProvider(SessionToken token, LicenseDatabase database, int identityProviderID) {
            return base.Channel.GetADGSRulesByIdentityProvider(token, database, identityProviderID);
        }

        public ADGSState GetADGSState(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetADGSState(token, database);
        }

        public ClaimDefinition[] GetAllClaimDefinitions(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllClaimDefinitions(token, database);
        }

        public string[] GetAllClusterHosts(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllClusterHosts(token, database);
        }

        public Container[] GetAllContainers(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllContainers(token, database);
        }

        public Device[] GetAllDevices(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllDevices(token, database);
        }

        public Group[] GetAllGroups(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllGroups(token, database);
        }

        public Host[] GetAllHosts(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllHosts(token, database);
        }

        public IdentityProvider[] GetAllIdentityProviders(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllIdentityProviders(token, database);
        }

        public MailNotificationTemplate[] GetAllMailNotificationTemplates(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllMailNotificationTemplates(token, database);
        }

        public MailServer[] GetAllMailServers(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllMailServers(token, database);
        }

        public string[] GetAllPublishedNamespaces(LicenseDatabase database) {
            return base.Channel.GetAllPublishedNamespaces(database);
        }

        public Application[] GetAllRegisteredApplications(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllRegisteredApplications(token, database);
        }

        public AttributeDefinition[] GetAllTrusteeAttributeDefinitions(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllTrusteeAttributeDefinitions(token, database);
        }

        public User[] GetAllUsers(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetAllUsers(token, database);
        }

        public User[] GetAllUsersEx(SessionToken token, LicenseDatabase database, int posFlag, int negFlag) {
            return base.Channel.GetAllUsersEx(token, database, posFlag, negFlag);
        }

        public Group GetCachedDirectoryGroupBySid(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetCachedDirectoryGroupBySid(token, database, sid);
        }

        public ClaimDefinition GetClaimDefinition(SessionToken token, LicenseDatabase database, string uri) {
            return base.Channel.GetClaimDefinition(token, database, uri);
        }

        public AccessControlEntry[] GetClaimDefinitionACEs(SessionToken token, LicenseDatabase database, string uri) {
            return base.Channel.GetClaimDefinitionACEs(token, database, uri);
        }

        public Container GetContainer(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetContainer(token, database, id);
        }

        public AccessControlEntry[] GetContainerACEs(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetContainerACEs(token, database, id);
        }

        public ContainerLimits GetContainerLimits(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetContainerLimits(token, database, id);
        }

        public string GetContainerPath(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetContainerPath(token, database, id);
        }

        public ContainerStats GetContainerStats(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetContainerStats(token, database, id);
        }

        public Container[] GetContainersByParent(SessionToken token, LicenseDatabase database, int parentID) {
            return base.Channel.GetContainersByParent(token, database, parentID);
        }

        public AccessControlEntry[] GetDatabaseACEs(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetDatabaseACEs(token, database);
        }

        public Device GetDevice(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetDevice(token, database, id);
        }

        public Device GetDeviceByMac(SessionToken token, LicenseDatabase database, string mac) {
            return base.Channel.GetDeviceByMac(token, database, mac);
        }

        public Device[] GetDevicesByContainer(SessionToken token, LicenseDatabase database, int containerID) {
            return base.Channel.GetDevicesByContainer(token, database, containerID);
        }

        public Group GetGroup(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetGroup(token, database, id);
        }

        public Group GetGroupBySid(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetGroupBySid(token, database, sid);
        }

        public MemberAttributes[] GetGroupMembersWithAttributes(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetGroupMembersWithAttributes(token, database, sid);
        }

        public Group[] GetGroupsByContainer(SessionToken token, LicenseDatabase database, int containerID) {
            return base.Channel.GetGroupsByContainer(token, database, containerID);
        }

        public Host GetHost(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetHost(token, database, id);
        }

        public AccessControlEntry[] GetHostACEs(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetHostACEs(token, database, id);
        }

        public Host[] GetHostsByContainer(SessionToken token, LicenseDatabase database, int containerID) {
            return base.Channel.GetHostsByContainer(token, database, containerID);
        }

        public IdentityProvider GetIdentityProvider(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetIdentityProvider(token, database, id);
        }

        public AccessControlEntry[] GetIdentityProviderACEs(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetIdentityProviderACEs(token, database, id);
        }

        public SidAndName[] GetLFDSGroupMembership(SessionToken token, LicenseDatabase database, string sid, int flags) {
            return base.Channel.GetLFDSGroupMembership(token, database, sid, flags);
        }

        public byte[] GetLicense(SessionToken token, LicenseDatabase database, string fingerprint, System.Collections.Generic.Dictionary<System.Guid, System.Version> resourceDescriptors, int licenseType) {
            return base.Channel.GetLicense(token, database, fingerprint, resourceDescriptors, licenseType);
        }

        public LicenseDatabase GetLicenseDatabaseByRealmName(string realmName) {
            return base.Channel.GetLicenseDatabaseByRealmName(realmName);
        }

        public MailNotificationTemplate GetMailNotificationTemplate(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetMailNotificationTemplate(token, database, id);
        }

        public MailNotificationTemplate[] GetMailNotificationTemplatesByContainer(SessionToken token, LicenseDatabase database, int containerID) {
            return base.Channel.GetMailNotificationTemplatesByContainer(token, database, containerID);
        }

        public MailServer GetMailServer(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetMailServer(token, database, id);
        }

        public MailServer[] GetMailServersByContainer(SessionToken token, LicenseDatabase database, int containerID) {
            return base.Channel.GetMailServersByContainer(token, database, containerID);
        }

        public MasterLicense GetMasterLicense(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetMasterLicense(token, database);
        }

        public byte[] GetMasterLicenseFile(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetMasterLicenseFile(token, database);
        }

        public Application GetRegisteredApplication(SessionToken token, LicenseDatabase database, System.Guid uuid) {
            return base.Channel.GetRegisteredApplication(token, database, uuid);
        }

        public Application[] GetRegisteredApplicationsByHost(SessionToken token, LicenseDatabase database, int hostID) {
            return base.Channel.GetRegisteredApplicationsByHost(token, database, hostID);
        }

        public Application[] GetRegisteredApplicationsByLicenseBlock(SessionToken token, LicenseDatabase database, System.Guid licenseBlockUuid) {
            return base.Channel.GetRegisteredApplicationsByLicenseBlock(token, database, licenseBlockUuid);
        }

        public AccessControlEntry[] GetTrusteeACEs(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetTrusteeACEs(token, database, sid);
        }

        public AttributeDefinition GetTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, string uri) {
            return base.Channel.GetTrusteeAttributeDefinition(token, database, uri);
        }

        public AccessControlEntry[] GetTrusteeAttributeDefinitionACEs(SessionToken token, LicenseDatabase database, string uri) {
            return base.Channel.GetTrusteeAttributeDefinitionACEs(token, database, uri);
        }

        public TrusteeAttributes GetTrusteeAttributes(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetTrusteeAttributes(token, database, sid);
        }

        public TrusteeClaims GetTrusteeClaims(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetTrusteeClaims(token, database, sid);
        }

        public string GetUnsignedToken(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetUnsignedToken(token, database, sid);
        }

        public string GetUnsignedTokenEx(SessionToken token, LicenseDatabase database, string sid, string identityProviderName, string hostIDs, bool isLocalPrincipal) {
            return base.Channel.GetUnsignedTokenEx(token, database, sid, identityProviderName, hostIDs, isLocalPrincipal);
        }

        public User GetUser(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.GetUser(token, database, id);
        }

        public User GetUserByNameAndOrganization(SessionToken token, LicenseDatabase database, string name, string organizationName) {
            return base.Channel.GetUserByNameAndOrganization(token, database, name, organizationName);
        }

        public User GetUserBySid(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetUserBySid(token, database, sid);
        }

        public User[] GetUserListingPage(SessionToken token, System.Guid opToken) {
            return base.Channel.GetUserListingPage(token, opToken);
        }

        public User[] GetUsersByContainer(SessionToken token, LicenseDatabase database, int containerID) {
            return base.Channel.GetUsersByContainer(token, database, containerID);
        }

        public int ImportLegacyLicenseDatabase(SessionToken token, LicenseDatabase database, byte[] legacyDatabaseData) {
            return base.Channel.ImportLegacyLicenseDatabase(token, database, legacyDatabaseData);
        }

        public int ImportMasterLicense(SessionToken token, LicenseDatabase database, byte[] licenseData) {
            return base.Channel.ImportMasterLicense(token, database, licenseData);
        }

        public LicenseUsageErrorInfo[] ImportMasterLicense2(SessionToken token, LicenseDatabase database, byte[] licenseData, int flags) {
            return base.Channel.ImportMasterLicense2(token, database, licenseData, flags);
        }

        public LicenseUpdateResult ImportMasterLicense3(SessionToken token, LicenseDatabase database, byte[] licenseData, int flags) {
            return base.Channel.ImportMasterLicense3(token, database, licenseData, flags);
        }

        public void ImportMasterLicenseWithMap(SessionToken token, LicenseDatabase database, byte[] licenseData, System.Collections.Generic.Dictionary<System.Guid, string[]> featureMap, System.Guid[] affectAppLimitUuids, System.Guid targetAppLimit, bool forceApp, bool forceOrg) {
            base.Channel.ImportMasterLicenseWithMap(token, database, licenseData, featureMap, affectAppLimitUuids, targetAppLimit, forceApp, forceOrg);
        }

        public UserImportResult[] ImportUserList(SessionToken token, LicenseDatabase database, string usersXml) {
            return base.Channel.ImportUserList(token, database, usersXml);
        }

        public SidAndName[] LookupNestedGroupMembership(SessionToken token, LicenseDatabase database, string sidOrName, string providerName) {
            return base.Channel.LookupNestedGroupMembership(token, database, sidOrName, providerName);
        }

        public System.Collections.Generic.Dictionary<int, MailNotificationConfiguration> GetMailNotificationConfigurations(SessionToken token, LicenseDatabase database, int containerID) {
            return base.Channel.GetMailNotificationConfigurations(token, database, containerID);
        }

        public DirectorySearchResult[] QueryDirectory(SessionToken token, LicenseDatabase database, DirectorySearchParameters parameters) {
            return base.Channel.QueryDirectory(token, database, parameters);
        }

        public int ReactivateMasterLicense(SessionToken token, LicenseDatabase database) {
            return base.Channel.ReactivateMasterLicense(token, database);
        }

        public LicenseUsageErrorInfo[] ReactivateMasterLicense2(SessionToken token, LicenseDatabase database, int flags) {
            return base.Channel.ReactivateMasterLicense2(token, database, flags);
        }

        public LicenseUpdateResult ReactivateMasterLicense3(SessionToken token, LicenseDatabase database, string productClass, string productVersion, int flags) {
            return base.Channel.ReactivateMasterLicense3(token, database, productClass, productVersion, flags);
        }

        public void ReactivateWithMap(SessionToken token, LicenseDatabase database, string productClass, string productVersion, System.Collections.Generic.Dictionary<System.Guid, string[]> featureMap, System.Guid[] affectAppLimitUuids, System.Guid targetAppLimit, bool forceApp, bool forceOrg) {
            base.Channel.ReactivateWithMap(token, database, productClass, productVersion, featureMap, affectAppLimitUuids, targetAppLimit, forceApp, forceOrg);
        }

        public int RegisterClaimDefinition(SessionToken token, LicenseDatabase database, ClaimDefinition definition) {
            return base.Channel.RegisterClaimDefinition(token, database, definition);
        }

        public Device RegisterDevice(SessionToken token, LicenseDatabase database, Device device) {
            return base.Channel.RegisterDevice(token, database, device);
        }

        public Group RegisterGroup(SessionToken token, LicenseDatabase database, Group group) {
            return base.Channel.RegisterGroup(token, database, group);
        }

        public int RegisterHost(SessionToken token, LicenseDatabase database, Host host) {
            return base.Channel.RegisterHost(token, database, host);
        }

        public int RegisterIdentityProvider(SessionToken token, LicenseDatabase database, IdentityProvider provider) {
            return base.Channel.RegisterIdentityProvider(token, database, provider);
        }

        public int RegisterMailNotificationTemplate(SessionToken token, LicenseDatabase database, MailNotificationTemplate template) {
            return base.Channel.RegisterMailNotificationTemplate(token, database, template);
        }

        public int RegisterMailServer(SessionToken token, LicenseDatabase database, MailServer server, string password) {
            return base.Channel.RegisterMailServer(token, database, server, password);
        }

        public int RegisterOrUpdateCachedDirectoryGroup(SessionToken token, LicenseDatabase database, string sid, string name) {
            return base.Channel.RegisterOrUpdateCachedDirectoryGroup(token, database, sid, name);
        }

        public int RegisterTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, AttributeDefinition definition) {
            return base.Channel.RegisterTrusteeAttributeDefinition(token, database, definition);
        }

        public User RegisterUser(SessionToken token, LicenseDatabase database, User user, string password) {
            return base.Channel.RegisterUser(token, database, user, password);
        }

        public int RemoveHostFromCluster(SessionToken token, LicenseDatabase database, string fqdn) {
            return base.Channel.RemoveHostFromCluster(token, database, fqdn);
        }

        public int SetClaimDefinitionACEs(SessionToken token, LicenseDatabase database, string uri, AccessControlEntry[] aces) {
            return base.Channel.SetClaimDefinitionACEs(token, database, uri, aces);
        }

        public int SetContainerACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) {
            return base.Channel.SetContainerACEs(token, database, id, aces);
        }

        public int SetContainerLimits(SessionToken token, LicenseDatabase database, ContainerLimits limits) {
            return base.Channel.SetContainerLimits(token, database, limits);
        }

        public int SetDatabaseACEs(SessionToken token, LicenseDatabase database, AccessControlEntry[] aces) {
            return base.Channel.SetDatabaseACEs(token, database, aces);
        }

        public int SetDatabaseSettings(SessionToken token, LicenseDatabase database, System.Collections.Generic.Dictionary<string, string> settings) {
            return base.Channel.SetDatabaseSettings(token, database, settings);
        }

        public int SetGroupMembers(SessionToken token, LicenseDatabase database, string sid, string[] members) {
            return base.Channel.SetGroupMembers(token, database, sid, members);
        }

        public int SetHostACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) {
            return base.Channel.SetHostACEs(token, database, id, aces);
        }

        public int SetIdentityProviderACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) {
            return base.Channel.SetIdentityProviderACEs(token, database, id, aces);
        }

        public int SetLicenseAliases(SessionToken token, LicenseDatabase database, System.Collections.Generic.Dictionary<System.Guid, string> aliases) {
            return base.Channel.SetLicenseAliases(token, database, aliases);
        }

        public int SetMailNotificationConfigurations(SessionToken token, LicenseDatabase database, int containerID, System.Collections.Generic.Dictionary<int, MailNotificationConfiguration> configurations) {
            return base.Channel.SetMailNotificationConfigurations(token, database, containerID, configurations);
        }

        public int SetTrusteeACEs(SessionToken token, LicenseDatabase database, string sid, AccessControlEntry[] aces) {
            return base.Channel.SetTrusteeACEs(token, database, sid, aces);
        }

        public int SetTrusteeAttributeDefinitionACEs(SessionToken token, LicenseDatabase database, string uri, AccessControlEntry[] aces) {
            return base.Channel.SetTrusteeAttributeDefinitionACEs(token, database, uri, aces);
        }

        public int SetTrusteeAttributes(SessionToken token, LicenseDatabase database, string sid, TrusteeAttributes attributes) {
            return base.Channel.SetTrusteeAttributes(token, database, sid, attributes);
        }

        public int SetTrusteeClaims(SessionToken token, LicenseDatabase database, string sid, TrusteeClaims claims) {
            return base.Channel.SetTrusteeClaims(token, database, sid, claims);
        }

        public int TestMailServer(SessionToken token, LicenseDatabase database, int id, string sender, string recipient, string subject, string text) {
            return base.Channel.TestMailServer(token, database, id, sender, recipient, subject, text);
        }

        public int TestMailServerEx(SessionToken token, LicenseDatabase database, MailServer server, string password, string sender, string recipient, string subject, string text) {
            return base.Channel.TestMailServerEx(token, database, server, password, sender, recipient, subject, text);
        }

        public string[] TranslateNames(SessionToken token, LicenseDatabase database, string[] names, int inType, int outType) {
            return base.Channel.TranslateNames(token, database, names, inType, outType);
        }

        public System.Collections.Generic.Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx(SessionToken token, LicenseDatabase database, string sid, int flags, string[] attributeNames) {
            return base.Channel.GetTrusteeAttributesEx(token, database, sid, flags, attributeNames);
        }

        public int UnregisterClaimDefinition(SessionToken token, LicenseDatabase database, string uri) {
            return base.Channel.UnregisterClaimDefinition(token, database, uri);
        }

        public int UnregisterContainer(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.UnregisterContainer(token, database, id);
        }

        public int UnregisterDevice(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.UnregisterDevice(token, database, id);
        }

        public int UnregisterGroupBySid(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.UnregisterGroupBySid(token, database, sid);
        }

        public int UnregisterHost(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.UnregisterHost(token, database, id);
        }

        public int UnregisterIdentityProvider(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.UnregisterIdentityProvider(token, database, id);
        }

        public int UnregisterIdentityProviderEx(SessionToken token, LicenseDatabase database, int id, int flags) {
            return base.Channel.UnregisterIdentityProviderEx(token, database, id, flags);
        }

        public int UnregisterMailNotificationTemplate(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.UnregisterMailNotificationTemplate(token, database, id);
        }

        public int UnregisterMailServer(SessionToken token, LicenseDatabase database, int id) {
            return base.Channel.UnregisterMailServer(token, database, id);
        }

        public int UnregisterTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, string uri) {
            return base.Channel.UnregisterTrusteeAttributeDefinition(token, database, uri);
        }

        public int UnregisterUserBySid(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.UnregisterUserBySid(token, database, sid);
        }

        public int UpdateDevice(SessionToken token, LicenseDatabase database, DeviceUpdateHelper device) {
            return base.Channel.UpdateDevice(token, database, device);
        }

        public int UpdateGroup(SessionToken token, LicenseDatabase database, GroupUpdateHelper group) {
            return base.Channel.UpdateGroup(token, database, group);
        }

        public int UpdateHost(SessionToken token, LicenseDatabase database, HostUpdateHelper host) {
            return base.Channel.UpdateHost(token, database, host);
        }

        public int UpdateIdentityProvider(SessionToken token, LicenseDatabase database, IdentityProviderUpdateHelper provider) {
            return base.Channel.UpdateIdentityProvider(token, database, provider);
        }

        public int UpdateMailNotificationTemplate(SessionToken token, LicenseDatabase database, MailNotificationTemplateUpdateHelper template) {
            return base.Channel.UpdateMailNotificationTemplate(token, database, template);
        }

        public int UpdateMailServer(SessionToken token, LicenseDatabase database, MailServerUpdateHelper server) {
            return base.Channel.UpdateMailServer(token, database, server);
        }

        public void UseActivationKeyWithMap(SessionToken token, LicenseDatabase database, string activationKey, string productClass, string productVersion, System.Collections.Generic.Dictionary<System.Guid, string[]> featureMap, System.Guid[] affectAppLimitUuids, System.Guid targetAppLimit, bool forceApp, bool forceOrg) {
            base.Channel.UseActivationKeyWithMap(token, database, activationKey, productClass, productVersion, featureMap, affectAppLimitUuids, targetAppLimit, forceApp, forceOrg);
        }

        public System.Collections.Generic.Dictionary<System.Guid, int> GetUserLicenseUsage(SessionToken token, LicenseDatabase database, int daysToTrackBack) {
            return base.Channel.GetUserLicenseUsage(token, database, daysToTrackBack);
        }

        public System.Collections.Generic.Dictionary<string, string> GetDatabaseSettings(SessionToken token, LicenseDatabase database, string[] settingNames) {
            return base.Channel.GetDatabaseSettings(token, database, settingNames);
        }

        public System.Collections.Generic.Dictionary<string, string> GetGroupMembers(SessionToken token, LicenseDatabase database, string sid) {
            return base.Channel.GetGroupMembers(token, database, sid);
        }

        public System.Collections.Generic.Dictionary<System.Guid, string> GetLicenseAliases(SessionToken token, LicenseDatabase database) {
            return base.Channel.GetLicenseAliases(token, database);
        }

        public System.Collections.Generic.KeyValuePair<int, string> RegisterContainer(SessionToken token, LicenseDatabase database, Container container) {
            return base.Channel.RegisterContainer(token, database, container);
        }

        public System.Collections.Generic.KeyValuePair<int, string> UpdateContainer(SessionToken token, LicenseDatabase database, ContainerUpdateHelper container) {
            return base.Channel.UpdateContainer(token, database, container);
        }
    }
}
