/*
 * Stand-in for the repository client SDK's entries (not served): folders and documents with their template, field
 * values, links, geography, version groups and electronic file, stored in the stand-in store on disk (see RepositoryStore).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Obnevio.RepositoryAccess
{
    public enum EntryType
    {
        Shortcut = -1,
        Folder = 0,
        Document = 2
    }

    /// <summary>Field values by field name; a multi-value field holds a list.</summary>
    public class FieldValueCollection : Dictionary<string, object>
    {
        public FieldValueCollection() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
    }

    public class EntryLinkInfo
    {
        public int TargetId { get; internal set; }
    }

    /// <summary>An entry's geography: a point or multi-point as EWKB.</summary>
    public class EntryGeography
    {
        public byte[] GeoObject { get; set; }
    }

    /// <summary>
    /// Documents that are versions of one another, each with its version number; a group is stored as
    /// versiongroups/<id>.xml beside the entries.
    /// </summary>
    public class VersionGroup
    {
        private readonly Session _Session;
        private readonly int _Id;
        private readonly Dictionary<int, int> _Versions;

        public VersionGroup(Session session) : this(session, RepositoryStore.NextId(session), new Dictionary<int, int>())
        {
        }

        private VersionGroup(Session session, int id, Dictionary<int, int> versions)
        {
            _Session = session;
            _Id = id;
            _Versions = versions;
        }

        private static string Folder(Session session)
        {
            var folder = Path.Combine(RepositoryStore.EntriesFolder(session), "..", "versiongroups");
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static VersionGroup Find(Session session, int documentId)
        {
            var group = Directory.GetFiles(Folder(session), "*.xml").Select(XElement.Load)
                .FirstOrDefault(g => g.Elements("member").Any(m => (int)m.Attribute("document") == documentId));
            return group == null ? null : new VersionGroup(session, (int)group.Attribute("id"),
                group.Elements("member").ToDictionary(m => (int)m.Attribute("document"), m => (int)m.Attribute("version")));
        }

        public int MaxVersion => _Versions.Count == 0 ? 0 : _Versions.Values.Max();

        public void SetDocumentVersion(int documentId, int version)
        {
            _Versions[documentId] = version;
        }

        public void Save()
        {
            _Session.EnsureOpen();
            new XElement("group", new XAttribute("id", _Id), _Versions.Select(v => new XElement("member", new XAttribute("document", v.Key), new XAttribute("version", v.Value))))
                .Save(Path.Combine(Folder(_Session), _Id + ".xml"));
        }
    }

    public static class Entry
    {
        public static EntryInfo GetEntryInfo(int id, Session session)
        {
            session.EnsureOpen();
            return EntryInfo.FromData(RepositoryStore.LoadEntry(session, id), session);
        }

        /// <summary>The entry at a path such as \Forms\Invoices; names are compared in any case.</summary>
        public static EntryInfo GetEntryInfo(string path, Session session)
        {
            return TryGetEntryInfo(path, session) ?? throw new ObnevioRepositoryException(9001, "Entry " + path + " not found.");
        }

        public static EntryInfo TryGetEntryInfo(string path, Session session)
        {
            session.EnsureOpen();
            var entry = RepositoryStore.LoadEntry(session, RepositoryStore.RootFolderId);
            foreach (var name in (path ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                entry = RepositoryStore.LoadChildren(session, (int)entry.Attribute("id"))
                    .FirstOrDefault(e => string.Equals((string)e.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    return null;
                }
            }
            return EntryInfo.FromData(entry, session);
        }

        public static EntryInfo GetShortcutTarget(int id, Session session) => Target(GetEntryInfo(id, session));

        public static EntryInfo GetShortcutTarget(string path, Session session) => Target(GetEntryInfo(path, session));

        private static EntryInfo Target(EntryInfo shortcut)
        {
            if (shortcut.EntryType != EntryType.Shortcut)
            {
                throw new ObnevioRepositoryException(9040, shortcut.Name + " is no shortcut.");
            }
            return GetEntryInfo((int)shortcut.Data.Attribute("target"), shortcut.Session);
        }
    }

    public class EntryInfo : IDisposable
    {
        internal XElement Data { get; private set; }
        private bool _Deleted;

        internal EntryInfo(XElement data, Session session, bool isNew)
        {
            Data = data;
            Session = session;
            IsNew = isNew;
        }

        internal static EntryInfo FromData(XElement data, Session session)
        {
            switch ((EntryType)(int)data.Attribute("type"))
            {
                case EntryType.Folder: return new FolderInfo(data, session, false);
                case EntryType.Document: return new DocumentInfo(data, session, false);
                default: return new EntryInfo(data, session, false);
            }
        }

        public Session Session { get; private set; }
        public bool IsNew { get; private set; }
        public int Id => (int)Data.Attribute("id");
        public int ParentId => (int)Data.Attribute("parent");
        public string Name => (string)Data.Attribute("name");
        public EntryType EntryType => (EntryType)(int)Data.Attribute("type");
        /// <summary>The store keeps no locks: an entry is never locked, and Unlock has nothing to release.</summary>
        public bool IsLocked => false;

        public string VolumeName
        {
            get { return (string)Data.Attribute("volume"); }
        }

        /// <summary>The template of the entry; null when it has none. A template the repository doesn't define is refused.</summary>
        public string TemplateName
        {
            get { return (string)Data.Attribute("template"); }
            set
            {
                if (value != null && !Template.EnumAll(Session).Any(t => string.Equals(t.Name, value, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new ObnevioRepositoryException(9025, "No template " + value + " in the repository.");
                }
                Data.SetAttributeValue("template", value);
            }
        }

        public string Path
        {
            get
            {
                if (Id == RepositoryStore.RootFolderId)
                {
                    return "\\";
                }
                var parent = Entry.GetEntryInfo(ParentId, Session);
                return parent.Id == RepositoryStore.RootFolderId ? "\\" + Name : parent.Path + "\\" + Name;
            }
        }

        public FolderInfo GetParentFolder() => (FolderInfo)Entry.GetEntryInfo(ParentId, Session);

        public FieldValueCollection GetFieldValues()
        {
            var values = new FieldValueCollection();
            foreach (var field in Data.Elements("field"))
            {
                var type = Field.GetInfo((string)field.Attribute("name"), Session).FieldType;
                var items = field.Elements("value").Select(v => ReadValue(v.Value, type)).ToList();
                values[(string)field.Attribute("name")] = (bool?)field.Attribute("multi") == true ? (object)items : items.FirstOrDefault();
            }
            return values;
        }

        /// <summary>Sets the field values; each field must be defined in the repository.</summary>
        public void SetFieldValues(FieldValueCollection values)
        {
            Data.Elements("field").Remove();
            foreach (var pair in values)
            {
                var info = Field.GetInfo(pair.Key, Session);
                var items = pair.Value is System.Collections.IList list ? list.Cast<object>() : new[] { pair.Value };
                Data.Add(new XElement("field", new XAttribute("name", info.Name), new XAttribute("multi", info.IsMultiValue),
                    items.Where(v => v != null).Select(v => new XElement("value", WriteValue(v)))));
            }
        }

        private static object ReadValue(string text, FieldType type)
        {
            return type == FieldType.Date || type == FieldType.DateTime ? (object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) : text;
        }

        private static string WriteValue(object value)
        {
            return value is DateTime date ? date.ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public void SetGeographyData(EntryGeography geography)
        {
            Data.SetAttributeValue("geography", geography?.GeoObject == null ? null : Convert.ToBase64String(geography.GeoObject));
            Save();
        }

        public IEnumerable<EntryLinkInfo> GetEntryLinks()
        {
            return Data.Elements("link").Select(l => new EntryLinkInfo { TargetId = (int)l.Attribute("target") }).ToList();
        }

        public void CreateLinkTo(EntryInfo target, int linkTypeId, string comment)
        {
            if (!EntryLinkType.EnumAll(Session).Any(t => t.Id == linkTypeId))
            {
                throw new ObnevioRepositoryException(9041, "No link type " + linkTypeId + " in the repository.");
            }
            Data.Add(new XElement("link", new XAttribute("type", linkTypeId), new XAttribute("target", target.Id), new XAttribute("comment", comment ?? "")));
            Save();
        }

        public void Unlock()
        {
            Session.EnsureOpen();
        }

        /// <summary>Marks the entry to be deleted by the next Save.</summary>
        public void Delete()
        {
            _Deleted = true;
        }

        public void Save()
        {
            Session.EnsureOpen();
            System.Diagnostics.Trace.WriteLine((_Deleted ? "Deleted " : "Saved ") + EntryType + " " + Id + " " + Name, "Obnevio.RepositoryAccess");
            if (_Deleted)
            {
                File.Delete(RepositoryStore.EntryFile(Session, Id));
                File.Delete(RepositoryStore.ContentFile(Session, Id));
                File.Delete(RepositoryStore.TextFile(Session, Id));
                return;
            }
            Data.Save(RepositoryStore.EntryFile(Session, Id));
        }

        public void Dispose()
        {
        }
    }

    public class FolderInfo : EntryInfo
    {
        internal FolderInfo(XElement data, Session session, bool isNew) : base(data, session, isNew)
        {
        }

        public FolderInfo CreateFolder(string name, string volumeName)
        {
            var folder = new FolderInfo(NewEntry(name, EntryType.Folder, volumeName), Session, true);
            folder.Save();
            return folder;
        }

        /// <summary>Creates a document in the folder; a name taken in the folder gets a number, as "name (2)".</summary>
        public DocumentInfo CreateDocument(string name, string volumeName)
        {
            var document = new DocumentInfo(NewEntry(name, EntryType.Document, volumeName), Session, true);
            document.Save();
            return document;
        }

        private XElement NewEntry(string name, EntryType type, string volumeName)
        {
            var volume = string.IsNullOrEmpty(volumeName) ? VolumeName : volumeName;
            if (type == EntryType.Document && !Volume.EnumAll(VolumeReaderOptions.LogicalVolumesOnly, Session).Any(v => v.Name == volume && v.GetEffectiveRights().HasFlag(VolumeRights.Create)))
            {
                throw new AccessDeniedException("No volume " + volume + " to create documents in.");
            }
            var taken = new HashSet<string>(RepositoryStore.LoadChildren(Session, Id).Select(e => (string)e.Attribute("name")), StringComparer.OrdinalIgnoreCase);
            var unique = name;
            for (int i = 2; taken.Contains(unique); i++)
            {
                unique = name + " (" + i + ")";
            }
            return new XElement("entry", new XAttribute("id", RepositoryStore.NextId(Session)), new XAttribute("parent", Id),
                new XAttribute("name", unique), new XAttribute("type", (int)type), new XAttribute("volume", volume ?? ""));
        }

        public FolderListing OpenFolderListing(EntryListingSettings settings)
        {
            var rows = RepositoryStore.LoadChildren(Session, Id).Select(e => FromData(e, Session))
                .Where(e => settings.EntryFilter != EntryTypeFilter.Folders || e.EntryType == EntryType.Folder)
                .Select(e => new EntryListingRow(e)).ToList();
            if (settings.SortColumn != null)
            {
                rows = rows.OrderBy(r => r[settings.SortColumn.Column] as IComparable).ToList();
            }
            return new FolderListing(rows);
        }
    }

    public class DocumentInfo : EntryInfo
    {
        internal DocumentInfo(XElement data, Session session, bool isNew) : base(data, session, isNew)
        {
        }

        /// <summary>The extension of the document's electronic file; null when it has none.</summary>
        public string ElectronicFileExtension => (string)Data.Attribute("extension");

        public bool IsCheckedOut => (bool?)Data.Attribute("checkedOut") ?? false;

        public void WriteElectronicFile(Stream content, string extension)
        {
            using (var file = File.Create(RepositoryStore.ContentFile(Session, Id)))
            {
                content.CopyTo(file);
            }
            Data.SetAttributeValue("extension", extension);
            Save();
        }

        public byte[] ReadElectronicFile()
        {
            var file = RepositoryStore.ContentFile(Session, Id);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>Stores the stream's text (UTF-8) as the document's text pages.</summary>
        public void WriteText(Stream content)
        {
            using (var reader = new StreamReader(content, Encoding.UTF8))
            {
                File.WriteAllText(RepositoryStore.TextFile(Session, Id), reader.ReadToEnd(), Encoding.UTF8);
            }
            Save();
        }

        /// <summary>The document's text pages; null when it has none.</summary>
        public string ReadText()
        {
            var file = RepositoryStore.TextFile(Session, Id);
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : null;
        }

        /// <summary>The version group the document belongs to; null when it belongs to none.</summary>
        public VersionGroup TryGetVersionGroup()
        {
            return VersionGroup.Find(Session, Id);
        }

        public void CheckOut()
        {
            Data.SetAttributeValue("checkedOut", true);
            Save();
        }

        public void CheckIn()
        {
            Data.SetAttributeValue("checkedOut", null);
            Save();
        }
    }
}
