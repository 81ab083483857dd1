using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using WebCommonCtrls.Internal;

namespace WebCommonCtrls
{
    /// <summary>
    /// A class which contains information about a domain account name retrieved from active directory.
    /// </summary>
    public class ActiveDirInfo
    {

        /// <summary>
        /// The user's name
        /// </summary>
        public String UserName = string.Empty;

        /// <summary>
        /// The user's email
        /// </summary>
        public String UserEmail = string.Empty;

        public string SamAccountName { get; set; }
        public string AccountClass { get; set; }
    }
    /// <summary>
    /// A helper which provides information about the active directory.
    /// </summary>
    public class ActiveDirHelper : IActiveDirHelper 
    {

        [DllImport("advapi32", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool ConvertSidToStringSid(System.IntPtr pSid, out string strSid);

        #region Properties
        private string Domain { get; set; }
        private string DomainPath { get; set; }
        private DirectoryEntry BaseDirectoryEntry { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        ///  The constructor of ActiveDirectoryHelper that binds to the given domain.
        /// </summary>
        /// <param name="myDomain">The domain name or LDAP path</param>
        public ActiveDirHelper( string myDomain)
        {
            Domain = myDomain;
            
            if (Domain.Length <7 || Domain.Substring(0, 7) != "LDAP://")
            {
                DomainPath = "LDAP://" + Domain;
            }
            else
            {
                DomainPath = Domain;
            }
            
            BaseDirectoryEntry = new DirectoryEntry( DomainPath );
        }

        /// <summary>
        /// Returns whether the given account is present in Active directory or not.
        /// </summary>
        /// <param name="samAccountName">sAMAccountName</param>
        /// <returns>True if the user is present in Active directory, otherwise false.</returns>
        public bool DoesUserExistsBySamAccountName(string samAccountName)
        {
            DirectorySearcher searcher = 
                new DirectorySearcher(BaseDirectoryEntry)
                { SearchScope = SearchScope.Subtree, 
                    Filter = "(&(objectClass=user)(samaccountname=" + EscapeLdapFilterValue(samAccountName) + "))", 
                    PropertiesToLoad = { "adsPath" } };

            return (searcher.FindOne()!=null);
        }

        /// <summary>
        /// Extracts the SAM account name from a user name in DOMAIN\user form,
        /// returning only the part after the backslash.
        /// </summary>
        /// <param name="domainUser">The full user name</param>
        /// <returns>The account name without the domain</returns>
        private string QuerySamid(string domainUser)
        {
            Match match = Regex.Match(domainUser, @"\\([^)]*)");
            string sAMAccountName = match.Groups[1].Value;
            return sAMAccountName;
        }

        /// <summary>
        /// Method to get the email associated with a domain user
        /// </summary>
        /// <param name="userName">The user name, who's email needs to be queried</param>
        /// <param name="withNull">Set to true if the method should return null instead of string.Empty</param>
        /// <returns>Email Associated With the Domain User</returns>
        public string GetEmailByUser( string userName, bool withNull = false )
        {
            string sAMAccountName = QuerySamid(userName);
            ActiveDirInfo adsInfo = new ActiveDirInfo(); // Create new object
            try
            {
                using ( DirectorySearcher search = new DirectorySearcher( BaseDirectoryEntry ) )
                {
                    search.Filter = 
                        string.Format( "(&(|(objectCategory={0})(objectClass={1}))(samaccountname={2}))", 
                        "user", "group", EscapeLdapFilterValue(sAMAccountName));
                    search.PropertiesToLoad.Add( "mail" );

                    SearchResult result = search.FindOne();

                    adsInfo.UserEmail = result.Properties[ "mail" ][ 0 ].ToString(); // Assigning the mail to UserEmail Property
                }

                return adsInfo.UserEmail;
            }
            catch (Exception e)
            {
                ApplicationLoggerExtensions.Logger.HandleEvent(e, LogPolicy.GeneralError, false);
            }
            
            if (withNull)
                return null;
            
            return adsInfo.UserEmail; // Return nothing, if never found
        }

        /// <summary>
        /// Get the Real Name of the User in FullName format and Email Address associated with the login name in the logged in domain
        /// </summary>
        /// <param name="userName">Domain User</param>
        /// <param name="withNull">Set to true if the method should return null instead of string.Empty</param>
        /// <returns>Object containing the Name and Email Information</returns>
        public ActiveDirInfo GetActiveDirInfobyUser(string userName, bool withNull = false)
        {
            string sAMAccountName = QuerySamid(userName);
            ActiveDirInfo adsInfo = new ActiveDirInfo(); // Create new object
            if (!String.IsNullOrEmpty(sAMAccountName) && !String.IsNullOrEmpty(Domain))
            {
                using (DirectorySearcher search = new DirectorySearcher(BaseDirectoryEntry)) // Object to set the search filter for queires
                {
                    search.Filter = // Searches for a user or group with the given samaccountname
                        // Active Directory Query for Searching for User or Group
                        // The "|" is the logical OR, ()()()() is the combination for default logical AND

                        string.Format("(&(|(objectCategory={0})(objectClass={1}))(samaccountname={2}))", "user", "group", EscapeLdapFilterValue(sAMAccountName));
                    search.PropertiesToLoad.Add("name");
                    search.PropertiesToLoad.Add("mail");

                    SearchResult result = search.FindOne(); // Retrieve one result in SearchResult Object from the query

                    if (result == null)
                        return withNull ? null : adsInfo;

                    adsInfo.UserName = result.Properties["name"][0].ToString(); // Assigning the RDN to UserName Property
                    if (result.Properties["mail"].Count > 0)
                        adsInfo.UserEmail = result.Properties["mail"][0].ToString();
                
                }
                return adsInfo;
            }
            if (withNull)
                return null;

            return adsInfo;// Return nothing, if never found
        }
        
        /// <summary>
        /// Get the members of a group in Directory
        /// </summary>
        /// <param name="fullGroupName">name of the domain group, in DOMAIN\group form</param>
        /// <returns>Array containing the distinguished names of the members of the group</returns>
        public string[] GetMembersOfGroup(string fullGroupName)
        {
            string[] domainNameAndGroupName = fullGroupName.Split('\\');

            if (domainNameAndGroupName.Length != 2)
                throw new Exception(string.Format(CommonResources.ERR_INVALID_DOMAIN_GROUP_NAME, fullGroupName));
            
            try
            {
                DirectorySearcher search =
                   new DirectorySearcher(BaseDirectoryEntry)
                   {
                       Filter = string.Format("(&(objectClass=group)(cn={0}))", EscapeLdapFilterValue(domainNameAndGroupName[1])),
                       PropertiesToLoad = { "member" }
                   };


                SearchResult oSR = search.FindOne();

                if (oSR == null)
                    return null;

                ResultPropertyValueCollection rpvc = oSR.Properties["member"];

                if (rpvc != null && rpvc.Count > 0)
                {
                    String[] groupMembers = new String[rpvc.Count];

                    oSR.Properties["member"].CopyTo(groupMembers, 0);

                    return groupMembers;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(CommonResources.ERR_ACTIVE_DIRECTORY_SERVICE_NOT_ACCESSIBLE, ex);
            }
        }

        /// <summary>
        /// Get the SAMAccount names of the members of a active directory group or the SAMAccount name passed if its a domain account.
        /// </summary>
        /// <param name="domainAccountName">domain account name or the group name</param>
        /// <param name="domainName">domain name to prefix the members with; taken from the account name when null</param>
        /// <returns>returns the samAccountname of the domain account / members of the group</returns>
        public string[] GetSAMAccountOfDomainUserOrMemberOfDomainGroup(string domainAccountName,ref string domainName)
        {
            try
            {
                SearchResult searchResultOfdomainAccount;
                string[] domainNameAndGroupName = domainAccountName.Split('\\');

                if (domainNameAndGroupName == null || domainNameAndGroupName.Length != 2)
                    return new string[] { };

                if (domainName == null)
                    domainName = domainNameAndGroupName[0];
                
                objectClass domainObjectClass = _GetTypeOfDomainAccount(domainNameAndGroupName[1], out searchResultOfdomainAccount);

                if (domainObjectClass == objectClass.user)
                {
                    return new string[] { domainAccountName };
                }
                else if (domainObjectClass == objectClass.group)
                {
                    ResultPropertyValueCollection rpvc = searchResultOfdomainAccount.Properties["member"];

                    if (rpvc != null && rpvc.Count > 0)
                    {
                        String[] samAccountNamesOfGroupMembers = new String[rpvc.Count];

                        for (int count = 0; count < rpvc.Count; count++)
                        {
                            string GroupMemberUserName = _GetSAMAccountNameByUserDN(rpvc[count].ToString());
                            samAccountNamesOfGroupMembers[count] = domainName + "\\" + GroupMemberUserName;
                        }

                        return samAccountNamesOfGroupMembers;
                    }

                    return new string[] { };
                }
                else
                    return new string[] { };
            }
            catch (Exception ex)
            {
                throw new Exception(CommonResources.ERR_ACTIVE_DIRECTORY_SERVICE_NOT_ACCESSIBLE, ex);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Method to determine whether a domain account (by CN or sAMAccountName) is a user, a group or otherwise
        /// </summary>
        /// <param name="domainAccountName">Domain Login</param>
        /// <param name="searchResultOfdomainAccount">The search result of the account</param>
        /// <returns>the category of the account in the domain</returns>
        private objectClass _GetTypeOfDomainAccount(string domainAccountName, out SearchResult searchResultOfdomainAccount)
        {
            DirectorySearcher search = new DirectorySearcher(BaseDirectoryEntry); // Object to set the search filter for queires
            search.Filter = "(|(cn=" + EscapeLdapFilterValue(domainAccountName) + ")(sAMAccountName=" + EscapeLdapFilterValue(domainAccountName) + "))"; // Constructs the filter to only retrieve the CN or SamAccountName of the user in any domain
            search.PropertiesToLoad.Add("objectClass");
            search.PropertiesToLoad.Add("member");

            searchResultOfdomainAccount = search.FindOne();

            if (searchResultOfdomainAccount == null)
                throw new System.NullReferenceException("unable to locate the distinguishedName for the object " + domainAccountName + " in the " + Domain + " domain");

            ResultPropertyValueCollection rpvc = searchResultOfdomainAccount.Properties["objectClass"];

            if (rpvc.Contains("user"))
                return objectClass.user;
            if (rpvc.Contains("group"))
                return objectClass.group;

            return objectClass.computer;
        }

        /// <summary>
        /// method to get the user id or login id of the domain user
        /// </summary>
        /// <param name="userDN">The user DN</param>
        /// <returns>Returns the sAMAccountName of the User as an output of the function</returns>
        public string GetSAMAccountNameByUserDN(string userDN)
        {
            try
            {
                return _GetSAMAccountNameByUserDN(userDN);
            }
            catch (Exception ex)
            {
                throw new Exception(CommonResources.ERR_ACTIVE_DIRECTORY_SERVICE_NOT_ACCESSIBLE, ex);
            }
        }

        /// <summary>
        /// method to get the user id or login id of the domain user
        /// </summary>
        /// <param name="userDN">The user DN</param>
        /// <returns>Returns the sAMAccountName of the User as an output of the function</returns>
        private string _GetSAMAccountNameByUserDN(string userDN)
        {
            using (DirectoryEntry user = new DirectoryEntry("LDAP://" + userDN))
            {
                return user.Properties["sAMAccountName"][0].ToString();
            }
        }

        /// <summary>
        /// Method to convert the SID to a readable string
        /// </summary>
        /// <param name="sid">sid to be converted</param>
        /// <returns>A string object</returns>
        private static string _GetSidString(byte[] sid)
        {
            string tmpSid = string.Empty;
            IntPtr pSid = Marshal.AllocHGlobal(sid.Length);
            Marshal.Copy(sid, 0, pSid, sid.Length);
            ConvertSidToStringSid(pSid, out tmpSid);
            Marshal.FreeHGlobal(pSid); //added to free unmanaged memory

            return tmpSid;
        }

        /// <summary>
        /// Escapes the characters that have a special meaning in an LDAP search filter value.
        /// </summary>
        /// <param name="value">The value to escape</param>
        /// <returns>The escaped value</returns>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }
		
		/// <summary>
        ///  Method to Get the Sids from Every Groups
        /// </summary>
        /// <param name="groupList">List of Groups Names (distinguished names)</param>
        /// <param name="valuesCollection">Groups already visited</param>
        /// <param name="recursive">Whether to follow the groups the groups are members of</param>
        /// <param name="sidCollection">Collection receiving the SIDs</param>
        /// <returns>A collection of SIDs of the groups.</returns>
        private List<string> _GetSIDOfDomainGroupsOfDomainAccounts(object[] groupList, List<string> valuesCollection, bool recursive, List<string> sidCollection) 
        {
            foreach (object groupNameItem in groupList)
            {
                if (groupNameItem != null)
                {
                    // Cast String and Get the Names
                    string groupName = groupNameItem.ToString();
                    // Check if the user has been previously added to the collection, Iterate to the next item in collection
                    if (valuesCollection.Contains(groupName)) continue;

                    // Otherwise, Add the item to the collection
                    valuesCollection.Add(groupName);

                    DirectoryEntry group = new DirectoryEntry("LDAP://" + groupName);
                    byte[] oSID = (byte[])group.Properties["objectSid"].Value;
                    sidCollection.Add(_GetSidString(oSID));
                    object pGroups = group.Properties["memberof"].Value;
                    group.Close();
                    group.Dispose();

                    if (pGroups != null)
                    {
                        // Determine if the object returned is a string, or an array of groups
                        if (pGroups is String)
                        {
                            groupList = new string[] { pGroups.ToString() };
                        }
                        else
                        {
                            groupList = (object[])pGroups;
                        }

                        // Check if recursion is turned on, if so, Recall the function with the identities of the parent group
                        if (recursive)
                        {
                            _GetSIDOfDomainGroupsOfDomainAccounts(groupList, valuesCollection, true, sidCollection);
                        }
                    }
                }
            }

            return sidCollection; // Return the Collection - should contain the output of the initial domain account and all nested domain groups
        }

        /// <summary>
        /// Method to Get All Root Domain Sids from All Groups a User is in for that Domain
        /// </summary>
        /// <param name="AccountName_NameSeg">Name of the account</param>
        /// <param name="accountType">Type of the account</param>
        /// <param name="recursive">Whether to Recursively Parse Through Domain Groups</param>
        /// <returns>List Collection of User's SIDs from all their respective groups</returns>
        public List<string> GetAllGroupSIDOfDomainAccount(string AccountName_NameSeg, objectClass accountType, bool recursive)
        {
            object[] groupList;
            try
            {
                List<string> lstSids = new List<string>();
                List<string> valuesCollection = new List<string>();

                SearchResult result = _GetSearchResultByDomainNameAndType(accountType,AccountName_NameSeg);
                ResultPropertyValueCollection dnResult = result.Properties["memberOf"];

                //Creating an array to hold the Groups from dnResult
                groupList = new object[dnResult.Count];
                dnResult.CopyTo(groupList, 0);

                return _GetSIDOfDomainGroupsOfDomainAccounts(groupList, valuesCollection, recursive, lstSids);

            }
            catch (Exception)
            {
                throw;
            }

        }


        /// <summary>
        /// Searches for an object of the given class by name.
        /// </summary>
        /// <param name="objectCls">The class of the object</param>
        /// <param name="objectName">The name of the object</param>
        /// <returns>The search result including the memberOf attribute</returns>
        /// <exception cref="NullReferenceException">Thrown when objectName not found</exception>
        private SearchResult _GetSearchResultByDomainNameAndType(objectClass objectCls, string objectName)
        {
            string escapedName = EscapeLdapFilterValue(objectName);
            DirectorySearcher search = new DirectorySearcher(BaseDirectoryEntry); // Object to set the search filter for queires
            switch (objectCls)
            {
                case objectClass.user:
                    search.Filter = "(&(objectClass=user)(|(cn=" + escapedName + ")(sAMAccountName=" + escapedName + ")))";
                    break;
                case objectClass.group:
                    search.Filter = "(&(objectClass=group)(|(cn=" + escapedName + ")(dn=" + escapedName + ")(sAMAccountName=" + escapedName + ")))";

                    break;
                case objectClass.computer:
                    search.Filter = "(&(objectClass=computer)(|(cn=" + escapedName + ")(dn=" + escapedName + ")))";
                    break;
                case objectClass.usergroup:
                    search.Filter = "(&(|(objectClass=user)(objectClass=group))(|(cn=" + escapedName + ")(dn=" + escapedName + ")(sAMAccountName=" + escapedName + ")))";
                    break;
            }

            search.PropertiesToLoad.Add("memberOf"); // Return only the memberOf attribute
            SearchResult result = search.FindOne(); // Executes the Query and hold the results in a SearchResult object
            if (result == null)
                throw new System.NullReferenceException("unable to locate the distinguishedName for the object " + objectName + " in the " + Domain + " domain");

            return result;
        }
        #endregion
    } // End Class ActiveDirectoryHelper

}
