/*
 * Stand-in for the License Manager / directory server that 016 (Obnevio.LicenseManager.LMO)
 * talks to. It serves ILicenseManager, ILicenseManager2 and the token service over the address
 * layout 016 builds, and keeps its directory in memory (DirectoryStore.cs). Logins are checked
 * against the stored users and passwords; Windows and SAML sign-in, which need a domain or an
 * identity provider, are refused. Every licence operation (import, activation, reactivation,
 * deactivation, licence retrieval) is refused: there is no licence. Access control lists are
 * stored and returned, not enforced; mail is not sent and directory queries are not served.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Obnevio.LicenseManager.LMO.LicenseManagerService;
using Obnevio.LicenseManager.LMO.LicenseManagerSTS;

namespace LicenseManagerServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    public class LicenseManagerService : ILicenseManager, ILicenseManager2, ILFSecurityTokenService
    {
        // Error codes of LMFault, as the client reads them (010 takes 2 for "not found").
        public const int NotFound = 2;
        public const int AccessDenied = 5;
        public const int NotSupported = 50;
        public const int AlreadyExists = 183;
        public const int NoLicense = 1168;
        public const string GroupsClaim = "http://obnevio.com/identity/claims/groups";

        private readonly Dictionary<string, LicenseDirectory> m_Databases = new Dictionary<string, LicenseDirectory>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Adds a license database with one user of the server's own store, from the settings.
        /// </summary>
        public void AddDatabase(string realmName, string userName, string password)
        {
            var directory = new LicenseDirectory(new LicenseDatabase() { Name = realmName, RealmName = realmName, DBMSType = 0, Flags = 1 });
            m_Databases[realmName] = directory;
            var user = new User() { Name = userName, ContainerID = 1, Flags = (int)UserFlags.ObnevioUser };
            AddUser(directory, user, password);
        }

        private static User AddUser(LicenseDirectory directory, User user, string password)
        {
            user.SIDString = directory.NewSid();
            directory.Users.Add(user, (u, id) => u.ID = id);
            if (password != null)
                directory.Passwords[user.SIDString] = password;
            return user;
        }

        private static FaultException<LMFault> Fault(int code, string message)
        {
            return new FaultException<LMFault>(new LMFault() { ErrorCode = code, ExceptionData = new Dictionary<string, string>() }, new FaultReason(message));
        }

        private static FaultException<LMFault> Refused()
        {
            return Fault(NoLicense, "The License Manager stand-in holds no licence and refuses every licence operation.");
        }

        private static T Find<T>(Dictionary<int, T> table, int id)
        {
            if (!table.TryGetValue(id, out T record))
                throw Fault(NotFound, "Object " + id + " not found.");
            return record;
        }

        private LicenseDirectory Directory(LicenseDatabase database)
        {
            if (database == null || !m_Databases.TryGetValue(database.RealmName ?? database.Name ?? "", out LicenseDirectory directory))
                throw Fault(NotFound, "License database not found.");
            return directory;
        }

        /// <summary>
        /// The database of a call that needs a session, once the token is checked.
        /// </summary>
        private LicenseDirectory Session(SessionToken token, LicenseDatabase database)
        {
            LicenseDirectory directory = Directory(database);
            if (token == null || !directory.Sessions.ContainsKey(token.ID))
                throw Fault(AccessDenied, "The session token is not valid.");
            return directory;
        }

        private LicenseDirectory SessionOnly(SessionToken token)
        {
            LicenseDirectory directory = token == null ? null : m_Databases.Values.FirstOrDefault(d => d.Sessions.ContainsKey(token.ID));
            if (directory == null)
                throw Fault(AccessDenied, "The session token is not valid.");
            return directory;
        }

        private static User UserBySid(LicenseDirectory directory, string sid)
        {
            User user = directory.Users.Values.FirstOrDefault(u => string.Equals(u.SIDString, sid, StringComparison.OrdinalIgnoreCase));
            if (user == null)
                throw Fault(NotFound, "User " + sid + " not found.");
            return user;
        }

        private static Group GroupBySid(LicenseDirectory directory, string sid)
        {
            Group group = directory.Groups.Values.FirstOrDefault(g => string.Equals(g.SIDString, sid, StringComparison.OrdinalIgnoreCase));
            if (group == null)
                throw Fault(NotFound, "Group " + sid + " not found.");
            return group;
        }

        private static string TrusteeName(LicenseDirectory directory, string sid)
        {
            return directory.Users.Values.Where(u => u.SIDString == sid).Select(u => u.Name)
                .Concat(directory.Groups.Values.Where(g => g.SIDString == sid).Select(g => g.Name)).FirstOrDefault();
        }

        private static string Organization(LicenseDirectory directory, int containerID)
        {
            if (containerID == 1 || !directory.Containers.TryGetValue(containerID, out Container container))
                return "ROOT";
            return container.EffectiveNamespace;
        }

        /// <summary>
        /// The groups a trustee belongs to, directly or through other groups.
        /// </summary>
        private static List<Group> GroupsOf(LicenseDirectory directory, string sid)
        {
            var found = new List<Group>();
            var pending = new Queue<string>(new[] { sid });
            while (pending.Count > 0)
            {
                string member = pending.Dequeue();
                foreach (Group group in directory.Groups.Values)
                {
                    if (!found.Contains(group) && directory.Members.TryGetValue(group.SIDString, out var members) && members.ContainsKey(member))
                    {
                        found.Add(group);
                        pending.Enqueue(group.SIDString);
                    }
                }
            }
            return found;
        }

        private static AccessControlEntry[] GetACEs(LicenseDirectory directory, string key)
        {
            return directory.ACEs.TryGetValue(key, out AccessControlEntry[] aces) ? aces : new AccessControlEntry[0];
        }

        private static int SetACEs(LicenseDirectory directory, string key, AccessControlEntry[] aces)
        {
            directory.ACEs[key] = aces ?? new AccessControlEntry[0];
            return 0;
        }

        private static int Remove<T>(Dictionary<int, T> table, int id)
        {
            Find(table, id);
            table.Remove(id);
            return 0;
        }

        #region Token service
        public SessionToken IssueSessionToken(LicenseDatabase database, Dictionary<string, string> parameters)
        {
            LicenseDirectory directory = Directory(database);
            parameters.TryGetValue("LoginType", out string loginType);
            if (loginType == "Windows" || loginType == "SamlAssertion")
                throw Fault(AccessDenied, loginType + " sign-in is not served by the stand-in.");
            parameters.TryGetValue("Username", out string name);
            parameters.TryGetValue("Password", out string password);
            parameters.TryGetValue("Organization", out string organization);
            User user = directory.Users.Values.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(organization) || string.Equals(Organization(directory, u.ContainerID), organization, StringComparison.OrdinalIgnoreCase)));
            if (user == null || (user.Flags & (int)UserFlags.Disabled) != 0 || !directory.Passwords.TryGetValue(user.SIDString, out string stored) || stored != password)
                throw Fault(AccessDenied, "The user name or password is incorrect.");
            var token = new SessionToken() { ID = Guid.NewGuid(), TrusteeSID = user.SIDString, Expiration = DateTime.UtcNow.AddHours(8) };
            directory.Sessions[token.ID] = user.SIDString;
            return token;
        }
        #endregion

        #region Databases
        public LicenseDatabase GetLicenseDatabaseByRealmName(string realmName) => Directory(new LicenseDatabase() { RealmName = realmName }).Record;
        public LicenseDatabase CreateLicenseDatabase(LicenseDatabase database, string dbmsUser, string dbmsPassword)
        {
            if (m_Databases.ContainsKey(database.RealmName))
                throw Fault(AlreadyExists, "License database " + database.RealmName + " exists.");
            // A new database has no master license: bit 0 of Flags is set.
            database.Flags |= 1;
            m_Databases[database.RealmName] = new LicenseDirectory(database);
            return database;
        }
        public LicenseDatabase AttachLicenseDatabase(LicenseDatabase database, string dbmsUser, string dbmsPassword, string[] files) => CreateLicenseDatabase(database, dbmsUser, dbmsPassword);
        public int DetachLicenseDatabase(SessionToken token, LicenseDatabase database, int flags)
        {
            Session(token, database);
            m_Databases.Remove(database.RealmName);
            return 0;
        }
        public int ImportLegacyLicenseDatabase(SessionToken token, LicenseDatabase database, byte[] legacyDatabaseData) => throw Refused();
        public void CloseOperation(SessionToken token, Guid opToken) => SessionOnly(token).Listings.Remove(opToken);
        public int AddHostToCluster(SessionToken token, LicenseDatabase database, string fqdn) { Session(token, database).ClusterHosts.Add(fqdn); return 0; }
        public int RemoveHostFromCluster(SessionToken token, LicenseDatabase database, string fqdn) { Session(token, database).ClusterHosts.Remove(fqdn); return 0; }
        public string[] GetAllClusterHosts(SessionToken token, LicenseDatabase database) => Session(token, database).ClusterHosts.ToArray();
        public string[] GetAllPublishedNamespaces(LicenseDatabase database) => Directory(database).Containers.Values.Select(c => c.EffectiveNamespace).Where(n => !string.IsNullOrEmpty(n)).ToArray();
        public Dictionary<string, string> GetDatabaseSettings(SessionToken token, LicenseDatabase database, string[] settingNames)
        {
            LicenseDirectory directory = Session(token, database);
            return directory.Settings.Where(s => settingNames == null || settingNames.Contains(s.Key)).ToDictionary(s => s.Key, s => s.Value);
        }
        public int SetDatabaseSettings(SessionToken token, LicenseDatabase database, Dictionary<string, string> settings)
        {
            LicenseDirectory directory = Session(token, database);
            foreach (var setting in settings)
                directory.Settings[setting.Key] = setting.Value;
            return 0;
        }
        public Dictionary<Guid, string> GetLicenseAliases(SessionToken token, LicenseDatabase database) => Session(token, database).LicenseAliases;
        public int SetLicenseAliases(SessionToken token, LicenseDatabase database, Dictionary<Guid, string> aliases) { Session(token, database).LicenseAliases = aliases; return 0; }
        public AccessControlEntry[] GetDatabaseACEs(SessionToken token, LicenseDatabase database) => GetACEs(Session(token, database), "database");
        public int SetDatabaseACEs(SessionToken token, LicenseDatabase database, AccessControlEntry[] aces) => SetACEs(Session(token, database), "database", aces);
        #endregion

        #region Licences: all refused
        public int ImportMasterLicense(SessionToken token, LicenseDatabase database, byte[] licenseData) => throw Refused();
        public LicenseUsageErrorInfo[] ImportMasterLicense2(SessionToken token, LicenseDatabase database, byte[] licenseData, int flags) => throw Refused();
        public LicenseUpdateResult ImportMasterLicense3(SessionToken token, LicenseDatabase database, byte[] licenseData, int flags) => throw Refused();
        public void ImportMasterLicenseWithMap(SessionToken token, LicenseDatabase database, byte[] licenseData, Dictionary<Guid, string[]> featureMap, Guid[] affectAppLimitUuids, Guid targetAppLimit, bool forceApp, bool forceOrg) => throw Refused();
        public void UseActivationKeyWithMap(SessionToken token, LicenseDatabase database, string activationKey, string productClass, string productVersion, Dictionary<Guid, string[]> featureMap, Guid[] affectAppLimitUuids, Guid targetAppLimit, bool forceApp, bool forceOrg) => throw Refused();
        public int ActivateMasterLicense(SessionToken token, LicenseDatabase database, string key) => throw Refused();
        public LicenseUsageErrorInfo[] ActivateMasterLicense2(SessionToken token, LicenseDatabase database, string key, int flags) => throw Refused();
        public LicenseUpdateResult ActivateMasterLicense3(SessionToken token, LicenseDatabase database, string key, string productClass, string productVersion, int flags) => throw Refused();
        public int ReactivateMasterLicense(SessionToken token, LicenseDatabase database) => throw Refused();
        public LicenseUsageErrorInfo[] ReactivateMasterLicense2(SessionToken token, LicenseDatabase database, int flags) => throw Refused();
        public LicenseUpdateResult ReactivateMasterLicense3(SessionToken token, LicenseDatabase database, string productClass, string productVersion, int flags) => throw Refused();
        public void ReactivateWithMap(SessionToken token, LicenseDatabase database, string productClass, string productVersion, Dictionary<Guid, string[]> featureMap, Guid[] affectAppLimitUuids, Guid targetAppLimit, bool forceApp, bool forceOrg) => throw Refused();
        public int DeactivateMasterLicense(SessionToken token, LicenseDatabase database) => throw Refused();
        public MasterLicense GetMasterLicense(SessionToken token, LicenseDatabase database) => throw Refused();
        public byte[] GetMasterLicenseFile(SessionToken token, LicenseDatabase database) => throw Refused();
        public byte[] GetLicense(SessionToken token, LicenseDatabase database, string fingerprint, Dictionary<Guid, Version> resourceDescriptors, int licenseType) => throw Refused();
        public Dictionary<Guid, int> GetUserLicenseUsage(SessionToken token, LicenseDatabase database, int daysToTrackBack) => throw Refused();
        public Application[] GetAllRegisteredApplications(SessionToken token, LicenseDatabase database) => throw Refused();
        public Application[] GetRegisteredApplicationsByHost(SessionToken token, LicenseDatabase database, int hostID) => throw Refused();
        public Application[] GetRegisteredApplicationsByLicenseBlock(SessionToken token, LicenseDatabase database, Guid licenseBlockUuid) => throw Refused();
        public Application GetRegisteredApplication(SessionToken token, LicenseDatabase database, Guid uuid) => throw Refused();
        #endregion

        #region Containers
        public Container GetContainer(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).Containers, id);
        public Container[] GetContainersByParent(SessionToken token, LicenseDatabase database, int parentID) => Session(token, database).Containers.Values.Where(c => c.ID != 1 && c.ParentID == parentID).ToArray();
        public Container[] GetAllContainers(SessionToken token, LicenseDatabase database) => Session(token, database).Containers.Values.ToArray();
        public KeyValuePair<int, string> RegisterContainer(SessionToken token, LicenseDatabase database, Container container)
        {
            LicenseDirectory directory = Session(token, database);
            Find(directory.Containers, container.ParentID);
            container.EffectiveNamespace = string.IsNullOrEmpty(container.Namespace) ? container.Name.ToLowerInvariant().Replace(' ', '-') : container.Namespace;
            if (directory.Containers.Values.Any(c => string.Equals(c.EffectiveNamespace, container.EffectiveNamespace, StringComparison.OrdinalIgnoreCase)))
                throw Fault(AlreadyExists, "The namespace " + container.EffectiveNamespace + " is taken.");
            int id = directory.Containers.Add(container, (c, i) => c.ID = i);
            return new KeyValuePair<int, string>(id, container.EffectiveNamespace);
        }
        public int UnregisterContainer(SessionToken token, LicenseDatabase database, int id) => Remove(Session(token, database).Containers, id);
        public KeyValuePair<int, string> UpdateContainer(SessionToken token, LicenseDatabase database, ContainerUpdateHelper container)
        {
            Container stored = Find(Session(token, database).Containers, container.ID);
            stored.Name = container.Name ?? stored.Name;
            if (container.Namespace != null)
                stored.Namespace = stored.EffectiveNamespace = container.Namespace;
            return new KeyValuePair<int, string>(0, stored.EffectiveNamespace);
        }
        public string GetContainerPath(SessionToken token, LicenseDatabase database, int id)
        {
            LicenseDirectory directory = Session(token, database);
            var names = new List<string>();
            for (Container c = Find(directory.Containers, id); ; c = Find(directory.Containers, c.ParentID))
            {
                names.Insert(0, c.Name);
                if (c.ID == 1)
                    break;
            }
            return string.Join("\\", names);
        }
        public AccessControlEntry[] GetContainerACEs(SessionToken token, LicenseDatabase database, int id) => GetACEs(Session(token, database), "container:" + id);
        public int SetContainerACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) => SetACEs(Session(token, database), "container:" + id, aces);
        public ContainerLimits GetContainerLimits(SessionToken token, LicenseDatabase database, int id)
        {
            LicenseDirectory directory = Session(token, database);
            Find(directory.Containers, id);
            return directory.Limits.TryGetValue(id, out ContainerLimits limits) ? limits : new ContainerLimits() { ContainerID = id, Limits = new Dictionary<Guid, Dictionary<Guid, int>>() };
        }
        public int SetContainerLimits(SessionToken token, LicenseDatabase database, ContainerLimits limits) { Session(token, database).Limits[limits.ContainerID] = limits; return 0; }
        public ContainerStats GetContainerStats(SessionToken token, LicenseDatabase database, int id)
        {
            var none = new Dictionary<Guid, Dictionary<Guid, int>>();
            return new ContainerStats() { ContainerID = id, ExplicitLimits = GetContainerLimits(token, database, id).Limits, ExplicitUsage = none, ParentLimits = none, ParentUsage = none };
        }
        public Dictionary<int, MailNotificationConfiguration> GetMailNotificationConfigurations(SessionToken token, LicenseDatabase database, int containerID)
        {
            return Session(token, database).MailConfigurations.TryGetValue(containerID, out var configurations) ? configurations : new Dictionary<int, MailNotificationConfiguration>();
        }
        public int SetMailNotificationConfigurations(SessionToken token, LicenseDatabase database, int containerID, Dictionary<int, MailNotificationConfiguration> configurations) { Session(token, database).MailConfigurations[containerID] = configurations; return 0; }
        #endregion

        #region Hosts and devices
        public Host GetHost(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).Hosts, id);
        public Host[] GetHostsByContainer(SessionToken token, LicenseDatabase database, int containerID) => Session(token, database).Hosts.Values.Where(h => h.ContainerID == containerID).ToArray();
        public Host[] GetAllHosts(SessionToken token, LicenseDatabase database) => Session(token, database).Hosts.Values.ToArray();
        public int RegisterHost(SessionToken token, LicenseDatabase database, Host host) => Session(token, database).Hosts.Add(host, (h, i) => h.ID = i);
        public int UnregisterHost(SessionToken token, LicenseDatabase database, int id) => Remove(Session(token, database).Hosts, id);
        public int UpdateHost(SessionToken token, LicenseDatabase database, HostUpdateHelper host)
        {
            Host stored = Find(Session(token, database).Hosts, host.ID);
            stored.Name = host.Name ?? stored.Name;
            stored.Comments = host.Comments ?? stored.Comments;
            stored.MACAddress = host.MACAddress ?? stored.MACAddress;
            stored.Fingerprint1 = host.Fingerprint1 ?? stored.Fingerprint1;
            stored.Fingerprint2 = host.Fingerprint2 ?? stored.Fingerprint2;
            return 0;
        }
        public AccessControlEntry[] GetHostACEs(SessionToken token, LicenseDatabase database, int id) => GetACEs(Session(token, database), "host:" + id);
        public int SetHostACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) => SetACEs(Session(token, database), "host:" + id, aces);
        public Device GetDevice(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).Devices, id);
        public Device GetDeviceByMac(SessionToken token, LicenseDatabase database, string mac)
        {
            return Session(token, database).Devices.Values.FirstOrDefault(d => string.Equals(d.MACAddress, mac, StringComparison.OrdinalIgnoreCase)) ?? throw Fault(NotFound, "Device " + mac + " not found.");
        }
        public Device[] GetDevicesByContainer(SessionToken token, LicenseDatabase database, int containerID) => Session(token, database).Devices.Values.Where(d => d.ContainerID == containerID).ToArray();
        public Device[] GetAllDevices(SessionToken token, LicenseDatabase database) => Session(token, database).Devices.Values.ToArray();
        public Device RegisterDevice(SessionToken token, LicenseDatabase database, Device device) { Session(token, database).Devices.Add(device, (d, i) => d.ID = i); return device; }
        public int UnregisterDevice(SessionToken token, LicenseDatabase database, int id) => Remove(Session(token, database).Devices, id);
        public int UpdateDevice(SessionToken token, LicenseDatabase database, DeviceUpdateHelper device)
        {
            Device stored = Find(Session(token, database).Devices, device.ID);
            stored.Name = device.Name ?? stored.Name;
            stored.Comments = device.Comments ?? stored.Comments;
            stored.ContainerID = device.ContainerID ?? stored.ContainerID;
            stored.Flags = device.Flags ?? stored.Flags;
            stored.Licenses = device.Licenses ?? stored.Licenses;
            return 0;
        }
        #endregion

        #region Users
        public User GetUser(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).Users, id);
        public User GetUserBySid(SessionToken token, LicenseDatabase database, string sid) => UserBySid(Session(token, database), sid);
        public User GetUserByNameAndOrganization(SessionToken token, LicenseDatabase database, string name, string organizationName)
        {
            LicenseDirectory directory = Session(token, database);
            return directory.Users.Values.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(Organization(directory, u.ContainerID), organizationName, StringComparison.OrdinalIgnoreCase))
                ?? throw Fault(NotFound, "User " + name + " not found in " + organizationName + ".");
        }
        public User[] GetUsersByContainer(SessionToken token, LicenseDatabase database, int containerID) => Session(token, database).Users.Values.Where(u => u.ContainerID == containerID).ToArray();
        public User[] GetAllUsers(SessionToken token, LicenseDatabase database) => Session(token, database).Users.Values.ToArray();
        public User[] GetAllUsersEx(SessionToken token, LicenseDatabase database, int posFlag, int negFlag) => Session(token, database).Users.Values.Where(u => (u.Flags & posFlag) == posFlag && (u.Flags & negFlag) == 0).ToArray();
        public User[] GetAllUsersListing(SessionToken token, LicenseDatabase database, UserListingParameters listingParams)
        {
            IEnumerable<User> users = Session(token, database).Users.Values;
            if (listingParams.ID.HasValue) users = users.Where(u => u.ID == listingParams.ID);
            if (listingParams.ContainerID.HasValue) users = users.Where(u => u.ContainerID == listingParams.ContainerID);
            if (listingParams.SID != null) users = users.Where(u => string.Equals(u.SIDString, listingParams.SID, StringComparison.OrdinalIgnoreCase));
            if (listingParams.Name != null) users = users.Where(u => string.Equals(u.Name, listingParams.Name, StringComparison.OrdinalIgnoreCase));
            if (listingParams.Licenses != null) users = users.Where(u => u.Licenses != null && listingParams.Licenses.All(u.Licenses.Contains));
            return users.ToArray();
        }
        public Guid BeginUserListing(SessionToken token, LicenseDatabase database, UserListingParameters parameters)
        {
            User[] users = GetAllUsersListing(token, database, parameters);
            int size = parameters.PageSize > 0 ? parameters.PageSize : 100;
            var pages = new Queue<User[]>(Enumerable.Range(0, (users.Length + size - 1) / size).Select(p => users.Skip(p * size).Take(size).ToArray()));
            Guid opToken = Guid.NewGuid();
            Directory(database).Listings[opToken] = pages;
            return opToken;
        }
        public User[] GetUserListingPage(SessionToken token, Guid opToken)
        {
            if (!SessionOnly(token).Listings.TryGetValue(opToken, out var pages))
                throw Fault(NotFound, "No such listing.");
            return pages.Count > 0 ? pages.Dequeue() : new User[0];
        }
        public User RegisterUser(SessionToken token, LicenseDatabase database, User user, string password)
        {
            LicenseDirectory directory = Session(token, database);
            Find(directory.Containers, user.ContainerID);
            if (directory.Users.Values.Any(u => string.Equals(u.Name, user.Name, StringComparison.OrdinalIgnoreCase) && u.ContainerID == user.ContainerID))
                throw Fault(AlreadyExists, "User " + user.Name + " exists.");
            return AddUser(directory, user, password);
        }
        public int UnregisterUserBySid(SessionToken token, LicenseDatabase database, string sid)
        {
            LicenseDirectory directory = Session(token, database);
            directory.Users.Remove(UserBySid(directory, sid).ID);
            directory.Passwords.Remove(sid);
            foreach (var members in directory.Members.Values)
                members.Remove(sid);
            return 0;
        }
        public int UpdateUserEx(SessionToken token, LicenseDatabase database, UserUpdateExHelper helper)
        {
            LicenseDirectory directory = Session(token, database);
            User user = Find(directory.Users, helper.ID);
            foreach (var parameter in helper.Parameters)
            {
                object value = parameter.Value.Value;
                switch (parameter.Key)
                {
                    case "Comments": user.Comments = (string)value; break;
                    case "ContainerID": user.ContainerID = (int)value; break;
                    case "Flags": user.Flags = (int)value; break;
                    case "Licenses": user.Licenses = (Guid[])value; break;
                    case "Name": user.Name = (string)value; break;
                    case "Password": directory.Passwords[user.SIDString] = (string)value; break;
                    case "PasswordUsesLeft": user.PasswordUsesLeft = (int)value; break;
                    case "ProviderID": user.ProviderID = (int)value; break;
                }
            }
            return 0;
        }
        public UserImportResult[] ImportUserList(SessionToken token, LicenseDatabase database, string usersXml)
        {
            LicenseDirectory directory = Session(token, database);
            var results = new List<UserImportResult>();
            foreach (XElement element in XDocument.Parse(usersXml).Descendants("User"))
            {
                var result = new UserImportResult() { Name = (string)element.Attribute("Name") };
                try
                {
                    result.SID = RegisterUser(token, database, new User() { Name = result.Name, ContainerID = 1, Flags = (int)UserFlags.ObnevioUser }, (string)element.Attribute("Password")).SIDString;
                }
                catch (FaultException e)
                {
                    result.Error = e.Message;
                }
                results.Add(result);
            }
            return results.ToArray();
        }
        public void BeginPasswordReset2(LicenseDatabase database, string userName, string organizationName, string url) => throw Fault(NotSupported, "The stand-in sends no mail, so it starts no password reset.");
        public int CompletePasswordReset(string resetToken, LicenseDatabase database, string password)
        {
            LicenseDirectory directory = Directory(database);
            if (resetToken == null || !directory.PasswordResets.TryGetValue(resetToken, out string sid))
                throw Fault(AccessDenied, "The reset token is not valid.");
            directory.Passwords[sid] = password;
            directory.PasswordResets.Remove(resetToken);
            return 0;
        }
        public void CheckTokenValid(string resetToken, LicenseDatabase database)
        {
            if (resetToken == null || !Directory(database).PasswordResets.ContainsKey(resetToken))
                throw Fault(AccessDenied, "The reset token is not valid.");
        }
        #endregion

        #region Groups
        public Group GetGroup(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).Groups, id);
        public Group GetGroupBySid(SessionToken token, LicenseDatabase database, string sid) => GroupBySid(Session(token, database), sid);
        public Group GetCachedDirectoryGroupBySid(SessionToken token, LicenseDatabase database, string sid) => GroupBySid(Session(token, database), sid);
        public Group[] GetGroupsByContainer(SessionToken token, LicenseDatabase database, int containerID) => Session(token, database).Groups.Values.Where(g => g.ContainerID == containerID).ToArray();
        public Group[] GetAllGroups(SessionToken token, LicenseDatabase database) => Session(token, database).Groups.Values.ToArray();
        public Group RegisterGroup(SessionToken token, LicenseDatabase database, Group group)
        {
            LicenseDirectory directory = Session(token, database);
            Find(directory.Containers, group.ContainerID);
            group.SIDString = group.SIDString ?? directory.NewSid();
            directory.Groups.Add(group, (g, i) => g.ID = i);
            directory.Members[group.SIDString] = new Dictionary<string, string>();
            return group;
        }
        public int RegisterOrUpdateCachedDirectoryGroup(SessionToken token, LicenseDatabase database, string sid, string name)
        {
            LicenseDirectory directory = Session(token, database);
            Group group = directory.Groups.Values.FirstOrDefault(g => g.SIDString == sid);
            if (group == null)
                RegisterGroup(token, database, new Group() { SIDString = sid, Name = name, ContainerID = 1 });
            else
                group.Name = name;
            return 0;
        }
        public int UpdateGroup(SessionToken token, LicenseDatabase database, GroupUpdateHelper group)
        {
            Group stored = Find(Session(token, database).Groups, group.ID);
            stored.Name = group.Name ?? stored.Name;
            stored.Comments = group.Comments ?? stored.Comments;
            stored.ContainerID = group.ContainerID ?? stored.ContainerID;
            stored.Flags = group.Flags ?? stored.Flags;
            return 0;
        }
        public int UnregisterGroupBySid(SessionToken token, LicenseDatabase database, string sid)
        {
            LicenseDirectory directory = Session(token, database);
            directory.Groups.Remove(GroupBySid(directory, sid).ID);
            directory.Members.Remove(sid);
            foreach (var members in directory.Members.Values)
                members.Remove(sid);
            return 0;
        }
        public Dictionary<string, string> GetGroupMembers(SessionToken token, LicenseDatabase database, string sid)
        {
            LicenseDirectory directory = Session(token, database);
            GroupBySid(directory, sid);
            return directory.Members[sid];
        }
        public MemberAttributes[] GetGroupMembersWithAttributes(SessionToken token, LicenseDatabase database, string sid)
        {
            LicenseDirectory directory = Session(token, database);
            return GetGroupMembers(token, database, sid).Select(m => new MemberAttributes()
            {
                SIDString = m.Key,
                Name = m.Value,
                AccountType = directory.Groups.Values.Any(g => g.SIDString == m.Key) ? 1 : 0
            }).ToArray();
        }
        public int SetGroupMembers(SessionToken token, LicenseDatabase database, string sid, string[] members)
        {
            LicenseDirectory directory = Session(token, database);
            GroupBySid(directory, sid);
            var names = new Dictionary<string, string>();
            foreach (string member in members)
                names[member] = TrusteeName(directory, member) ?? throw Fault(NotFound, "Trustee " + member + " not found.");
            directory.Members[sid] = names;
            return 0;
        }
        public SidAndName[] GetLFDSGroupMembership(SessionToken token, LicenseDatabase database, string sid, int flags)
        {
            return GroupsOf(Session(token, database), sid).Select(g => new SidAndName() { SID = g.SIDString, Name = g.Name }).ToArray();
        }
        public SidAndName[] LookupNestedGroupMembership(SessionToken token, LicenseDatabase database, string sidOrName, string providerName)
        {
            LicenseDirectory directory = Session(token, database);
            string sid = directory.Users.Values.Where(u => u.Name == sidOrName).Select(u => u.SIDString).FirstOrDefault() ?? sidOrName;
            return GetLFDSGroupMembership(token, database, sid, 0);
        }
        #endregion

        #region Trustees: claims, attributes, ACEs, tokens
        public TrusteeClaims GetTrusteeClaims(SessionToken token, LicenseDatabase database, string sid)
        {
            LicenseDirectory directory = Session(token, database);
            return directory.Claims.TryGetValue(sid, out TrusteeClaims claims) ? claims : new TrusteeClaims() { Claims = new Dictionary<string, ClaimValue>() };
        }
        public int SetTrusteeClaims(SessionToken token, LicenseDatabase database, string sid, TrusteeClaims claims)
        {
            LicenseDirectory directory = Session(token, database);
            if (TrusteeName(directory, sid) == null)
                throw Fault(NotFound, "Trustee " + sid + " not found.");
            directory.Claims[sid] = claims ?? new TrusteeClaims() { Claims = new Dictionary<string, ClaimValue>() };
            return 0;
        }
        public TrusteeAttributes GetTrusteeAttributes(SessionToken token, LicenseDatabase database, string sid)
        {
            LicenseDirectory directory = Session(token, database);
            return directory.Attributes.TryGetValue(sid, out TrusteeAttributes attributes) ? attributes : new TrusteeAttributes() { Attributes = new Dictionary<string, string>() };
        }
        public Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx(SessionToken token, LicenseDatabase database, string sid, int flags, string[] attributeNames)
        {
            return new Dictionary<string, TrusteeAttributes>() { { Directory(database).Record.RealmName, GetTrusteeAttributes(token, database, sid) } };
        }
        public int SetTrusteeAttributes(SessionToken token, LicenseDatabase database, string sid, TrusteeAttributes attributes)
        {
            LicenseDirectory directory = Session(token, database);
            if (TrusteeName(directory, sid) == null)
                throw Fault(NotFound, "Trustee " + sid + " not found.");
            directory.Attributes[sid] = attributes ?? new TrusteeAttributes() { Attributes = new Dictionary<string, string>() };
            return 0;
        }
        public AccessControlEntry[] GetTrusteeACEs(SessionToken token, LicenseDatabase database, string sid) => GetACEs(Session(token, database), "trustee:" + sid);
        public int SetTrusteeACEs(SessionToken token, LicenseDatabase database, string sid, AccessControlEntry[] aces) => SetACEs(Session(token, database), "trustee:" + sid, aces);
        public string GetUnsignedToken(SessionToken token, LicenseDatabase database, string sid) => GetUnsignedTokenEx(token, database, sid, null, null, false);

        /// <summary>
        /// A SAML 2.0 assertion, unsigned, naming the trustee and carrying its claims; the groups
        /// claim lists each group it belongs to as "sid;name".
        /// </summary>
        public string GetUnsignedTokenEx(SessionToken token, LicenseDatabase database, string sid, string identityProviderName, string hostIDs, bool isLocalPrincipal)
        {
            LicenseDirectory directory = Session(token, database);
            string name = TrusteeName(directory, sid) ?? throw Fault(NotFound, "Trustee " + sid + " not found.");
            XNamespace saml = "urn:oasis:names:tc:SAML:2.0:assertion";
            var attributes = new XElement(saml + "AttributeStatement",
                new XElement(saml + "Attribute", new XAttribute("Name", GroupsClaim),
                    GroupsOf(directory, sid).Select(g => new XElement(saml + "AttributeValue", g.SIDString + ";" + g.Name))));
            if (directory.Claims.TryGetValue(sid, out TrusteeClaims claims))
            {
                foreach (var claim in claims.Claims)
                    attributes.Add(new XElement(saml + "Attribute", new XAttribute("Name", claim.Key),
                        (claim.Value.StringValues ?? new string[0]).Select(v => new XElement(saml + "AttributeValue", v))));
            }
            return new XElement(saml + "Assertion", new XAttribute("ID", "_" + Guid.NewGuid().ToString("N")), new XAttribute("Version", "2.0"),
                new XAttribute("IssueInstant", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")),
                new XElement(saml + "Issuer", directory.Record.RealmName),
                new XElement(saml + "Subject", new XElement(saml + "NameID", new XAttribute("Format", "urn:obnevio:names:tc:SAML:2.0:nameid-format:SidAndName"), sid + ";" + name)),
                attributes).ToString();
        }
        public string[] TranslateNames(SessionToken token, LicenseDatabase database, string[] names, int inType, int outType)
        {
            // Name formats: 0 trustee name, 1 SID, 2 display name, 3 user principal name.
            LicenseDirectory directory = Session(token, database);
            Func<User, string>[] formats = { u => u.Name, u => u.SIDString, u => u.DisplayName, u => u.UPN };
            return names.Select(n => directory.Users.Values.Where(u => string.Equals(formats[inType](u), n, StringComparison.OrdinalIgnoreCase)).Select(formats[outType]).FirstOrDefault()).ToArray();
        }
        public DirectorySearchResult[] QueryDirectory(SessionToken token, LicenseDatabase database, DirectorySearchParameters parameters) => throw Fault(NotSupported, "The stand-in serves no directory queries.");
        #endregion

        #region Identity providers and group synchronization
        public IdentityProvider GetIdentityProvider(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).IdentityProviders, id);
        public IdentityProvider[] GetAllIdentityProviders(SessionToken token, LicenseDatabase database) => Session(token, database).IdentityProviders.Values.ToArray();
        public IdentityProvider[] GetIdentityProvidersByType(SessionToken token, LicenseDatabase database, IdentityProviderType type) => Session(token, database).IdentityProviders.Values.Where(p => p.IdentityProviderType == (int)type).ToArray();
        public int RegisterIdentityProvider(SessionToken token, LicenseDatabase database, IdentityProvider provider) => Session(token, database).IdentityProviders.Add(provider, (p, i) => p.ID = i);
        public int UnregisterIdentityProvider(SessionToken token, LicenseDatabase database, int id) => Remove(Session(token, database).IdentityProviders, id);
        public int UnregisterIdentityProviderEx(SessionToken token, LicenseDatabase database, int id, int flags) => Remove(Session(token, database).IdentityProviders, id);
        public int UpdateIdentityProvider(SessionToken token, LicenseDatabase database, IdentityProviderUpdateHelper provider)
        {
            IdentityProvider stored = Find(Session(token, database).IdentityProviders, provider.ID);
            stored.Name = provider.Name ?? stored.Name;
            stored.Host = provider.Host ?? stored.Host;
            stored.Configurations = provider.Configurations ?? stored.Configurations;
            return 0;
        }
        public AccessControlEntry[] GetIdentityProviderACEs(SessionToken token, LicenseDatabase database, int id) => GetACEs(Session(token, database), "idp:" + id);
        public int SetIdentityProviderACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) => SetACEs(Session(token, database), "idp:" + id, aces);
        public ADGSRule[] GetADGSRulesByIdentityProvider(SessionToken token, LicenseDatabase database, int identityProviderID) { Find(Session(token, database).IdentityProviders, identityProviderID); return new ADGSRule[0]; }
        public void ExecuteADGS(SessionToken token, LicenseDatabase database) => throw Fault(NotSupported, "The stand-in has no Active Directory to synchronize.");
        public ADGSState GetADGSState(SessionToken token, LicenseDatabase database) { Session(token, database); return new ADGSState() { State = 3 }; }
        public int RegisterTokenSigningCertificate(SessionToken token, LicenseDatabase database, TokenSigningCertificate certificate) { Session(token, database).Certificates.Add(certificate); return 0; }
        public TokenSigningCertificate GetTokenSigningCertificate(SessionToken token, LicenseDatabase database, int providerID, string thumbprint)
        {
            return Session(token, database).Certificates.FirstOrDefault(c => c.ProviderID == providerID && string.Equals(c.Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase))
                ?? throw Fault(NotFound, "Certificate " + thumbprint + " not found.");
        }
        public int UnregisterTokenSigningCertificate(SessionToken token, LicenseDatabase database, int providerID, string thumbprint)
        {
            Session(token, database).Certificates.Remove(GetTokenSigningCertificate(token, database, providerID, thumbprint));
            return 0;
        }
        public int UpdateTokenSigningCertificate(SessionToken token, LicenseDatabase database, TokenSigningCertificateUpdateHelper certificate)
        {
            TokenSigningCertificate stored = GetTokenSigningCertificate(token, database, certificate.ProviderID, certificate.Thumbprint);
            stored.Notes = certificate.Notes ?? stored.Notes;
            return 0;
        }
        public FederationMetadata GetFederationMetadata(SessionToken token, LicenseDatabase database, string host) => throw Fault(NotSupported, "The stand-in is no federation identity provider.");
        public FederationLoginOption[] GetAllFederationLoginOptions(LicenseDatabase database) { Directory(database); return new FederationLoginOption[0]; }
        public string GetFederatedLoginRedirectUrl(LicenseDatabase database, string providerName, string targetUrl) => throw Fault(NotSupported, "The stand-in is no federation identity provider.");
        public string GetFederatedLoginTargetUrl(LicenseDatabase database, string relayState) => throw Fault(NotSupported, "The stand-in is no federation identity provider.");
        #endregion

        #region Definitions
        public AttributeDefinition GetTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, string uri) => Session(token, database).AttributeDefinitions.Values.FirstOrDefault(d => d.URI == uri) ?? throw Fault(NotFound, uri + " not found.");
        public AttributeDefinition[] GetAllTrusteeAttributeDefinitions(SessionToken token, LicenseDatabase database) => Session(token, database).AttributeDefinitions.Values.ToArray();
        public int RegisterTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, AttributeDefinition definition) => Session(token, database).AttributeDefinitions.Add(definition, (d, i) => d.ID = i);
        public int UnregisterTrusteeAttributeDefinition(SessionToken token, LicenseDatabase database, string uri) => Remove(Session(token, database).AttributeDefinitions, GetTrusteeAttributeDefinition(token, database, uri).ID);
        public AccessControlEntry[] GetTrusteeAttributeDefinitionACEs(SessionToken token, LicenseDatabase database, string uri) => GetACEs(Session(token, database), "attribute:" + uri);
        public int SetTrusteeAttributeDefinitionACEs(SessionToken token, LicenseDatabase database, string uri, AccessControlEntry[] aces) => SetACEs(Session(token, database), "attribute:" + uri, aces);
        public ClaimDefinition GetClaimDefinition(SessionToken token, LicenseDatabase database, string uri) => Session(token, database).ClaimDefinitions.Values.FirstOrDefault(d => d.URI == uri) ?? throw Fault(NotFound, uri + " not found.");
        public ClaimDefinition[] GetAllClaimDefinitions(SessionToken token, LicenseDatabase database) => Session(token, database).ClaimDefinitions.Values.ToArray();
        public int RegisterClaimDefinition(SessionToken token, LicenseDatabase database, ClaimDefinition definition) => Session(token, database).ClaimDefinitions.Add(definition, (d, i) => d.ID = i);
        public int UnregisterClaimDefinition(SessionToken token, LicenseDatabase database, string uri) => Remove(Session(token, database).ClaimDefinitions, GetClaimDefinition(token, database, uri).ID);
        public AccessControlEntry[] GetClaimDefinitionACEs(SessionToken token, LicenseDatabase database, string uri) => GetACEs(Session(token, database), "claim:" + uri);
        public int SetClaimDefinitionACEs(SessionToken token, LicenseDatabase database, string uri, AccessControlEntry[] aces) => SetACEs(Session(token, database), "claim:" + uri, aces);
        #endregion

        #region Mail
        public MailServer GetMailServer(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).MailServers, id);
        public MailServer[] GetAllMailServers(SessionToken token, LicenseDatabase database) => Session(token, database).MailServers.Values.ToArray();
        public MailServer[] GetMailServersByContainer(SessionToken token, LicenseDatabase database, int containerID) => Session(token, database).MailServers.Values.ToArray();
        public int RegisterMailServer(SessionToken token, LicenseDatabase database, MailServer server, string password) => Session(token, database).MailServers.Add(server, (s, i) => s.ID = i);
        public int RegisterMailServerWithACEs(SessionToken token, LicenseDatabase database, MailServer server, string password, AccessControlEntry[] aces)
        {
            int id = RegisterMailServer(token, database, server, password);
            SetACEs(Directory(database), "mailserver:" + id, aces);
            return id;
        }
        public int UnregisterMailServer(SessionToken token, LicenseDatabase database, int id) => Remove(Session(token, database).MailServers, id);
        public int UpdateMailServer(SessionToken token, LicenseDatabase database, MailServerUpdateHelper server)
        {
            MailServer stored = Find(Session(token, database).MailServers, server.ID);
            stored.Name = server.Name ?? stored.Name;
            stored.Host = server.Host ?? stored.Host;
            stored.Sender = server.Sender ?? stored.Sender;
            stored.Username = server.Username ?? stored.Username;
            stored.Port = server.Port ?? stored.Port;
            stored.Flags = server.Flags ?? stored.Flags;
            return 0;
        }
        public AccessControlEntry[] GetMailServerACEs(SessionToken token, LicenseDatabase database, int id) => GetACEs(Session(token, database), "mailserver:" + id);
        public int SetMailServerACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) => SetACEs(Session(token, database), "mailserver:" + id, aces);
        public int TestMailServer(SessionToken token, LicenseDatabase database, int id, string sender, string recipient, string subject, string text) => throw Fault(NotSupported, "The stand-in sends no mail.");
        public int TestMailServerEx(SessionToken token, LicenseDatabase database, MailServer server, string password, string sender, string recipient, string subject, string text) => throw Fault(NotSupported, "The stand-in sends no mail.");
        public int TestExistingMailServer(SessionToken token, LicenseDatabase database, int id, string recipient, string subject, string text) => throw Fault(NotSupported, "The stand-in sends no mail.");
        public int TestForthcomingMailServer(SessionToken token, LicenseDatabase database, MailServer mailServer, string password, string recipient, string subject, string text) => throw Fault(NotSupported, "The stand-in sends no mail.");
        public MailNotificationTemplate GetMailNotificationTemplate(SessionToken token, LicenseDatabase database, int id) => Find(Session(token, database).MailTemplates, id);
        public MailNotificationTemplate[] GetAllMailNotificationTemplates(SessionToken token, LicenseDatabase database) => Session(token, database).MailTemplates.Values.ToArray();
        public MailNotificationTemplate[] GetMailNotificationTemplatesByContainer(SessionToken token, LicenseDatabase database, int containerID) => Session(token, database).MailTemplates.Values.ToArray();
        public int RegisterMailNotificationTemplate(SessionToken token, LicenseDatabase database, MailNotificationTemplate template) => Session(token, database).MailTemplates.Add(template, (t, i) => t.ID = i);
        public int RegisterMailNotificationTemplateWithACEs(SessionToken token, LicenseDatabase database, MailNotificationTemplate template, AccessControlEntry[] aces)
        {
            int id = RegisterMailNotificationTemplate(token, database, template);
            SetACEs(Directory(database), "mailtemplate:" + id, aces);
            return id;
        }
        public int UnregisterMailNotificationTemplate(SessionToken token, LicenseDatabase database, int id) => Remove(Session(token, database).MailTemplates, id);
        public int UpdateMailNotificationTemplate(SessionToken token, LicenseDatabase database, MailNotificationTemplateUpdateHelper template)
        {
            MailNotificationTemplate stored = Find(Session(token, database).MailTemplates, template.ID);
            stored.Name = template.Name ?? stored.Name;
            stored.Subject = template.Subject ?? stored.Subject;
            stored.Text = template.Text ?? stored.Text;
            return 0;
        }
        public AccessControlEntry[] GetMailNotificationTemplateACEs(SessionToken token, LicenseDatabase database, int id) => GetACEs(Session(token, database), "mailtemplate:" + id);
        public int SetMailNotificationTemplateACEs(SessionToken token, LicenseDatabase database, int id, AccessControlEntry[] aces) => SetACEs(Session(token, database), "mailtemplate:" + id, aces);
        #endregion
    }
}
