namespace Obnevio.LicenseManager.LMO.LicenseManagerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Obnevio.LicenseManager", ConfigurationName="LicenseManagerService.ILicenseManager")]
    public interface ILicenseManager {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicense", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicenseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int ActivateMasterLicense(SessionToken token, LicenseDatabase database, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicense2", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicense2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicense2LMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseUsageErrorInfo[] ActivateMasterLicense2(SessionToken token, LicenseDatabase database, string key, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicense3", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicense3Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ActivateMasterLicense3LMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseUpdateResult ActivateMasterLicense3(SessionToken token, LicenseDatabase database, string key, string productClass, string productVersion, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/AddHostToCluster", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/AddHostToClusterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/AddHostToClusterLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int AddHostToCluster(SessionToken token, LicenseDatabase database, string fqdn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/AttachLicenseDatabase", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/AttachLicenseDatabaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/AttachLicenseDatabaseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseDatabase AttachLicenseDatabase(LicenseDatabase database, string dbmsUser, string dbmsPassword, string[] files);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/BeginPasswordReset2", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/BeginPasswordReset2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/BeginPasswordReset2LMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        void BeginPasswordReset2(LicenseDatabase database, string userName, string organizationName, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/BeginUserListing", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/BeginUserListingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/BeginUserListingLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Guid BeginUserListing(SessionToken token, LicenseDatabase database, UserListingParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/CheckTokenValid", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/CheckTokenValidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/CheckTokenValidLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        void CheckTokenValid(string resetToken, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/CloseOperation", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/CloseOperationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/CloseOperationLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        void CloseOperation(SessionToken token, System.Guid opToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/CompletePasswordReset", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/CompletePasswordResetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/CompletePasswordResetLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int CompletePasswordReset(string resetToken, LicenseDatabase database, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/CreateLicenseDatabase", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/CreateLicenseDatabaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/CreateLicenseDatabaseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseDatabase CreateLicenseDatabase(LicenseDatabase database, string dbmsUser, string dbmsPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/DeactivateMasterLicense", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/DeactivateMasterLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/DeactivateMasterLicenseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int DeactivateMasterLicense(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/DetachLicenseDatabase", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/DetachLicenseDatabaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/DetachLicenseDatabaseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int DetachLicenseDatabase(SessionToken token, LicenseDatabase database, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ExecuteADGS", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ExecuteADGSResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ExecuteADGSLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        void ExecuteADGS(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetADGSRulesByIdentityProvider", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetADGSRulesByIdentityProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetADGSRulesByIdentityProviderLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        ADGSRule[] GetADGSRulesByIdentityProvider(SessionToken token, LicenseDatabase database, int identityProviderID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetADGSState", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetADGSStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetADGSStateLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        ADGSState GetADGSState(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllClaimDefinitions", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllClaimDefinitionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllClaimDefinitionsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        ClaimDefinition[] GetAllClaimDefinitions(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllClusterHosts", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllClusterHostsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllClusterHostsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string[] GetAllClusterHosts(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllContainers", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllContainersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllContainersLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Container[] GetAllContainers(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllDevices", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllDevicesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllDevicesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Device[] GetAllDevices(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllGroups", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllGroupsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Group[] GetAllGroups(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllHosts", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllHostsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllHostsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Host[] GetAllHosts(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllIdentityProviders", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllIdentityProvidersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllIdentityProvidersLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        IdentityProvider[] GetAllIdentityProviders(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllMailNotificationTemplates", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllMailNotificationTemplatesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllMailNotificationTemplatesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MailNotificationTemplate[] GetAllMailNotificationTemplates(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllMailServers", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllMailServersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllMailServersLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MailServer[] GetAllMailServers(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllPublishedNamespaces", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllPublishedNamespacesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllPublishedNamespacesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string[] GetAllPublishedNamespaces(LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllRegisteredApplications", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllRegisteredApplicationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllRegisteredApplicationsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Application[] GetAllRegisteredApplications(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllTrusteeAttributeDefinitions", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllTrusteeAttributeDefinitionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllTrusteeAttributeDefinitionsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AttributeDefinition[] GetAllTrusteeAttributeDefinitions(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllUsers", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllUsersLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User[] GetAllUsers(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllUsersEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetAllUsersExResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetAllUsersExLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User[] GetAllUsersEx(SessionToken token, LicenseDatabase database, int posFlag, int negFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetCachedDirectoryGroupBySid", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetCachedDirectoryGroupBySidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetCachedDirectoryGroupBySidLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Group GetCachedDirectoryGroupBySid(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetClaimDefinition", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetClaimDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetClaimDefinitionLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        ClaimDefinition GetClaimDefinition(SessionToken token, LicenseDatabase database, string uri);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetClaimDefinitionACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetClaimDefinitionACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetClaimDefinitionACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetClaimDefinitionACEs(SessionToken token, LicenseDatabase database, string uri);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Container GetContainer(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetContainerACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetContainerACEs(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerLimits", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetContainerLimitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerLimitsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        ContainerLimits GetContainerLimits(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerPath", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetContainerPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerPathLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string GetContainerPath(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerStats", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetContainerStatsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainerStatsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        ContainerStats GetContainerStats(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainersByParent", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetContainersByParentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetContainersByParentLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Container[] GetContainersByParent(SessionToken token, LicenseDatabase database, int parentID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetDatabaseACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetDatabaseACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetDatabaseACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetDatabaseACEs(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetDevice", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetDeviceLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Device GetDevice(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetDeviceByMac", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetDeviceByMacResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetDeviceByMacLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Device GetDeviceByMac(SessionToken token, LicenseDatabase database, string mac);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetDevicesByContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetDevicesByContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetDevicesByContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Device[] GetDevicesByContainer(SessionToken token, LicenseDatabase database, int containerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroup", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Group GetGroup(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupBySid", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetGroupBySidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupBySidLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Group GetGroupBySid(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupMembersWithAttributes", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetGroupMembersWithAttributesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupMembersWithAttributesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MemberAttributes[] GetGroupMembersWithAttributes(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupsByContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetGroupsByContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupsByContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Group[] GetGroupsByContainer(SessionToken token, LicenseDatabase database, int containerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetHost", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetHostResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetHostLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Host GetHost(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetHostACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetHostACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetHostACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetHostACEs(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetHostsByContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetHostsByContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetHostsByContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Host[] GetHostsByContainer(SessionToken token, LicenseDatabase database, int containerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetIdentityProvider", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetIdentityProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetIdentityProviderLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        IdentityProvider GetIdentityProvider(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetIdentityProviderACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetIdentityProviderACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetIdentityProviderACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetIdentityProviderACEs(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetLFDSGroupMembership", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetLFDSGroupMembershipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetLFDSGroupMembershipLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        SidAndName[] GetLFDSGroupMembership(SessionToken token, LicenseDatabase database, string sid, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetLicense", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        byte[] GetLicense(SessionToken token, LicenseDatabase database, string fingerprint, System.Collections.Generic.Dictionary<System.Guid, System.Version> resourceDescriptors, int licenseType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseDatabaseByRealmName", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseDatabaseByRealmNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseDatabaseByRealmNameLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseDatabase GetLicenseDatabaseByRealmName(string realmName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationTemplate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationTemplateLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MailNotificationTemplate GetMailNotificationTemplate(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationTemplatesByContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationTemplatesByContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationTemplatesByContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MailNotificationTemplate[] GetMailNotificationTemplatesByContainer(SessionToken token, LicenseDatabase database, int containerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetMailServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailServerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MailServer GetMailServer(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailServersByContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetMailServersByContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailServersByContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MailServer[] GetMailServersByContainer(SessionToken token, LicenseDatabase database, int containerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetMasterLicense", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetMasterLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetMasterLicenseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        MasterLicense GetMasterLicense(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetMasterLicenseFile", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetMasterLicenseFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetMasterLicenseFileLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        byte[] GetMasterLicenseFile(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplication", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Application GetRegisteredApplication(SessionToken token, LicenseDatabase database, System.Guid uuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationsByHost", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationsByHostResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationsByHostLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Application[] GetRegisteredApplicationsByHost(SessionToken token, LicenseDatabase database, int hostID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationsByLicenseBlock", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationsByLicenseBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetRegisteredApplicationsByLicenseBlockLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Application[] GetRegisteredApplicationsByLicenseBlock(SessionToken token, LicenseDatabase database, System.Guid licenseBlockUuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetTrusteeACEs(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributeDefinition", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributeDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributeDefinitionLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AttributeDefinition GetTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, string uri);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributeDefinitionACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributeDefinitionACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributeDefinitionACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        AccessControlEntry[] GetTrusteeAttributeDefinitionACEs(SessionToken token, LicenseDatabase database, string uri);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributes", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        TrusteeAttributes GetTrusteeAttributes(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeClaims", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeClaimsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeClaimsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        TrusteeClaims GetTrusteeClaims(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUnsignedToken", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUnsignedTokenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUnsignedTokenLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string GetUnsignedToken(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUnsignedTokenEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUnsignedTokenExResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUnsignedTokenExLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string GetUnsignedTokenEx(SessionToken token, LicenseDatabase database, string sid, string identityProviderName, string hostIDs, bool isLocalPrincipal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUser", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User GetUser(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserByNameAndOrganization", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUserByNameAndOrganizationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserByNameAndOrganizationLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User GetUserByNameAndOrganization(SessionToken token, LicenseDatabase database, string name, string organizationName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserBySid", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUserBySidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserBySidLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User GetUserBySid(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserListingPage", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUserListingPageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserListingPageLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User[] GetUserListingPage(SessionToken token, System.Guid opToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUsersByContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUsersByContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUsersByContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User[] GetUsersByContainer(SessionToken token, LicenseDatabase database, int containerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ImportLegacyLicenseDatabase", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ImportLegacyLicenseDatabaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ImportLegacyLicenseDatabaseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int ImportLegacyLicenseDatabase(SessionToken token, LicenseDatabase database, byte[] legacyDatabaseData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicense", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicenseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int ImportMasterLicense(SessionToken token, LicenseDatabase database, byte[] licenseData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicense2", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicense2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicense2LMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseUsageErrorInfo[] ImportMasterLicense2(SessionToken token, LicenseDatabase database, byte[] licenseData, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicense3", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicense3Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicense3LMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseUpdateResult ImportMasterLicense3(SessionToken token, LicenseDatabase database, byte[] licenseData, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicenseWithMap", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicenseWithMapResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ImportMasterLicenseWithMapLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        void ImportMasterLicenseWithMap(SessionToken token, LicenseDatabase database, byte[] licenseData, System.Collections.Generic.Dictionary<System.Guid, string[]> featureMap, System.Guid[] affectAppLimitUuids, System.Guid targetAppLimit, bool forceApp, bool forceOrg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ImportUserList", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ImportUserListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ImportUserListLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        UserImportResult[] ImportUserList(SessionToken token, LicenseDatabase database, string usersXml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/LookupNestedGroupMembership", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/LookupNestedGroupMembershipResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/LookupNestedGroupMembershipLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        SidAndName[] LookupNestedGroupMembership(SessionToken token, LicenseDatabase database, string sidOrName, string providerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationConfigurations", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationConfigurationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetMailNotificationConfigurationsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.Dictionary<int, MailNotificationConfiguration> GetMailNotificationConfigurations(SessionToken token, LicenseDatabase database, int containerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/QueryDirectory", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/QueryDirectoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/QueryDirectoryLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        DirectorySearchResult[] QueryDirectory(SessionToken token, LicenseDatabase database, DirectorySearchParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicense", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicenseLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int ReactivateMasterLicense(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicense2", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicense2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicense2LMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseUsageErrorInfo[] ReactivateMasterLicense2(SessionToken token, LicenseDatabase database, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicense3", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicense3Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateMasterLicense3LMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        LicenseUpdateResult ReactivateMasterLicense3(SessionToken token, LicenseDatabase database, string productClass, string productVersion, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateWithMap", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/ReactivateWithMapResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/ReactivateWithMapLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        void ReactivateWithMap(SessionToken token, LicenseDatabase database, string productClass, string productVersion, System.Collections.Generic.Dictionary<System.Guid, string[]> featureMap, System.Guid[] affectAppLimitUuids, System.Guid targetAppLimit, bool forceApp, bool forceOrg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterClaimDefinition", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterClaimDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterClaimDefinitionLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterClaimDefinition(SessionToken token, LicenseDatabase database, ClaimDefinition definition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterDevice", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterDeviceLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Device RegisterDevice(SessionToken token, LicenseDatabase database, Device device);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterGroup", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterGroupLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        Group RegisterGroup(SessionToken token, LicenseDatabase database, Group group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterHost", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterHostResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterHostLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterHost(SessionToken token, LicenseDatabase database, Host host);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterIdentityProvider", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterIdentityProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterIdentityProviderLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterIdentityProvider(SessionToken token, LicenseDatabase database, IdentityProvider provider);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterMailNotificationTemplate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterMailNotificationTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterMailNotificationTemplateLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterMailNotificationTemplate(SessionToken token, LicenseDatabase database, MailNotificationTemplate template);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterMailServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterMailServerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterMailServer(SessionToken token, LicenseDatabase database, MailServer server, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterOrUpdateCachedDirectoryGroup", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterOrUpdateCachedDirectoryGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterOrUpdateCachedDirectoryGroupLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterOrUpdateCachedDirectoryGroup(SessionToken token, LicenseDatabase database, string sid, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterTrusteeAttributeDefinition", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterTrusteeAttributeDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterTrusteeAttributeDefinitionLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RegisterTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, AttributeDefinition definition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterUser", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterUserLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        User RegisterUser(SessionToken token, LicenseDatabase database, User user, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RemoveHostFromCluster", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RemoveHostFromClusterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RemoveHostFromClusterLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int RemoveHostFromCluster(SessionToken token, LicenseDatabase database, string fqdn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetClaimDefinitionACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetClaimDefinitionACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetClaimDefinitionACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetClaimDefinitionACEs(SessionToken token, LicenseDatabase database, string uri, AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetContainerACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetContainerACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetContainerACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetContainerACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetContainerLimits", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetContainerLimitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetContainerLimitsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetContainerLimits(SessionToken token, LicenseDatabase database, ContainerLimits limits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetDatabaseACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetDatabaseACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetDatabaseACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetDatabaseACEs(SessionToken token, LicenseDatabase database, AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetDatabaseSettings", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetDatabaseSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetDatabaseSettingsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetDatabaseSettings(SessionToken token, LicenseDatabase database, System.Collections.Generic.Dictionary<string, string> settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetGroupMembers", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetGroupMembersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetGroupMembersLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetGroupMembers(SessionToken token, LicenseDatabase database, string sid, string[] members);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetHostACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetHostACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetHostACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetHostACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetIdentityProviderACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetIdentityProviderACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetIdentityProviderACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetIdentityProviderACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetLicenseAliases", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetLicenseAliasesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetLicenseAliasesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetLicenseAliases(SessionToken token, LicenseDatabase database, System.Collections.Generic.Dictionary<System.Guid, string> aliases);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetMailNotificationConfigurations", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetMailNotificationConfigurationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetMailNotificationConfigurationsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetMailNotificationConfigurations(SessionToken token, LicenseDatabase database, int containerID, System.Collections.Generic.Dictionary<int, MailNotificationConfiguration> configurations);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetTrusteeACEs(SessionToken token, LicenseDatabase database, string sid, AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeAttributeDefinitionACEs", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeAttributeDefinitionACEsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeAttributeDefinitionACEsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetTrusteeAttributeDefinitionACEs(SessionToken token, LicenseDatabase database, string uri, AccessControlEntry[] aces);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeAttributes", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeAttributesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeAttributesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetTrusteeAttributes(SessionToken token, LicenseDatabase database, string sid, TrusteeAttributes attributes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeClaims", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeClaimsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/SetTrusteeClaimsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int SetTrusteeClaims(SessionToken token, LicenseDatabase database, string sid, TrusteeClaims claims);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/TestMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/TestMailServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/TestMailServerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int TestMailServer(SessionToken token, LicenseDatabase database, int id, string sender, string recipient, string subject, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/TestMailServerEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/TestMailServerExResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/TestMailServerExLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int TestMailServerEx(SessionToken token, LicenseDatabase database, MailServer server, string password, string sender, string recipient, string subject, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/TranslateNames", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/TranslateNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/TranslateNamesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        string[] TranslateNames(SessionToken token, LicenseDatabase database, string[] names, int inType, int outType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributesEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributesExResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetTrusteeAttributesExLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx(SessionToken token, LicenseDatabase database, string sid, int flags, string[] attributeNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterClaimDefinition", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterClaimDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterClaimDefinitionLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterClaimDefinition(SessionToken token, LicenseDatabase database, string uri);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterContainer(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterDevice", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterDeviceLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterDevice(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterGroupBySid", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterGroupBySidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterGroupBySidLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterGroupBySid(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterHost", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterHostResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterHostLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterHost(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterIdentityProvider", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterIdentityProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterIdentityProviderLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterIdentityProvider(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterIdentityProviderEx", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterIdentityProviderExResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterIdentityProviderExLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterIdentityProviderEx(SessionToken token, LicenseDatabase database, int id, int flags);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterMailNotificationTemplate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterMailNotificationTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterMailNotificationTemplateLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterMailNotificationTemplate(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterMailServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterMailServerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterMailServer(SessionToken token, LicenseDatabase database, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterTrusteeAttributeDefinition", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterTrusteeAttributeDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterTrusteeAttributeDefinitionLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, string uri);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterUserBySid", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UnregisterUserBySidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UnregisterUserBySidLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UnregisterUserBySid(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateDevice", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UpdateDeviceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateDeviceLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateDevice(SessionToken token, LicenseDatabase database, DeviceUpdateHelper device);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateGroup", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UpdateGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateGroupLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateGroup(SessionToken token, LicenseDatabase database, GroupUpdateHelper group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateHost", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UpdateHostResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateHostLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateHost(SessionToken token, LicenseDatabase database, HostUpdateHelper host);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateIdentityProvider", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UpdateIdentityProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateIdentityProviderLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateIdentityProvider(SessionToken token, LicenseDatabase database, IdentityProviderUpdateHelper provider);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateMailNotificationTemplate", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UpdateMailNotificationTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateMailNotificationTemplateLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateMailNotificationTemplate(SessionToken token, LicenseDatabase database, MailNotificationTemplateUpdateHelper template);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateMailServer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UpdateMailServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateMailServerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        int UpdateMailServer(SessionToken token, LicenseDatabase database, MailServerUpdateHelper server);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UseActivationKeyWithMap", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UseActivationKeyWithMapResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UseActivationKeyWithMapLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        void UseActivationKeyWithMap(SessionToken token, LicenseDatabase database, string activationKey, string productClass, string productVersion, System.Collections.Generic.Dictionary<System.Guid, string[]> featureMap, System.Guid[] affectAppLimitUuids, System.Guid targetAppLimit, bool forceApp, bool forceOrg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserLicenseUsage", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetUserLicenseUsageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetUserLicenseUsageLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.Dictionary<System.Guid, int> GetUserLicenseUsage(SessionToken token, LicenseDatabase database, int daysToTrackBack);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetDatabaseSettings", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetDatabaseSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetDatabaseSettingsLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.Dictionary<string, string> GetDatabaseSettings(SessionToken token, LicenseDatabase database, string[] settingNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupMembers", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetGroupMembersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetGroupMembersLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.Dictionary<string, string> GetGroupMembers(SessionToken token, LicenseDatabase database, string sid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseAliases", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseAliasesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/GetLicenseAliasesLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.Dictionary<System.Guid, string> GetLicenseAliases(SessionToken token, LicenseDatabase database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/RegisterContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/RegisterContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.KeyValuePair<int, string> RegisterContainer(SessionToken token, LicenseDatabase database, Container container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateContainer", ReplyAction="http://Obnevio.LicenseManager/ILicenseManager/UpdateContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Obnevio.LicenseManager.LMO.LicenseManagerService.LMFault), Action="http://Obnevio.LicenseManager/ILicenseManager/UpdateContainerLMFaultFault", Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
        System.Collections.Generic.KeyValuePair<int, string> UpdateContainer(SessionToken token, LicenseDatabase database, ContainerUpdateHelper container);
    }
}
