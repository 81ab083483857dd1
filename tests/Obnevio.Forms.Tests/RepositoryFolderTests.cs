/*
 * Tests the configuration site's folder work: listing repository folders through
 * LFRepoFolderService, and checking a volume folder on disk with FileHelper. The constructor
 * writes a repositories.xml with one freshly named repository, one account and the DEFAULT volume,
 * and Dispose removes that repository's folder afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SaveToObnevio;
using Obnevio.Forms.CommonUtils.Util;
using Obnevio.RepositoryAccess;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The configuration site's folder jobs: browsing the save-to-repository folders (LFRepoFolderService as
    /// ObnevioInfo calls it, over the repository stand-in whose store lies under the tests' folder) and checking a
    /// volume's folder (FileHelper as ConfigurationController.TestVolume calls it).
    /// </summary>
    public class RepositoryFolderTests : IDisposable
    {
        private readonly string _Repository = "Forms" + Guid.NewGuid().ToString("N");
        private readonly string _StorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RepositoryStandIn");

        public RepositoryFolderTests()
        {
            Directory.CreateDirectory(_StorePath);
            new XElement("repositories", new XElement("server", new XAttribute("name", "localhost"),
                new XElement("repository", new XAttribute("name", _Repository),
                    new XElement("account", new XAttribute("name", "formsagent"), new XAttribute("password", "s3cret")),
                    new XElement("volume", new XAttribute("id", 1), new XAttribute("name", "DEFAULT")))))
                .Save(Path.Combine(_StorePath, "repositories.xml"));
        }

        public void Dispose()
        {
            var repositoryFolder = Path.Combine(_StorePath, "localhost", _Repository);
            if (Directory.Exists(repositoryFolder))
            {
                Directory.Delete(repositoryFolder, true);
            }
        }

        [Fact]
        public void TheFoldersUnderTheRootFolderAreListedWithTheirSubfolders()
        {
            using (var session = Session.LogIn(new RepositoryRegistration("localhost", _Repository), "formsagent", "s3cret"))
            {
                // Builds \Forms with Invoices, 2026 and Claims, plus a document in Invoices,
                // before the service lists them.
                var forms = LFHelper.Current.TryGetFolderByPath(session, null, @"\Forms\Invoices\2026", "DEFAULT");
                LFHelper.Current.TryGetFolderByPath(session, null, @"\Forms\Claims", "DEFAULT");
                LFHelper.Current.CreateNewLFDocument(session, "Scan", forms.GetParentFolder(), false, "DEFAULT", ".pdf", true, out _);
            }

            using (var repoFolderService = new LFRepoFolderService("localhost", _Repository, "formsagent", "s3cret", false, true))
            {
                // Only folders come back, ordered by name, each carrying its subfolders; the Scan
                // document in Invoices is not listed.
                var nodes = repoFolderService.GetReposListDirectories(@"\Forms", _Repository).ToArray();
                Assert.Equal(new[] { "Claims", "Invoices" }, nodes.Select(n => n.Name));
                Assert.Equal(@"\Forms\Invoices\2026", nodes[1].Children.Single().Path);
                // A path that does not exist yields an empty list, while an empty path lists the
                // root.
                Assert.Empty(repoFolderService.GetReposListDirectories(@"\Missing", _Repository));
                Assert.Equal("Forms", repoFolderService.GetReposListDirectories("", _Repository).Single().Name);
            }
        }

        [Fact]
        public void AVolumeFolderMustBeAFullPathThatExistsAndThatTheServerMayWrite()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // A relative path fails the full-path check whether or not such a folder exists.
            Assert.False(FileHelper.CheckFolderAbsolute(Path.Combine("volumes", "attachments")));
            Assert.True(FileHelper.CheckFolderAbsolute(folder));
            // The folder name is new, so the existence check fails until the folder is created.
            Assert.False(FileHelper.CheckFolderExist(folder));

            Directory.CreateDirectory(folder);
            try
            {
                // The permission check passes on a new folder and leaves no entry behind in it.
                FileHelper.CheckFolderPermission(folder, true);
                Assert.Empty(Directory.GetFileSystemEntries(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            // Even root may not create a file in /proc.
            Assert.True(FileHelper.CheckFolderExist("/proc"));
            // For an existing folder the server may not write to, the permission check throws
            // instead of returning.
            Assert.ThrowsAny<Exception>(() => FileHelper.CheckFolderPermission("/proc", true));
        }
    }
}
