/*
 * Stand-in for the repository client SDK's metadata definitions (not served): the fields, templates, volumes and
 * entry link types that the stand-in store's repositories.xml defines for a repository. A field or template may hold
 * properties: <property name="LF:Name">{"en":"Total","de":"Summe"}</property> (LF:Name, the display name, is a
 * language string: a JSON object of language tags and texts).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Obnevio.RepositoryAccess
{
    public class ObnevioObjectReader<T> : IEnumerable<T>
    {
        private readonly List<T> _Items;

        internal ObnevioObjectReader(IEnumerable<T> items)
        {
            _Items = items.ToList();
        }

        public IEnumerator<T> GetEnumerator() => _Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum FieldType
    {
        String,
        Number,
        Date,
        DateTime
    }

    [Flags]
    public enum FieldRights
    {
        Read = 1,
        Write = 2,
        Edit = Read | Write,
        READONLY = Read,
        READWRITE = Read | Write
    }

    public interface IFieldInfo
    {
        int Id { get; }
        string Name { get; }
        FieldType FieldType { get; }
        bool IsMultiValue { get; }
        bool IsRequired { get; }
        FieldRights GetEffectiveRights();
    }

    public class FieldInfo : IFieldInfo
    {
        internal FieldInfo(XElement definition)
        {
            Id = (int)definition.Attribute("id");
            Name = (string)definition.Attribute("name");
            FieldType = (FieldType)Enum.Parse(typeof(FieldType), (string)definition.Attribute("type") ?? "String", true);
            IsMultiValue = (bool?)definition.Attribute("multiValue") ?? false;
            IsRequired = (bool?)definition.Attribute("required") ?? false;
            ReadOnly = (bool?)definition.Attribute("readOnly") ?? false;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public FieldType FieldType { get; private set; }
        public bool IsMultiValue { get; private set; }
        public bool IsRequired { get; private set; }
        private bool ReadOnly { get; set; }

        public FieldRights GetEffectiveRights() => ReadOnly ? FieldRights.Read : FieldRights.Read | FieldRights.Write;
    }

    public static class Field
    {
        public static ObnevioObjectReader<IFieldInfo> EnumAll(Session session)
        {
            return new ObnevioObjectReader<IFieldInfo>(All(session));
        }

        public static FieldInfo GetInfo(string name, Session session)
        {
            return All(session).FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? throw new ObnevioRepositoryException(9023, "No field " + name + " in the repository.");
        }

        internal static IEnumerable<FieldInfo> All(Session session)
        {
            session.EnsureOpen();
            return session.Definition.Elements("field").Select(f => new FieldInfo(f)).ToList();
        }

        /// <summary>
        /// The names of the properties that the repository's fields hold.
        /// </summary>
        public static List<string> GetExtendedProperties(Session session)
        {
            session.EnsureOpen();
            return session.Definition.Elements("field").Elements("property").Select(p => (string)p.Attribute("name")).Distinct().ToList();
        }

        /// <summary>
        /// The value of the first of the named properties that the field holds; null when it holds none of them.
        /// </summary>
        public static string GetProperties(int fieldId, List<string> propertyNames, Session session)
        {
            session.EnsureOpen();
            var field = session.Definition.Elements("field").FirstOrDefault(f => (int)f.Attribute("id") == fieldId)
                ?? throw new ObnevioRepositoryException(9023, "No field " + fieldId + " in the repository.");
            return propertyNames.Select(n => field.Elements("property").FirstOrDefault(p => (string)p.Attribute("name") == n))
                .Where(p => p != null).Select(p => p.Value).FirstOrDefault();
        }
    }

    public interface ITemplateInfo
    {
        int Id { get; }
        string Name { get; }
        IEnumerable<IFieldInfo> Fields { get; }
        bool IsFieldRequiredForTemplate(string fieldName);
    }

    public class TemplateInfo : ITemplateInfo
    {
        private readonly XElement _Definition;
        private readonly Session _Session;

        internal TemplateInfo(XElement definition, Session session)
        {
            _Definition = definition;
            _Session = session;
        }

        public int Id => (int)_Definition.Attribute("id");
        public string Name => (string)_Definition.Attribute("name");

        public IEnumerable<IFieldInfo> Fields =>
            _Definition.Elements("field").Select(f => (IFieldInfo)Field.GetInfo((string)f.Attribute("name"), _Session)).ToList();

        public bool IsFieldRequiredForTemplate(string fieldName)
        {
            var member = _Definition.Elements("field").FirstOrDefault(f => string.Equals((string)f.Attribute("name"), fieldName, StringComparison.OrdinalIgnoreCase))
                ?? throw new ObnevioRepositoryException(9024, "The template " + Name + " has no field " + fieldName + ".");
            return (bool?)member.Attribute("required") ?? Field.GetInfo(fieldName, _Session).IsRequired;
        }
    }

    public class TemplateInfoReader : ObnevioObjectReader<ITemplateInfo>
    {
        internal TemplateInfoReader(IEnumerable<ITemplateInfo> items) : base(items)
        {
        }
    }

    public static class Template
    {
        public static TemplateInfoReader EnumAll(Session session)
        {
            session.EnsureOpen();
            return new TemplateInfoReader(session.Definition.Elements("template").Select(t => (ITemplateInfo)new TemplateInfo(t, session)));
        }

        /// <summary>
        /// The template's property: the value of the first property it holds (its display name); null when it holds none.
        /// </summary>
        public static string GetProperties(int templateId, Session session)
        {
            session.EnsureOpen();
            var template = session.Definition.Elements("template").FirstOrDefault(t => (int)t.Attribute("id") == templateId)
                ?? throw new ObnevioRepositoryException(9024, "No template " + templateId + " in the repository.");
            return template.Elements("property").Select(p => p.Value).FirstOrDefault();
        }
    }

    public enum VolumeReaderOptions
    {
        LogicalVolumesOnly = 2
    }

    [Flags]
    public enum VolumeRights
    {
        Create = 1
    }

    public class VolumeInfo
    {
        internal VolumeInfo(XElement definition)
        {
            Id = (int)definition.Attribute("id");
            Name = (string)definition.Attribute("name");
            ReadOnly = (bool?)definition.Attribute("readOnly") ?? false;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        private bool ReadOnly { get; set; }

        public VolumeRights GetEffectiveRights() => ReadOnly ? 0 : VolumeRights.Create;
    }

    public class VolumeInfoReader : ObnevioObjectReader<VolumeInfo>
    {
        internal VolumeInfoReader(IEnumerable<VolumeInfo> items) : base(items)
        {
        }
    }

    public static class Volume
    {
        /// <summary>The store keeps logical volumes only, so every option lists them all.</summary>
        public static VolumeInfoReader EnumAll(VolumeReaderOptions options, Session session)
        {
            session.EnsureOpen();
            return new VolumeInfoReader(session.Definition.Elements("volume").Select(v => new VolumeInfo(v)));
        }
    }

    public interface IEntryLinkTypeInfo
    {
        int Id { get; }
        string SourceLabel { get; }
        string TargetLabel { get; }
    }

    public class EntryLinkTypeInfo : IEntryLinkTypeInfo
    {
        internal EntryLinkTypeInfo(XElement definition)
        {
            Id = (int)definition.Attribute("id");
            SourceLabel = (string)definition.Attribute("source");
            TargetLabel = (string)definition.Attribute("target");
        }

        public int Id { get; private set; }
        public string SourceLabel { get; private set; }
        public string TargetLabel { get; private set; }
    }

    public static class EntryLinkType
    {
        public static ObnevioObjectReader<IEntryLinkTypeInfo> EnumAll(Session session)
        {
            session.EnsureOpen();
            return new ObnevioObjectReader<IEntryLinkTypeInfo>(session.Definition.Elements("linkType").Select(l => (IEntryLinkTypeInfo)new EntryLinkTypeInfo(l)));
        }
    }
}
