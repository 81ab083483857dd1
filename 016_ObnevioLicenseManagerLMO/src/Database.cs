/*
 * Wraps one license database on a license server and turns each public call into one request to
 * the server's service client. Every remote method opens a fresh client wrapper from the owning
 * Server, through GetServiceInterface or GetServiceInterface2, and disposes it when its using
 * block ends. Any exception, including ones thrown locally before the request, passes through
 * Utils.ConvertLMException. Create and Attach build instances from a DatabaseSpec, and most calls
 * then need a session token read through GetSessionToken. Service data objects are returned
 * wrapped in the library's own types, each tied to this database, and license imports and
 * activations keep the lowest bit of the cached Flags in step with results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Constitutes the root object of the LMO Object Model -- all others stem from an instance of a Database.
    /// A database aggregates the users, groups, hosts, applications, and licenses configured by a server.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Service-side description of the database. It is filled by Create or Attach, or through
        /// the internal LicenseDatabase property, and the same object is sent with nearly every
        /// request. The read-only properties below read straight from it, so they throw if it was
        /// never set. The import, activation and deactivation methods edit its Flags in place.
        /// </summary>
        private LicenseDatabase m_Database;
        /// <summary>
        /// Owning server. Every remote call asks it for a new client wrapper, so it must be set
        /// before any method here that talks to the service.
        /// </summary>
        private Server m_Server;
        /// <summary>
        /// Null until a caller sets SessionToken. GetSessionToken and GetSerializedToken throw
        /// InvalidSessionException while it is null, and Detach sends a null token instead.
        /// </summary>
        private SessionToken m_SessionToken;

        /// <summary>
        /// Gets the server instance to which this database instance belongs.
        /// </summary>
        public Server Server
        {
            get
            {
                return m_Server;
            }
            // Only code inside this assembly can move a database to another server; Create and
            // Attach set the field directly instead of using this setter.
            internal set
            {
                m_Server = value;
            }
        }

        /// <summary>
        /// Lets other types in the assembly reach or replace the service object without exposing it
        /// publicly; replacing it also changes what every property below reports and what later
        /// requests send.
        /// </summary>
        internal LicenseDatabase LicenseDatabase
        {
            get { return m_Database; }
            set { m_Database = value; }
        }
        /// <summary>
        /// Gets the database identity on the SQL server -- uniquely identifies the database across a SQL server.
        /// This is useful when the Database object is pulled by another data structure outside of the server.
        /// </summary>
        public string Name
        {
            // Read from the cached service object, which is only replaced by Create, Attach or the
            // internal setter, so a rename on the server is not seen here until a new instance is
            // built.
            get { return m_Database.Name; }
        }

        /// <summary>
        /// Gets the name of the database as seen by the rest of the zone. This name must be unique over the
        /// universe in which clusters and federation members are considered independent. Because it may be 
        /// a duplicate of the SQL instance assigned name -- or otherwise a more friendly name -- this ought to
        /// be the first attribute displayed to uniquely identify the license database.
        /// </summary>
        public string RealmName
        {
            // When the spec given to Create or Attach had no realm name, GetDatabaseObject copies
            // the database name here, so RealmName and Name can be equal.
            get { return m_Database.RealmName; }
        }

        /// <summary>
        /// Gets the name of the database as seen by the legacy license serving system.
        /// </summary>
        public string LegacyName
        {
            // ImportLegacyDatabase writes this value locally after its request returns, so it can
            // show the legacy name set through this instance even if the server's copy has not
            // been fetched again.
            get { return m_Database.LegacyName; }
        }

        /// <summary>
        /// Gets the SQL server that hosts this license database.
        /// </summary>
        public string SqlServer
        {
            // Taken from the service object's SQLServer field, which GetDatabaseObject copies from
            // the spec's SQLServerName.
            get { return m_Database.SQLServer; }
        }

        /// <summary>
        /// Gets the type of the Database Management System driver used to connect to this license database.
        /// </summary>
        public DBMSType DBMSType
        {
            // The service stores the driver as a plain int and the cast maps it onto the DBMSType
            // enum by value; GetDatabaseObject performs the reverse cast when a spec is sent.
            get { return (DBMSType)m_Database.DBMSType; }
        }

        /// <summary>
        /// Gets or sets the session token that is used to access this database.
        /// </summary>
        public SessionToken SessionToken
        {
            // Holds the library's SessionToken wrapper; GetSessionToken unwraps its Token for
            // requests and GetSerializedToken returns its SerializedToken string.
            get { return m_SessionToken; }
            set { m_SessionToken = value; }
        }

        /// <summary>
        /// True if the database contains a valid master license, this implies that it can issue client licenses  false otherwise
        /// </summary>
        public bool IsLicenseValid
        {
            get
            {
                // The lowest bit of Flags, when set, marks the database as lacking a valid master
                // license, so the property is true only while that bit is clear. Successful
                // imports and activations clear it and a successful Deactivate sets it. For
                // example, Flags of 5 gives false and Flags of 4 gives true.
                return ((m_Database.Flags & 1) == 0);
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        internal Database()
        {
        }

        /// <summary>
        /// Creates a SOAP DatabaseSpec object from a given database spec.
        /// </summary>
        /// <param name="spec">A DatabaseSpec object created by the API caller. The following fields are expected:
        /// DBMSType
        /// RealmName
        /// SQLServerName</param>
        /// <returns>A DatabaseSpec suitable for use as a SOAP Data Transfer Object (DTO) for the license server SOAP web service</returns>
        private static LicenseDatabase GetDatabaseObject(DatabaseSpec spec)
        {
            // Builds a new service object from the caller's spec. Only the driver type, database
            // name, realm name and SQL server name are copied. Flags and LegacyName keep their
            // defaults, and the server's reply to Create or Attach replaces this object.
            LicenseDatabase lmSpec = new LicenseDatabase();
            // The enum is sent as its underlying int, matching the cast back in the DBMSType
            // property.
            lmSpec.DBMSType = (int)spec.DBMSType;
            lmSpec.Name = spec.DatabaseName;
            // Only null triggers the fallback: a spec with DatabaseName "LicDb" and a null
            // RealmName produces a RealmName of "LicDb" as well.
            lmSpec.RealmName = spec.RealmName ?? lmSpec.Name;  // Fallback to using the DatabaseName as the realm name.
            lmSpec.SQLServer = spec.SQLServerName;
            return lmSpec;
        }

        /// <summary>
        /// Attempts to close a running LMO operation on the License Database Server.
        /// </summary>
        /// <param name="opToken">The GUID of the running operation to cancel</param>
        public void CloseOperation(Guid opToken)
        {
            try
            {
                // Only the session token and the operation GUID are sent; m_Database is not part
                // of this request. The call therefore throws InvalidSessionException through
                // GetSessionToken when no token is set.
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    wrapper.Client.CloseOperation(GetSessionToken(), opToken);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Migrates the included data for a legacy license database in to this active database.
        /// </summary>
        /// <param name="path">Path to the LMOMigrationPackage.xml file containing your legacy license information.</param>
        /// <returns>1 if migration is successful, 0 if it fails due to name conflict or other issues.</returns>
        public int ImportLegacyDatabase(string path)
        {
            try {

                // Null or empty paths stop here. This exception is raised inside the try, so like
                // every other failure it is handed to Utils.ConvertLMException before it leaves
                // the method.
                if (String.IsNullOrEmpty(path)) {
                    throw new ArgumentNullException();
                }

                // The base name is found by splitting on the last backslash only, so a path with
                // no backslash, such as a bare file name, is rejected rather than read from the
                // working directory.
                int idx = path.LastIndexOf('\\');
                if (idx == -1) {
                    throw new ArgumentException();
                }

                // The last dot in the whole path is used, which can sit in a folder name before
                // the last backslash; the comparison below handles that case.
                int kdx = path.LastIndexOf('.');

                string type;
                // A dot before the last backslash means the file name has no extension, so
                // everything after the backslash is kept. For "C:\pkg.d\legacy" the backslash is
                // at 8 and the dot at 6, giving "legacy". For "C:\pkg\legacy.xml" the backslash is
                // at 6 and the dot at 13, so Substring(7, 6) also gives "legacy".
                if (kdx < idx) {
                    type = path.Substring(idx + 1);
                } else {
                    type = path.Substring(idx + 1, kdx - idx - 1);
                }

                // The whole package is read into memory before any request is made, so a missing
                // or unreadable file fails here without contacting the server.
                byte[] data = File.ReadAllBytes(path);

                // The file's base name, not its full path, becomes the legacy database name passed
                // to the overload that sends the bytes.
                return ImportLegacyDatabase(type, data);



            } catch (Exception e) {
                // Every failure from the checks, the file read or the inner overload ends here.
                // Exceptions from the inner overload have already been converted once and are
                // converted again.
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Migrates the included data for a legacy license database in to this active database.
        /// </summary>
        /// <param name="legacyDatabaseName">The name of the legacy license database.</param>
        /// <param name="legacyDatabaseData">The contents of the legacy license database migration package.</param>
        /// <returns>1 if migration is successful, 0 if it fails due to name conflict or other issues.</returns>
        public int ImportLegacyDatabase(string legacyDatabaseName, byte[] legacyDatabaseData)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The current service object goes with the package bytes so the server knows
                    // which database receives the legacy data; the name argument is not sent in
                    // this request.
                    int result = wrapper.Client.ImportLegacyLicenseDatabase(GetSessionToken(), m_Database, legacyDatabaseData);
                    // The local LegacyName is set whenever the call returns without throwing,
                    // whether the returned code is 1 or 0. It is not set when the service throws.
                    m_Database.LegacyName = legacyDatabaseName;
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Archives the current license database and creates a new database instance
        /// with the given DatabaseSpec parameters.
        /// </summary>
        /// <param name="spec">A DatabaseSpec object created by the API caller.  The following fields are expected: 
        /// DBMSType
        /// RealmName
        /// SQLServerName</param>
        /// <returns>The newly created database instance.</returns>
        public static Database Create(DatabaseSpec spec)
        {
            try
            {
                // Both credentials stay null unless the spec carries a DBMSCredential, and in that
                // case the null values are sent to the service as they are.
                string dbmsUser = null;
                string dbmsPass = null;
                if (spec.DBMSCredential != null)
                {
                    dbmsUser = spec.DBMSCredential.UserName;
                    dbmsPass = spec.DBMSCredential.Password;
                }

                // The request goes through the spec's Server, because no Database instance exists
                // yet to supply m_Server.
                using (LicenseManagerClientWrapper wrapper = spec.Server.GetServiceInterface())
                {
                    LicenseDatabase objSpec = GetDatabaseObject(spec);
                    // The server's reply replaces the locally built spec, so the returned instance
                    // carries whatever names and flags the server assigned, not just the values
                    // copied from the caller.
                    objSpec = wrapper.Client.CreateLicenseDatabase(objSpec, dbmsUser, dbmsPass);

                    // The new instance has no session token, so calls needing GetSessionToken
                    // throw InvalidSessionException until SessionToken is set.
                    Database result = new Database();
                    result.m_Server = spec.Server;
                    result.m_Database = objSpec;
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Points the license server to an existing license database and sets the DatabaseSpec as the
        /// current database.
        /// </summary>
        /// <param name="spec">A DatabaseSpec object created by the API caller. The following fields are expected:
        /// DBMSType
        /// RealmName
        /// SQLServerName</param>
        /// <param name="files">The name of an existing file on the license server.  Must be empty or null.</param>
        /// <returns>The attached database instance.</returns>
        public static Database Attach(DatabaseSpec spec, string[] files)
        {
            try
            {
                // Credentials are handled as in Create: null unless the spec carries a
                // DBMSCredential.
                string dbmsUser = null;
                string dbmsPass = null;
                if (spec.DBMSCredential != null)
                {
                    dbmsUser = spec.DBMSCredential.UserName;
                    dbmsPass = spec.DBMSCredential.Password;
                }

                using (LicenseManagerClientWrapper wrapper = spec.Server.GetServiceInterface())
                {
                    LicenseDatabase objSpec = GetDatabaseObject(spec);
                    // The files array is forwarded unchanged, and the attached database's service
                    // description comes from the server's reply.
                    objSpec = wrapper.Client.AttachLicenseDatabase(GetDatabaseObject(spec), dbmsUser, dbmsPass, files);

                    // As with Create, the returned database belongs to the spec's Server and
                    // starts without a session token.
                    Database result = new Database();
                    result.m_Server = spec.Server;
                    result.m_Database = objSpec;
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        #region Session Token Management

        /// <summary>
        /// Gets this database's session token.
        /// </summary>
        /// <returns>The session token associated with a successful login operation.</returns>
        public LicenseManagerService.SessionToken GetSessionToken()
        {
            // Most remote methods call this as their first argument, so a missing token fails
            // before the request is sent. The exception is still passed through their catch
            // blocks.
            if (m_SessionToken == null)
            {
                throw new InvalidSessionException();
            }

            // Returns the inner service token carried by the wrapper, which is the form the
            // service client methods accept.
            return m_SessionToken.Token;
        }

        /// <summary>
        /// Gets this database's serialized token.
        /// </summary>
        /// <returns>The serialized token associated with a successful login operation.</returns>
        public string GetSerializedToken()
        {
            // Same guard as GetSessionToken, but it returns the wrapper's string form of the token
            // instead of the service object.
            if (m_SessionToken == null)
            {
                throw new InvalidSessionException();
            }

            return m_SessionToken.SerializedToken;
        }

        /// <summary>
        /// Authenticates the user with the license database given the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters used to log in.</param>
        public void Login(SessionTokenParameters parameters)
        {
            // All login variants pass this database to SessionTokenFactory, which does the
            // authentication work; this class adds nothing of its own.
            SessionTokenFactory.Login(this, parameters);
        }

        /// <summary>
        /// Authenticates the user with the license database using Windows user identification.
        /// </summary>
        public void LoginWindows()
        {
            // Passes no credentials, so the identity used comes from
            // SessionTokenFactory.LoginWindows, not from this class.
            SessionTokenFactory.LoginWindows(this);
        }

        /// <summary>
        /// Authenticates the user with the license database using Windows user identification.
        /// </summary>
        /// <param name="username"> This is the user name, e.g., Administrator</param>
        /// <param name="password"> This is the password of the user, e.g., a123456</param>
        public void LoginWindows(string username, string password)
        {
            // Despite its name, this overload builds parameters holding only Username and Password
            // and goes through the general Login path, not SessionTokenFactory.LoginWindows.
            SessionTokenParameters parameters = new SessionTokenParameters()
            {
                Username = username,
                Password = password
            };
            SessionTokenFactory.Login(this, parameters);
        }

        /// <summary>
        /// Authenticates the user with the license database given the specified parameters.
        /// </summary>
        /// <param name="identityProvider">This is the identify provider of the repository. It only takes effect when logging in to Repository.
        /// If it is set to null, then the default wll be the identity provider of the Obnevio Server.
        /// </param>
        /// <param name="repository">
        /// This is the name of the repository that you want to log in to. 
        /// </param>
        /// <param name="username">
        /// This is the user name, e.g., Administrator.
        /// </param>
        /// <param name="password">
        /// This is the password of the user, e.g., a123456.
        /// </param>
        public void LoginRepository(string identityProvider, string repository, string username, string password)
        {
            // All four values go to SessionTokenFactory unchanged; a null identity provider is
            // passed through as null.
            SessionTokenFactory.LoginRepository(this, identityProvider, repository, username, password);
        }

        /// <summary>
        /// Authenticates the user with the license database given the specified parameters.
        /// </summary>
        /// <param name="organization">This is the organization of the user.
        /// </param>
        /// <param name="username">
        /// This is the user name, e.g., Administrator.
        /// </param>
        /// <param name="password">
        /// This is the password of the user, e.g., a123456.
        /// </param>
        public void LoginObnevio(string organization, string username, string password)
        {
            // Organization, user name and password are forwarded unchanged to
            // SessionTokenFactory.LoginObnevio.
            SessionTokenFactory.LoginObnevio(this, organization, username, password);
        }

        /// <summary>
        /// Authenticates the user with the license database given the specified parameters.
        /// </summary>
        /// <param name="identityProvider">This is the identify provider of the repository. It only takes effect when logging in to LDAP.
        /// If it is set to null, then the default wll be the identity provider of the Obnevio Server.
        /// </param>
        /// <param name="username">
        /// This is the user name, e.g., Administrator.
        /// </param>
        /// <param name="password">
        /// This is the password of the user, e.g., a123456.
        /// </param>
        public void LoginLDAP(string identityProvider, string username, string password)
        {
            // A null identity provider is forwarded as null; whatever default applies is chosen
            // inside SessionTokenFactory or the server.
            SessionTokenFactory.LoginLDAP(this, identityProvider, username, password);
        }

        /// <summary>
        /// Authenticates the user with the license database given a previously generated SAML assertion.
        /// </summary>
        /// <param name="assertion">Security Assertion Markup Language (SAML) assertion</param>
        public void LoginSamlAssertion(string assertion)
        {
            // The assertion string is forwarded unchanged, with no parsing or checks in this
            // class.
            SessionTokenFactory.LoginSamlAssertion(this, assertion);
        }
        #endregion

        #region Federation Login Methods

        /// <summary>
        /// Gets a list of identity providers with SSO enabled.
        /// </summary>
        /// <returns>FederationLoginOption array containing the identity providers with SSO enabled</returns>
        public List<LicenseManagerService.FederationLoginOption> GetAllFederationLoginOptions()
        {
            try
            {
                // Uses the second service interface and sends only the database, with no session
                // token, so it works before any login. That suits listing sign-in options to an
                // unauthenticated user.
                using (LicenseManager2ClientWrapper wrapper = m_Server.GetServiceInterface2())
                {
                    return wrapper.Client.GetAllFederationLoginOptions(m_Database).ToList();
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Creates a federated login redirect url, which is used to initiate a federated login session.
        /// </summary>
        /// <param name="targetUrl">Url the user will be redirected to if federated login is successful</param>
        /// <returns>Sign in redirect url for federation protocol</returns>
        public string GetFederatedLoginRedirectUrl(string identityProviderName, string targetUrl)
        {
            try
            {
                using (LicenseManager2ClientWrapper wrapper = m_Server.GetServiceInterface2())
                {
                    // Also sent without a session token. The provider name and target URL go to
                    // the server, which builds the redirect URL returned unchanged.
                    return wrapper.Client.GetFederatedLoginRedirectUrl(m_Database, identityProviderName, targetUrl);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the target url that is associated with the federated login session.
        /// </summary>
        /// <param name="relayState">Relay state that is returned from a successful federated login session</param>
        /// <returns>Target url associated with federated login session</returns>
        public string GetFederatedLoginTargetUrl(string relayState)
        {
            try
            {
                using (LicenseManager2ClientWrapper wrapper = m_Server.GetServiceInterface2())
                {
                    // Sent without a session token, so a caller returning from a federated sign-in
                    // can map the relay state back to its target URL before holding a token.
                    return wrapper.Client.GetFederatedLoginTargetUrl(m_Database, relayState);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region ClusterMember Methods

        /// <summary>
        /// Adds the device to the cluster -- this requires the database to have a valid master license that has 
        /// the 'Server Clusters' order type.
        /// </summary>
        /// <param name="fqdn">Fully-qualified domain name of the device</param>
        public void AddHostToCluster(string fqdn)
        {
            try
            {
                // The device is named only by its fully qualified domain name; no local check is
                // made before the request is sent.
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    wrapper.Client.AddHostToCluster(GetSessionToken(), m_Database, fqdn);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Removes the device from the cluster.
        /// </summary>
        /// <param name="fqdn">Fully-qualified domain name of the device</param>
        public void RemoveHostFromCluster(string fqdn)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Mirrors AddHostToCluster with the same arguments, so the same session and
                    // database are required.
                    wrapper.Client.RemoveHostFromCluster(GetSessionToken(), m_Database, fqdn);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets a list of the fully-qualified domain names for all hosts in the cluster.
        /// </summary>
        /// <returns>Array of ClusterMembers containing device info</returns>
        public List<string> GetAllClusterHosts()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The service returns an array of names, which ToList copies into a new list
                    // the caller can change freely.
                    return wrapper.Client.GetAllClusterHosts(GetSessionToken(), m_Database).ToList();
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Namespace Methods

        /// <summary>
        /// Gets a list of all published namespaces exposed by the service contracts of the License Manager Server.
        /// </summary>
        /// <returns>Returns an string array containing all namespaces</returns>
        public List<string> GetAllPublishedNamespaces()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // No session token is sent, so namespaces can be listed without logging in.
                    // The database is still passed with the request.
                    return wrapper.Client.GetAllPublishedNamespaces(m_Database).ToList();
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Settings Methods

        /// <summary>
        /// Fetches a list of settings from the license database.
        /// </summary>
        /// <param name="settings">List of settings names that we want to retrieve from the DB Server</param>
        /// <returns>A dictionary mapping settings to its returned value, empty if no settings were found or were accessible</returns>
        public Dictionary<string, string> GetSettings(List<string> settings)
        {
            try
            {
                // A null or empty list is sent as a null array rather than an empty one, so both
                // cases make the same request.
                string[] settingNames = null;
                if (settings != null && settings.Count > 0)
                {
                    settingNames = settings.ToArray();
                }
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The service's dictionary is returned directly, keyed by setting name.
                    return wrapper.Client.GetDatabaseSettings(GetSessionToken(), m_Database, settingNames);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Updates the settings from the license database - if the setting didn't exist, it is created with the provided value.
        /// </summary>
        /// <param name="settings">Dictionary mapping setting names to their new values to be updated to the DB Server</param>
        /// <returns>The number of settings that were updated (at most the number of settings given)</returns>
        public int SetSettings(Dictionary<string, string> settings)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The caller's dictionary is passed as is, and the returned count comes
                    // straight from the service.
                    return wrapper.Client.SetDatabaseSettings(GetSessionToken(), m_Database, settings);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region License Aliases Methods

        /// <summary>
        /// Gets the mapping of base master license order UUIDs and their aliases.
        /// </summary>
        /// <returns>A map of the license aliases that contains the OrderItemTypeGUID and the corresponding alias name</returns>
        public Dictionary<Guid, string> GetLicenseAliases()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Keys are GUIDs and values are alias names, returned exactly as the service
                    // sends them.
                    return wrapper.Client.GetLicenseAliases(GetSessionToken(), m_Database);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }


        /// <summary>
        /// Changes the license alias map to the one specified. Any UUIDs not specified in the changed mapping will return
        /// to their original license alias.
        /// </summary>
        /// <param name="aliases">A dictionary containing all of the changes to the license aliases</param>
        /// <returns>Number of changes to the license alias mapping</returns>
        public int SetLicenseAliases(Dictionary<Guid, string> aliases)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The dictionary is sent as the full desired mapping rather than a list of
                    // edits.
                    return wrapper.Client.SetLicenseAliases(GetSessionToken(), m_Database, aliases);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Detach Method

        /// <summary>
        /// Detaches from the current License Database, returning to the launch state.
        /// </summary>
        /// <param name="flags">Reserved; pass 0.</param>
        /// <returns>1 if detachment is successful, 0 if it fails due to operational issues</returns>
        public int Detach(int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Unlike the other calls, Detach works without a login: a missing session
                    // token is sent as null instead of throwing InvalidSessionException, and the
                    // flags value is passed through unchanged.
                    return wrapper.Client.DetachLicenseDatabase((m_SessionToken == null ? null : m_SessionToken.Token), m_Database, flags);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Import Methods

        /// <summary>
        /// Loads and stores a master license XML file in the license database--
        /// this is an atomic operation, happening entirely or not at all.
        /// </summary>
        /// <param name="licenseData">XML license file encoded as a UTF-8 Byte string</param>
        /// <returns>The result code of the import; 0 if the license was imported.</returns>
        public int ImportMasterLicense(byte[] licenseData)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The same m_Database object is sent and then edited below, so the local flag
                    // change tracks this instance only.
                    int result = wrapper.Client.ImportMasterLicense(GetSessionToken(), m_Database, licenseData);
                    if (result == 0)
                    {
                        // A result of 0 means the import succeeded, so the no-valid-license bit is
                        // cleared and IsLicenseValid turns true. Any other code leaves Flags as it
                        // was.
                        m_Database.Flags &= ~1;
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Imports a new master license into a license database.
        /// The following will be tested before the new master license is imported:
        /// <list type="number">
        /// <item><description>Identity of application limits in license matches current license.</description></item>
        /// <item><description>Identity of named users and named workstations in license matches current license.</description></item>
        /// <item><description>Identity of named concurrent users and named concurrent workstations in license matches current license.</description></item>
        /// </list>
        /// In addition, the license can contain additional or more lenient application limits and usage limits.
        /// </summary>
        /// <param name="licenseData">XML license file to be imported, encoded as a UTF-8 Byte string.</param>
        /// <param name="flags">Options parameter. Options may be logically OR'd together. The following are valid options:
        /// FLAG_FORCE_APP_LIMITS - Does not test identity of application limits in license.
        /// FLAG_FORCE_ORG_LIMITS - Does not test identity of named users and named workstations in license, or named concurrent users and concurrent workstations in license.
        /// </param>
        /// <returns>A list of at most MAX_ERROR_COUNT license errors.</returns>

        public List<LicenseUsageErrorInfo> ImportMasterLicense2(byte[] licenseData, int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The service returns an array of error records, each wrapped in the library's
                    // LicenseUsageErrorInfo in the loop below.
                    LicenseManagerService.LicenseUsageErrorInfo[] result = wrapper.Client.ImportMasterLicense2(GetSessionToken(), m_Database, licenseData, flags);
                    List<LicenseUsageErrorInfo> list = new List<LicenseUsageErrorInfo>();
                    foreach (LicenseManagerService.LicenseUsageErrorInfo errInfo in result)
                    {
                        list.Add(new LicenseUsageErrorInfo(errInfo));
                    }
                    // An empty error list is taken as success, so the no-valid-license bit is
                    // cleared; one or more errors leave Flags unchanged.
                    if (list.Count == 0)
                    {
                        m_Database.Flags &= ~1;
                    }
                    return list;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Imports a new master license into the license database.
        /// The following will be tested before the new master license is imported:
        /// <list type="number">
        /// <item><description>Identity of application limits in license matches current license.</description></item>
        /// <item><description>Identity of named users and named workstations in license matches current license.</description></item>
        /// <item><description>Identity of named concurrent users and named concurrent workstations in license matches current license.</description></item>
        /// </list>
        /// In addition, the license can contain additional or more lenient application limits and usage limits.
        /// </summary>
        /// <param name="licenseData">XML license file to be imported, encoded as a UTF-8 Byte string.</param>
        /// <param name="flags">Options parameter. Options may be logically OR'd together. The following are valid options:
        /// FLAG_FORCE_APP_LIMITS - Does not test identity of application limits in license.
        /// FLAG_FORCE_ORG_LIMITS - Does not test identity of named users and named workstations in license, or named concurrent users and concurrent workstations in license.
        /// </param>
        /// <returns>New master license and a list of at most MAX_ERROR_COUNT license errors.</returns>
        public LicenseUpdateResult ImportMasterLicense3(byte[] licenseData, int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The result carries both the new master license and its error list, and both
                    // are turned into library types below.
                    LicenseManagerService.LicenseUpdateResult result = wrapper.Client.ImportMasterLicense3(GetSessionToken(), m_Database, licenseData, flags);
                    LicenseUpdateResult updatedLicense = new LicenseUpdateResult();
                    // The new master license is wrapped with this database as its owner, whether
                    // or not errors were reported.
                    updatedLicense.NewMasterLicense = new MasterLicense(result.NewMasterLicense, this);
                    updatedLicense.LicenseUsageErrorList = new List<LicenseUsageErrorInfo>();
                    foreach (LicenseManagerService.LicenseUsageErrorInfo errInfo in result.LicenseUsageErrorList)
                    {
                        updatedLicense.LicenseUsageErrorList.Add(new LicenseUsageErrorInfo(errInfo));
                    }
                    // As in ImportMasterLicense2, an empty error list is what clears the
                    // no-valid-license bit.
                    if (updatedLicense.LicenseUsageErrorList.Count == 0)
                    {
                        m_Database.Flags &= ~1;
                    }
                    return updatedLicense;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Imports a new master license and migrates the license IDs, which are product UUIDs and aliases.
        /// </summary>
        /// <param name="licenseData">XML license file to be imported, encoded as a UTF-8 Byte string.</param>
        /// <param name="featureMap">Mapping of product UUIDs to lists of product aliases in incoming license. The UUIDs in featureMap keys must unique.
        /// Each UUID in featureMap keys must map to a non-null and non-empty list of feature aliases.</param>
        /// <param name="affectAppLimitUuids">Product UUIDs whose corresponding application usage will be included when checking application limit.
        /// The UUIDs must be unique.</param>
        /// <param name="targetAppLimit">Master license order UUID of the new license being imported into the current database.</param>
        /// <param name="forceApp">Set to true to enable forced migration for application limits.</param>
        /// <param name="forceOrg">Set to true to enable forced migration for organizational limits.</param>
        public void ImportMasterLicenseWithMigrationMap(byte[] licenseData, Dictionary<Guid, List<string>> featureMap, List<Guid> affectAppLimitUuids, Guid targetAppLimit, bool forceApp, bool forceOrg)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Each list of aliases is copied into an array because the service expects
                    // arrays. A null map, a null list value or null affectAppLimitUuids throws
                    // before the request is sent, and the exception goes through the catch below.
                    wrapper.Client.ImportMasterLicenseWithMap(GetSessionToken(), m_Database, licenseData, featureMap.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToArray()),
                    affectAppLimitUuids.ToArray(), targetAppLimit, forceApp, forceOrg);
                    // No result is returned, so reaching this line without an exception is taken
                    // as success and the bit is cleared unconditionally.
                    m_Database.Flags &= ~1;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Works like ImportMasterLicenseWithMigrationMap but sends an activation key with a
        /// product class and version instead of license bytes. It converts the feature map and UUID
        /// list the same way and clears the no-valid-license bit once the call returns without
        /// throwing.
        /// </summary>
        public void UseActivationKeyWithMigration(string activationKey, string productClass, string productVersion, Dictionary<Guid, List<string>> featureMap, List<Guid> affectAppLimitUuids, Guid targetAppLimit, bool forceApp, bool forceOrg)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The map and list conversions run inside the using block, after the wrapper
                    // is opened but before the request, so null arguments fail there.
                    wrapper.Client.UseActivationKeyWithMap(GetSessionToken(), m_Database, activationKey, productClass, productVersion, featureMap.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToArray()),
                    affectAppLimitUuids.ToArray(), targetAppLimit, forceApp, forceOrg);
                    // There is no result code to check, so success is inferred from the call
                    // returning normally.
                    m_Database.Flags &= ~1;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        #endregion

        #region Master License Methods

        /// <summary>
        /// Extracts the master license key from OrderConfirmation.xml file to update the current license.
        /// </summary>
        /// <param name="key">License key extracted from OrderConfirmation.xml.</param>
        /// <returns>1 if update is successful, 0 if update fails.</returns>
        public int Activate(string key)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The key is sent as a plain string; nothing is checked locally first.
                    int result = wrapper.Client.ActivateMasterLicense(GetSessionToken(), m_Database, key);
                    // The bit is cleared only when the service returns 0, the same test
                    // ImportMasterLicense uses; any other value leaves Flags unchanged.
                    if (result == 0)
                    {
                        m_Database.Flags &= ~1;
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Extracts the master license key from OrderConfirmation.xml file to update the current license.
        /// </summary>
        /// <param name="key">License key extracted from OrderConfirmation.xml.</param>
        /// <param name="flags">Options parameter. Options may be logically OR'd together. The following are valid options:
        /// FLAG_FORCE_APP_LIMITS - Does not test identity of application limits in license.
        /// FLAG_FORCE_ORG_LIMITS - Does not test identity of named users and named workstations in license, or named concurrent users and concurrent workstations in license.</param>
        /// <returns>A list of license errors.</returns>    
        public List<LicenseUsageErrorInfo> Activate2(string key, int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The flags value is passed through unchanged, and each error record returned
                    // is wrapped in the loop below.
                    LicenseManagerService.LicenseUsageErrorInfo[] result = wrapper.Client.ActivateMasterLicense2(GetSessionToken(), m_Database, key, flags);
                    List<LicenseUsageErrorInfo> list = new List<LicenseUsageErrorInfo>();
                    foreach (LicenseManagerService.LicenseUsageErrorInfo errInfo in result)
                    {
                        list.Add(new LicenseUsageErrorInfo(errInfo));
                    }
                    // An empty error list counts as success and clears the no-valid-license bit.
                    if (list.Count == 0)
                    {
                        m_Database.Flags &= ~1;
                    }
                    return list;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        /// <summary>
        /// Extracts the master license key from OrderConfirmation.xml file to update the current license.
        /// </summary>
        /// <param name="key">License key extracted from OrderConfirmation.xml.</param>
        /// <param name="productClass">Name of the product class, (e.g. LF Doc Pilot)</param>
        /// <param name="productVersion">Version of the product class</param>
        /// <param name="flags">Options parameter. Options may be logically OR'd together. The following are valid options:
        /// FLAG_FORCE_APP_LIMITS - Forces the activation process to continue even when server detects the application limits will be below the current usage after the activation.
        /// FLAG_FORCE_ORG_LIMITS - Forces the activation process to continue even when server detects the users and/or workstations will be below current usage.
        /// </param>
        /// <returns>New master license and a list of license errors.</returns>
        public LicenseUpdateResult Activate3(string key, string productClass, string productVersion, int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Product class, version and flags are passed through unchanged with the key.
                    LicenseManagerService.LicenseUpdateResult result = wrapper.Client.ActivateMasterLicense3(GetSessionToken(), m_Database, key, productClass, productVersion, flags);
                    LicenseUpdateResult updatedLicense = new LicenseUpdateResult();
                    // The new master license is wrapped with this database as owner, whether or
                    // not the error list is empty.
                    updatedLicense.NewMasterLicense = new MasterLicense(result.NewMasterLicense, this);
                    updatedLicense.LicenseUsageErrorList = new List<LicenseUsageErrorInfo>();
                    foreach (LicenseManagerService.LicenseUsageErrorInfo errInfo in result.LicenseUsageErrorList)
                    {
                        updatedLicense.LicenseUsageErrorList.Add(new LicenseUsageErrorInfo(errInfo));
                    }
                    if (updatedLicense.LicenseUsageErrorList.Count == 0)
                    {
                        // Flags changes only when no errors were reported.
                        m_Database.Flags &= ~1;
                    }
                    return updatedLicense;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Uses the last known master license key to fetch a new master license from the License Deployment Interface and update the current license.
        /// </summary>
        /// <returns>1 if update is successful, 0 if update fails.</returns> 
        public int Reactivate()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // No key is sent; the server works from the database it is given.
                    int result = wrapper.Client.ReactivateMasterLicense(GetSessionToken(), m_Database);
                    // The bit is cleared only on a result of 0, matching Activate.
                    if (result == 0)
                    {
                        m_Database.Flags &= ~1;
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Uses the last known master license key to fetch a new master license from the License Deployment Interface and update the current license.
        /// </summary>
        /// <param name="flags">Options parameter. Options may be logically OR'd together. The following are valid options:
        /// FLAG_FORCE_APP_LIMITS - Does not test identity of application limits in license.
        /// FLAG_FORCE_ORG_LIMITS - Does not test identity of named users and named workstations in license, or named concurrent users and concurrent workstations in license.</param>
        /// <returns>A list of License Usage errors.</returns>
        public List<LicenseUsageErrorInfo> Reactivate2(int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Same shape as Activate2 without a key: each error record is wrapped, and an
                    // empty list clears the bit.
                    LicenseManagerService.LicenseUsageErrorInfo[] result = wrapper.Client.ReactivateMasterLicense2(GetSessionToken(), m_Database, flags);
                    List<LicenseUsageErrorInfo> list = new List<LicenseUsageErrorInfo>();
                    foreach (LicenseManagerService.LicenseUsageErrorInfo errInfo in result)
                    {
                        list.Add(new LicenseUsageErrorInfo(errInfo));
                    }
                    if (list.Count == 0)
                    {
                        m_Database.Flags &= ~1;
                    }
                    return list;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Uses the last known master license key to fetch a new master license from the License Deployment Interface and update the current license.
        /// Overload for Reactivate3 which takes in flags, product class, and product version.
        /// </summary>
        /// <param name="productClass">Name of the product class, (e.g. LF Doc Pilot).</param>
        /// <param name="productVersion">Version of the product class.</param>
        /// <param name="flags">Options parameter. Options may be logically OR'd together. The following are valid options:
        /// FLAG_FORCE_APP_LIMITS - Forces re-activation process to continue even when server detects the application limits will be below the current usage after re-activation.
        /// FLAG_FORCE_ORG_LIMITS - Forces the re-activation process to continue even when server detects the users and/or workstations will be below current usage.
        /// </param>
        /// <returns>New master license and a list of license errors.</returns>
        public LicenseUpdateResult Reactivate3(string productClass, string productVersion, int flags)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Same handling as Activate3, with product class and version but no key.
                    LicenseManagerService.LicenseUpdateResult result = wrapper.Client.ReactivateMasterLicense3(GetSessionToken(), m_Database, productClass, productVersion, flags);
                    LicenseUpdateResult updatedLicense = new LicenseUpdateResult();
                    updatedLicense.NewMasterLicense = new MasterLicense(result.NewMasterLicense, this);
                    updatedLicense.LicenseUsageErrorList = new List<LicenseUsageErrorInfo>();
                    foreach (LicenseManagerService.LicenseUsageErrorInfo errInfo in result.LicenseUsageErrorList)
                    {
                        updatedLicense.LicenseUsageErrorList.Add(new LicenseUsageErrorInfo(errInfo));
                    }
                    // As in Activate3, the bit changes only when the error list is empty.
                    if (updatedLicense.LicenseUsageErrorList.Count == 0)
                    {
                        m_Database.Flags &= ~1;
                    }
                    return updatedLicense;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Uses the last known master license key to fetch a new master license from the License Deployment Interface and update the current license.
        /// Overload for reactivate with migration.
        /// </summary>
        public void ReactivateWithMigration(string productClass, string productVersion, Dictionary<Guid, List<string>> featureMap, List<Guid> affectAppLimitUuids, Guid targetAppLimit, bool forceApp, bool forceOrg)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Conversions match the other migration methods, and null arguments fail
                    // before the request. Once the call returns, the no-valid-license bit is
                    // cleared unconditionally.
                    wrapper.Client.ReactivateWithMap(GetSessionToken(), m_Database, productClass, productVersion, featureMap.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToArray()),
                    affectAppLimitUuids.ToArray(), targetAppLimit, forceApp, forceOrg);
                    m_Database.Flags &= ~1;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Uses the last known master license key to notify the License Deployment web service that the master license key is no longer in use, which will enable reuse of the key.
        /// </summary>
        /// <returns>1 if de-activation is successful, 0 if de-activation fails.</returns>
        public int Deactivate()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The reverse of the activation methods: a successful deactivation is reported
                    // by a result of 0.
                    int result = wrapper.Client.DeactivateMasterLicense(GetSessionToken(), m_Database);
                    if (result == 0)
                    {
                        // On success the no-valid-license bit is set, so IsLicenseValid turns
                        // false. Other results leave Flags unchanged.
                        m_Database.Flags |= 1;
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        /// <summary>
        /// Gets master license by parsing the database.
        /// </summary>
        /// <returns>
        /// The master license parsed from the database.
        /// </returns>
        public MasterLicense GetMasterLicense()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The service may answer with null, and that case is handled before any
                    // wrapping.
                    LicenseManagerService.MasterLicense result =
                        wrapper.Client.GetMasterLicense(GetSessionToken(), m_Database);
                    // A null reply is returned to the caller as null, not as an empty
                    // MasterLicense.
                    if (result == null)
                    {
                        return null;
                    }

                    return new MasterLicense(result, this);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Retrieves the latest master license file (in raw XML).
        /// </summary>
        /// <returns>The master license.</returns>
        public byte[] GetMasterLicenseFile()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The raw license file bytes are returned exactly as the service sends them.
                    return wrapper.Client.GetMasterLicenseFile(GetSessionToken(), m_Database);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        #endregion

        #region Application Limits Methods

        /// <summary>
        /// Gets an application limit by UUID.
        /// </summary>
        /// <returns>The application limit for the UUID.</returns>
        public ApplicationLimit GetApplicationLimitByUuid(Guid uuid)
        {
            try
            {
                // Fetches the whole master license on every call, so each lookup costs a full
                // round trip. A null license makes the member access below throw, and that
                // exception passes through the catch here.
                MasterLicense ml = GetMasterLicense();
                // ContainsKey is checked first so a UUID not in the license gives null instead of
                // a KeyNotFoundException.
                if (ml.ApplicationLimits.ContainsKey(uuid))
                {
                    return ml.ApplicationLimits[uuid];
                }
                return null;
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Container Methods

        /// <summary>
        /// Gets the root container of this database.
        /// </summary>
        /// <returns>The root container object.</returns>
        public Container GetRootContainer()
        {
            // Builds the root locally with no request and no session check. IDs are fixed and the
            // root is its own parent, so walking up ParentID links stops where ID equals ParentID.
            LicenseManagerService.Container root = new LicenseManagerService.Container();
            root.ID = 1;
            root.ParentID = 1;
            return new Container(this, root);
        }

        /// <summary>
        /// Gets the container with the specified ID.
        /// </summary>
        /// <param name="id">The database-specific ID of the container to get.</param>
        /// <returns>The container object.</returns>
        public Container GetContainer(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The service reply is wrapped in a library Container tied to this database.
                    LicenseManagerService.Container baseContainer =
                        wrapper.Client.GetContainer(GetSessionToken(), m_Database, id);
                    return new Container(this, baseContainer);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the children of the container with the given ID.
        /// </summary>
        /// <param name="parentID">The database-specific ID of the container whose children to retrieve.</param>
        /// <returns>The array of container objects representing children of the given container.</returns>
        public List<Container> GetContainersByParent(int parentID)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Each container returned is wrapped in turn, in the order the service sent
                    // them.
                    LicenseManagerService.Container[] baseContainers =
                        wrapper.Client.GetContainersByParent(GetSessionToken(), m_Database, parentID);
                    List<Container> results = new List<Container>();
                    foreach (LicenseManagerService.Container cont in baseContainers)
                    {
                        results.Add(new Container(this, cont));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }


        /// <summary>
        /// Gets all the containers in the database.
        /// </summary>
        /// <returns>The array of type Container containing all containers.</returns>
        public List<Container> GetAllContainers()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    LicenseManagerService.Container[] baseContainers =
                        wrapper.Client.GetAllContainers(GetSessionToken(), m_Database);
                    List<Container> results = new List<Container>();
                    // A null array from the service gives an empty list instead of an exception.
                    if (baseContainers != null)
                    {
                        foreach (LicenseManagerService.Container cont in baseContainers)
                        {
                            results.Add(new Container(this, cont));
                        }
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Host Methods
        /// <summary>
        /// Gets the host with the given ID.
        /// </summary>
        /// <param name="id">The database-specific ID of the host to retrieve.</param>
        /// <returns>The host object.</returns>
        public Host GetHost(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The host is fetched by its database ID and wrapped with this database as
                    // owner.
                    LicenseManagerService.Host baseHost =
                        wrapper.Client.GetHost(GetSessionToken(), m_Database, id);
                    return new Host(this, baseHost);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the hosts that are children of a container.
        /// </summary>
        /// <param name="containerID">The ID of the container whose children to retrieve.</param>
        /// <returns>The array of hosts contained by the specified container.</returns>
        public List<Host> GetHostsByContainer(int containerID)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Each host in the container is wrapped in the order returned.
                    LicenseManagerService.Host[] baseHosts =
                        wrapper.Client.GetHostsByContainer(GetSessionToken(), m_Database, containerID);
                    List<Host> results = new List<Host>();
                    foreach (LicenseManagerService.Host host in baseHosts)
                    {
                        results.Add(new Host(this, host));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the hosts belonging to the current database.
        /// </summary>
        /// <returns>The array of hosts in the current database.</returns>
        public List<Host> GetAllHosts()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Returns every host the service reports for this database, each wrapped with
                    // this database as owner.
                    LicenseManagerService.Host[] baseHosts =
                        wrapper.Client.GetAllHosts(GetSessionToken(), m_Database);
                    List<Host> results = new List<Host>();
                    foreach (LicenseManagerService.Host host in baseHosts)
                    {
                        results.Add(new Host(this, host));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Application Methods
        /// <summary>
        /// Gets all the applications that are registered with the current database.
        /// </summary>
        /// <returns>The array of registered applications.</returns>
        public List<Application> GetAllRegisteredApplications()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Every registered application is wrapped in a library Application tied to
                    // this database.
                    LicenseManagerService.Application[] baseApplications =
                        wrapper.Client.GetAllRegisteredApplications(GetSessionToken(), m_Database);
                    List<Application> results = new List<Application>();
                    foreach (LicenseManagerService.Application app in baseApplications)
                    {
                        results.Add(new Application(this, app));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the applications registered with the specified host.
        /// </summary>
        /// <param name="host">The host whose applications to retrieve.</param>
        /// <returns>The array of registered applications.</returns>
        public List<Application> GetRegisteredApplicationsByHost(Host host)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Only the host's ID is sent, so the Host argument must not be null and need
                    // only carry the right ID.
                    LicenseManagerService.Application[] baseApplications =
                        wrapper.Client.GetRegisteredApplicationsByHost(GetSessionToken(), m_Database, host.ID);
                    List<Application> results = new List<Application>();
                    foreach (LicenseManagerService.Application app in baseApplications)
                    {
                        results.Add(new Application(this, app));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the applications registered to use the specified application limit.
        /// </summary>
        /// <param name="limit">The application limit for which to retrieve registered applications.</param>
        /// <returns>The array of registered applications.</returns>
        public List<Application> GetRegisteredApplicationsByLimit(ApplicationLimit limit)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The limit's UUID is sent to the service's license-block query, so any
                    // ApplicationLimit with that UUID gives the same result.
                    LicenseManagerService.Application[] baseApplications =
                        wrapper.Client.GetRegisteredApplicationsByLicenseBlock(GetSessionToken(), m_Database, limit.Uuid);
                    List<Application> results = new List<Application>();
                    foreach (LicenseManagerService.Application app in baseApplications)
                    {
                        results.Add(new Application(this, app));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets a registered application.
        /// </summary>
        /// <param name="uuid">The UUID of the registered application to retrieve.</param>
        /// <returns>The registered application with the specified UUID, or null if nonexistent.</returns>
        public Application GetRegisteredApplication(Guid uuid)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Whatever the service returns is wrapped directly in a new Application.
                    LicenseManagerService.Application app =
                        wrapper.Client.GetRegisteredApplication(GetSessionToken(), m_Database, uuid);
                    return new Application(this, app);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        #endregion

        #region WCF-Only Methods

        #region User Methods

        /// <summary>
        /// Gets the user with the given database ID.
        /// </summary>
        /// <param name="id">The ID of the user to retrieve.</param>
        /// <returns>The user with the given ID.</returns>
        public User GetUser(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Users are built through User.Create rather than a constructor, so the
                    // factory decides how the service record becomes a library User.
                    LicenseManagerService.User baseUser = wrapper.Client.GetUser(GetSessionToken(), m_Database, id);
                    return User.Create(this, baseUser);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the user with the given SID.
        /// </summary>
        /// <param name="sid">The SID of the user to retrieve.</param>
        /// <returns>The user with the given SID.</returns>
        public User GetUser(string sid)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Same as the ID lookup but keyed by SID string, again built through
                    // User.Create.
                    LicenseManagerService.User baseUser = wrapper.Client.GetUserBySid(GetSessionToken(), m_Database, sid);
                    return User.Create(this, baseUser);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the user with the given name and organization.
        /// </summary>
        /// <param name="name">The name of the user to retrieve.</param>
        /// <param name="organizationName">The organizational unit under which the user resides.</param>
        /// <returns>The user with the given name and organization, else an exception if user does not exist.</returns>
        public User GetUser(string name, string organizationName)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Name and organization are sent together; the service resolves the pair to
                    // one user.
                    LicenseManagerService.User baseUser = wrapper.Client.GetUserByNameAndOrganization(GetSessionToken(), m_Database, name, organizationName);
                    return User.Create(this, baseUser);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }


        /// <summary>
        /// Gets the users that are children of a container.
        /// </summary>
        /// <param name="containerID">The ID of the container whose children to retrieve.</param>
        /// <returns>The array of users contained by the specified container.</returns>
        public List<User> GetUsersByContainer(int containerID)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Each user in the container is built through User.Create in the order
                    // returned.
                    LicenseManagerService.User[] baseUsers =
                        wrapper.Client.GetUsersByContainer(GetSessionToken(), m_Database, containerID);
                    List<User> results = new List<User>();
                    foreach (LicenseManagerService.User user in baseUsers)
                    {
                        results.Add(User.Create(this, user));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the users belonging to the current database.
        /// </summary>
        /// <returns>The array of users in the current database.</returns>
        public List<User> GetAllUsers()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Loads every user in one request; the Begin/GetPage listing methods below
                    // split a listing into pages.
                    LicenseManagerService.User[] baseUsers =
                        wrapper.Client.GetAllUsers(GetSessionToken(), m_Database);
                    List<User> results = new List<User>();
                    foreach (LicenseManagerService.User user in baseUsers)
                    {
                        results.Add(User.Create(this, user));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }


        /// <summary>
        /// Lists all users in the database.
        /// </summary>
        /// <param name="userListingParams">Options for listing users</param>
        /// <returns>Returns an array of type User containing all of the users that meet the criteria</returns>
        public List<User> GetAllUsersListing(UserListingParameters userListingParams)
        {
            try
            {
                // Uses the second service interface and sends the service-side parameters object
                // held by the UserListingParameters wrapper.
                using (LicenseManager2ClientWrapper wrapper = m_Server.GetServiceInterface2())
                {
                    LicenseManagerService.User[] baseUsers =
                        wrapper.Client.GetAllUsersListing(GetSessionToken(), m_Database, userListingParams.Object);
                    List<User> results = new List<User>();
                    foreach (LicenseManagerService.User user in baseUsers)
                    {
                        results.Add(User.Create(this, user));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets a listing of all users in the database matching the given positive and negative criteria flags.
        /// Deprecated: Replaced by BeginUserListing, GetUserListingPage, and FreeUserListing.
        /// </summary>
        /// <param name="posFlag">A bitwise mask of the positive criteria flags the user must match.</param>
        /// <param name="negFlag">A bitwise mask of the negative criteria flags the user must NOT match.</param>
        /// <returns>The list of users matching the given criteria.</returns>
        [Obsolete("This function has been deprecated. Please use BeginUserListing()/GetUserListingPage().")]
        public List<User> GetAllUsersEx(int posFlag, int negFlag)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Both masks are forwarded unchanged and the resulting users are built through
                    // User.Create.
                    LicenseManagerService.User[] baseUsers =
                        wrapper.Client.GetAllUsersEx(GetSessionToken(), m_Database, posFlag, negFlag);
                    List<User> results = new List<User>();
                    foreach (LicenseManagerService.User user in baseUsers)
                    {
                        results.Add(User.Create(this, user));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Runs a query to gather a list of users for viewing by parts.
        /// </summary>
        /// <param name="listingParameters">Includes information about the limits to apply for searches and filters as
        /// well as information about sorting the user list.</param>
        /// <returns>Operation token ID for listing verification and page retreival.</returns>
        public Guid BeginUserListing(UserListingParameters listingParameters)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Starts a listing on the server and returns only its operation GUID; the
                    // users are fetched later through GetUserListingPage.
                    return wrapper.Client.BeginUserListing(GetSessionToken(), m_Database, listingParameters.Object);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets a specified page of results given an operation token from BeginUserListing() with an offset
        /// that is a multiple of pageSize.
        /// </summary>
        /// <param name="opToken">Identifier associating this request with a user listing already initiated.</param>
        /// <returns>The list of users matching the given criteria.</returns>
        public List<User> GetUserListingPage(Guid opToken)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Only the session token and the operation GUID are sent, so the page is found
                    // by the GUID from BeginUserListing rather than by m_Database.
                    LicenseManagerService.User[] baseUsers = wrapper.Client.GetUserListingPage(GetSessionToken(), opToken);
                    List<User> results = new List<User>();
                    foreach (LicenseManagerService.User user in baseUsers)
                    {
                        results.Add(User.Create(this, user));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Starts the process to reset the LDAP user's password, given their username and organization.
        /// Sends an email message to the account to begin the password reset process.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <param name="organizationName">The organizational unit.</param>
        /// <param name="url">The url that is used in the mail: url + "/StartPasswordReset?token=" + urlEncode(token), or
        /// null to use the default.</param>
        public void BeginPasswordReset(string userName, string organizationName, string url)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Sent without a session token, because the user resetting a password is not
                    // logged in. The url may be null and goes to the server unchanged.
                    wrapper.Client.BeginPasswordReset2(m_Database, userName, organizationName, url);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Not supported; always throws <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <param name="organizationName">The organizational unit. For local user, it is the machine name.</param>
        public string BeginPasswordReset(string userName, string organizationName)
        {
            // Throws on every call without contacting the server; the three-argument overload
            // starts a reset.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported; always throws <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="token">The password reset token.</param>
        /// <param name="url">The url that is used in the mail.</param>
        public int SendPasswordResetNotice(string token, string url)
        {
            // Throws on every call without contacting the server.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Completes the password reset process for a user account by assigning a new password.
        /// </summary>
        /// <param name="token">The password reset token received from an email.</param>
        /// <param name="password">The new password.</param>
        public int CompletePasswordReset(string token, string password)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // No session token is sent; the token from the reset mail, the database and
                    // the new password are all the server receives.
                    return wrapper.Client.CompletePasswordReset(token, m_Database, password);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Checks if a LDAP reset token is valid for the given database.
        /// </summary>
        /// <param name="token">The password reset token received from an email.</param>
        public void CheckTokenValid(string token)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Also sent without a session token. It returns nothing, so an invalid token
                    // can only be reported as an exception through the catch below.
                    wrapper.Client.CheckTokenValid(token, m_Database);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        #endregion

        #region Trustee Methods

        /// <summary>
        /// Gets the group with the given database ID.
        /// </summary>
        /// <param name="id">The ID of the group to retrieve.</param>
        /// <returns>The group with the given ID.</returns>
        public Group GetGroup(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The group is fetched by its database ID and wrapped with this database as
                    // owner.
                    LicenseManagerService.Group baseGroup =
                        wrapper.Client.GetGroup(GetSessionToken(), m_Database, id);
                    return new Group(this, baseGroup);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the group with the given SID.
        /// </summary>
        /// <param name="sid">The SID of the group to retrieve.</param>
        /// <returns>The group with the given SID.</returns>
        public Group GetGroup(string sid)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Uses the service's SID lookup; the next method differs only in calling the
                    // cached lookup.
                    LicenseManagerService.Group baseGroup = wrapper.Client.GetGroupBySid(GetSessionToken(), m_Database, sid);
                    return new Group(this, baseGroup);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the group with the given SID, without automatically
        /// triggering the directory group sync.
        /// </summary>
        /// <param name="sid">The SID of the group to retrieve.</param>
        /// <returns>The group with the given SID.</returns>
        public Group GetCachedDirectoryGroup(string sid)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Calls the service's cached SID lookup instead of GetGroupBySid, so the group
                    // comes back without starting the directory group sync.
                    LicenseManagerService.Group baseGroup = wrapper.Client.GetCachedDirectoryGroupBySid(GetSessionToken(), m_Database, sid);
                    return new Group(this, baseGroup);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the groups that are children of a container.
        /// </summary>
        /// <param name="containerID">The ID of the container whose children to retrieve.</param>
        /// <returns>The array of groups contained by the specified container.</returns>
        public List<Group> GetGroupsByContainer(int containerID)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Each group in the container is wrapped with this database as owner, in the
                    // order returned.
                    LicenseManagerService.Group[] baseGroups =
                        wrapper.Client.GetGroupsByContainer(GetSessionToken(), m_Database, containerID);
                    List<Group> results = new List<Group>();
                    foreach (LicenseManagerService.Group group in baseGroups)
                    {
                        results.Add(new Group(this, group));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the groups belonging to the current database.
        /// </summary>
        /// <returns>The array of groups in the current database.</returns>
        public List<Group> GetAllGroups()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Returns every group for this database in one request.
                    LicenseManagerService.Group[] baseGroups =
                        wrapper.Client.GetAllGroups(GetSessionToken(), m_Database);
                    List<Group> results = new List<Group>();
                    foreach (LicenseManagerService.Group group in baseGroups)
                    {
                        results.Add(new Group(this, group));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region IdentityProvider Methods
        /// <summary>
        /// Gets the identity provider with the given ID.
        /// </summary>
        /// <param name="id">The ID of the identity provider to retrieve.</param>
        /// <returns>The identity provider with the given ID.</returns>
        public IdentityProvider GetIdentityProvider(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The provider is fetched by ID and wrapped with this database as owner.
                    LicenseManagerService.IdentityProvider provider =
                        wrapper.Client.GetIdentityProvider(GetSessionToken(), m_Database, id);
                    return new IdentityProvider(this, provider);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets a token signing certificate for a trusted identity provider.
        /// </summary>
        /// <param name="providerID">The ID of the trusted identity provider to which the token signing certificate belongs.</param>
        /// <param name="thumbprint">The certificate's thumbprint.</param>
        /// <returns>The token signing certificate.</returns>
        public TokenSigningCertificate GetTokenSigningCertificate(int providerID, string thumbprint)
        {
            try
            {
                using (LicenseManager2ClientWrapper wrapper = m_Server.GetServiceInterface2())
                {
                    // Uses the second service interface; both the provider ID and thumbprint are
                    // needed to pick the certificate.
                    LicenseManagerService.TokenSigningCertificate cert = wrapper.Client.GetTokenSigningCertificate(GetSessionToken(), m_Database, providerID, thumbprint);
                    return new TokenSigningCertificate(this, cert);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the Federation Metadata.
        /// </summary>
        /// <param name="host">Base/host URL for the Metadata is to be retreived from</param>
        /// <returns>The federation metadata.</returns>
        public async System.Threading.Tasks.Task<FederationMetadata> GetFederationMetadata(string host)
        {
            try
            {
                // The wrapper is disposed only after the awaited call finishes, because the using
                // block spans the await.
                using (LicenseManager2ClientWrapper wrapper = m_Server.GetServiceInterface2())
                {
                    // Awaiting inside the try means failures from the async call reach the same
                    // catch and are converted like the synchronous methods.
                    LicenseManagerService.FederationMetadata result = await wrapper.Client.GetFederationMetadataAsync(GetSessionToken(), m_Database, host);
                    return new FederationMetadata(result);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the identity providers belonging to the database.
        /// </summary>
        /// <returns>The array of identity providers for the current database.</returns>
        public List<IdentityProvider> GetAllIdentityProviders()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Every identity provider is wrapped with this database as owner.
                    LicenseManagerService.IdentityProvider[] baseProviders =
                        wrapper.Client.GetAllIdentityProviders(GetSessionToken(), m_Database);
                    List<IdentityProvider> results = new List<IdentityProvider>();
                    foreach (LicenseManagerService.IdentityProvider provider in baseProviders)
                    {
                        results.Add(new IdentityProvider(this, provider));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region AccessControlEntries methods
        /// <summary>
        /// Gets the database access control entries as a list.
        /// </summary>
        /// <returns>An array of acess control entry instances.</returns>
        public List<AccessControlEntry> GetACEs()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Each entry is wrapped in a library AccessControlEntry; unlike most wrappers,
                    // it is not given this database.
                    LicenseManagerService.AccessControlEntry[] baseACEs = wrapper.Client.GetDatabaseACEs(GetSessionToken(), m_Database);
                    List<AccessControlEntry> results = new List<AccessControlEntry>();
                    foreach (LicenseManagerService.AccessControlEntry ace in baseACEs)
                    {
                        results.Add(new AccessControlEntry(ace));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Sets the database access control entries as a list.
        /// </summary>
        /// <returns>Number of ACEs changed.</returns>
        public int SetACEs(List<AccessControlEntry> aces)
        {
            try
            {
                // The service array is built before the wrapper is opened, taking each entry's
                // underlying ACE. A null list throws here and goes through the catch.
                LicenseManagerService.AccessControlEntry[] baseACEs = new LicenseManagerService.AccessControlEntry[aces.Count];
                for (int i = 0; i < aces.Count; i++)
                {
                    baseACEs[i] = aces[i].ACE;
                }
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The full set is sent in one request, and the service reports how many
                    // entries changed.
                    return wrapper.Client.SetDatabaseACEs(GetSessionToken(), m_Database, baseACEs);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Device Methods

        /// <summary>
        /// Gets the device with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the device (computer) to retrieve.</param>
        /// <returns>The device indicated by the given ID.</returns>
        public Device GetDevice(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The device is fetched by database ID and wrapped with this database as
                    // owner.
                    LicenseManagerService.Device baseDevice =
                        wrapper.Client.GetDevice(GetSessionToken(), m_Database, id);
                    return new Device(this, baseDevice);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the device with the given MAC address.
        /// </summary>
        /// <param name="mac">The Mac Address of the device (computer) to retrieve.</param>
        /// <returns>The device indicated by the given MAC address.</returns>
        public Device GetDevice(string mac)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Same as the ID lookup but keyed by MAC address string, passed unchanged.
                    LicenseManagerService.Device baseDevice = wrapper.Client.GetDeviceByMac(GetSessionToken(), m_Database, mac);
                    return new Device(this, baseDevice);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the devices that are children of a container.
        /// </summary>
        /// <param name="containerID">The ID of the container whose children to retrieve.</param>
        /// <returns>The array of devices contained by the specified container.</returns>
        public List<Device> GetDevicesByContainer(int containerID)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Each device in the container is wrapped in the order returned.
                    LicenseManagerService.Device[] baseDevices =
                        wrapper.Client.GetDevicesByContainer(GetSessionToken(), m_Database, containerID);
                    List<Device> results = new List<Device>();
                    foreach (LicenseManagerService.Device device in baseDevices)
                    {
                        results.Add(new Device(this, device));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the devices belonging to the current database.
        /// </summary>
        /// <returns>The array of devices in the current database.</returns>
        public List<Device> GetAllDevices()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Returns every device for this database in one request.
                    LicenseManagerService.Device[] baseDevices =
                        wrapper.Client.GetAllDevices(GetSessionToken(), m_Database);
                    List<Device> results = new List<Device>();
                    foreach (LicenseManagerService.Device device in baseDevices)
                    {
                        results.Add(new Device(this, device));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region ADGS Methods
        /// <summary>
        /// Executes the automatic directory group sync manually.
        /// </summary>
        public void ExecuteADGS()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Starts the sync and returns at once with no result; GetADGSState reports how
                    // it went.
                    wrapper.Client.ExecuteADGS(GetSessionToken(), m_Database);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the status of the automatic directory group sync and if it has been triggered.
        /// </summary>
        /// <returns>The ADGSState class includes an enumerated variable that triggers for success, fail, running or unknown
        /// and a DateTime variable that logs the last time the ADGS was attempted successfully.</returns>
        public ADGSState GetADGSState()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The service reports state as an int plus a last-attempted time; the time is
                    // copied and the int is mapped onto ADGSResult below.
                    LicenseManagerService.ADGSState state = wrapper.Client.GetADGSState(GetSessionToken(), m_Database);
                    ADGSState adgsState = new ADGSState();
                    adgsState.LastAttempted = state.LastAttempted;

                    // The mapping is fixed here: 0 means Success, 1 means Fail and 2 means
                    // Running.
                    switch (state.State)
                    {
                        case 0:
                            adgsState.Result = ADGSResult.Success;
                            break;
                        case 1:
                            adgsState.Result = ADGSResult.Fail;
                            break;
                        case 2:
                            adgsState.Result = ADGSResult.Running;
                            break;
                        default:
                            // Any other value, such as 3 or -1, becomes Unknown instead of
                            // throwing.
                            adgsState.Result = ADGSResult.Unknown;
                            break;
                    }
                    return adgsState;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        #endregion

        #region Trustee Attributes
        /// <summary>
        /// Gets the trustee attribute specified by the URI.
        /// </summary>
        /// <param name="uri">The URI designator for the attribute.</param>
        /// <returns>The trustee attribute with the given URI.</returns>
        public AttributeDefinition GetAttributeDefinition(string uri)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The attribute is looked up by URI and wrapped with this database as owner.
                    LicenseManagerService.AttributeDefinition baseAttr =
                        wrapper.Client.GetTrusteeAttributeDefinition(GetSessionToken(), m_Database, uri);
                    return new AttributeDefinition(this, baseAttr);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all trustee attributes in the database.
        /// </summary>
        /// <returns>The array of trustee attributes in the database.</returns>
        public List<AttributeDefinition> GetAllAttributeDefinitions()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Every attribute definition is wrapped in the order returned.
                    LicenseManagerService.AttributeDefinition[] baseAttrs =
                        wrapper.Client.GetAllTrusteeAttributeDefinitions(GetSessionToken(), m_Database);
                    List<AttributeDefinition> results = new List<AttributeDefinition>();
                    foreach (LicenseManagerService.AttributeDefinition attr in baseAttrs)
                    {
                        results.Add(new AttributeDefinition(this, attr));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Claim Definition

        /// <summary>
        /// Gets the database-level Claim Definition for the specified claim URI.
        /// </summary>
        /// <param name="uri">The claim URI used to retrieve the claim definition.</param>
        /// <returns>The Claim Definition object of the claim URI.</returns>
        public ClaimDefinition GetClaimDefinition(string uri)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The claim definition is looked up by URI and wrapped with this database as
                    // owner.
                    LicenseManagerService.ClaimDefinition baseClaim = wrapper.Client.GetClaimDefinition(GetSessionToken(), m_Database, uri);
                    return new ClaimDefinition(this, baseClaim);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets all the database-level Claim Definition in the database.
        /// </summary>
        /// <returns>An array of all Claim Definitions in the database.</returns>
        public List<ClaimDefinition> GetAllClaimDefinitions()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Every claim definition in the database is wrapped in turn.
                    LicenseManagerService.ClaimDefinition[] baseClaims = wrapper.Client.GetAllClaimDefinitions(GetSessionToken(), m_Database);
                    List<ClaimDefinition> results = new List<ClaimDefinition>();
                    foreach (LicenseManagerService.ClaimDefinition claim in baseClaims)
                    {
                        results.Add(new ClaimDefinition(this, claim));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        #endregion

        #region Mail Notification
        /// <summary>
        /// Gets the mail server configuration with the given ID.
        /// </summary>
        /// <param name="id">The ID of mail server configuration to retrieve.</param>
        /// <returns>The mail server configuration with the given ID.</returns>
        public MailServer GetMailServer(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The mail server configuration is fetched by ID and wrapped with this
                    // database as owner.
                    LicenseManagerService.MailServer baseServer = wrapper.Client.GetMailServer(GetSessionToken(), m_Database, id);
                    return new MailServer(this, baseServer);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets the e-mail notification template with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the e-mail notification template to retrieve.</param>
        /// <returns>The e-mail notification template object with the given ID.</returns>
        public MailNotificationTemplate GetMailNotificationTemplate(int id)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The template is fetched by ID and wrapped with this database as owner.
                    LicenseManagerService.MailNotificationTemplate baseTemplate =
                        wrapper.Client.GetMailNotificationTemplate(GetSessionToken(), m_Database, id);
                    return new MailNotificationTemplate(this, baseTemplate);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region License Usage Fetching
        /// <summary>
        /// Gets daily license usages of all users across the database for n days.
        /// </summary>
        /// <param name="nDaysToTrackBack">The least number of recent days to get the usage for.</param>
        /// <returns>The dictionary containing number of license used by users for all products. The key of the dictionary 
        /// is the order type GUID of the requested license,
        /// and the value is the number of licenses used.</returns>
        public Dictionary<Guid, int> GetUserLicenseUsage(int nDaysToTrackBack)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The day count is forwarded unchanged and the service's dictionary is
                    // returned directly, keyed by order type GUID.
                    return wrapper.Client.GetUserLicenseUsage(GetSessionToken(), m_Database, nDaysToTrackBack);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion     

        #region TRANSLATE NAMES functionality
        /// <summary>
        /// Translates names between formats.
        /// </summary>
        /// <param name="names">List of names to be translated.</param>
        /// <param name="inType">Input name type. NameFormatType.NFT_SID, if the name is in the form of SIDString. </param>
        /// <param name="outType">Output name type. NameFormatType.NFT_SAM_ACCOUNT_NAME if use as ObneVio user details. NameFormatType.NFT_EX_DISPLAY_NAME if use for other notification purposes like Notification Templates.</param>
        /// <returns>Returns a list of translated names.</returns>
        public List<string> TranslateNames(List<string> names, NameFormatType inType, NameFormatType outType)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Both enums are sent as their int values, and the returned array is copied
                    // into a new list. A null names list throws before the request is sent.
                    return wrapper.Client.TranslateNames(GetSessionToken(), m_Database, names.ToArray(), (int)inType, (int)outType).ToList();
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Unsigned Token methods

        /// <summary>
        /// Gets an unsigned token for a trustee. Repositories use single sign-on to set their sessions.
        /// </summary>
        /// <param name="SIDString">The trustee's SID without the RID.</param>
        /// <returns>The unsigned token string.</returns>
        public string GetUnsignedToken(string SIDString)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Only the SID string is sent with the session token and database; the other
                    // overloads add provider, host IDs and a local-principal flag.
                    return wrapper.Client.GetUnsignedToken(GetSessionToken(), m_Database, SIDString);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }

        /// <summary>
        /// Gets an unsigned token for a trustee. Repositories use single sign-on to set their sessions.
        /// </summary>
        /// <param name="SIDString">The trustee's SID without the RID.</param>
        /// <param name="identityProviderName">The trustee's identity provider name.</param>
        /// <returns>The unsigned token string.</returns> 
        public string GetUnsignedTokenEx(string SIDString, string identityProviderName)
        {
            // Defaults hostIDs to null and bIsLocalPrincipal to false, then uses the full
            // overload.
            return GetUnsignedTokenEx(SIDString, identityProviderName, null, false);
        }

        /// <summary>
        /// Gets an unsigned token for a trustee. Repositories use single sign-on to set their sessions.
        /// </summary>
        /// <param name="SIDString">The trustee's SID without the RID.</param>
        /// <param name="identityProviderName">The trustee's identity provider name.</param>
        /// <param name="hostIDs">hostIDs</param>
        /// <returns>The unsigned token string.</returns> 
        public string GetUnsignedTokenEx(string SIDString, string identityProviderName, string hostIDs)
        {
            // Keeps the host IDs and defaults bIsLocalPrincipal to false.
            return GetUnsignedTokenEx(SIDString, identityProviderName, hostIDs, false);
        }

        /// <summary>
        /// Gets an unsigned token for a trustee. Repositories use single sign-on to set their sessions.
        /// </summary>
        /// <param name="SIDString">The trustee's SID without the RID.</param>
        /// <param name="identityProviderName">The trustee's identity provider name.</param>
        /// <param name="hostIDs">hostIDs</param>
        /// <param name="bIsLocalPrincipal">Specifies whether trustee is a local principal.</param>
        /// <returns>The unsigned token string.</returns> 
        public string GetUnsignedTokenEx(string SIDString, string identityProviderName, string hostIDs, bool bIsLocalPrincipal)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // All four values go to the service unchanged, and the token string comes
                    // straight back.
                    return wrapper.Client.GetUnsignedTokenEx(GetSessionToken(), m_Database, SIDString, identityProviderName, hostIDs, bIsLocalPrincipal);
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Import User List
        /// <summary>
        /// Imports a set of requested users from Active Directory or CSV file.
        /// </summary>
        /// <param name="usersXml">XML string of a list of UserDetails, e.g. "&lt;List&gt;&lt;UserDetails ... /&gt;&lt;UseDetails ... /&gt;&lt;/List&gt;"
        /// UserDetails defined in ImportUserList.xsd, and an example can be found in LMOExample/XML/
        /// </param>
        /// <returns>The import result for each requested user.</returns>
        public List<UserImportResult> ImportUserList(string usersXml)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The XML string is sent as is with no local parsing, and each per-user result
                    // is wrapped below in the order returned.
                    LicenseManagerService.UserImportResult[] results = wrapper.Client.ImportUserList(GetSessionToken(), m_Database, usersXml);
                    List<UserImportResult> results_system = new List<UserImportResult>();
                    foreach (LicenseManagerService.UserImportResult r in results)
                    {
                        results_system.Add(new UserImportResult(r));
                    }
                    return results_system;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region Lookup Nested Group Membership
        /// <summary>
        /// Gets the information of nested group members by group name or SID and provider name.
        /// </summary>
        /// <param name="sidOrName">The SID or name of the parent group.</param>
        /// <param name="providerName">The provider name of the parent group.</param>
        /// <returns>The information of all nested group members in this group.</returns>
        public List<SidAndName> LookupNestedGroupMembership(string sidOrName, string providerName)
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // The SID or name and the provider name are sent together, and each member
                    // record is wrapped in a library SidAndName.
                    LicenseManagerService.SidAndName[] results = wrapper.Client.LookupNestedGroupMembership(GetSessionToken(),
                        m_Database, sidOrName, providerName);
                    List<SidAndName> results_system = new List<SidAndName>();
                    foreach (LicenseManagerService.SidAndName r in results)
                    {
                        results_system.Add(new SidAndName(r));
                    }
                    return results_system;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion

        #region GetAll methods
        /// <summary>
        /// Gets all the email notification templates belonging to the current database.
        /// </summary>
        /// <returns>Array of all email notification templates in the current database.</returns>
        public List<MailNotificationTemplate> GetAllMailNotificationTemplates()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Every template is wrapped with this database as owner.
                    LicenseManagerService.MailNotificationTemplate[] baseTemplates =
                        wrapper.Client.GetAllMailNotificationTemplates(GetSessionToken(), m_Database);
                    List<MailNotificationTemplate> results = new List<MailNotificationTemplate>();
                    foreach (LicenseManagerService.MailNotificationTemplate templ in baseTemplates)
                    {
                        results.Add(new MailNotificationTemplate(this, templ));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }


        /// <summary>
        /// Gets all the email server configurations belonging to the current database.
        /// </summary>
        /// <returns>Array of all email server configurations in the current database.</returns>
        public List<MailServer> GetAllMailServers()
        {
            try
            {
                using (LicenseManagerClientWrapper wrapper = m_Server.GetServiceInterface())
                {
                    // Every mail server configuration is wrapped with this database as owner, in
                    // the order the service returned them.
                    LicenseManagerService.MailServer[] baseServers =
                        wrapper.Client.GetAllMailServers(GetSessionToken(), m_Database);
                    List<MailServer> results = new List<MailServer>();
                    foreach (LicenseManagerService.MailServer serv in baseServers)
                    {
                        results.Add(new MailServer(this, serv));
                    }
                    return results;
                }
            }
            catch (Exception e)
            {
                throw Utils.ConvertLMException(e);
            }
        }
        #endregion
        #endregion
    }
}
