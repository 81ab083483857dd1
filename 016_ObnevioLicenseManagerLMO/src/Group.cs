/*
 * Wraps one directory group held by a remote license service so client code can change it locally
 * and then push the changes to the server. The property setters write into the wrapped service
 * object and record which fields changed in a bit mask. Register sends the whole object and takes
 * back the server's copy, while Update sends only the marked fields; both clear the mask once the
 * call succeeds. Every other operation opens a fresh service client for that call, passes the
 * database's session token and license database, and names the group by its SID string. Any
 * exception is passed to Utils.ConvertLMException, and the exception it returns is thrown.
 */
using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A Group is either made new through Create or built around a service object returned from
    /// elsewhere. A new group has no server-assigned ID or SID until Register replaces the wrapped
    /// object, so the SID-based calls below send whatever SID the fresh object holds until then.
    /// </summary>
    public class Group : ITrustee
    {
        /// <summary>
        /// Owning database; it supplies the server connection, the session token and the license
        /// database name for every service call below.
        /// </summary>
        Database m_Database;
        /// <summary>
        /// Service-side data object; the properties read and write it directly, and Register swaps
        /// it for the object the server returns.
        /// </summary>
        LicenseManagerService.Group m_Group;
        /// <summary>
        /// Bit mask of ChangeFlags naming the fields changed since the last successful Register or
        /// Update; Update reads it to choose which fields to send.
        /// </summary>
        ChangeFlags m_Dirty;

        /// <summary>
        /// The database this group object is registered to
        /// </summary>
        public Database Database
        {
            get
            {
                return m_Database;
            }
        }

        /// <summary>
        /// The group's LM-assigned ID
        /// </summary>
        public int ID
        {
            // Read-only here; the value changes only when Register replaces the wrapped object
            // with the server's copy.
            get
            {
                return m_Group.ID;
            }
        }

        /// <summary>
        /// The group's Windows SID as a string
        /// </summary>    
        public string SIDString
        {
            get
            {
                return m_Group.SIDString;
            }
        }

        /// <summary>
        /// The group's name
        /// </summary>
        public string Name
        {
            get
            {
                return m_Group.Name;
            }
            // Every assignment marks the field as changed, even when the new value equals the old
            // one, so the next Update will send it.
            set
            {
                m_Group.Name = value;
                m_Dirty |= ChangeFlags.Name;
            }
        }

        /// <summary>
        /// A comment appended to the group by administrators
        /// </summary>
        public string Comments
        {
            get
            {
                return m_Group.Comments;
            }
            set
            {
                m_Group.Comments = value;
                m_Dirty |= ChangeFlags.Comments;
            }
        }

        /// <summary>
        /// The ID of the group's container
        /// </summary>
        public int ContainerID
        {
            get
            {
                return m_Group.ContainerID;
            }
            set
            {
                // The new container only reaches the server at the next Update or Register; until
                // then GetContainer looks up this local value.
                m_Group.ContainerID = value;
                m_Dirty |= ChangeFlags.ContainerID;
            }
        }

        /// <summary>
        /// The group's flags as defined in <see cref="LicenseManagerService.UserFlags"/>
        /// </summary>
        /// <remarks>
        /// Use <see cref="SetFlag"/> and <see cref="GetFlag"/> for individual manipulation
        /// of flags
        /// </remarks>
        public int Flags
        {
            get
            {
                return m_Group.Flags;
            }
            // SetFlag also goes through this setter, so toggling a single flag marks the whole
            // Flags field as changed and Update sends the full integer.
            set
            {
                m_Group.Flags = value;
                m_Dirty |= ChangeFlags.Flags;
            }
        }

        /// <summary>
        /// A shortcut to set/get the <see cref="UserFlags.UseOwnAudit"/> flag
        /// </summary>
        public bool UseOwnAuditMask
        {
            // Not stored separately: it reads and writes one bit of Flags through GetFlag and
            // SetFlag, so changing it marks Flags as changed.
            get
            {
                return GetFlag(UserFlags.UseOwnAudit);
            }
            set 
            {
                SetFlag(value, UserFlags.UseOwnAudit);
            }
        }
       
        /// <summary>
        /// Groups can only be created through this constructor or the static <see cref="Create"/> method.
        /// </summary>
        /// <param name="database">The database into which this group will be registered</param>
        internal Group(Database database)
        {
            m_Database = database;
            m_Group = new LicenseManagerService.Group();
            // The container ID starts at 1 without being marked as changed; Register still sends
            // it, because Register sends the whole object and not just the marked fields.
            m_Group.ContainerID = 1;
        }

        /// <summary>
        /// Groups can be obtained only from queries or other methods and then
        /// use this form of the constructor to construct the object.
        /// </summary>
        /// <param name="database">The database from which this object was found</param>
        /// <param name="group">The underlying group object.</param>
        internal Group(Database database, LicenseManagerService.Group group)
        {
            m_Database = database;
            // The dirty mask starts at zero here, so until a property is set, Update sends only
            // this group's ID.
            m_Group = group;
        }

        /// <summary>
        /// Create a new, unregistered group
        /// </summary>
        /// <param name="database">The database into which this group will be registered</param>
        /// <returns>The new group</returns>
        public static Group Create(Database database)
        {
            // Only forwards to the internal constructor, giving public code a way to make an
            // unregistered group.
            return new Group(database);
        }

        /// <summary>
        /// Get the value of an arbitrary flag
        /// </summary>
        /// <param name="flag">The flag to get</param>
        /// <returns>The value of the given flag</returns>
        private bool GetFlag(UserFlags flag)
        {
            // Any overlapping bit counts as set. With Flags 6 and a flag value of 2, 6 & 2 = 2 is
            // nonzero, so the result is true; with Flags 4, 4 & 2 = 0, so it is false.
            return ((Flags & (int)flag) != 0);
        }

        /// <summary>
        /// Set the value of an arbitrary flag
        /// </summary>
        /// <param name="bSet">The value to set the flag to (true=1 false=0)</param>
        /// <param name="flag">The flag to set</param>
        private void SetFlag(bool bSet, UserFlags flag)
        {
            // Both branches assign through the Flags property, so they mark Flags as changed.
            // Setting a flag of value 2 on Flags 4 gives 4 | 2 = 6; clearing it from 6 gives 6 &
            // ~2 = 4, and other bits stay as they were.
            if (bSet)
            {
                Flags |= (int)flag;
            }
            else
            {
                Flags &= ~(int)flag;
            }
        }

        /// <summary>
        /// Register this group object as a trustee
        /// </summary>
        /// <returns>0 always returned</returns>
        /// <exception cref="Obnevio.LicenseManager.LMO.LicenseManagerException">
        /// With an ErrorKind of EntityNameInvalid, if the group's name is already taken by someone else.
        /// </exception>
        /// <exception cref="GroupNameInvalid" />
        public int Register()
        {
            try
            {
                // Each call opens its own service client, and the using block disposes it whether
                // the call returns or throws.
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // The group the server returns replaces the local one, so ID and SIDString now
                    // hold the values the server assigned.
                    m_Group = clientProxy.Client.RegisterGroup(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Group);
                    // The mask is cleared only after the call succeeds; the whole object was sent,
                    // so no change is left pending.
                    m_Dirty = 0;
                    // The result is 0 whenever the call succeeds; failures surface only as
                    // exceptions.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including one raised while opening the client or fetching the
                // session token, goes through Utils.ConvertLMException, and whatever exception it
                // returns is thrown.
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Unregister this group
        /// </summary>
        /// <returns>0 always returned</returns>
        /// <exception cref="GroupNotFound" />
        public int Unregister()
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // The group is identified by its SID string, and the service's return value is
                    // passed back. The local object and the dirty mask are left untouched, so this
                    // object still holds the group's last known data.
                    return clientProxy.Client.UnregisterGroupBySid(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Group.SIDString);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Update register group
        /// </summary>
        /// <returns>Always 0</returns>
        /// <exception cref="GroupNameInvalid" />
        /// <exception cref="ContainerNotFound" />
        public int Update()
        {
            try
            {
                // The helper carries the ID plus only those fields whose bits are set in m_Dirty;
                // the other fields are left unset on it. For example, after setting Name and
                // Comments, m_Dirty is 1 | 4 = 5, so the helper gets ID, Comments and Name but not
                // ContainerID or Flags.
                var helper = new GroupUpdateHelper();

                // The ID selects the group on the server, so it is always sent, whatever the mask
                // holds.
                helper.ID = m_Group.ID;

                if ((m_Dirty & ChangeFlags.Comments) != 0)
                    helper.Comments = m_Group.Comments;

                if ((m_Dirty & ChangeFlags.ContainerID) != 0)
                    helper.ContainerID = m_Group.ContainerID;

                if ((m_Dirty & ChangeFlags.Flags) != 0)
                    helper.Flags = m_Group.Flags;

                if ((m_Dirty & ChangeFlags.Name) != 0)
                    helper.Name = m_Group.Name;

                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // If UpdateGroup throws, the next line is skipped and m_Dirty keeps its bits,
                    // so a later Update resends the same fields.
                    int ret = clientProxy.Client.UpdateGroup(m_Database.GetSessionToken(), m_Database.LicenseDatabase, helper);
                    m_Dirty = 0;
                    // Passes back whatever the service returned.
                    return ret;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieve the container this group is located in
        /// </summary>
        /// <returns>The group's container</returns>
        public Container GetContainer()
        {
            try
            {
                // Goes through the Database rather than opening a client here. It uses the
                // container ID held locally, which can differ from the server's if ContainerID was
                // set but not yet sent.
                return m_Database.GetContainer(m_Group.ContainerID);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieve the group's claims
        /// </summary>
        /// <returns>The claims this group has</returns>
        public TrusteeClaims GetClaims()
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // The raw service result is wrapped in the library's TrusteeClaims type before
                    // it is returned.
                    return new TrusteeClaims(clientProxy.Client.GetTrusteeClaims(m_Database.GetSessionToken(), 
                                                                                    m_Database.LicenseDatabase, 
                                                                                    m_Group.SIDString));
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Set this group's claims 
        /// </summary>
        /// <param name="claims">The claims to set</param>
        /// <returns>Always 0</returns>
        /// <exception cref="UserNotFound" />
        /// <exception cref="ClaimInvalid" />
        public int SetClaims(TrusteeClaims claims)
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // A null claims argument is passed to the service as null instead of being
                    // converted.
                    return clientProxy.Client.SetTrusteeClaims(m_Database.GetSessionToken(),
                                                                m_Database.LicenseDatabase,
                                                                m_Group.SIDString,
                                                                claims == null ? null : claims.ToLMSTrusteeClaims());
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieve the trustee attributes for this group
        /// </summary>
        /// <returns>The group's attributes</returns>
        public TrusteeAttributes GetTrusteeAttributes()
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // The raw service attributes are wrapped in the library's TrusteeAttributes
                    // type before they are returned.
                    return new TrusteeAttributes(clientProxy.Client.GetTrusteeAttributes(m_Database.GetSessionToken(), 
                                                                                            m_Database.LicenseDatabase, 
                                                                                            m_Group.SIDString));
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Get the trustee attributes for every component that is present in the given database.
        /// </summary>
        /// <returns>The group's attributes</returns>
        public Dictionary<string,TrusteeAttributes> GetTrusteeAttributesEx()
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    Dictionary<string, TrusteeAttributes> dictAttributes = new Dictionary<string, TrusteeAttributes>();
                    Dictionary<string, LicenseManagerService.TrusteeAttributes> dictLmsAttributes = clientProxy.Client.GetTrusteeAttributesEx(m_Database.GetSessionToken(),
                                                                                                                                m_Database.LicenseDatabase,
                                                                                                                                m_Group.SIDString,
                                                                                                                                3,
                                                                                                                                null);
                    // Each service attributes object is wrapped under its original key, so the
                    // result has exactly one entry for each key the service returned.
                    foreach (KeyValuePair<string, LicenseManagerService.TrusteeAttributes> attrPair in dictLmsAttributes)
                    {
                        dictAttributes[attrPair.Key] = new TrusteeAttributes(attrPair.Value);
                    }
                    return dictAttributes;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Set the group's trustee attributes
        /// </summary>
        /// <param name="attributes">The attributes to set</param>
        /// <returns>Always 0</returns>
        /// <exception cref="AttributeNameInvalid" />
        /// <exception cref="ColonNotFound" />
        /// <exception cref="UserNotFound" />
        public int SetTrusteeAttributes(TrusteeAttributes attributes)
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // A null attributes argument is passed to the service as null instead of being
                    // converted.
                    return clientProxy.Client.SetTrusteeAttributes(m_Database.GetSessionToken(),
                                                                    m_Database.LicenseDatabase,
                                                                    m_Group.SIDString,
                                                                    attributes == null ? null : attributes.ToLMSTrusteeAttributes());
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Get a list of all trustees that are members of this group
        /// </summary>
        /// <returns>A dictionary of trustee names indexed by their SID</returns>
        public Dictionary<string,string> GetMembers()
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // Returns the service's dictionary unchanged; it is keyed by member SID, with
                    // member names as values.
                    return clientProxy.Client.GetGroupMembers(m_Database.GetSessionToken(),
                                                                        m_Database.LicenseDatabase,
                                                                        m_Group.SIDString);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Get a list of all trustees that are members of this group
        /// </summary>
        /// <returns>A collection of <see cref="LicenseManagerService.MemberAttributes"/> </returns>
        public List<MemberAttributes> GetMembersWithAttributes()
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    LicenseManagerService.MemberAttributes[] memberAttributesCollection = clientProxy.Client.GetGroupMembersWithAttributes(m_Database.GetSessionToken(),
                                                                        m_Database.LicenseDatabase,
                                                                        m_Group.SIDString);
                    List<MemberAttributes> uiMemberAttributesCollection = new List<MemberAttributes>();
                    // Each service entry is wrapped in the library's MemberAttributes type, and
                    // the order the service returned is kept.
                    foreach (var memberAttr in memberAttributesCollection)
                        uiMemberAttributesCollection.Add(new MemberAttributes(memberAttr));
                    return uiMemberAttributesCollection;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Set this group's members
        /// </summary>
        /// <param name="members">A list of SID strings designating the members of a group</param>
        /// <returns>Always 0</returns>
        public int SetMembers(List<string> members)
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // ToArray sends the list as an array. A null list fails here, before the
                    // service is called, and that exception is converted like any other.
                    return clientProxy.Client.SetGroupMembers(m_Database.GetSessionToken(),
                                                                m_Database.LicenseDatabase,
                                                                m_Group.SIDString,
                                                                members.ToArray());
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Register or update the group name of a given sid in the cache DB
        /// </summary>
        /// <param name="sid">SID in hex string</param>
        /// <param name="name">Group name to set</param>
        /// <returns>Always 0</returns>
        public int RegisterOrUpdateCachedDirectoryGroup(string sid, string name)
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // Uses the sid and name passed in, not this group's own fields; only the
                    // connection, the token and the license database come from this object.
                    return clientProxy.Client.RegisterOrUpdateCachedDirectoryGroup(m_Database.GetSessionToken(),
                                                                m_Database.LicenseDatabase,
                                                                sid, 
                                                                name);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Get this group's access control entries
        /// </summary>
        /// <returns>An array of access control entries</returns>
        public List<AccessControlEntry> GetACEs()
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    LicenseManagerService.AccessControlEntry[] lacArr = clientProxy.Client.GetTrusteeACEs(m_Database.GetSessionToken(),
                                                                                                            m_Database.LicenseDatabase,
                                                                                                            m_Group.SIDString);
                    List<AccessControlEntry> acArr = new List<AccessControlEntry>();
                    // Each service entry is wrapped in the library's AccessControlEntry type, and
                    // the service's order is kept.
                    foreach (LicenseManagerService.AccessControlEntry ace in lacArr)
                    {
                        acArr.Add(new AccessControlEntry(ace));
                    }
                    return acArr;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Set this group's access control entries.
        /// </summary>
        /// <param name="aces">An array of access control entries</param>
        public int SetACEs(List<AccessControlEntry> aces)
        {
            try
            {
                // Each wrapper's ACE is unwrapped into an array of the same length and order
                // before any client is opened. A null list fails here and is converted like any
                // other error.
                LicenseManagerService.AccessControlEntry[] laces = new LicenseManagerService.AccessControlEntry[aces.Count];

                for (int i = 0; i < aces.Count; i++)
                {
                    laces[i] = aces[i].ACE;
                }

                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    return clientProxy.Client.SetTrusteeACEs(m_Database.GetSessionToken(),
                                                                    m_Database.LicenseDatabase,
                                                                    m_Group.SIDString,
                                                                    laces);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Get all groups and users which this group is a member of
        /// </summary>
        /// <param name="flags">Flags - LFDS_FLAG_GROUP and LFDS_FLAG_USER</param>
        /// <returns>A list of all groups and users which this group is a member of</returns>
        public List<SidAndName> GetLFDSGroupMembership(int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper clientProxy = m_Database.Server.GetServiceInterface())
                {
                    // The caller's flags are passed to the service unchanged, and the group is
                    // named by its SID string.
                    LicenseManagerService.SidAndName[] lGroupMemberArr = clientProxy.Client.GetLFDSGroupMembership(m_Database.GetSessionToken(),
                                                                                                            m_Database.LicenseDatabase,
                                                                                                            m_Group.SIDString,
                                                                                                            flags);
                    List<SidAndName> groupMemberArr = new List<SidAndName>();
                    // Each service entry is wrapped in the library's SidAndName type, and the
                    // service's order is kept.
                    foreach (LicenseManagerService.SidAndName groupMember in lGroupMemberArr)
                    {
                        groupMemberArr.Add(new SidAndName(groupMember));
                    }
                    return groupMemberArr;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Each value is a separate bit, so several can be combined in m_Dirty. For example,
        /// setting Name and then Flags gives 1 | 2 = 3, and Update tests each bit with &amp;.
        /// </summary>
        private enum ChangeFlags
        {
            Name = 1,
            Flags = 2,
            Comments = 4,
            ContainerID = 8,
        };
    }
}
