using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Status codes the license server returns.
    /// </summary>
    public static class LMConstants
    {
        public const int S_OK = 0;
    }

    /// <summary>
    /// The values of the BuiltInProvider bits of a trustee's Flags.
    /// </summary>
    public enum BuiltInProvider
    {
        ActiveDirectory = 0,
        AdLds = LicenseManagerService.UserFlags.LdapUser,
        ObnevioUsers = LicenseManagerService.UserFlags.ObnevioUser,
        SamlSP = LicenseManagerService.UserFlags.SamlUser,
    }

    /// <summary>
    /// The kind of account a group member is.
    /// </summary>
    public enum AccountType
    {
        User,
        Group,
    }

    /// <summary>
    /// Whether a directory search stops at the first match.
    /// </summary>
    public enum DirectorySearchType
    {
        SearchForFirstItem,
        SearchForAllItems,
    }

    /// <summary>
    /// The license types of the server; each is the uuid of a license resource.
    /// </summary>
    public static class WellKnownLicenseType
    {
        public static readonly Guid Full = new Guid("6f0a64b2-3c47-4d8e-9a5b-0e1f2a3b4c01");
        public static readonly Guid Retrieval = new Guid("6f0a64b2-3c47-4d8e-9a5b-0e1f2a3b4c02");
        public static readonly Guid AuthenticatedSubmitter = new Guid("6f0a64b2-3c47-4d8e-9a5b-0e1f2a3b4c03");
        public static readonly Guid Restricted = new Guid("6f0a64b2-3c47-4d8e-9a5b-0e1f2a3b4c04");
    }

    /// <summary>
    /// The resources an application limit counts; each is the uuid of a resource.
    /// </summary>
    public static class WellKnownResourceType
    {
        public static readonly Guid Databases = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c01");
        public static readonly Guid FullConcurrentUsers = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c02");
        public static readonly Guid RetrievalConcurrentUsers = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c03");
        public static readonly Guid PublicPortalCpus = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c04");
        public static readonly Guid PublicPortalDualCpus = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c05");
        public static readonly Guid PublicPortalMultiCpus = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c06");
        public static readonly Guid PublicPortalUsers = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c07");
        public static readonly Guid AgendaManagerProfiles = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c08");
        public static readonly Guid SecurityProfiles = new Guid("0c7d2e15-8b9a-4f36-a1d4-5e6f7a8b9c09");
    }
}
