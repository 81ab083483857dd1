/*
 * Wraps a service-side claim definition record and drives its life cycle on the License Server. A
 * new record is built with Create, and DataType and URI are set while its ID is still zero or
 * less. Register then stores the server-assigned ID back into the record, after which those two
 * properties refuse changes. Unregister and the ACE methods identify the definition by its URI,
 * not its ID. Every call opens a service context from the owning database's server and passes that
 * database's session token and licence database, and any exception is replaced by the one
 * Utils.ConvertLMException returns.
 */
using System;
using System.Collections.Generic;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes a claim definition
    /// </summary>
    public class ClaimDefinition
    {
        /// <summary>
        /// Supplies the server, the session token and the licence database name that every service
        /// call below needs.
        /// </summary>
        private Database m_Database;
        /// <summary>
        /// The service record this object reads and writes directly; the setters change it in
        /// place, so Register sends exactly what was set.
        /// </summary>
        private LicenseManagerService.ClaimDefinition m_Definition;

        /// <summary>
        /// The ID of the claim definition.
        /// </summary>
        public int ID { get { return m_Definition.ID; } }
        /// <summary>
        /// The data type of the claim definition.
        /// </summary>
        public AttributeValueType DataType
        {
            get { return (AttributeValueType)m_Definition.DataType; }
            set
            {
                // An ID above zero means the definition has been registered, because Register
                // writes the server's ID here, so the data type is frozen; a fresh record still
                // has ID 0 and accepts changes.
                if (m_Definition.ID > 0)
                    throw new InvalidOperationException();
                m_Definition.DataType = (int)value;
            }
        }
        /// <summary>
        /// The URI of the claim definition.  Must not be null, empty, or longer than 255 characters.
        /// </summary>
        public string URI
        {
            get { return m_Definition.URI; }
            set
            {
                // Same freeze as DataType: the URI is the key that Unregister and both ACE calls
                // send, so it can only change before registration.
                if (m_Definition.ID > 0)
                    throw new InvalidOperationException();
                m_Definition.URI = value;
            }
        }

        internal ClaimDefinition(Database database)
        {
            m_Database = database;
            m_Definition = new LicenseManagerService.ClaimDefinition();
        }

        internal ClaimDefinition(Database database, LicenseManagerService.ClaimDefinition definition)
        {
            m_Database = database;
            m_Definition = definition;
        }

        /// <summary>
        /// Constructs a new claim definition object.
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        /// <remarks>Before registering, set the <see cref="DataType"/> and <see cref="URI"/> properties.</remarks>
        public static ClaimDefinition Create(Database database)
        {
            return new ClaimDefinition(database);
        }

        /// <summary>
        /// Registers the claim definition with the License Server.
        /// </summary>
        /// <returns>Zero if successful, otherwise a combination of integers representing one or more error codes</returns>
        public int Register()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    // The returned ID replaces the record's ID, which also freezes DataType and
                    // URI; if the call throws, the assignment never happens and the record keeps
                    // ID 0.
                    m_Definition.ID = ctx.Client.RegisterClaimDefinition(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase, m_Definition);
                    // Success is only ever reported as 0; failures reach the caller as the
                    // converted exception rather than as a code.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Unregisters the claim definition with the License Server.
        /// </summary>
        /// <returns>Zero if successful, otherwise a combination of integers representing one or more error codes</returns>
        public int Unregister()
        {
            try
            {
                // The service's status code is returned unchanged; the local record keeps its ID,
                // so DataType and URI stay frozen afterwards.
                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.UnregisterClaimDefinition(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase, m_Definition.URI);
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Retrieves the access control list for the claim definition.
        /// </summary>
        /// <returns></returns>
        public List<AccessControlEntry> GetACEs()
        {
            try
            {
                using (var ctx = m_Database.Server.GetServiceInterface())
                {
                    LicenseManagerService.AccessControlEntry[] aces =
                        ctx.Client.GetClaimDefinitionACEs(
                        m_Database.GetSessionToken(),
                        m_Database.LicenseDatabase,
                        m_Definition.URI);

                    List<AccessControlEntry> returnedAces = new List<AccessControlEntry>();
                    // Each service entry is wrapped one for one, in the order the server returned
                    // them; an empty array gives an empty list.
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
        /// Sets the access control list for the claim definition.
        /// </summary>
        /// <param name="aces"></param>
        /// <returns></returns>
        public int SetACEs(List<AccessControlEntry> aces)
        {
            try
            {
                // Unwraps each entry's ACE into an array of the same length and order; a null list
                // throws here, before any service call, and that exception is converted as well.
                LicenseManagerService.AccessControlEntry[] conversion = new LicenseManagerService.AccessControlEntry[aces.Count];
                for (int i = 0; i < aces.Count; i++)
                    conversion[i] = aces[i].ACE;

                using (var ctx = m_Database.Server.GetServiceInterface())
                    return ctx.Client.SetClaimDefinitionACEs(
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
