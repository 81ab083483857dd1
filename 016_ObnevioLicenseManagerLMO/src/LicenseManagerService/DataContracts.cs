namespace Obnevio.LicenseManager.LMO.LicenseManagerService {
    
    /// <summary>
    /// Bits of a trustee's Flags. The BuiltInProvider bits name the provider that holds the
    /// trustee; none of them set means Active Directory.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserFlags", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public enum UserFlags : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseOwnAudit = 0x1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Protected = 0x2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 0x4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationAccount = 0x8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LdapUser = 0x100,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObnevioUser = 0x200,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SamlUser = 0x400,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BuiltInProvider = LdapUser | ObnevioUser | SamlUser,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseDatabase", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class LicenseDatabase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DBMSType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LegacyName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RealmName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SQLServer { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SessionToken", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class SessionToken {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrusteeSID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Expiration { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LMFault", Namespace="http://obnevio.com/namespace/lm")]
    public partial class LMFault {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> ExceptionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class User {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] Licenses { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PasswordUsesLeft { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProviderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SIDString { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UPN { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Group", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class Group {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SIDString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class GroupUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Container", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class Container {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EffectiveNamespace { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Namespace { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentID { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContainerUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ContainerUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Namespace { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContainerLimits", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ContainerLimits {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, int>> Limits { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContainerStats", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ContainerStats {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, int>> ExplicitLimits { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, int>> ExplicitUsage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, int>> ParentLimits { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, int>> ParentUsage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Host", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class Host {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fingerprint1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fingerprint2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MACAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HostUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class HostUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fingerprint1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fingerprint2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MACAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Device", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class Device {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] Licenses { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MACAddress { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class DeviceUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] Licenses { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MailServer", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class MailServer {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Host { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Port { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sender { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MailServerUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class MailServerUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Host { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Port { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sender { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MailNotificationTemplate", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class MailNotificationTemplate {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MailNotificationTemplateUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class MailNotificationTemplateUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MailNotificationConfiguration", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class MailNotificationConfiguration {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? MailServerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? TemplateID { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentityProvider", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class IdentityProvider {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TokenSigningCertificate[] Certificates { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Configurations { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Host { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdentityProviderType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentityProviderUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class IdentityProviderUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Configurations { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Host { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenSigningCertificate", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class TokenSigningCertificate {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? Expiration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProviderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subject { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Thumbprint { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenSigningCertificateUpdateHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class TokenSigningCertificateUpdateHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProviderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Thumbprint { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributeDefinition", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class AttributeDefinition {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DataType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string URI { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClaimDefinition", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ClaimDefinition {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DataType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string URI { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApplicationLimit", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ApplicationLimit {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AcceptConns { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AddOns { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowKeyedConcurrentLicenses { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowLfLic { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowLfLicx { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowMultiplePublicPortalBlocks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowRepositoryNamedUsers { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowSubmitterUsers { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string[]> Bundles { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? Expiration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, int?> Features { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Instances { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] LicenseLinks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaximumVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MinimumVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Modules { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NoNamedUsers { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NoRegistration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageLimit { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Guid, int> PooledResources { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<int, int> PublicPortalBlocks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequiresConn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequiresFingerprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequiresUniqueSerial { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Serial { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SubscriptionProtocol[] SubscriptionProtocols { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TallyFeatures { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Uuid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyedConcurrentLicense", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class KeyedConcurrentLicense {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FullLicenseCount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FullLicenseUuid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Key { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Restrictions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RetrievalLicenseCount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid RetrievalLicenseUuid { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionProtocol", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class SubscriptionProtocol {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultPort { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProtocolType { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ADGSState", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ADGSState {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? LastAttempted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int State { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MemberAttributes", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class MemberAttributes {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SIDString { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SidAndName", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class SidAndName {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Namespace { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserImportResult", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class UserImportResult {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Error { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SID { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserListingParameters", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class UserListingParameters {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ContainerID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? NamespaceID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Namespace { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] Licenses { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseUsageErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class LicenseUsageErrorInfo {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AllocatedAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContextHint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid LicenseBlockUuid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicensedAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResourceNameHint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ResourceUuid { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseUpdateResult", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class LicenseUpdateResult {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MasterLicense NewMasterLicense { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicenseUsageErrorInfo[] LicenseUsageErrorList { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DirectorySearchParameters", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class DirectorySearchParameters {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] PropertiesToLoad { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RootObjectID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RootObjectPath { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RootObjectType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchFilter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SearchScope { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SearchType { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DirectorySearchResult", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class DirectorySearchResult {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Path { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, byte[][]> BinaryProperties { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string[]> StringProperties { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Parameter", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(int))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(bool))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Guid[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.DateTime))]
    public partial class Parameter {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Value { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserUpdateExHelper", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class UserUpdateExHelper {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, Parameter> Parameters { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessControlEntry", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class AccessControlEntry {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrusteeSID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccessMask { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Flags { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Application", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class Application {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Uuid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HostID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid LicenseBlockUuid { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MasterLicense", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class MasterLicense {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ApplicationLimit[] ApplicationLimits { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrusteeClaims", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class TrusteeClaims {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, ClaimValue> Claims { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClaimValue", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ClaimValue {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] StringValues { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[][] BinaryValues { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrusteeAttributes", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class TrusteeAttributes {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Attributes { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FederationMetadata", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class FederationMetadata {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Metadata { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FederationLoginOption", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class FederationLoginOption {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityProviderName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ADGSRule", Namespace="http://schemas.datacontract.org/2004/07/Obnevio.LicenseManager")]
    public partial class ADGSRule {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdentityProviderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rule { get; set; }
    }
}
