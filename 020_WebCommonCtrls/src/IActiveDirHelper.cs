/*
 * Active Directory lookups for users and groups by account name or distinguished name; the domain
 * name is passed by ref, so an implementation may replace the caller's value.
 */
using System.Collections.Generic;

namespace WebCommonCtrls
{
    public interface IActiveDirHelper
    {
        bool DoesUserExistsBySamAccountName(string samAccountName);

        string GetEmailByUser(string userName, bool withNull = false);

        ActiveDirInfo GetActiveDirInfobyUser(string userName, bool withNull = false);

        string[] GetMembersOfGroup(string fullGroupName);

        string[] GetSAMAccountOfDomainUserOrMemberOfDomainGroup(string domainAccountName, ref string domainName);

        string GetSAMAccountNameByUserDN(string userDN);

        List<string> GetAllGroupSIDOfDomainAccount(string AccountName_NameSeg, objectClass accountType, bool recursive);
    }
}
