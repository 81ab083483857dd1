/*
 * Values of UserType, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    /// <summary>
    /// The values are explicit and follow the alphabetical order of the names, so a new member
    /// needs its own unused number (the highest now is 41). Renumbering would change what existing
    /// numeric values mean. LDAP and Ldap are separate members, 17 and 18, told apart only by case,
    /// so a case-insensitive name lookup cannot distinguish them.
    /// </summary>
    public enum UserType
    {
        ActiveDirectoryUser = 0,
        ADGroup = 1,
        ADUser = 2,
        ADUserBasedOnGroupMembership = 3,
        AzureADB2CUser = 4,
        AzureADUser = 5,
        BasicUser = 6,
        BasicUserGroup = 7,
        CloudUser = 8,
        CymeTixUser = 9,
        Domain = 10,
        DomainUser = 11,
        External = 12,
        FolioViews = 13,
        Forms = 14,
        GeneralServiceUser = 15,
        IPUserGroup = 16,
        LDAP = 17,
        Ldap = 18,
        Local = 19,
        LocalUser = 20,
        MaintainedUser = 21,
        Microsoft365B2BUser = 22,
        NamedUser = 23,
        ObnevioUserInGroup = 24,
        Participant = 25,
        ParticipantLocal = 26,
        Partition = 27,
        ProvisionedUser = 28,
        RemoteRole = 29,
        RemoteUser = 30,
        RepoUser = 31,
        Role = 32,
        User = 33,
        UserSID = 34,
        UserSIDExtendedType = 35,
        WebUser = 36,
        WFUserOrGroup = 37,
        WindowsUserSID = 38,
        WindowsUserType = 39,
        WinUser = 40,
        Workspace = 41
    }
}
