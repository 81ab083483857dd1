/*
 * Stand-in for the License Manager server: the in-memory directory it keeps, one
 * LicenseDirectory a license database. Nothing is written to disk; a restart begins again from
 * the databases and users named in App.config.
 */
using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace LicenseManagerServer
{
    /// <summary>
    /// A table of records keyed by the ID the server hands out.
    /// </summary>
    public class Table<T> : Dictionary<int, T>
    {
        private int m_NextID = 1;

        public int Add(T record, Action<T, int> setID)
        {
            int id = m_NextID++;
            setID(record, id);
            this[id] = record;
            return id;
        }
    }

    /// <summary>
    /// One license database and the directory objects it holds.
    /// </summary>
    public class LicenseDirectory
    {
        public LicenseDatabase Record;
        public Table<Container> Containers = new Table<Container>();
        public Table<User> Users = new Table<User>();
        public Table<Group> Groups = new Table<Group>();
        public Table<Host> Hosts = new Table<Host>();
        public Table<Device> Devices = new Table<Device>();
        public Table<MailServer> MailServers = new Table<MailServer>();
        public Table<MailNotificationTemplate> MailTemplates = new Table<MailNotificationTemplate>();
        public Table<IdentityProvider> IdentityProviders = new Table<IdentityProvider>();
        public Table<AttributeDefinition> AttributeDefinitions = new Table<AttributeDefinition>();
        public Table<ClaimDefinition> ClaimDefinitions = new Table<ClaimDefinition>();
        public List<TokenSigningCertificate> Certificates = new List<TokenSigningCertificate>();
        /// <summary>Passwords of the server's own users, by SID.</summary>
        public Dictionary<string, string> Passwords = new Dictionary<string, string>();
        /// <summary>Group members by group SID: member SID to member name.</summary>
        public Dictionary<string, Dictionary<string, string>> Members = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, TrusteeClaims> Claims = new Dictionary<string, TrusteeClaims>();
        public Dictionary<string, TrusteeAttributes> Attributes = new Dictionary<string, TrusteeAttributes>();
        /// <summary>Access control lists by object, keyed "kind:id".</summary>
        public Dictionary<string, AccessControlEntry[]> ACEs = new Dictionary<string, AccessControlEntry[]>();
        public Dictionary<string, string> Settings = new Dictionary<string, string>();
        public Dictionary<Guid, string> LicenseAliases = new Dictionary<Guid, string>();
        public Dictionary<int, ContainerLimits> Limits = new Dictionary<int, ContainerLimits>();
        public Dictionary<int, Dictionary<int, MailNotificationConfiguration>> MailConfigurations = new Dictionary<int, Dictionary<int, MailNotificationConfiguration>>();
        public HashSet<string> ClusterHosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Open user listings: the users of each page still to be read.</summary>
        public Dictionary<Guid, Queue<User[]>> Listings = new Dictionary<Guid, Queue<User[]>>();
        /// <summary>Pending password resets: reset token to user SID.</summary>
        public Dictionary<string, string> PasswordResets = new Dictionary<string, string>();
        /// <summary>Sessions by token ID: the SID of the trustee logged in.</summary>
        public Dictionary<Guid, string> Sessions = new Dictionary<Guid, string>();
        private int m_NextRid = 1000;

        public LicenseDirectory(LicenseDatabase record)
        {
            Record = record;
            // ID 1 is the root container; its organization is "ROOT".
            Containers.Add(new Container() { Name = "(Root)", EffectiveNamespace = "" }, (c, id) => c.ID = id);
        }

        /// <summary>
        /// A new SID of this database: a fixed domain part per database and a growing relative ID.
        /// </summary>
        public string NewSid()
        {
            int domain = Math.Abs(Record.RealmName.ToUpperInvariant().GetHashCode() % 1000000);
            return "S-1-5-21-" + domain + "-" + (m_NextRid++);
        }
    }
}
