using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.CommonUtils.SaveToObnevio
{
    /// <summary>
    /// Browses the folders of a repository, signed in with the save-to-repository account. The server's licence is
    /// the caller's check (ConfigurationController.GetReposListDirectories asks for it first).
    /// </summary>
    public class LFRepoFolderService : IDisposable
    {
        private readonly Session _Session;

        public LFRepoFolderService(string serverName, string repository, string userName, string password, bool isSSL, bool isWebApplication)
        {
            _Session = Session.LogIn(new RepositoryRegistration(serverName, repository), userName, password ?? string.Empty);
        }

        /// <summary>
        /// The folders under the root folder (the repository's root when none is given), each with its subfolders;
        /// none when the root folder isn't there.
        /// </summary>
        public List<FolderNode> GetReposListDirectories(string rootFolder, string repository)
        {
            var root = Entry.TryGetEntryInfo(string.IsNullOrWhiteSpace(rootFolder) ? @"\" : rootFolder, _Session) as FolderInfo;
            return root == null ? new List<FolderNode>() : ListSubFolders(root);
        }

        private List<FolderNode> ListSubFolders(FolderInfo folder)
        {
            using (var listing = folder.OpenFolderListing(new EntryListingSettings { EntryFilter = EntryTypeFilter.Folders, SortColumn = new ColumnSpecifier(SystemColumn.Name) }))
            {
                return listing.Select(row => (FolderInfo)Entry.GetEntryInfo((int)row[SystemColumn.Id], _Session))
                    .Select(sub => new FolderNode { Name = sub.Name, Path = sub.Path, Children = ListSubFolders(sub) }).ToList();
            }
        }

        public void Dispose()
        {
            _Session.Dispose();
        }
    }
}
