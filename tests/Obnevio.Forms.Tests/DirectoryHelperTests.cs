/*
 * Runs the configuration site's directory helper against a directory server supplied by a class
 * fixture, and also the host name helpers of DnsUtil. Each directory test stores the server and
 * realm as site options through SetDirectory, then initializes the shared LfdsHelper.Current from
 * that context. Groups are registered on the server under unique names. The group whitelist is
 * replaced for the test and restored in a finally block. DnsUtilTests reach the private Uri
 * overload of GetHostForceHttps by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.LicenseManager.LMO;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The directory job of the configuration site: LfdsHelper over 016's client and the License Manager stand-in,
    /// settings in the MariaDB database as RepositoryTests. DnsUtilTests below: the host name rules.
    /// </summary>
    public class DirectoryHelperTests : IClassFixture<LicenseManagerServerFixture>
    {
        /// <summary>
        /// One fixture instance is shared by every test of the class through IClassFixture.
        /// </summary>
        private readonly LicenseManagerServerFixture m_Fixture;

        public DirectoryHelperTests(LicenseManagerServerFixture fixture)
        {
            m_Fixture = fixture;
        }

        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        private static void SetDirectory(GeneralEntityContext context, string server, string database)
        {
            var options = new OptionRepository(context);
            options.SetLFDSServer(server);
            options.SetLFDSDb(database);
            // Committed so the settings are stored in the database before the helper reads them.
            context.Commit();
        }

        private string NewGroup(Database db, string name)
        {
            Group group = Group.Create(db);
            group.Name = name;
            group.Register();
            // The SID string returned here is the one the helper reports for this group.
            return group.SIDString;
        }

        [Fact]
        public void TheSiteListsTheDirectorysGroupsAndTheWhitelistNarrowsThem()
        {
            Database db = m_Fixture.Login();
            // The suffix keeps group names unique across runs against the same server.
            string suffix = Guid.NewGuid().ToString("N");
            string reviewers = NewGroup(db, "Reviewers" + suffix), approvers = NewGroup(db, "Approvers" + suffix);
            using (var context = NewContext())
            {
                SetDirectory(context, m_Fixture.Host, LicenseManagerServerFixture.Realm);
                // The current whitelist is kept so it can be restored later. The new entry's name
                // is not the group's full name and its sid is lower-cased, yet the group is still
                // listed below as whitelisted with the server's sid.
                var oldWhitelist = cf_group_whitelist.GetAllWhitelistedGroups(context);
                cf_group_whitelist.UpdateGroupWhitelist(context, new List<cf_group_whitelist> { new cf_group_whitelist { name = "Reviewers", sid = reviewers.ToLowerInvariant() } });
                context.Commit();
                try
                {
                    LfdsHelper.Current.Initialize(context);
                    List<LfdsGroup> all = LfdsHelper.Current.GetAllGroups();
                    Assert.Equal("Reviewers" + suffix, all.Single(g => g.Sid == reviewers).GroupName);
                    Assert.Equal("Approvers" + suffix, all.Single(g => g.Sid == approvers).GroupName);

                    List<LfdsGroup> whitelisted = LfdsHelper.Current.GetAllViewableGroups(true, LicenseManagerServerFixture.Realm);
                    Assert.Equal(new[] { reviewers }, whitelisted.Select(g => g.Sid));
                }
                finally
                {
                    // Runs even when an assertion fails, so other tests see the whitelist as it
                    // was.
                    cf_group_whitelist.UpdateGroupWhitelist(context, oldWhitelist);
                    context.Commit();
                }
            }
        }

        [Fact]
        public void TheConnectionTestIsEmptyWhenTheServiceAccountSignsInAndTellsWhyOtherwise()
        {
            using (var context = NewContext())
            {
                SetDirectory(context, m_Fixture.Host, LicenseManagerServerFixture.Realm);
                LfdsHelper.Current.Initialize(context);
                // An empty string means the service account signed in.
                Assert.Equal(string.Empty, LfdsHelper.Current.TestLFDSConnection());

                // With a realm the server does not have, the connection test returns a message and
                // listing groups throws LMOException.
                SetDirectory(context, m_Fixture.Host, "NoSuchRealm");
                Assert.NotEqual(string.Empty, LfdsHelper.Current.TestLFDSConnection());
                Assert.Throws<LMOException>(() => LfdsHelper.Current.GetAllGroups());

                // The working settings are stored again for the tests that follow on the same
                // database.
                SetDirectory(context, m_Fixture.Host, LicenseManagerServerFixture.Realm);
            }
        }

    }

    public class DnsUtilTests
    {
        // An HttpRequest would start System.Web's configuration, which hides the tests' App.config from the License
        // Manager client: the request's URL is handed to the overload that reads it.
        private static string ForceHttps(string url)
        {
            // The private static overload that takes a Uri is looked up by name and flags.
            MethodInfo method = typeof(DnsUtil).GetMethod("GetHostForceHttps", BindingFlags.NonPublic | BindingFlags.Static);
            return (string)method.Invoke(null, new object[] { new Uri(url) });
        }

        [Fact]
        public void TheHostIsForcedToHttpsAndKeepsOnlyAnHttpsPort()
        {
            // An http URL becomes https and loses port 8080, while an https URL keeps port 8443;
            // the path is dropped in both cases. localhost is replaced by the machine name.
            Assert.Equal("https://forms.example.com", ForceHttps("http://forms.example.com:8080/Forms"));
            Assert.Equal("https://forms.example.com:8443", ForceHttps("https://forms.example.com:8443/Forms"));
            Assert.Equal("https://" + Environment.MachineName, ForceHttps("https://localhost/Forms"));
        }

        [Fact]
        public void TheProtocolIsRemovedAndABadUrlRefused()
        {
            // Removing the protocol leaves a URL starting with // and ending with a slash, and an
            // input that is already in that form stays as it is. A URL with no host throws.
            Assert.Equal("//forms.example.com:8443/Forms/", DnsUtil.RemoveProtocol("https://forms.example.com:8443/Forms"));
            Assert.Equal("//forms.example.com/Forms/", DnsUtil.RemoveProtocol("//forms.example.com/Forms/"));
            Assert.Throws<CymeTixException>(() => DnsUtil.RemoveProtocol("http://"));

            DnsUtil.ValidateUrl("//forms.example.com/Forms/");
            // Each of these is refused: null, a URL without //, a URL with a scheme, a host
            // containing a space, and a bare //.
            foreach (string bad in new[] { null, "forms.example.com:8080/Forms", "http://forms.example.com/Forms", "//forms example/Forms", "//" })
            {
                Assert.Throws<CymeTixException>(() => DnsUtil.ValidateUrl(bad));
            }
        }
    }
}
