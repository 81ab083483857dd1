/*
 * Builds repository folder listings for the API. LfFolderDCList resolves a parent entry by id or
 * by path, follows it if it is a shortcut, then lists its children sorted by name ascending and
 * turns each row into an LfFolderDC. LfFolderDC can also be filled from one EntryInfo, blanking
 * the fields that a caller's selection leaves out.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    [DataContract(Name = "lfentry", Namespace = "")]
    public class LfFolderDC : BaseModel
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "id")]
        public int ID { get; set; }

        [DataMember(Name = "isRecordSeries")]
        public bool IsRecordSeries { get; set; }

        [DataMember(Name = "isShortcut")]
        public bool IsShortcut { get; set; }

        public void GetAllDataFromDb(EntryInfo ei, string[] elementsSelected = null)
        {
            // With no selection both fields are copied; with a selection, a field that
            // PropertyHelper.IsSelected rejects gets "" or 0 instead.
            Name = elementsSelected != null ? PropertyHelper.IsSelected<LfFolderDC, string>(this, f => f.Name, elementsSelected) ? ei.Name : "" : ei.Name;
            ID = elementsSelected != null ? PropertyHelper.IsSelected<LfFolderDC, int>(this, f => f.ID, elementsSelected) ? ei.Id : 0 : ei.Id;
        }
    }

    [CollectionDataContract(Name = "lfentries", ItemName = "lfentry", Namespace = "")]
    public class LfFolderDCList : List<LfFolderDC>
    {
        public void GetAllDataFromDb(Session s, int ParentId, string ParentPath, bool OnlyFolders)
        {
            EntryInfo parentInfo;
            // A positive ParentId takes precedence; zero or a negative value falls back to
            // ParentPath.
            if (ParentId > 0)
                parentInfo = Entry.GetEntryInfo(ParentId, s);
            else
                parentInfo = Entry.GetEntryInfo(ParentPath, s);

            // A shortcut is resolved by asking again with the same id or path, so the listing
            // comes from the shortcut's target rather than from the shortcut entry.
            if (parentInfo.EntryType == EntryType.Shortcut)
            {
                if (ParentId > 0)
                    parentInfo = Entry.GetShortcutTarget(ParentId, s);
                else
                    parentInfo = Entry.GetShortcutTarget(ParentPath, s);
            }

            EntryListingSettings listingSettings = new EntryListingSettings();
            if (OnlyFolders)
                listingSettings.EntryFilter = EntryTypeFilter.Folders;
            listingSettings.SortColumn = new ColumnSpecifier(SystemColumn.Name);
            listingSettings.SortDirection = SortDirection.Ascending;

            FolderInfo parentFolder = parentInfo as FolderInfo;
            // If the entry is still not a folder after shortcut resolution, the call stops with
            // ArgumentException before any listing is opened.
            if (parentFolder == null)
                throw new ArgumentException("The parent entry is not a folder.");
            IEnumerable<EntryListingRow> folderListingRows = parentFolder.OpenFolderListing(listingSettings);
            // Every non-digit character is stripped from the id text before int.Parse, so "1,234"
            // becomes 1234, and text with no digits leaves "", which makes int.Parse throw
            // FormatException. IsRecordSeries and IsShortcut compare the entry type column's text
            // with fixed values; child shortcuts are not resolved.
            LfFolderDC[] FolderObjDCAry = folderListingRows.Select(i =>
            {
                return new LfFolderDC()
                {
                    Name = i.GetDatumAsString(SystemColumn.Name),
                    ID = int.Parse(CleanId(i.GetDatumAsString(SystemColumn.Id))),
                    IsRecordSeries = i[SystemColumn.EntryType].ToString() == "1",
                    IsShortcut = i[SystemColumn.EntryType].ToString() == "-1"
                };
            }).ToArray();
            AddRange(FolderObjDCAry);
        }

        private string CleanId(string id)
        {
            Regex nonDigits = new Regex("[^\\d]");
            return nonDigits.Replace(id, "");
        }
    }
}
