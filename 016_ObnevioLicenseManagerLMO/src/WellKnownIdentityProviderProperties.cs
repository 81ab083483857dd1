/*
 * Holds the names of standard identity-provider settings as string constants, each equal to its
 * own field name. Callers can use these to refer to a setting's key without spelling out the
 * string themselves.
 */
namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Because these are const, their values are copied into calling code when it is compiled, so
    /// changing a value here means rebuilding every caller.
    /// </summary>
    public class WellKnownIdentityProviderProperties
    {
        public const string EnableSync = "EnableSync";
        public const string FailoverHosts = "FailoverHosts";
        public const string LoginAuthType = "LoginAuthType";
        public const string LoginDomain = "LoginDomain";
        public const string LoginUser = "LoginUser";
        public const string LoginPassword = "LoginPassword";
        public const string LdapSchemaType = "LdapSchemaType";
        public const string LdapSearchRoot = "LdapSearchRoot";
        public const string LdapFirstNameAttr = "LdapFirstNameAttr";
        public const string LdapLastNameAttr = "LdapLastNameAttr";
        public const string LdapDepartmentAttr = "LdapDepartmentAttr";
        public const string LdapDisplayNameAttr = "LdapDisplayNameAttr";
        public const string LdapEmailAttr = "LdapEmailAttr";
        public const string LdapManagerAttr = "LdapManagerAttr";
        public const string LdapUniqueNameAttr = "LdapUniqueNameAttr";
        public const string LdapThumbnailAttr = "LdapThumbnailAttr";
        public const string UseRealSid = "UseRealSid";
        public const string FederationLoginButtonColor = "FederationLoginButtonColor";
    }
}
