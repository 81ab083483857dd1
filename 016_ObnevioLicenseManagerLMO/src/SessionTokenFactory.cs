/*
 * Every login method builds a dictionary of named string values and hands it to Issue; the
 * LoginType entry tells the server which kind of login it is. Issue opens the security token
 * service client from the database's server and asks it for a session token for the database's
 * license database. It then serializes that token with the data contract serializer to UTF-8 text
 * and sets both the token and its text on the database. Any failure, in the call or in the
 * serialization, is rethrown as what Utils.ConvertLMException returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Logs in to a license database: the credentials go to the server's security token service,
    /// and the session token it issues is set on the database, with its serialized form.
    /// </summary>
    internal static class SessionTokenFactory
    {
        /// <summary>
        /// General login: it sends every field of the parameters, and the two flags and the timeout
        /// go as their ToString text rather than as typed values.
        /// </summary>
        internal static void Login(Database database, SessionTokenParameters parameters)
        {
            var values = new Dictionary<string, string>()
            {
                { "LoginType", "General" },
                { "IdentityProvider", parameters.IdentityProvider },
                { "Organization", parameters.Organization },
                { "Username", parameters.Username },
                { "Password", parameters.Password },
                { "OpCode", parameters.OpCode },
                { "RelayState", parameters.RelayState },
                { "FederationSamlResponse", parameters.FederationSamlResponse },
                { "OverrideDeviceLicense", parameters.OverrideDeviceLicense.ToString() },
                { "MakeTokenRenewable", parameters.MakeTokenRenewable.ToString() },
                { "RenewalInactivityTimeout", parameters.RenewalInactivityTimeout.ToString() },
            };
            // The MACAddress key is present only when the parameters ask for it; otherwise the
            // server gets no such key at all.
            if (parameters.NeedMacAddress)
                values["MACAddress"] = parameters.MACAddress;
            // Each identity provider parameter gets the "IdentityProvider." prefix, so a key
            // "Domain" is sent as "IdentityProvider.Domain". No fixed key above starts with that
            // prefix, so none of them can be overwritten here.
            if (parameters.IdentityProviderParameters != null)
            {
                foreach (KeyValuePair<string, string> kvp in parameters.IdentityProviderParameters)
                    values["IdentityProvider." + kvp.Key] = kvp.Value;
            }
            Issue(database, values);
        }

        /// <summary>
        /// Windows login sends no password: the user name and the domain come from the account the
        /// process runs under.
        /// </summary>
        internal static void LoginWindows(Database database)
        {
            Issue(database, new Dictionary<string, string>() { { "LoginType", "Windows" }, { "Username", Environment.UserName }, { "Organization", Environment.UserDomainName } });
        }

        internal static void LoginRepository(Database database, string identityProvider, string repository, string username, string password)
        {
            Issue(database, new Dictionary<string, string>() { { "LoginType", "Repository" }, { "IdentityProvider", identityProvider }, { "Repository", repository }, { "Username", username }, { "Password", password } });
        }

        internal static void LoginObnevio(Database database, string organization, string username, string password)
        {
            Issue(database, new Dictionary<string, string>() { { "LoginType", "Obnevio" }, { "Organization", organization }, { "Username", username }, { "Password", password } });
        }

        internal static void LoginLDAP(Database database, string identityProvider, string username, string password)
        {
            Issue(database, new Dictionary<string, string>() { { "LoginType", "LDAP" }, { "IdentityProvider", identityProvider }, { "Username", username }, { "Password", password } });
        }

        internal static void LoginSamlAssertion(Database database, string assertion)
        {
            Issue(database, new Dictionary<string, string>() { { "LoginType", "SamlAssertion" }, { "FederationSamlResponse", assertion } });
        }

        /// <summary>
        /// The login methods share this method. The database's token is replaced only after the
        /// service has answered and the serialization has succeeded, so a failed login leaves the
        /// previous token in place.
        /// </summary>
        private static void Issue(Database database, Dictionary<string, string> values)
        {
            try
            {
                // The wrapper is disposed when the using block ends, after the token is stored, or
                // when an exception leaves the block.
                using (LFSecurityTokenServiceClientWrapper wrapper = database.Server.GetStsInterface())
                {
                    LicenseManagerService.SessionToken token = wrapper.Client.IssueSessionToken(database.LicenseDatabase, values);
                    var serializer = new DataContractSerializer(typeof(LicenseManagerService.SessionToken));
                    using (var stream = new MemoryStream())
                    {
                        // With a stream, WriteObject writes UTF-8, which is why the bytes are
                        // decoded with Encoding.UTF8 below; ToArray copies everything written so
                        // far.
                        serializer.WriteObject(stream, token);
                        database.SessionToken = new SessionToken() { Token = token, SerializedToken = Encoding.UTF8.GetString(stream.ToArray()) };
                    }
                }
            }
            catch (Exception e)
            {
                // Callers never see the raw exception from the client or the serializer, only the
                // converted one.
                throw Utils.ConvertLMException(e);
            }
        }
    }
}
