using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Xml;
using Obnevio.LicenseManager.LMO;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Starts the License Manager stand-in (stubs/LicenseManagerServer) on the port of the client
    /// endpoint in App.config, and stops it after the tests; the client connects to the host and
    /// port of that endpoint.
    /// </summary>
    public sealed class LicenseManagerServerFixture : IDisposable
    {
        // The license database and its first user, as the stand-in's App.config names them.
        public const string Realm = "LFDS", Admin = "admin", AdminPassword = "admin";
        /// <summary>
        /// This is the authority of the endpoint address, its host and port, and it is what
        /// Server.Connect is given.
        /// </summary>
        public readonly string Host;
        private readonly Process m_Server;

        public LicenseManagerServerFixture()
        {
            // Under Mono the executable is started through the mono command rather than directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            Uri address = client.Endpoints.Cast<ChannelEndpointElement>().First(e => e.Name == "LicenseManagerService").Address;
            Host = address.Authority;
            string dir = Path.GetDirectoryName(typeof(LicenseManagerServerFixture).Assembly.Location);
            // The fixture walks up from the test assembly's folder until it finds one containing
            // stubs.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            string exe = Path.Combine(dir, "stubs", "LicenseManagerServer", "bin", "Debug", "LicenseManagerServer.exe");
            // The port is the only argument. Under Mono it follows the quoted path of the
            // executable.
            m_Server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + address.Port)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            // This waits for the server's first output line, so no test connects before the server
            // reports ready.
            Assert.Equal("ready", m_Server.StandardOutput.ReadLine());
        }

        public Database Open()
        {
            // The database is only connected, not logged in, so it has no session token until a
            // login succeeds.
            return Server.Connect(Host, false, false).GetDatabaseByRealmName(Realm);
        }

        public Database Login()
        {
            Database db = Open();
            db.LoginObnevio("ROOT", Admin, AdminPassword);
            return db;
        }

        public void Dispose()
        {
            // Standard input is closed first. The process is killed only if it has not exited
            // within 10 seconds.
            m_Server.StandardInput.Close();
            if (!m_Server.WaitForExit(10000))
                m_Server.Kill();
        }
    }

    public class LicenseManagerTests : IClassFixture<LicenseManagerServerFixture>
    {
        private readonly LicenseManagerServerFixture m_Fixture;

        public LicenseManagerTests(LicenseManagerServerFixture fixture)
        {
            m_Fixture = fixture;
        }

        /// <summary>
        /// This builds a single claim, keyed by its URI, holding the given string values.
        /// </summary>
        private static TrusteeClaims Claims(string uri, params string[] values)
        {
            var claims = new TrusteeClaims();
            claims.Claims[uri] = new ClaimValue() { Type = AttributeValueType.String, Value = values };
            return claims;
        }

        /// <summary>
        /// The password is "pw-" plus the name, which lets a later test log in as that user.
        /// </summary>
        private ObnevioUser NewUser(Database db, string name, params Guid[] licenses)
        {
            var user = new ObnevioUser(db, name) { Password = "pw-" + name, Licenses = licenses };
            user.Register();
            return user;
        }

        [Fact]
        public void ConnectAndLoginIssuesASessionTokenAndAWrongPasswordIsRefused()
        {
            Database db = m_Fixture.Login();
            Assert.NotNull(db.SessionToken.Token);
            Assert.Contains(db.SessionToken.Token.ID.ToString(), db.GetSerializedToken());

            Database other = m_Fixture.Open();
            var ex = Assert.Throws<LMOException>(() => other.LoginObnevio("ROOT", LicenseManagerServerFixture.Admin, "wrong"));
            // A wrong password gives error code 5 and leaves no session token. A call without a
            // session then fails with InvalidSessionException.
            Assert.Equal(5, ex.ErrorCode);
            Assert.Null(other.SessionToken);
            Assert.Throws<InvalidSessionException>(() => other.GetAllContainers());
            // An unknown realm is refused with error code 2, the same code used for an unknown
            // user.
            Assert.Equal(2, Assert.Throws<LMOException>(() => Server.Connect(m_Fixture.Host, false, false).GetDatabaseByRealmName("NoSuchRealm")).ErrorCode);
        }

        [Fact]
        public void ACreatedUserAndGroupReadBackWithTheirMembersAndClaims()
        {
            Database db = m_Fixture.Login();
            ObnevioUser user = NewUser(db, "carol");
            Group group = Group.Create(db);
            group.Name = "Reviewers";
            group.Register();
            // SetMembers reports 0 here for a group with one valid member.
            Assert.Equal(0, group.SetMembers(new List<string> { user.SIDString }));
            user.SetClaims(Claims("http://obnevio.com/identity/claims/role", "reviewer"));
            group.SetClaims(Claims("http://obnevio.com/identity/claims/scope", "forms", "reports"));

            User readUser = db.GetUser("carol", "ROOT");
            Assert.IsType<ObnevioUser>(readUser);
            Assert.Equal(user.SIDString, readUser.SIDString);
            Assert.Equal(new[] { "reviewer" }, readUser.GetClaims().Claims["http://obnevio.com/identity/claims/role"].Value);
            Group readGroup = db.GetGroup(group.SIDString);
            Assert.Equal("Reviewers", readGroup.Name);
            // GetMembers maps each member SID to the user's name.
            Assert.Equal("carol", readGroup.GetMembers()[user.SIDString]);
            Assert.Equal(new[] { "forms", "reports" }, readGroup.GetClaims().Claims["http://obnevio.com/identity/claims/scope"].Value);

            // The new user logs in with the password it was registered with.
            Database asCarol = m_Fixture.Open();
            asCarol.LoginObnevio("ROOT", "carol", "pw-carol");
            Assert.Equal(user.SIDString, asCarol.SessionToken.Token.TrusteeSID);
        }

        [Fact]
        public void UsersAreListedAsTheConfigurationSiteChecksASignIn()
        {
            // The calls of 010's SSOInfo._ValidateCredential, in its order.
            Database db = m_Fixture.Login();
            // dave holds the Full license and erin the Retrieval license, so only dave passes the
            // Full license filter.
            User dave = NewUser(db, "dave", WellKnownLicenseType.Full);
            NewUser(db, "erin", WellKnownLicenseType.Retrieval);
            Group group = Group.Create(db);
            group.Name = "Forms Admins";
            group.Register();
            group.SetMembers(new List<string> { dave.SIDString });

            List<Container> containers = db.GetAllContainers();
            // The container with id 1 is named "(Root)".
            Assert.Equal("(Root)", containers.Single(c => c.ID == 1).Name);
            User user = db.GetUser("dave", "ROOT");
            Assert.True(user.Enabled);
            var listParams = new UserListingParameters() { Licenses = new[] { WellKnownLicenseType.Full } };
            List<User> fullUsers = db.GetAllUsersListing(listParams);
            Assert.Contains(fullUsers, u => u.SIDString == user.SIDString);
            Assert.DoesNotContain(fullUsers, u => u.Name == "erin");
            Assert.Contains(db.GetAllGroups(), g => g.SIDString == group.SIDString);
            var document = new XmlDocument();
            // The unsigned token is XML. Its groups attribute holds one value per group, and the
            // group SID is the part before the first semicolon.
            document.LoadXml(db.GetUnsignedTokenEx(user.SIDString, null));
            var claims = document.SelectNodes("//*[local-name()='Attribute'][@Name='http://obnevio.com/identity/claims/groups']/*[local-name()='AttributeValue']");
            // dave belongs only to Forms Admins, so the token lists exactly that one group SID.
            Assert.Equal(new[] { group.SIDString }, claims.Cast<XmlNode>().Select(n => n.InnerText.Split(';')[0]).ToArray());
            // The listing without a license filter still includes erin.
            Assert.Contains(db.GetAllUsers(), u => u.Name == "erin");

            // A user the directory does not hold is reported with error code 2.
            Assert.Equal(2, Assert.Throws<LMOException>(() => db.GetUser("nobody", "ROOT")).ErrorCode);
        }

        [Fact]
        public void ALicenceActivationIsRefused()
        {
            Database db = m_Fixture.Login();
            // The license is invalid before the refused activation and is still invalid after it.
            Assert.False(db.IsLicenseValid);
            Assert.Throws<LMOException>(() => db.Activate("ANY-KEY"));
            Assert.False(db.IsLicenseValid);
        }
    }
}
