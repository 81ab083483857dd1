/*
 * Wraps a service-side trustee attribute definition record and drives its life cycle on the
 * License Server. A new record is built with Create, and DataType and URI are set while its ID is
 * still zero or less. Register then stores the server-assigned ID, after which those two
 * properties refuse changes. Unregister and the access-list methods identify the definition by its
 * URI rather than its ID. Each call opens a service context from the owning database's server and
 * passes its session token and licence database, and any exception is replaced by the one
 * Utils.ConvertLMException returns.
 */
using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes an attribute definition.
    /// </summary>
    public class AttributeDefinition
    {
        /// <summary>
        /// Source of the server, session token and licence database name for every service call in
        /// this class.
        /// </summary>
        private Database m_Database;
        /// <summary>
        /// The service record edited in place by the setters and sent whole by Register.
        /// </summary>
        private LicenseManagerService.AttributeDefinition m_Definition;

        /// <summary>
        /// The ID of the attribute definition.
        /// </summary>
        public int ID { get { return m_Definition.ID; } }
        /// <summary>
        /// The data type of the attribute definition.
        /// </summary>
        public AttributeValueType DataType
        {
            get { return (AttributeValueType)m_Definition.DataType; }
            set
            {
                // A positive ID marks a registered definition, since Register writes the server's
                // ID here, so the type can no longer change; a new record has ID 0 and accepts it.
                if (m_Definition.ID > 0)
                    throw new InvalidOperationException();
                m_Definition.DataType = (int)value;
            }
        }
        /// <summary>
        /// The URI of the attribute definition.  Must not be null, empty, or longer than 255 characters.
        /// </summary>
        public string URI
        {
            get { return m_Definition.URI; }
            set
            {
                // The URI is frozen after registration for the same reason, because Unregister and
                // the ACE calls find the definition by it.
                if (m_Definition.ID > 0)
                    throw new InvalidOperationException();
                m_Definition.URI = value;
            }
        }

        internal AttributeDefinition(Database database)
        {
            m_Database = database;
            m_Definition = new LicenseManagerService.AttributeDefinition();
        }

        internal AttributeDefinition(Database database, LicenseManagerService.AttributeDefinition definition)
        {
            m_Database = database;
            m_Definition = definition;
        }

        /// <summary>
        /// Constructs a new attribute definition object.
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        /// <remarks>Before registering, set the <see cref="DataType"/> and <see cref="URI"/> properties.</remarks>
        public static AttributeDefinition Create(Database database)
        {
            return new AttributeDefinition(database);
        }

        /// <summary>
        /// Registers the attribute definition with the License Server.
        /// </summary>
        /// <returns>Zero if successful, otherwise a combination of integers representing one or more error codes</returns>
        public int Register()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    // The ID the server assigns is written into the record, which also freezes
                    // DataType and URI; if the call throws, the record keeps ID 0.
                    m_Definition.ID = ctx.Client.RegisterTrusteeAttributeDefinition(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase, m_Definition);
                    // A successful call always yields 0; any failure reaches the caller as the
                    // converted exception instead of a code.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Unregisters the attribute definition with the License Server.
        /// </summary>
        /// <returns>Zero if successful, otherwise a combination of integers representing one or more error codes</returns>
        public int Unregister()
        {
            try
            {
                // The server's status code is passed back unchanged, and the local record keeps
                // its ID.
                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.UnregisterTrusteeAttributeDefinition(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase, m_Definition.URI);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieves the access control list of the attribute definition.
        /// </summary>
        /// <returns></returns>
        public List<AccessControlEntry> GetACEs()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    LicenseManagerService.AccessControlEntry[] aces =
                        ctx.Client.GetTrusteeAttributeDefinitionACEs(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase,
                        m_Definition.URI);
                    
                    List<AccessControlEntry> returnedAces = new List<AccessControlEntry>();
                    // Each returned entry is wrapped one for one in the server's order; an empty
                    // array gives an empty list.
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
        /// Sets the access control list of the attribute definition.
        /// </summary>
        /// <param name="aces"></param>
        /// <returns></returns>
        public int SetACEs(List<AccessControlEntry> aces)
        {
            try
            {
                // Builds an array with the same length and order as the list from each entry's
                // ACE; a null list throws here, before the service is contacted, and that
                // exception is converted too.
                LicenseManagerService.AccessControlEntry[] conversion = new LicenseManagerService.AccessControlEntry[aces.Count];
                for (int i = 0; i < aces.Count; i++)
                    conversion[i] = aces[i].ACE;

                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.SetTrusteeAttributeDefinitionACEs(
                       m_Database.GetSessionToken(),
                       m_Database.LicenseDatabase,
                       m_Definition.URI, conversion);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }
    }
}
