/*
 * Wraps a service-side container record and its per-container operations on the License Server:
 * registration, update, removal, path lookup, access lists, explicit limits, statistics, mail
 * servers, notification templates and notification configurations. The Name and Namespace setters
 * record which fields changed in a bit set, and Update sends only those fields in a separate
 * helper object. ParentID is fixed once the container has an ID above zero, and a new container
 * defaults to parent 1. Every operation opens a service context from the owning database's server,
 * passes its session token and licence database, and identifies the container by ID.
 */
using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;
using System.Resources;
using Obnevio.LicenseManager.LMO.Resources;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes a container (or virtual domain)
    /// </summary>
    public class Container
    {
        /// <summary>
        /// Bit flags for fields changed locally; the values are distinct powers of two, so both can
        /// be set at once (Name | Namespace is 0x03).
        /// </summary>
        private enum ChangeFlags
        {
            Name = 0x01,
            Namespace = 0x02
        }

        private Database m_Database;
        private LicenseManagerService.Container m_Container;
        /// <summary>
        /// Set by the Name and Namespace setters and cleared to 0 by Register; Update reads it to
        /// decide which fields go into the helper object.
        /// </summary>
        private ChangeFlags m_Dirty;

        /// <summary>
        /// The database to which this container belongs.
        /// </summary>
        public Database Database { get { return m_Database; } }

        /// <summary>
        /// The ID of the container.
        /// </summary>
        public int ID { get { return m_Container.ID; } }

        /// <summary>
        /// The ID of the container's parent.
        /// </summary>
        public int ParentID
        {
            get { return m_Container.ParentID; }
            set
            { 
                // A container with an ID above zero is registered, so its parent can no longer be
                // changed through this object; only a new container with ID 0 accepts a parent.
                if (m_Container.ID > 0)
                    throw new InvalidOperationException();
                m_Container.ParentID = value;
            }
        }

        /// <summary>
        /// The name of the container.  Can be null or empty.  If it is longer than 127 characters, the call to <see cref="Register"/> or <see cref="Update"/> will fail.
        /// </summary>
        public string Name
        {
            get { return m_Container.Name; }
            set
            {
                m_Container.Name = value;
                // The flag is set even when the new value equals the old one, so Update will still
                // send the name.
                m_Dirty |= ChangeFlags.Name;
            }
        }

        /// <summary>
        /// The namespace of the container.  Can be null or empty.  If it is not null or empty, it must be between 3 and 255 characters in length, it can consist only of the ASCII characters 0-9, a-z, A-Z, ., and -, and it cannot begin or end with . or -.  If it is empty, the effective namespace is contructed programmatically.  Otherwise, it is checked against the effective namespaces of the container's ancestors to ensure uniqueness.
        /// </summary>
        public string Namespace
        {
            get { return m_Container.Namespace; }
            set
            {
                m_Container.Namespace = value;
                // As with Name, the flag is set on every assignment, so Update sends the namespace
                // even if it was set to its current value.
                m_Dirty |= ChangeFlags.Namespace;
            }
        }

        /// <summary>
        /// The effective namespace of the container, as constructed by the License Server or as it is effective on the License Server.
        /// </summary>
        public string EffectiveNamespace { get { return m_Container.EffectiveNamespace; } }

        internal Container(Database database)
        {
            m_Database = database;
            m_Container = new LicenseManagerService.Container();
            // New containers default to ParentID 1, the same ID the other constructor treats as
            // the root container.
            m_Container.ParentID = 1;
        }

        internal Container(Database database, LicenseManagerService.Container container)
        {
            m_Database = database;
            m_Container = container;
            // The root container (ID 1) takes its display name from the local resource string,
            // replacing whatever name the service returned.
            if (m_Container.ID == 1)
                m_Container.Name = Resource.ROOT_CONTAINER;
        }

        /// <summary>
        /// Constructs a new container object.
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        /// <remarks>Before registering, set the <see cref="ParentID"/>, <see cref="Name"/>, and <see cref="Namespace"/> properties.</remarks>
        public static Container Create(Database database)
        {
            return new Container(database);
        }

        /// <summary>
        /// Registers the container with the License Server.
        /// </summary>
        /// <returns>Zero if successful, otherwise a combination of integers representing one or more error codes</returns>
        public int Register()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    // Register sends every field of the record, whatever the dirty flags say.
                    KeyValuePair<int, string> results =
                        ctx.Client.RegisterContainer(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase, m_Container);

                    // The result pairs the new ID (Key) with the effective namespace the server
                    // built or accepted (Value); a null or empty value is stored as an empty
                    // string.
                    m_Container.ID = results.Key;
                    m_Container.EffectiveNamespace = (String.IsNullOrEmpty(results.Value) ? "" : results.Value);
                    // Register sent every field, so nothing remains pending for a later Update.
                    m_Dirty = 0;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Unregisters the container with the License Server.
        /// </summary>
        /// <returns>Zero if successful, otherwise a combination of integers representing one or more error codes</returns>
        public int Unregister()
        {
            try
            {
                // The service's status code is returned as is, and the local record keeps its ID.
                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.UnregisterContainer(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase, m_Container.ID);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Updates the container on the License Server with any changes that have been made.
        /// </summary>
        /// <returns>Zero if successful, otherwise a combination of integers representing one or more error codes</returns>
        public int Update()
        {
            try
            {
                // Only the ID is always set; Name and Namespace are copied only when their flag is
                // set. Example: after setting Name alone, m_Dirty is 0x01, the Namespace test
                // gives 0, and that field is left at the helper's default.
                LicenseManagerService.ContainerUpdateHelper container = new LicenseManagerService.ContainerUpdateHelper();
                container.ID = m_Container.ID;

                if ((m_Dirty & ChangeFlags.Name) != 0)
                    container.Name = m_Container.Name;

                if ((m_Dirty & ChangeFlags.Namespace) != 0)
                    container.Namespace = m_Container.Namespace;

                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    KeyValuePair<int, string> results = ctx.Client.UpdateContainer(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase,
                        container);

                    // A null value leaves the cached effective namespace as it was; any other
                    // value, including an empty one, replaces it.
                    if (results.Value != null)
                        m_Container.EffectiveNamespace = results.Value;

                    // Unlike Register, this returns the server's status code (Key) as is, so
                    // non-zero codes reach the caller without an exception.
                    return results.Key;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieves the full path of the container.
        /// </summary>
        /// <returns></returns>
        public string GetFullPath()
        {
            try
            {
                // The path is built by the server from this container's ID; nothing is cached
                // locally.
                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.GetContainerPath(
                       m_Database.GetSessionToken(),
                       m_Database.LicenseDatabase,
                       m_Container.ID);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieves the access control list for the container.
        /// </summary>
        /// <returns></returns>
        public List<AccessControlEntry> GetACEs()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    // Access entries are looked up by container ID and wrapped one for one in the
                    // server's order.
                    LicenseManagerService.AccessControlEntry[] aces =
                        ctx.Client.GetContainerACEs(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase,
                        m_Container.ID);

                    List<AccessControlEntry> returnedAces = new List<AccessControlEntry>();
                    foreach (LicenseManagerService.AccessControlEntry ace in aces)
                        returnedAces.Add(new AccessControlEntry(ace));
                    return returnedAces;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Sets the access control list for the container.
        /// </summary>
        /// <param name="aces"></param>
        /// <returns></returns>
        public int SetACEs(List<AccessControlEntry> aces)
        {
            try
            {
                // Unwrapped in the same order and length as the list; a null list fails here,
                // before any service call.
                LicenseManagerService.AccessControlEntry[] conversion = new LicenseManagerService.AccessControlEntry[aces.Count];
                for (int i = 0; i < aces.Count; i++)
                    conversion[i] = aces[i].ACE;

                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.SetContainerACEs(
                       m_Database.GetSessionToken(),
                       m_Database.LicenseDatabase,
                       m_Container.ID, conversion);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieves the explicit limits for the container.
        /// </summary>
        /// <returns></returns>
        public LicenseBlockMap GetLimits()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    LicenseManagerService.ContainerLimits containerLimits =
                        ctx.Client.GetContainerLimits(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase,
                        m_Container.ID);

                    // When the service returns no limits record, the result is null rather than an
                    // empty map, so null and an empty map mean different things to callers.
                    if (containerLimits == null)
                        return null;

                    // Only the nested Limits dictionary is kept; it is copied into new ResourceMap
                    // objects, and the record's ContainerID is not read.
                    return new LicenseBlockMap(containerLimits.Limits);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Sets the explicit limits for the container's explicit limits.
        /// </summary>
        /// <param name="limits"></param>
        /// <returns></returns>
        public int SetLimits(LicenseBlockMap limits)
        {
            try
            {
                // The container ID comes from this object, not from the map, and the map is turned
                // back into plain nested dictionaries by ToLMMap; a null map fails before any
                // service call.
                LicenseManagerService.ContainerLimits dLimits = new LicenseManagerService.ContainerLimits();
                dLimits.ContainerID = m_Container.ID;
                dLimits.Limits = limits.ToLMMap();

                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.SetContainerLimits(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase,
                        dLimits);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieves the stats for the container.
        /// </summary>
        /// <returns></returns>
        public ContainerStats GetStats()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    LicenseManagerService.ContainerStats dStats =
                        ctx.Client.GetContainerStats(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase,
                        m_Container.ID);

                    // The wrapper builds the effective limits and usage from the returned parent
                    // and explicit maps when it is constructed.
                    return new ContainerStats(m_Database, dStats);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        public List<MailServer> GetMailServers()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    // Mail servers are looked up by this container's ID, and each one is wrapped
                    // together with this container's database.
                    var mailServers = ctx.Client.GetMailServersByContainer(this.m_Database.GetSessionToken(), m_Database.LicenseDatabase, this.m_Container.ID);
                    List<MailServer> returnVal = new List<MailServer>();
                    foreach (LicenseManagerService.MailServer mailServer in mailServers)
                    {
                        returnVal.Add(new MailServer(m_Database, mailServer));
                    }
                    return returnVal;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        public List<MailNotificationTemplate> GetMailNotificationTemplates()
        {
            using (var ctx = m_Database.Server.GetServiceInterface())
            {
                // Templates are looked up by this container's ID, and each one is wrapped together
                // with the same database.
                var templates = ctx.Client.GetMailNotificationTemplatesByContainer(this.m_Database.GetSessionToken(), m_Database.LicenseDatabase, this.m_Container.ID);
                List<MailNotificationTemplate> returnVal = new List<MailNotificationTemplate>();
                foreach (LicenseManagerService.MailNotificationTemplate template in templates)
                {
                    returnVal.Add(new MailNotificationTemplate(m_Database, template));
                }
                return returnVal;
            }
        }

        public Dictionary<int, MailNotificationConfiguration> GetMailNotificationConfigurations()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    Dictionary<int, LicenseManagerService.MailNotificationConfiguration> mailNotificationConfigurations = ctx.Client.GetMailNotificationConfigurations(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Container.ID);
                    Dictionary<int, MailNotificationConfiguration> returnedMailNotificationConfigurations = new Dictionary<int, MailNotificationConfiguration>();
                    // A null dictionary from the service gives an empty dictionary instead of
                    // null; the keys are kept exactly as they come.
                    if (mailNotificationConfigurations != null)
                    {
                        foreach (KeyValuePair<int, LicenseManagerService.MailNotificationConfiguration> mailNotificationConfigurationEntry in mailNotificationConfigurations)
                        {
                            returnedMailNotificationConfigurations[mailNotificationConfigurationEntry.Key] = new MailNotificationConfiguration(mailNotificationConfigurationEntry.Value);
                        }
                    }
                    return returnedMailNotificationConfigurations;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        public int SetMailNotificationConfigurations(Dictionary<int, MailNotificationConfiguration> configs)
        {
            try
            {
                // A null argument sends an empty dictionary; each value's InternalObject is sent
                // as is, so a null value in the dictionary throws before the call.
                Dictionary<int, LicenseManagerService.MailNotificationConfiguration> mailNotificationConfigurations = new Dictionary<int, LicenseManagerService.MailNotificationConfiguration>();
                if (configs != null)
                {
                    foreach (KeyValuePair<int, MailNotificationConfiguration> config in configs)
                    {
                        mailNotificationConfigurations[config.Key] = config.Value.InternalObject;
                    }
                }
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    // The server's status code is returned unchanged.
                    return ctx.Client.SetMailNotificationConfigurations(m_Database.GetSessionToken(), m_Database.LicenseDatabase, m_Container.ID, mailNotificationConfigurations);
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }
    }
}
