/*
 * Wraps a licensing server's identity provider record so callers can build, register, edit,
 * unregister and query it. It also finds and caches the WCF endpoints those calls travel over.
 * IdentityProvider keeps the service record plus a set of change flags and changed configuration
 * keys. Its setters only mark changes locally, and Update sends just the marked fields and then
 * clears the marks. Every server call opens a service wrapper from the owning Database's Server,
 * passes that Database's session token and LicenseDatabase, and throws whatever
 * Utils.ConvertLMException returns for any failure. LicenseManagerWCFHelper builds clients for
 * three service contracts, first from local endpoint configuration and otherwise from network
 * metadata that one process-wide instance caches per host.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Obnevio.LicenseManager.LMO.LicenseManagerService;
using Obnevio.LicenseManager.LMO.LicenseManagerSTS;
using Obnevio.LicenseManager.LMO.Resources;
using System.Security.Cryptography;

using System.Security.Cryptography.X509Certificates;
namespace Obnevio.LicenseManager.LMO
{
    #region License Manager Objects

    /// <summary>
    /// Holds one identity provider record as the server defines it and tracks which of its fields
    /// changed since the last Register or Update. A new record comes from Create and gets its ID
    /// from Register; a wrapped record already carries the server's ID, so its edits go through
    /// Update.
    /// </summary>
    public class IdentityProvider
    {
        /// <summary>
        /// Each flag is a distinct power of two so several changes combine in m_Dirty; for example,
        /// changing Name and then Host leaves 1 | 4 = 5, and Update tests each bit on its own.
        /// </summary>
        private enum ChangeFlags
        {
            Name = 1,
            Configurations = 2,
            Host = 4
        }

        #region private vars
        /// <summary>
        /// Owning database: it supplies the Server used to open service connections, plus the
        /// session token and LicenseDatabase sent with every call.
        /// </summary>
        protected Database m_Database;

        /// <summary>
        /// The service-side record that the properties read and write directly; Register sends it
        /// whole, and the other calls send its ID.
        /// </summary>
        protected Obnevio.LicenseManager.LMO.LicenseManagerService.IdentityProvider m_IdentityProvider;

        /// <summary>
        /// This keeps track of what we've dirtied, so we can clear them out on the update.
        /// </summary>
        protected HashSet<string> m_DirtyKeys;

        /// <summary>
        /// The fields changed since the last Register or Update; zero means no field change is
        /// pending.
        /// </summary>
        private ChangeFlags m_Dirty;
        #endregion

        #region getters and setters
        /// <summary>
        /// For a new record this is an empty list; for a wrapped one it is a deferred LINQ
        /// projection, so each enumeration builds fresh TokenSigningCertificate objects from
        /// provider.Certificates.
        /// </summary>
        private IEnumerable<TokenSigningCertificate> m_Certificates;
        public Database Database
        {
            get { return m_Database; }
        }

        public int ID
        {
            get { return m_IdentityProvider.ID; }
        }

        public string Name
        {
            get { return m_IdentityProvider.Name; }
            // Setting the name only changes the local record and sets the Name bit; nothing
            // reaches the server until Update.
            set
            {
                m_IdentityProvider.Name = value;
                m_Dirty |= ChangeFlags.Name;
            }
        }

        public string Host
        {
            get { return m_IdentityProvider.Host; }
            // Like Name, this is a local change plus the Host bit, and the next Update sends it.
            set
            {
                m_IdentityProvider.Host = value;
                m_Dirty |= ChangeFlags.Host;
            }
        }

        public IdentityProviderType IdentityProviderType
        {
            // The type is stored as an int on the service record and cast to and from the enum
            // here, so an int with no matching enum member passes through unchanged.
            get { return (IdentityProviderType)m_IdentityProvider.IdentityProviderType; }
            set
            {
                // A positive ID marks a record the server already knows, from Register or from
                // wrapping, so the type can only be chosen before that; it is never marked dirty,
                // so Update never sends it.
                if (m_IdentityProvider.ID > 0)
                {
                    throw new InvalidOperationException();
                }
                m_IdentityProvider.IdentityProviderType = (int)value;
            }
        }

        public IEnumerable<KeyValuePair<String, String>> Configurations
        {
            get
            {
                // Exposed only as an enumeration of the record's own entries; edits go through
                // SetConfiguration so that the key is recorded for Update.
                return m_IdentityProvider.Configurations;
            }
        }

        public IEnumerable<TokenSigningCertificate> Certificates
        {
            get { return m_Certificates; }
        }
        #endregion getters and setters

        #region constructors

        /// <summary>
        /// Constructor to create a new one from scratch. We'll need the db in order to 
        /// persist the config
        /// </summary>
        /// <param name="database"></param>
        internal IdentityProvider(Database database)
        {
            this.m_Database = database;
            this.m_IdentityProvider = new Obnevio.LicenseManager.LMO.LicenseManagerService.IdentityProvider();
            // Gives SetConfiguration a dictionary to write into; entries set before Register
            // travel with the whole record, not through the dirty keys.
            this.m_IdentityProvider.Configurations = new Dictionary<string, string>();
            this.m_DirtyKeys = new HashSet<string>();
            this.m_Certificates = new List<TokenSigningCertificate>();
        }

        /// <summary>
        /// Constructor that actually wraps an existing one
        /// </summary>
        /// <param name="database"></param>
        /// <param name="provider"></param>
        internal IdentityProvider(Database database, Obnevio.LicenseManager.LMO.LicenseManagerService.IdentityProvider provider)
        {
            this.m_Database = database;
            this.m_IdentityProvider = provider;
            // A wrapped record starts with no pending changes, because m_Dirty keeps its default
            // of zero.
            this.m_DirtyKeys = new HashSet<string>();
            this.m_Certificates = provider.Certificates.Select(lmsTsc => new TokenSigningCertificate(database, lmsTsc));
        }

        #endregion

        /// <summary>
        /// Creates an LMO IdentityProvider, which can be registered on the License Manager.
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public static IdentityProvider Create(Database database)
        {
            // Only builds the local object; nothing is sent until Register.
            return new IdentityProvider(database);
        }

        /// <summary>
        /// Registers it on the License Manager.
        /// </summary>
        /// <returns></returns>
        public int Register()
        {
            try
            {
                // The wrapper is disposed when the block ends, whether the call returns or throws.
                using (var wrapper = this.m_Database.Server.GetServiceInterface())
                {
                    // The server returns the new record's ID, which is stored on the record so
                    // later Unregister, Update, ACE and rule calls address it; the method itself
                    // returns 0, not that ID.
                    this.m_IdentityProvider.ID = wrapper.Client.RegisterIdentityProvider(
                                                    this.m_Database.GetSessionToken(),
                                                    this.m_Database.LicenseDatabase,
                                                    this.m_IdentityProvider);
                    // Fields set before registering already went up with the whole record, so
                    // their change bits are dropped to keep the next Update from sending them
                    // again.
                    this.m_Dirty = 0;
                    return 0;
                }
            }
            catch (Exception e)
            {
                // Any failure, whether it comes from opening the connection, from the call or from
                // disposing the wrapper, leaves as whatever Utils.ConvertLMException returns.
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Unregister this IdentityProvider from the License Manager server.
        /// </summary>
        /// <returns></returns>
        public int Unregister()
        {
            try
            {
                using (var wrapper = this.m_Database.Server.GetServiceInterface())
                {
                    // The record is addressed by ID alone; the local object keeps its ID and
                    // values after the call, and the server's return code is passed back
                    // unchanged.
                    var returncode = wrapper.Client.UnregisterIdentityProvider(
                        this.m_Database.GetSessionToken(),
                        this.m_Database.LicenseDatabase,
                        this.m_IdentityProvider.ID);

                    return returncode;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// UnregisterEx this IdentityProvider from the License Manager server, with flags specified
        /// </summary>
        /// <returns></returns>
        public int UnregisterEx(int flags)
        {
            try
            {
                using (var wrapper = this.m_Database.Server.GetServiceInterface())
                {
                    // Works like Unregister, with flags passed through to the server as given.
                    var returncode = wrapper.Client.UnregisterIdentityProviderEx(
                        this.m_Database.GetSessionToken(),
                        this.m_Database.LicenseDatabase,
                        this.m_IdentityProvider.ID,
                        flags);

                    return returncode;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Pushes any updates up to the License Manager server.
        /// </summary>
        /// <returns></returns>
        public int Update()
        {
            try
            {
                // Update sends a helper that carries the ID plus only the changed fields.
                var idpUpdateHelper = new IdentityProviderUpdateHelper();
                idpUpdateHelper.ID = this.m_IdentityProvider.ID;

                // Only keys named in m_DirtyKeys are sent, each with its current value; for
                // example, setting "Port" to 80 and then 443 sends one entry, "Port" = "443",
                // because the HashSet keeps the key once.
                if ((this.m_Dirty & ChangeFlags.Configurations) != 0)
                {
                    idpUpdateHelper.Configurations = new Dictionary<string, string>();
                    foreach (var cur in this.m_DirtyKeys)
                    {
                        idpUpdateHelper.Configurations[cur] = this.m_IdentityProvider.Configurations[cur];
                    }
                }

                // An unchanged Name or Host is not assigned on the helper.
                if ((this.m_Dirty & ChangeFlags.Name) != 0)
                {
                    idpUpdateHelper.Name = this.m_IdentityProvider.Name;
                }

                if ((this.m_Dirty & ChangeFlags.Host) != 0)
                {
                    idpUpdateHelper.Host = this.m_IdentityProvider.Host;
                }

                using (var wrapper = this.m_Database.Server.GetServiceInterface())
                {
                    var returnCode = wrapper.Client.UpdateIdentityProvider(
                        this.m_Database.GetSessionToken(),
                        this.m_Database.LicenseDatabase,
                        idpUpdateHelper);

                    // Change tracking is cleared only after the call returns; if the call throws,
                    // the flags and keys stay, so a later Update sends the same changes again.
                    this.m_Dirty = 0;
                    this.m_DirtyKeys.Clear();

                    return returnCode;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the ACEs asosciated with the IdentityProvider.
        /// </summary>
        /// <returns></returns>
        public List<AccessControlEntry> GetACEs()
        {
            try
            {
                using (var wrapper = this.m_Database.Server.GetServiceInterface())
                {
                    var acelist = wrapper.Client.GetIdentityProviderACEs(
                        this.m_Database.GetSessionToken(),
                        this.m_Database.LicenseDatabase,
                        this.m_IdentityProvider.ID);

                    // Wraps each returned entry in server order, so an empty server list gives an
                    // empty list.
                    var retval = new List<AccessControlEntry>();
                    foreach (var cur in acelist)
                    {
                        retval.Add(new AccessControlEntry(cur));
                    }

                    return retval;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Sets the ACE list for this IdentityProvider on the License Manager server.
        /// </summary>
        /// <param name="aces"></param>
        /// <returns></returns>
        public int SetACEs(List<AccessControlEntry> aces)
        {
            try
            {
                // Unwraps each entry's ACE into an array in the same order, so an empty list sends
                // an empty array; a null list fails here inside the try and also goes through
                // ConvertLMException.
                var acelist = new Obnevio.LicenseManager.LMO.LicenseManagerService.AccessControlEntry[aces.Count];
                for (int i = 0; i < aces.Count; ++i)
                {
                    acelist[i] = aces[i].ACE;
                }

                using (var wrapper = this.m_Database.Server.GetServiceInterface())
                {
                    var returncode = wrapper.Client.SetIdentityProviderACEs(
                        this.m_Database.GetSessionToken(),
                        this.m_Database.LicenseDatabase,
                        this.m_IdentityProvider.ID,
                        acelist);

                    return returncode;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Retrieves the ADGS Rules that are assoociated with this IdentityProvider.
        /// </summary>
        /// <returns></returns>
        public List<ADGSRule> GetSynchronizationRules()
        {
            try
            {
                using (var wrapper = this.m_Database.Server.GetServiceInterface())
                {
                    var rulelist = wrapper.Client.GetADGSRulesByIdentityProvider(
                        this.m_Database.GetSessionToken(),
                        this.m_Database.LicenseDatabase,
                        this.m_IdentityProvider.ID);

                    // Each rule is wrapped with this provider's database, in the order the server
                    // returned them.
                    var retval = new List<ADGSRule>();
                    foreach (var cur in rulelist)
                    {
                        retval.Add(new ADGSRule(this.m_Database, cur));
                    }

                    return retval;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        ///     Sets a configuration entry of type int32 (overload)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetConfiguration(string key, int value)
        {
            // Stores the int as its ToString text, so 443 becomes "443", and goes through the
            // string overload so the key is tracked the same way.
            SetConfiguration(key, value.ToString());
        }

        /// <summary>
        ///     Sets a configuration entry of type string
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetConfiguration(string key, string value)
        {
            // Adds or overwrites the entry locally; the Configurations bit and the key together
            // make Update send it.
            this.m_IdentityProvider.Configurations[key] = value;
            this.m_Dirty |= ChangeFlags.Configurations;
            this.m_DirtyKeys.Add(key);
        }
    }


    /// <summary>
    /// Gets all the License Manager WCF utils nicely wrapped up
    /// </summary>
    internal class LicenseManagerWCFHelper
    {
        /// <summary>
        /// Holder whose static constructor creates the single helper the first time Instance is
        /// read; the runtime runs a static constructor once, so all callers share one cache.
        /// </summary>
        private class Singleton
        {
            static Singleton()
            {
                Instance = new LicenseManagerWCFHelper();
            }

            internal static LicenseManagerWCFHelper Instance;
        }

        /// <summary>
        /// A concurrent dictionary that represents server hostname (untrusted) as a key,
        /// and the enum of endpoint types to locate service endpoints as two.
        /// </summary>
        private ConcurrentDictionary<String, ConcurrentDictionary<EndpointType, ServiceEndpoint>> ServiceEndpoints { get; set; }

        /// <summary>
        /// Private constructor.
        /// </summary>
        private LicenseManagerWCFHelper()
        {
            // Host keys compare case-insensitively, so "Host.Example" and "host.example" share one
            // cache entry.
            ServiceEndpoints = new ConcurrentDictionary<string, ConcurrentDictionary<EndpointType, ServiceEndpoint>>(StringComparer.OrdinalIgnoreCase);
        }

        #region lazy initialization methods
        /// <summary>
        /// Tells which family a type belongs to; the alt family has its own keys in the per-host
        /// dictionary, so both families of one host can be cached side by side.
        /// </summary>
        private static bool IsAltBinding(EndpointType type)
        {
            switch (type)
            {
                case EndpointType.AltLicenseManagerService:
                case EndpointType.AltLicenseManagerService2:
                case EndpointType.AltStsService:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets a ServiceEndpoint.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static ServiceEndpoint GetServiceEndpoint(ServiceHostInfo info)
        {
            // Finds the cache for this host; the new empty dictionary is built on every call but
            // only stored when the host has none yet.
            var endpointDictionary = Singleton.Instance.ServiceEndpoints.GetOrAdd(info.HostKey, new ConcurrentDictionary<EndpointType, ServiceEndpoint>());

            ServiceEndpoint retval;
            // A cached endpoint skips the metadata round trip.
            if (endpointDictionary.TryGetValue(info.EndpointType, out retval))
            {
                return retval;
            }

            // Metadata is read from the base address plus "/mex", over transport security when
            // UseSsl is set.
            var address = new EndpointAddress(info.BaseAddress + "/mex");
            // Raising MaxReceivedMessageSize keeps large metadata documents from being rejected by
            // the binding's default receive limit.
            var mexClient = new MetadataExchangeClient(new WSHttpBinding(info.UseSsl ? SecurityMode.Transport : SecurityMode.None)
            { MaxReceivedMessageSize = int.MaxValue });

            // Mono's metadata client leaves an ambient transaction on the thread (also when the lookup fails),
            // which would make every later database call on it fail: the caller's ambient transaction is restored.
            var ambientTransaction = System.Transactions.Transaction.Current;
            MetadataSet metadata;
            try
            {
                metadata = mexClient.GetMetadata(address);
            }
            finally
            {
                System.Transactions.Transaction.Current = ambientTransaction;
            }
            var wsdl = new WsdlImporter(metadata);

            var endpoints = wsdl.ImportAllEndpoints();
            // Getting no endpoints at all means the host offered no usable metadata, and it is
            // reported as ERR_INVALID_HOST.
            if (endpoints == null || endpoints.Count == 0)
            {
                throw new Exception(Resource.ERR_INVALID_HOST);
            }

            // One metadata fetch fills every known contract the host offers, not just the
            // requested one, so later requests for the other two types of the same family hit the
            // cache.
            if (IsAltBinding(info.EndpointType))
            {
                foreach (var endpoint in endpoints)
                {
                    // Lifts the receive limit on each imported WSHttpBinding endpoint so that
                    // large replies are not refused.
                    if (endpoint.Binding is WSHttpBinding)
                    {
                        ((WSHttpBinding)(endpoint.Binding)).MaxReceivedMessageSize = int.MaxValue;
                    }
                    // Endpoints are matched by contract name; unknown contracts are ignored, and a
                    // later endpoint with the same contract replaces an earlier one.
                    switch (endpoint.Contract.Name)
                    {
                        case "ILicenseManager":
                            endpointDictionary[EndpointType.AltLicenseManagerService] = endpoint;
                            break;
                        case "ILicenseManager2":
                            endpointDictionary[EndpointType.AltLicenseManagerService2] = endpoint;
                            break;
                        case "ILFSecurityTokenService":
                            endpointDictionary[EndpointType.AltStsService] = endpoint;
                            break;
                        default:
                            break;

                    }
                }
            }
            else
            {
                // Uses the same mapping as the alt branch, but writes into the non-alt keys.
                foreach (var endpoint in endpoints)
                {
                    if (endpoint.Binding is WSHttpBinding)
                    {
                        ((WSHttpBinding)(endpoint.Binding)).MaxReceivedMessageSize = int.MaxValue;
                    }
                    switch (endpoint.Contract.Name)
                    {
                        case "ILicenseManager":
                            endpointDictionary[EndpointType.LicenseManagerService] = endpoint;
                            break;
                        case "ILicenseManager2":
                            endpointDictionary[EndpointType.LicenseManagerService2] = endpoint;
                            break;
                        case "ILFSecurityTokenService":
                            endpointDictionary[EndpointType.StsService] = endpoint;
                            break;
                        default:
                            break;

                    }
                }
            }

            // Reaching this throw means the host answered but did not offer the requested
            // contract; nothing was cached for that type, so the next call fetches metadata again.
            if (!endpointDictionary.TryGetValue(info.EndpointType, out retval))
            {
                throw new Exception(Resource.ERR_INVALID_HOST);
            }

            return retval;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Allows you to get a connection to the License Manager WCF endpoint.
        /// </summary>
        /// <param name="fqdn"></param>
        /// <param name="bUseSsl"></param>
        /// <param name="bUseAltBinding"></param>
        /// <returns></returns>
        public static LicenseManagerClient GetLicenseManager(string fqdn, bool bUseSsl, bool bUseAltBinding = false)
        {
            // The alt flag picks the endpoint key; ServiceHostInfo also supplies the configuration
            // name and base address used below.
            var info = new ServiceHostInfo(fqdn, bUseAltBinding ? EndpointType.AltLicenseManagerService : EndpointType.LicenseManagerService, bUseSsl);

            try
            {
                // First tries the client endpoint named in local configuration.
                var client = new LicenseManagerClient(info.LocalEndpointConfigurationName);
                // The configured client is kept only when its address matches this host's base
                // address, ignoring case; otherwise it is closed and discovery is used.
                if (client.Endpoint.Address.Uri.AbsoluteUri.Equals(info.BaseAddress, StringComparison.OrdinalIgnoreCase))
                {
                    return client;
                }
                client.Close();
            }
            catch (Exception ex)
            {
                // if the common path fails, it's okay
                _ = ex.Message;
            }

            // The fallback takes the endpoint found through metadata, cached per host and type,
            // and builds the client from its binding and address.
            var endpoint = GetServiceEndpoint(info);
            return new LicenseManagerClient(endpoint.Binding, endpoint.Address);
        }

        /// <summary>
        /// Allows you to get a connection to the License Manager 2 WCF endpoint.
        /// </summary>
        /// <param name="fqdn"></param>
        /// <param name="bUseSsl"></param>
        /// <param name="bUseAltBinding"></param>
        /// <returns></returns>
        public static LicenseManager2Client GetLicenseManager2(string fqdn, bool bUseSsl, bool bUseAltBinding = false)
        {
            // Uses the same two-step lookup as GetLicenseManager, for the ILicenseManager2
            // contract.
            var info = new ServiceHostInfo(fqdn, bUseAltBinding ? EndpointType.AltLicenseManagerService2 : EndpointType.LicenseManagerService2, bUseSsl);

            try
            {
                var client = new LicenseManager2Client(info.LocalEndpointConfigurationName);
                if (client.Endpoint.Address.Uri.AbsoluteUri.Equals(info.BaseAddress, StringComparison.OrdinalIgnoreCase))
                {
                    return client;
                }
                client.Close();
            }
            catch (Exception ex)
            {
                // if the common path fails, it's okay
                _ = ex.Message;
            }

            var endpoint = GetServiceEndpoint(info);
            return new LicenseManager2Client(endpoint.Binding, endpoint.Address);
        }

        /// <summary>
        /// Allows you to get a connection to the License Manager STS service WCF endpoint.
        /// </summary>
        /// <param name="fqdn"></param>
        /// <param name="bUseSsl"></param>
        /// <param name="bUseAltBinding"></param>
        /// <returns></returns>
        public static LFSecurityTokenServiceClient GetLicenseManagerSts(string fqdn, bool bUseSsl, bool bUseAltBinding = false)
        {
            // Uses the same two-step lookup as GetLicenseManager, for the ILFSecurityTokenService
            // contract.
            var info = new ServiceHostInfo(fqdn, bUseAltBinding ? EndpointType.AltStsService : EndpointType.StsService, bUseSsl);

            try
            {
                var client = new LFSecurityTokenServiceClient(info.LocalEndpointConfigurationName);
                if (client.Endpoint.Address.Uri.AbsoluteUri.Equals(info.BaseAddress, StringComparison.OrdinalIgnoreCase))
                {
                    return client;
                }
                client.Close();
            }
            catch (Exception ex)
            {
                // if the common path fails, it's okay
                _ = ex.Message;
            }

            // Discovery errors such as ERR_INVALID_HOST are not caught here and reach the caller.
            var endpoint = GetServiceEndpoint(info);
            return new LFSecurityTokenServiceClient(endpoint.Binding, endpoint.Address);
        }
        #endregion
    }

    #endregion // License Manager Objects
}
