/*
 * Stand-in for the repository client SDK's folder listing (not served): the rows of a folder of the stand-in store.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Obnevio.RepositoryAccess
{
    public enum SystemColumn
    {
        Id,
        Name,
        EntryType
    }

    public enum EntryTypeFilter
    {
        All,
        Folders
    }

    public enum SortDirection
    {
        Ascending
    }

    public class ColumnSpecifier
    {
        public SystemColumn Column { get; private set; }

        public ColumnSpecifier(SystemColumn column)
        {
            Column = column;
        }
    }

    public class EntryListingSettings
    {
        public EntryTypeFilter EntryFilter { get; set; }
        public ColumnSpecifier SortColumn { get; set; }
        public SortDirection SortDirection { get; set; }
    }

    public class EntryListingRow
    {
        private readonly EntryInfo _Entry;

        internal EntryListingRow(EntryInfo entry)
        {
            _Entry = entry;
        }

        /// <summary>The column's datum: the id, the name, or the entry type's number.</summary>
        public object this[SystemColumn column]
        {
            get
            {
                switch (column)
                {
                    case SystemColumn.Id: return _Entry.Id;
                    case SystemColumn.Name: return _Entry.Name;
                    default: return (int)_Entry.EntryType;
                }
            }
        }

        public string GetDatumAsString(SystemColumn column) => Convert.ToString(this[column]);
    }

    public class FolderListing : IEnumerable<EntryListingRow>, IDisposable
    {
        private readonly List<EntryListingRow> _Rows;

        internal FolderListing(List<EntryListingRow> rows)
        {
            _Rows = rows;
        }

        public IEnumerator<EntryListingRow> GetEnumerator() => _Rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
        }
    }
}
