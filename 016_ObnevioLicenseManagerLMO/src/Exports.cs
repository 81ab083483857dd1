/*
 * Declares the shared vocabulary of the license manager: enums, string constants and two
 * interfaces, with no executable logic. Enums whose members are powers of two are bit sets,
 * combined with | and tested with &. The implicitly numbered enums hold a single choice, and their
 * default value is their first member. ITrustee and IHasPasswordPolicy only declare members, and
 * their operations report status as an int; SetClaims is documented as returning 0 on success.
 * ObnevioProduct lives in the global namespace, and DirectorySearchRootObjectType lives in a
 * nested DirectoryServices namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Being outside any namespace, this enum is usable without a using directive. Its members take
/// implicit values 0 to 12 in declaration order, so Client is 0 and Unknown is 12. Inserting a
/// member anywhere shifts the values of every member after it.
/// </summary>
public enum ObnevioProduct
{
    Client,
    Plus,
    WebLink,
    Snapshot,
    ImportAgent,
    QuickFields,
    WebAccess,
    AgendaManager,
    SDK,
    Workflow,
    Server,
    ScanConnect,
    Unknown,
}

namespace Obnevio.LicenseManager.LMO {
    /// <summary>
    /// Access Control Entry types.
    /// </summary>
    public enum ACEType
    {
        /// <summary>
        /// Allow is 0, so an uninitialized ACEType field reads as Allow rather than Deny.
        /// </summary>
        Allow,
        Deny,
    }
    /// <summary>
    /// Flags used by Active Directory Group Sync
    /// </summary>
    public enum ADGSActionType
    {
        /// <summary>
        /// The values run 0, 1, 2 rather than as powers of two, so a value names exactly one action
        /// and OR-ing two of them gives no meaningful result.
        /// </summary>
        Add,
        Replace,
        Remove,
    }
    /// <summary>
    /// Result of executing an rule set
    /// </summary>
    public enum ADGSResult
    {
        /// <summary>
        /// Success is 0, so default(ADGSResult) is Success, not Unknown, which is 3.
        /// </summary>
        Success,
        Fail,
        Running,
        Unknown
    }
    /// <summary>
    /// Flags used by Active Directory Group Sync
    /// </summary>
    public enum ADGSRuleFlags
    {
        /// <summary>
        /// Only bit 1 is defined, so a flags value with that bit clear, including 0, fails a test
        /// such as (flags &amp; Enabled) != 0.
        /// </summary>
        Enabled = 1,
    }
    /// <summary>
    /// Flags used when getting and setting the access rights of an Attribute.
    /// </summary>
    /// <remarks>
    /// Flags may be combined.
    /// </remarks>
    public enum AttributeAccessRights
    {
        /// <summary>
        /// Each right is a distinct power of two so rights can be OR-ed together; for example,
        /// ReadDefinition | ReadSecurity is 2 + 8 = 10.
        /// </summary>
        Write = 1,
        ReadDefinition = 2,
        Delete = 4,
        ReadSecurity = 8,
        WriteSecurity = 16,
        /// <summary>
        /// All is 1 + 2 + 4 + 8 + 16 = 31, and because it is built from the names, a new right has
        /// to be added to this expression too or All won't include it.
        /// </summary>
        All = Write | ReadDefinition | Delete | ReadSecurity | WriteSecurity,
    }
    /// <summary>
    /// AttributeValue type
    /// </summary>
    public enum AttributeValueType
    {
        /// <summary>
        /// String is 0 and Binary is 1, so a default AttributeValueType is String.
        /// </summary>
        String,
        Binary,
    }
    /// <summary>
    /// Database management system
    /// </summary>
    public enum DBMSType
    {
        /// <summary>
        /// Microsoft SQL Server
        /// </summary>
        SqlServer2012
    }
    /// <summary>
    /// Flags used when getting and setting the access rights of the Database.
    /// </summary>
    /// <remarks>
    /// Flags may be combined.
    /// </remarks>
    public enum DatabaseAccessRights
    {
        /// <summary>
        /// The rights are powers of two and can be combined; for example, RetrieveLicense |
        /// ViewMasterLicense is 16 + 8 = 24.
        /// </summary>
        Detach = 1,
        RegisterMasterLicense = 2,
        RetrieveMasterLicense = 4,
        ViewMasterLicense = 8,
        RetrieveLicense = 16,
        RegisterIdentityProvider = 32,
        DefineAttribute = 128,
        DefineClaim = 256,
        QueryLicenseAliases = 512,
        SetLicenseAliases = 1024,
        RegisterMailServer = 2048,
        RegisterMailTemplate = 4096,
        /// <summary>
        /// All is the literal 8191, which is 2^13 - 1 and sets every bit from 1 through 4096.
        /// Unlike the other All members it is not built from the names, so a right added at 8192
        /// stays outside All unless this number is changed.
        /// </summary>
        All = 8191,
    }
    /// <summary>
    /// Flags used when calling the Detach method.
    /// </summary>
    /// <remarks>
    /// Flags may be combined.
    /// </remarks>
    public enum DatabaseDetachFlags
    {
        /// <summary>
        /// Options can be combined; for example, DetachFromDbms | CloseExistingConnections is 1 + 2
        /// = 3.
        /// </summary>
        DetachFromDbms = 1,
        CloseExistingConnections = 2,
        IgnoreDbms = 4,
        DeleteFromDbms = 8,
    }

    /// <summary>
    /// The endpoint types that can be opened via Database.Open
    /// </summary>
    /// <remarks>
    /// Defined values are reported by ILookupEndpointContract.
    /// </remarks>
    enum EndpointType
    {
        /// <summary>
        /// The main database.
        /// </summary>
        LicenseManagerService,

        /// <summary>
        /// Supports the MasterLicenseValidity and CoreProduct parameters.
        /// </summary>
        LicenseManagerService2,

        /// <summary>
        /// A Lfds partition.
        /// </summary>
        StsService,

        /// <summary>
        /// A alt database.
        /// </summary>
        AltLicenseManagerService,

        /// <summary>
        /// Supports the MasterLicenseValidity and CoreProduct parameters.
        /// </summary>
        AltLicenseManagerService2,

        /// <summary>
        /// An alt partition.
        /// </summary>
        AltStsService,
    }

    /// <summary>
    /// Groups a principal's password settings: two get/set switches, a use counter, a write-only
    /// old and new password pair, and two operations that return int status codes.
    /// </summary>
    public interface IHasPasswordPolicy
    {
        bool IgnorePasswordExpiration
        {
            get;
            set;
        }

        bool LockPassword
        {
            get;
            set;
        }

        /// <summary>
        /// OldPassword and Password have setters only, so callers can hand a password to the
        /// implementation but can never read one back through this interface.
        /// </summary>
        string OldPassword
        {
            set;
        }

        string Password
        {
            set;
        }

        /// <summary>
        /// The interface sets no range on this counter, and the int type itself allows zero and
        /// negative values.
        /// </summary>
        int PasswordUsesLeft
        {
            get;
            set;
        }

        int Update();

        int Unlock();
    }

    /// <summary>
    /// Represents a Trustee in a Database.
    /// </summary>
    /// <remarks>
    /// This interface cannot be created directly. You will receive an object implementing ITrustee from the GetTrustee method of
    /// the Database interface.
    /// </remarks>
    public interface ITrustee
    {
     
        /// <summary>
        /// With only a getter, the owning Database can't be reassigned through ITrustee.
        /// </summary>
        Database Database
        {
            get;
        }

        /// <summary>
        /// ID, SIDString and Name expose only getters, so a trustee's identity can't be changed
        /// through this interface; only Comments, ContainerID and UseOwnAuditMask are writable.
        /// </summary>
        int ID
        {
            get;
        }

        string SIDString
        {
            get;
        }

        string Name
        {
            get;
        }

        string Comments
        {
            get;
            set;
        }

        int ContainerID
        {
            get;
            set;
        }

        bool UseOwnAuditMask
        {
            get;
            set;
        }

        /// <summary>
        /// Register, Unregister and Update return an int status, like SetClaims, whose documented
        /// success value is 0.
        /// </summary>
        int Register();

        int Unregister();

        int Update();

        Container GetContainer();

        TrusteeClaims GetClaims();

        /// <summary>
        /// Replace all existing claims with a given claims collection for the trustee.
        /// </summary>
        /// <param name="claims">Claims collection whose contents replace existing claims. If null, all existing claims are removed from the trustee.</param>
        /// <returns>
        /// 0 if successful
        /// </returns>
        int SetClaims(TrusteeClaims claims);

        /// <summary>
        /// GetTrusteeAttributes and SetTrusteeAttributes form a get/set pair for one attribute
        /// collection, parallel to GetClaims and SetClaims.
        /// </summary>
        TrusteeAttributes GetTrusteeAttributes();

        int SetTrusteeAttributes(TrusteeAttributes attributes);

        /// <summary>
        /// Several TrusteeAttributes collections come back in a Dictionary keyed by string, so each
        /// key appears at most once.
        /// </summary>
        Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx();

        /// <summary>
        /// The flags argument is a plain int rather than one of the enums here, so any bit
        /// combination compiles.
        /// </summary>
        List<SidAndName> GetLFDSGroupMembership(int flags);
    }

    /// <summary>
    /// Standard SAML Claim Formats are used to indicate the type of
    /// data in a SAML assertion. It is used as the value of the Format attribute
    /// in the Audience element.
    /// </summary>
    public static class LFClaimFormat
    {
        // Obnevio Service Principal Name
        public const string ObnevioUser = "urn:obnevio:names:tc:SAML:2.0:nameid-format:ObnevioUser";

        // Obnevio Service 
        public const string LdapUser = "urn:obnevio:names:tc:SAML:2.0:nameid-format:ObnevioLdapUser";

        // Obnevio Service Sid
        public const string SidAndName = "urn:obnevio:names:tc:SAML:2.0:nameid-format:SidAndName";
    }

    /// <summary>
    /// Standard SAML Claims are used to indicate the type of
    /// permissions in a SAML assertion. It is used as the value of the Value attribute
    /// in the Claim element.
    /// </summary>
    public static class LFClaimValues
    {
        // Enterprise System Permissions
        public const string PrivTrustee = "Trustee";
        /// <summary>
        /// These are const fields, so their text is baked into each assembly that references them.
        /// Changing a value takes effect in such an assembly only after it is recompiled.
        /// </summary>
        public const string PrivVolume = "Volume";
        public const string PrivMetadata = "Metadata";
        public const string PrivEntryAccess = "EntryAccess";
        public const string PrivReadAccess = "ReadAccess";
        /// <summary>
        /// The field name says RecordManager but its text is "RecordsManager", with an s; code
        /// matching on the string must use the text.
        /// </summary>
        public const string PrivRecordManager = "RecordsManager";
        public const string PrivConnection = "Connection";
        public const string PrivViewAudit = "CiewAudit";
        public const string PrivBypassPropertyPasswords = "BypassPropertyPasswords";
        public const string PrivConfigureAudit = "ConfigureAudit";
        public const string PrivConfigureSettings = "ConfigureSettings";
        public const string PrivConfigureSearch = "ConfigureSearch";
        public const string PrivSetPrivileges = "SetPrivileges";
        public const string PrivViewActivityLog = "ViewActivityLog";
        public const string PrivPurgeEntries = "PurgeEntries";
        public const string PrivBypassFilters = "BypassFilters";
        public const string PrivExternalTable = "ExternalTable";
        public const string PrivBypassBrowse = "BypassBrowse";
        public const string PrivSeeAllUserAreas = "SeeAllUserAreas";
        public const string PrivClassificationLevels = "ClassificationLevels";
        public const string PrivModifyAllUserAreas = "ModifyAllUserAreas";
        public const string PrivStamp = "Stamp";
        public const string PrivFilterExpressions = "FilterExpressions";
        public const string PrivTag = "Tag";
        public const string PrivCreateField = "CreateField";
        public const string PrivEntryLink = "EntryLink";
        public const string PrivRepositoryProperties = "RepositoryProperties";
        public const string PrivCertificates = "Certificates";
        public const string PrivSetEntryComment = "SetEntryComment";
        public const string PrivDeleteVersion = "DeleteVersion";
        public const string PrivDiscussions = "Discussions";

        // Feature Rights
        public const string FeatureRightScan = "Scan";
        public const string FeatureRightExport = "Export";
        public const string FeatureRightPrint = "Print";
        public const string FeatureRightSearch = "Search";
        public const string FeatureRightDelete = "Delete";
        public const string FeatureRightImport = "Import";
        /// <summary>
        /// The values are plural ("AddTemplates", "AddVolumes", "AssignTemplates") while the field
        /// names are singular, so string comparisons must use the plural forms.
        /// </summary>
        public const string FeatureRightAddTemplate = "AddTemplates";
        public const string FeatureRightAddVolume = "AddVolumes";
        public const string FeatureRightMove = "Move";
        public const string FeatureRightProcess = "Process";
        public const string FeatureRightEdit = "Edit";
        public const string FeatureRightAssignTemplate = "AssignTemplates";
        public const string FeatureRightMigrate = "Migrate";
        public const string FeatureRightGetInformation = "GetInformation";
        public const string FeatureRightApplyWatermarks = "ApplyWatermarks";

        // WebLink Audit Event Types 
        public const string AuditSession = "Session";
        public const string AuditAuditConfiguration = "AuditConfiguration";
        public const string AuditAccount = "Account";
        /// <summary>
        /// Several audit strings reuse text from the groups above: "Volume" and "Metadata" match
        /// the privileges, and "Export" and "Search" match the feature rights. A bare string
        /// therefore can't tell which group it came from.
        /// </summary>
        public const string AuditVolume = "Volume";
        public const string AuditPrivilegedOperation = "PrivilegedOperation";
        public const string AuditEntry = "Entry";
        public const string AuditMetadata = "Metadata";
        public const string AuditRecordsManagement = "RecordsManagement";
        public const string AuditSearch = "Search";
        public const string AuditAnnotation = "Annotation";
        public const string AuditPage = "Page";
        public const string AuditView = "View";
        public const string AuditExport = "Export";
        public const string AuditFilePlan = "FilePlan";
        public const string AuditCustom = "Custom";
        public const string AuditEntryListing = "EntryListing";
    }

    public enum LdapSchemaType
    {
        /// <summary>
        /// Numbering starts at 1, so default(LdapSchemaType), which is 0, names neither schema.
        /// </summary>
        ActiveDirectory = 1,
        EDirectory = 2,
    }

    public enum LicenseImportFlags
    {
        /// <summary>
        /// This is the only flag; passing 0 sets no option.
        /// </summary>
        BuildFullErrorReport = 1
    }

    /// <summary>
    /// Classic license is the original LaserForm license. Xml license is an XML document signed by the LM Agent.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// Classic is 0, so a default LicenseType is Classic.
        /// </summary>
        Classic,
        Xml
    }

    /// <summary>
    /// Flags used when getting items from a directory listing.
    /// </summary>
    public enum ListingFlags
    {
        Recursive = 1,
    }

    public enum MailNotificationType
    {
        /// <summary>
        /// PasswordReset is 1, and 0 has no named member.
        /// </summary>
        PasswordReset = 1,
    }


    public enum MailServerFlags
    {
        /// <summary>
        /// The two options are separate bits; for example, kUseDefaultCredentials | kUseSsl is 3.
        /// </summary>
        kUseDefaultCredentials = 1,
        kUseSsl = 2,
    }

    /// <summary>
    /// The name format used to create or parse a name string.
    /// </summary>
    public enum NameFormat
    {
        /// <summary>
        /// Obnevio User Name format.
        /// </summary>
        /// <remarks>
        /// Trustees that represent Obnevio user accounts retrieved from the database will always have this format.
        /// </remarks>
        ObnevioUserName,

        /// <summary>
        /// Obnevio User Sid format
        /// </summary>
        ObnevioUserSid,

        /// <summary>
        /// Obnevio Group Name format.
        /// </summary>
        /// <remarks>
        /// Trustees that represent Obnevio group accounts retrieved from the database will always have this format.
        /// </remarks>
        ObnevioGroupName,

        /// <summary>
        /// Obnevio Group Sid format.
        /// </summary>
        ObnevioGroupSid,

        /// <summary>
        /// User Principal Name (UPN) format.
        /// </summary>
        /// <remarks>
        /// Trustees that represent Directory users returned by a directory listing will always have this format.
        /// </remarks>
        UserPrincipalName,
        
        /// <summary>
        /// LDAP Distinguished Name (DN) format.
        /// </summary>
        LdapDistinguishedName,

        /// <summary>
        /// SAML Principal Distinguished Name (DN) format.
        /// </summary>
        SamlPrincipalDistinguishedName
    }

    /// <summary>
    /// The values run TrusteeName 0, TrusteeSid 1, DisplayName 2 and UserPrincipalName 3.
    /// NameFormat.UserPrincipalName is 4, so the two enums can't be converted into each other by
    /// casting, even where the member names match.
    /// </summary>
    public enum NameFormatType
    {
        /// <summary>
        /// Normal Name format
        /// </summary>
        TrusteeName,

        /// <summary>
        /// Trustee Sid format
        /// </summary>
        TrusteeSid,

        DisplayName,
        UserPrincipalName,
    }

    /// <summary>
    /// Flags used when getting and setting the access rights of an object.
    /// </summary>
    /// <remarks>
    /// Flags may be combined.
    /// </remarks>
    public enum ObjectAccessRights
    {
        /// <summary>
        /// The rights are powers of two; for example, View | Modify is 1 + 4 = 5.
        /// </summary>
        View = 1,
        Delete = 2,
        Modify = 4,
        SetClaims = 8,
        SetAttributes = 16,
        AddChildren = 32,
        ChangePassword = 64,
        SetSecurity = 128,
        AssignLicense = 256,
        RemoveChildren = 512,
        ManageSettings = 1024,
        /// <summary>
        /// All sums every right from 1 through 1024, giving 2047. A new right must be added to this
        /// expression as well.
        /// </summary>
        All = View | Delete | Modify | SetClaims | SetAttributes | AddChildren | ChangePassword | SetSecurity | AssignLicense | RemoveChildren | ManageSettings,
    }
    public enum SubscriptionProtocolType
    {
        /// <summary>
        /// SubscriptionProtocolUnknown is 0, so an unset value reads as Unknown.
        /// </summary>
        SubscriptionProtocolUnknown,
        SubscriptionProtocolUdp
    }

    /// <summary>
    /// Flags used by IDatabase.SetLFDSTokenSigningMode
    /// </summary>
    public enum TokenSigningMode
    {
        /// <summary>
        /// The explicit values make LfdsInternal, which is 0, the default mode.
        /// </summary>
        LfdsInternal = 0,
        SecondaryIssuerKey = 1
    }

    public enum UnregisterIdentityProviderFlags
    {
        /// <summary>
        /// This is the only flag; 0 requests no option.
        /// </summary>
        RemovePrincipals = 1
    }
}
namespace Obnevio.LicenseManager.LMO.DirectoryServices {
    /// <summary>
    /// kTrustee is 0, kDevice is 1 and kContainer is 2. These are sequential values, so a value
    /// selects exactly one kind of root object.
    /// </summary>
    public enum DirectorySearchRootObjectType
    {
        kTrustee,
        kDevice,
        kContainer
    }
}
