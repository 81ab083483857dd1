/*
 * Models a licence-server user on the client. A contract object from the service holds the user's
 * fields, and the property setters record which fields changed in a bit set. Register or Update
 * then sends those fields through a service client wrapper. Every remote call opens a wrapper from
 * the database's server and passes the database session token and licence database name. Any
 * failure is rethrown after conversion by Utils.ConvertLMException. Claims, attributes, ACEs and
 * group membership are addressed by the user's SID string, while Update and Unlock address the
 * user by its numeric ID.
 */
using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    // Represents a user in the license server
    public abstract class User : ITrustee
    {
        // The database where this user is stored
        protected Database m_Database;
        // Contains the contract information about the user
        protected LicenseManagerService.User m_User;
        // Bitwise enum value indicating if and what has been changed since we
        // last registered/updated this user
        protected ChangeFlags m_Dirty = ChangeFlags.None;
        // Possible values for m_Dirty
        protected enum ChangeFlags
        {
            /// <summary>
            /// Each member is a separate bit, so several changes combine. For example, changing
            /// Comments and then Licenses leaves 0x8 | 0x2 = 0xA, and Update then sends exactly
            /// those two fields.
            /// </summary>
            None = 0x0,
            Name = 0x1,
            Licenses = 0x2,
            Flags = 0x4,
            Comments = 0x8,
            ContainerID = 0x10,
            ProviderID = 0x20,
            /// <summary>
            /// No setter in this class raises Password, PasswordUsesLeft or OldPassword. Because
            /// m_Dirty is protected, a derived class can set them, and Update then sends
            /// GetPassword, GetOldPassword or the contract's PasswordUsesLeft.
            /// </summary>
            Password = 0x40,
            PasswordUsesLeft = 0x80,
            OldPassword = 0x100
        }

        #region ITrustee members
        /// <summary>
        /// Left abstract, so every concrete subclass must supply it.
        /// </summary>
        public abstract Dictionary<string, TrusteeAttributes> GetTrusteeAttributesEx();
        #endregion
        #region Properties

        // The database that this user is a member of
        public Database Database
        {
            get { return m_Database; }
        }

        // Unique id of this user
        public int ID
        {
            // On a user built with the one-argument constructor this is the new contract object's
            // default until Register replaces m_User with the service's reply.
            get { return m_User.ID; }
        }

        // Returns a string containing the SID for this user
        public string SIDString
        {
            get { return m_User.SIDString; }
            // This setter marks nothing dirty and ChangeFlags has no SID bit, so Update never
            // sends a changed SID. The SID is the key used by Unregister and all trustee calls.
            protected set { m_User.SIDString = value; }
        }

        // The name of this user, UTF-16
        public string Name
        {
            get { return m_User.Name; }
            // Only derived classes can rename a user; the Name bit makes Update send the new
            // value.
            protected set 
            {
                m_User.Name = value;
                m_Dirty |= ChangeFlags.Name;
            }
        }

        // The fully qualified name of this user
        public string DisplayName
        {
            get { return m_User.DisplayName; }
        }

        // The user principal name of this user ( <sAMAccountName>@<domain> )
        public string UPN
        {
            get { return m_User.UPN; }
        }
        
        // Comments associated with this user, UTF-16
        public string Comments
        {
            get { return m_User.Comments; }
            // Setters write straight into the contract object and only mark a bit; nothing reaches
            // the server until Register or Update runs.
            set 
            {
                m_User.Comments = value;
                m_Dirty |= ChangeFlags.Comments;
            }
        }

        // Licenses currently assigned to this user
        public Guid[] Licenses
        {
            get { return m_User.Licenses; }
            // Only assigning a new array marks Licenses dirty. Changing elements of the returned
            // array in place sets no bit, so Update would not send it.
            set 
            {
                m_User.Licenses = value;
                m_Dirty |= ChangeFlags.Licenses;
            }
        }

        // The container to which this user belongs
        public int ContainerID
        {
            get { return m_User.ContainerID; }
            set 
            {
                // GetContainer reads this local value, so it reflects a change here even before
                // Update has sent it.
                m_User.ContainerID = value;
                m_Dirty |= ChangeFlags.ContainerID;
            }
        }

        // Gets the ID of the licensing server identity provider to which this user belongs
        public int IdentityProviderID
        {
            get { return m_User.ProviderID; }
            // Maps onto the contract's ProviderID field and sets the ProviderID bit.
            protected set 
            {
                m_User.ProviderID = value;
                m_Dirty |= ChangeFlags.ProviderID;
            }
        }

        // User flags
        public int Flags
        {
            get { return m_User.Flags; }
            set 
            {
                // All flag properties write through this setter via SetFlag, so toggling any one
                // of them marks Flags dirty, and Update sends the whole integer.
                m_User.Flags = value;
                m_Dirty |= ChangeFlags.Flags;
            }
        }

        // Controls whether or not to audit actions using this user's ID.
        public bool UseOwnAuditMask
        {
            get { return GetFlag(UserFlags.UseOwnAudit); }
            set { SetFlag(value, UserFlags.UseOwnAudit); }
        }

        // Controls whether or not this user entry can be deleted via the UI.
        public bool Protected
        {
            get { return GetFlag(UserFlags.Protected); }
            set { SetFlag(value, UserFlags.Protected); }
        }

        // Controls user login access via the UI.
        public bool Enabled
        {
            // Stored inverted: setting Enabled to true clears the Disabled bit, and setting it to
            // false sets that bit.
            get { return !GetFlag(UserFlags.Disabled); }
            set { SetFlag(!value, UserFlags.Disabled); }
        }

        /// <summary>
        /// The Is properties only read bits. They change only when Flags is assigned.
        /// </summary>
        public bool IsApplicationAccount
        {
            get { return GetFlag(UserFlags.ApplicationAccount); }
        }

        public bool IsObnevioUser
        {
            get { return GetFlag(UserFlags.ObnevioUser); }
        }

        public bool IsSamlUser
        {
            get { return GetFlag(UserFlags.SamlUser); }
        }

        /// <summary>
        /// Unlike the other checks, this masks with the whole BuiltInProvider value and compares
        /// for equality, so it is true only when the masked bits equal ActiveDirectory exactly. It
        /// reads m_User.Flags directly, not through the Flags property.
        /// </summary>
        public bool IsActiveDirectoryUser
        {
            // If Id Provider flag is not specified, user is from AD.
            get { return ((m_User.Flags & (int)UserFlags.BuiltInProvider) == (int)BuiltInProvider.ActiveDirectory); }
        }

        public bool IsLdapUser
        {
            get { return GetFlag(UserFlags.LdapUser); }
        }

        #endregion

        #region Constructors
        // Called from derived class constructor.  Sub-classes should subscribe to this
        // base constructor since they (should) have sub-classes of Database as the
        // database parameter.
        protected User(Database database)
        {
            // The dirty bits stay None even though ContainerID is assigned, so Update alone would
            // not send the container. Register sends the whole contract object.
            m_Database = database;
            m_User = new LicenseManagerService.User();
            // For now, we always auto-create containers so we assign users to the
            // "Auto-Created Users" container by default.
            m_User.ContainerID = 1;
        }

        /// <summary>
        /// Wraps a contract object received from the service, as Create does. Nothing is marked
        /// dirty, so its values count as already saved.
        /// </summary>
        protected User(Database database, LicenseManagerService.User user)
        {
            m_Database = database;
            m_User = user;
        }
        #endregion

        // Factory method to create a User object by calling the proper 
        // constructor and passing through the parameters.
        internal static User Create(Database database, LicenseManagerService.User user)
        {
            // If Builtin provider flag is set to LFUsers, create a ObnevioUser object
            if ((user.Flags & ((int)(BuiltInProvider.ObnevioUsers))) != 0)
                return new ObnevioUser(database, user);
            // If Builtin provider flag is set to ADLDS, create an LDAP directory user object
            if ((user.Flags & ((int)BuiltInProvider.AdLds)) != 0)
                return new LdapDirectoryUser(database, user);
            // If Builtin provider flag is set to SAML service provider, create a SAML user object
            if ((user.Flags & ((int)BuiltInProvider.SamlSP)) != 0)
                return new SamlUser(database, user);
            // Otherwise, create an Active Directory User object
            return new ActiveDirectoryUser(database, user);
        }

        // Get the password associated with this user
        // This is used when we go to register/update the user's flags
        // Default implementation is to return null since users don't really have 
        // passwords.
        internal virtual String GetPassword()
        {
            return null;
        }

        /// <summary>
        /// Returns null unless overridden. Update calls it only when the OldPassword bit is set.
        /// </summary>
        internal virtual String GetOldPassword()
        {
            return null;
        }

        #region Utility Functions
        //
        // Internal helper functions to make handling the flags easier.
        //
        protected bool GetFlag(UserFlags flag)
        {
            // True when any bit of the mask is present in Flags. It reads through the Flags
            // property, so it sees unsaved changes.
            return ((Flags & ((int)flag)) != 0) ? true : false;
        }

        protected void SetFlag(bool bSet, UserFlags flag)
        {
            // Goes through the Flags setter, so it also marks Flags dirty. For example, with Flags
            // 0x5 and a mask of 0x4, clearing gives 0x5 & ~0x4 = 0x1, and setting leaves 0x5.
            if (bSet)
                Flags |= ((int)flag);
            else
                Flags &= ~((int)flag);
        }
        #endregion

        #region Client API Wrappers

        // Registers this user with the specified license server.
        // NOTE:  The password is retrieved via the virtual function overridden by the derived
        // classes.
        public int Register()
        {
            // The whole contract object is sent and the service's returned object replaces m_User,
            // so values assigned by the server, such as ID, become visible. The dirty bits are
            // then cleared. A successful call always returns 0.
            try
            {
              // The using block disposes the wrapper before the catch clause runs, whether the
              // call succeeded or threw.
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                m_User = c.Client.RegisterUser(m_Database.GetSessionToken(),
                                               m_Database.LicenseDatabase,
                                               m_User,
                                               GetPassword());
  
                m_Dirty = ChangeFlags.None;
  
                return 0;
              }
            }
            catch(Exception ex)
            {
              // Service faults come back as LMOException; any other exception is rethrown as the
              // same object.
              throw Utils.ConvertLMException(ex);
            }

        }

        // Unregisters this user from the license server.
        public int Unregister()
        {
            try
            {
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                // Returns the service's result code and leaves the local object and its dirty bits
                // unchanged.
                return c.Client.UnregisterUserBySid(m_Database.GetSessionToken(),
                                                      m_Database.LicenseDatabase,
                                                      m_User.SIDString);
              }
            }
            catch (Exception ex)
            {
              throw Utils.ConvertLMException(ex);
            }
        }

        // Updates this user's information on the license server
        public int Update()
        {
            try
            {
                // Only fields whose bit is set in m_Dirty are added, keyed by the names the
                // service reads. When no bit is set the dictionary stays empty, and the call is
                // still made.
                Dictionary<string, Parameter> dicParameters = new Dictionary<string, Parameter>();

                if ((m_Dirty & ChangeFlags.Comments) != 0)
                    dicParameters.Add("Comments", Utils.GetParameter(m_User.Comments));

                if ((m_Dirty & ChangeFlags.ContainerID) != 0)
                    dicParameters.Add("ContainerID", Utils.GetParameter(m_User.ContainerID));

                if ((m_Dirty & ChangeFlags.Flags) != 0)
                    dicParameters.Add("Flags", Utils.GetParameter(m_User.Flags));

                if ((m_Dirty & ChangeFlags.Licenses) != 0)
                    dicParameters.Add("Licenses", Utils.GetParameter(m_User.Licenses));

                if ((m_Dirty & ChangeFlags.Name) != 0)
                    dicParameters.Add("Name", Utils.GetParameter(m_User.Name));

                if ((m_Dirty & ChangeFlags.Password) != 0)
                    dicParameters.Add("Password", Utils.GetParameter(GetPassword()));

                if ((m_Dirty & ChangeFlags.OldPassword) != 0)
                    dicParameters.Add("OldPassword", Utils.GetParameter(GetOldPassword()));

                if ((m_Dirty & ChangeFlags.PasswordUsesLeft) != 0)
                    dicParameters.Add("PasswordUsesLeft", Utils.GetParameter(m_User.PasswordUsesLeft));

                if ((m_Dirty & ChangeFlags.ProviderID) != 0)
                    dicParameters.Add("ProviderID", Utils.GetParameter(m_User.ProviderID));

                // Unlike Register and the trustee calls, Update goes through the second service
                // interface, using UpdateUserEx.
                using (LicenseManager2ClientWrapper client = m_Database.Server.GetServiceInterface2())
                {
                    UserUpdateExHelper updateParam = new UserUpdateExHelper();
                    updateParam.ID = m_User.ID;
                    updateParam.Parameters = dicParameters;

                    int msgCode = client.Client.UpdateUserEx(m_Database.GetSessionToken(), m_Database.LicenseDatabase, updateParam);

                    // The bits are cleared only after the call returns. If it throws, they stay
                    // set, so a later Update resends the same fields.
                    m_Dirty = ChangeFlags.None;

                    return msgCode;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        public int Unlock()
        {
            try
            {
                Dictionary<string, Parameter> dicParameters = new Dictionary<string, Parameter>();
                // Sends only this one parameter. m_Dirty is neither read nor cleared, so any
                // pending local edits still wait for Update.
                dicParameters.Add("ResetFailedLoginCount", Utils.GetParameter(true));

                using (LicenseManager2ClientWrapper client = m_Database.Server.GetServiceInterface2())
                {
                    UserUpdateExHelper updateParam = new UserUpdateExHelper();
                    updateParam.ID = m_User.ID;
                    updateParam.Parameters = dicParameters;

                    return client.Client.UpdateUserEx(m_Database.GetSessionToken(),
                                              m_Database.LicenseDatabase,
                                              updateParam);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        // Retrieves the container to which this user belongs.
        public Container GetContainer()
        {
            try
            {
                // No service wrapper is opened here; the database resolves the container from the
                // local ContainerID.
                return m_Database.GetContainer(m_User.ContainerID);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        // Gets the claims for this user.
        public TrusteeClaims GetClaims()
        {
            try
            {
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                // The service contract is wrapped in the object model's TrusteeClaims type before
                // it is returned.
                LicenseManagerService.TrusteeClaims lmsClaims = c.Client.GetTrusteeClaims(m_Database.GetSessionToken(),
                                                                       m_Database.LicenseDatabase,
                                                                       m_User.SIDString);
                return new TrusteeClaims(lmsClaims);
              }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        // Sets the claims for this user.
        public int SetClaims(TrusteeClaims claims)
        {
            try
            {
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                // A null argument is passed to the service as null; otherwise it is converted to
                // the contract type first.
                return c.Client.SetTrusteeClaims(m_Database.GetSessionToken(),
                                           m_Database.LicenseDatabase,
                                           m_User.SIDString,
                                           ((claims == null) ? null : claims.ToLMSTrusteeClaims()));
              }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        // Gets the attributes for this user.
        public TrusteeAttributes GetTrusteeAttributes()
        {
            try
            {
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                LicenseManagerService.TrusteeAttributes lmsAttributes = c.Client.GetTrusteeAttributes(m_Database.GetSessionToken(),
                                                                                 m_Database.LicenseDatabase,
                                                                                 m_User.SIDString);

                return new TrusteeAttributes(lmsAttributes);
              }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        // Sets the attributes for this user.
        public int SetTrusteeAttributes(TrusteeAttributes attributes)
        {
            try
            {
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                // Same pattern as SetClaims: null passes through, otherwise ToLMSTrusteeAttributes
                // converts it.
                return c.Client.SetTrusteeAttributes(m_Database.GetSessionToken(),
                                                     m_Database.LicenseDatabase,
                                                     m_User.SIDString,
                                                     ((attributes == null) ? null : attributes.ToLMSTrusteeAttributes()));
              }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        // Gets the access control entries for this user.  The list is a combination of ACEs
        // applied directly to this user and ACEs that are applied to this user's groups.
        public List<AccessControlEntry> GetACEs()
        {
            try
            {
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                // The server builds the combined list. Each entry is wrapped in AccessControlEntry
                // inside the try block, so errors there are converted too.
                LicenseManagerService.AccessControlEntry[] aces = c.Client.GetTrusteeACEs(m_Database.GetSessionToken(),
                                                                    m_Database.LicenseDatabase,
                                                                    m_User.SIDString);

                List<AccessControlEntry> lstACEs = new List<AccessControlEntry>();

                foreach (LicenseManagerService.AccessControlEntry ace in aces)
                    lstACEs.Add(new AccessControlEntry(ace));

                return lstACEs;
              }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        // Sets the access control entries for this user.
        public int SetACEs(List<AccessControlEntry> aces)
        {
            try
            {
              // The contract array is built before any connection opens. A null list throws
              // NullReferenceException, which ConvertLMException returns unchanged.
              LicenseManagerService.AccessControlEntry[] aces_mgd = new LicenseManagerService.AccessControlEntry[aces.Count];

              for (int i = 0; i < aces.Count; i++)
                  aces_mgd[i] = aces[i].ACE;

              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                return c.Client.SetTrusteeACEs(m_Database.GetSessionToken(),
                                               m_Database.LicenseDatabase,
                                               m_User.SIDString,
                                               aces_mgd);
              }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        public List<SidAndName> GetLFDSGroupMembership(Int32 flags)
        {
            try
            {
              using (LicenseManagerClientWrapper c = m_Database.Server.GetServiceInterface())
              {
                // The flags argument is passed through unchanged, and each returned SidAndName is
                // wrapped in the object model's type.
                LicenseManagerService.SidAndName[] groups = c.Client.GetLFDSGroupMembership(
                                                     m_Database.GetSessionToken(),
                                                     m_Database.LicenseDatabase,
                                                     m_User.SIDString,
                                                     flags);

                List<SidAndName> lstGroups = new List<SidAndName>();

                foreach (LicenseManagerService.SidAndName group in groups)
                    lstGroups.Add(new SidAndName(group));

                return lstGroups;
              }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }
        #endregion
    }
}
