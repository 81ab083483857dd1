/*
 * Maps a form variable between its serialized contract and the member, entity and cf_bp_dataset
 * entities, in both directions and recursively through nested members. GetDataFromDb reads a
 * member, picks one dataset row for its attribute settings, and builds child Variables from the
 * associated entity's members. WriteDataToDb finds or creates the matching member under a parent
 * entity, attaches or creates its associated entity, writes children into that entity, and then
 * creates or reuses the member's dataset row. Every call in one write shares the collectionMembers
 * dictionary, keyed by attribute id, so once an id has been recorded, later calls with that id
 * skip the dataset step.
 */
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;
using FormsResource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Serialized as a "variables" element with one "variable" item per entry, and used for the
    /// nested Members of a complex variable.
    /// </summary>
    [CollectionDataContract(Name = "variables", ItemName = "variable", Namespace = "")]
    public class VariableList : List<Variable>
    {

    }

    [DataContract(Name = "variable", Namespace = "")]
    public class Variable : BaseModel
    {
        [DataMember(Name = "variableId", Order = 0)]
        public int VariableId { get; set; }

        [DataMember(Name = "variableName", EmitDefaultValue = false, Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "type", EmitDefaultValue = false, Order = 2)]
        public primitive_type Type { get; set; }

        [DataMember(Name = "multiplicity", Order = 3)]
        public int? Multiplicity { get; set; }

        [DataMember(Name = "processId", EmitDefaultValue = false, Order = 4)]
        public int? ProcessId { get; set; }

        [DataMember(Name = "displayName", EmitDefaultValue = false, Order = 5)]
        public string DisplayName { get; set; }

        [DataMember(Name = "entityId", EmitDefaultValue = false, Order = 6)]
        public int? EntityId { get; set; }

        [DataMember(Name = "entityName", EmitDefaultValue = false, Order = 7)]
        public string EntityName { get; set; }

        [DataMember(Name = "entityType", EmitDefaultValue = false, Order = 8)]
        public entity_type? EntityType { get; set; }

        [DataMember(Name = "entitynamespace", EmitDefaultValue = false, Order = 9)]
        public string EntityNameSpace { get; set; }

        [DataMember(Name = "members", EmitDefaultValue = false, Order = 10)]
        public VariableList Members { get; set; }

        [DataMember(Name = "attributeId", EmitDefaultValue = false, Order = 11)]
        public int AttributeId { get; set; }

        [DataMember(Name = "defaultAttributeType", EmitDefaultValue = false, Order = 12)]
        public string DefaultAttributeType { get; set; }

        [DataMember(Name = "isUserInSummary", EmitDefaultValue = false, Order = 13)]
        public short? IsUserInSummary { get; set; }

        [DataMember(Name = "uniqueId", Order = 14)]
        public Guid? UniqueId { get; set; }

        [DataMember(Name = "retentionEnabled", Order = 14)]
        public bool RetentionEnabled { get; set; }

        [DataMember(Name = "retentionDays")]
        public int? RetentionDays { get; set; }

        public Variable() { }

        /// <summary>
        /// Fills this contract from a member and recurses into qualifying children, passing the
        /// same topParent down so each level picks its dataset row the same way.
        /// </summary>
        public void GetDataFromDb(member member, int? topParent = null)
        {
            VariableId = member.id;
            Name = member.name;
            Type = (primitive_type)member.member_type_id;
            Multiplicity = member.multiplicity;

            // Without an associated entity, EntityId becomes 0 and EntityType becomes Complex
            // rather than null, while the name and namespace stay null.
            EntityId = member.entity_associated != null ? member.entity_associated.id : 0;
            EntityName = member.entity_associated != null ? member.entity_associated.name : null;
            EntityType = member.entity_associated != null ? member.entity_associated.type : entity_type.Complex;
            EntityNameSpace = member.entity_associated != null ? member.entity_associated.@namespace : null;
            UniqueId = member.unique_id;

            bool isAddressType = false;
            // The first dataset row is the default; with a topParent, the row whose member_path
            // holds topParent as a whole number between non-digit separators is used instead, so
            // for the path "12/345/7" a topParent of 345 matches but 34 does not. If no row
            // matches, the attribute fields keep their defaults even when the member has rows.
            var cf_bp_dataset = member.cf_bp_dataset.FirstOrDefault();
            if (topParent.HasValue)
            {
                var topParentStr = topParent.Value.ToString();
                cf_bp_dataset = member.cf_bp_dataset.Where(d => Regex.Split(d.member_path, @"\D+").Contains(topParentStr)).FirstOrDefault();
            }

            if (cf_bp_dataset != null)
            {
                AttributeId = cf_bp_dataset.attribute_id;
                DefaultAttributeType = cf_bp_dataset.attribute_type;
                IsUserInSummary = cf_bp_dataset.IsUserInSummary;

                // An empty attribute type counts as None; otherwise the stored text is resolved by
                // its enum description, and only AddressBlock marks the member as an address.
                var attributeType = string.IsNullOrEmpty(DefaultAttributeType)
                    ? AttributeType.None
                    : EnumUtility.GetValueFromDescription<AttributeType>(DefaultAttributeType);
                isAddressType = attributeType == AttributeType.AddressBlock;

                RetentionEnabled = cf_bp_dataset.attachment_retention_enabled;
                RetentionDays = cf_bp_dataset.attachment_retention_days;
            }

            DisplayName = member.display_name;

            // Children are expanded only when the associated entity has a member list and it is
            // not Complex, is named "Geolocation", or this member is an address block.
            if (member.entity_associated != null && member.entity_associated.members != null &&
                ((member.entity_associated.type != entity_type.Complex || member.entity_associated.name == "Geolocation") || isAddressType))
            {
                foreach (var m in member.entity_associated.members)
                {
                    // Skips the member itself and deleted members; Members is created only on the
                    // first kept child, so it stays null when none qualify.
                    if (member != m && !m.is_deleted)
                    {
                        var item = new Variable();
                        item.GetDataFromDb(m, topParent);
                        if (Members == null) Members = new VariableList();
                        Members.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Writes this variable into parent. overwrite matches an existing member by UniqueId,
        /// notInCurServer keeps the incoming UniqueId for new members, and collectionMembers
        /// collects, per AttributeId, the member, its dataset row, whether an existing row was
        /// reused, and the VariableId. Warnings, when given, gathers retention settings that an
        /// overwrite left unchanged.
        /// </summary>
        public void WriteDataToDb(bool overwrite, entity parent, Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>> collectionMembers, cf_bp_processes process, bool notInCurServer = false, Dictionary<string, string> Warnings = null)
        {
            var memberfactory = MemberFactory.Current;
            var entityFactory = EntityFactory.Current;
            var repository = new VarEntityRepository(_AppContext);

            member member = null;
            if (overwrite)
            {
                // Only an overwrite looks for an existing live member with the same non-null
                // UniqueId; with no match, a new member is created below.
                member = parent.members.Where(i => i.unique_id == UniqueId && UniqueId.HasValue && !i.is_deleted).FirstOrDefault();
            }

            // The name is checked against the parent's other live members, leaving out the one
            // with this UniqueId, so keeping a variable's own name does not count as a clash.
            var name = LegacyNameHelper.Current.GetVariableValidatedName(
                parent.members.Where(u => u.unique_id != UniqueId && !u.is_deleted),
                PropertyHelper<member>.GetProperty(n => n.name), Name, true, 100);

            if (Type != primitive_type.Complex)
            {
                if (member == null)
                {
                    member = memberfactory.CreatePrimitiveMember(name, DisplayName, Type, parent, Multiplicity);
                    parent.members.Add(member);
                }
                else
                {
                    member.name = name;
                    member.display_name = DisplayName;
                }

                // The incoming UniqueId is kept only when overwriting or notInCurServer and it is
                // non-null; an import with both flags false always gets a new Guid.
                member.unique_id = (overwrite || notInCurServer) && UniqueId != null ? UniqueId : Guid.NewGuid();
            }
            else
            {
                if (member == null)
                {
                    member = memberfactory.CreateComplexMember(name, DisplayName, parent, Multiplicity);
                    parent.members.Add(member);
                }
                else
                {
                    member.name = name;
                    member.display_name = DisplayName;
                }

                member.unique_id = (overwrite || notInCurServer)
                    && UniqueId != null ? UniqueId : Guid.NewGuid();

                // Address entities get their own handling so that existing address children keep
                // their stored dataset rows.
                if (EntityType == entity_type.Complex && EntityName == "Address")
                {
                    // With no attached entity or no incoming children, a default address entity is
                    // created, saved through the repository and attached.
                    if (member.entity_associated == null || Members == null)
                    {
                        // This is address block, apply default behavior
                        var entity = entityFactory.CreateDefaultEntity(base_entity.AddressEntity, parent.tenant, process);
                        repository.InsertOrUpdate(entity);
                        member.entity_associated = entity;
                    }
                    else
                    {
                        // This is address block, handle in a special way,
                        // attribute id need to preserve from old version for local data tables.
                        foreach (var m in Members)
                        {
                            // Children are matched to existing address members by name, and names
                            // with no match are skipped; each entry is keyed by the incoming
                            // child's AttributeId but stores the outer address member with the
                            // matched child's first dataset row, marked as reused.
                            var mem = member.entity_associated.members.FirstOrDefault(i => i.name == m.Name);
                            if (mem != null)
                            {
                                collectionMembers[m.AttributeId] = new Tuple<member, cf_bp_dataset, bool, int>(member, mem.cf_bp_dataset.First(), true, m.VariableId);
                            }
                        }
                    }
                }
                else
                {
                    // A new complex entity replaces the attached one when none exists or its name
                    // differs from EntityName; EntityType must have a value on this path.
                    if (member.entity_associated == null || member.entity_associated.name != EntityName)
                    {
                        var entity = entityFactory.CreateComplexEntity(EntityName, parent.tenant, process);
                        entity.type = EntityType.Value;
                        member.entity_associated = entity;
                    }

                    if (Members != null)
                    {
                        foreach (var m in Members)
                        {
                            // Each child gets this instance's context before its own recursive
                            // write into the associated entity.
                            m._AppContext = _AppContext;
                            m.WriteDataToDb(overwrite, member.entity_associated, collectionMembers, process, notInCurServer, Warnings);
                        }
                    }
                }
            }

            // Skipped when this AttributeId already has an entry, for example one added by the
            // address branch or by an earlier variable in the same write.
            if (!collectionMembers.ContainsKey(AttributeId))
            {
                // Only rows whose member carries the incoming UniqueId count as existing data for
                // this variable.
                var cfData = member.cf_bp_dataset.Where(p => p.member.unique_id == UniqueId).ToList();
                bool updateCFData = false;

                if (cfData.Count == 0)
                {
                    // With no matching row, a new one is built from this contract, with an empty
                    // attribute type stored as the description of None, and given one attributes
                    // grouping map.
                    var cf_bp_dataset = new cf_bp_dataset
                    {
                        cf_bp_processes = process,
                        attribute_type = string.IsNullOrEmpty(DefaultAttributeType)
                           ? EnumUtility.GetDescriptionFromEnumValue(AttributeType.None)
                           : DefaultAttributeType,
                        attribute_id = AttributeId,
                        is_user_in_summary = IsUserInSummary,
                        attachment_retention_enabled = RetentionEnabled,
                        attachment_retention_days = RetentionDays,
                    };
                    member.cf_bp_dataset.Add(cf_bp_dataset);

                    cf_bp_dataset.attributes_grouping_map.Add(memberfactory.CreateAttributesGroupingMap());
                }
                else
                {
                    // Otherwise the member's rows are narrowed to the matching ones, and the
                    // summary flag on the first row is always updated.
                    member.cf_bp_dataset = cfData;
                    member.cf_bp_dataset.First().is_user_in_summary = IsUserInSummary;

                    if (overwrite)
                    {
                        // During an overwrite the stored retention settings are not changed; a
                        // difference in the enabled flag, or in days while retention is enabled,
                        // is reported under one warning key. The first name fills the resource
                        // message and each later one is appended after "; ", with the parent
                        // entity name and a backslash in front when there is one.
                        if (Warnings != null &&
                            (member.cf_bp_dataset.First().attachment_retention_enabled != RetentionEnabled
                            || (RetentionEnabled && member.cf_bp_dataset.First().attachment_retention_days != RetentionDays)))
                        {
                            string name_with_full_path = string.IsNullOrEmpty(member.parent_entity?.name)
                                ? Name : $"{member.parent_entity.name}\\{Name}";

                            if (!Warnings.ContainsKey("WRN_VAR_DATA_MAINTENANCE_SETTING_NOT_UPDATED"))
                            {
                                Warnings.Add("WRN_VAR_DATA_MAINTENANCE_SETTING_NOT_UPDATED",
                                    string.Format(FormsResource.Properties.Resources.WRN_VAR_DATA_MAINTENANCE_SETTING_NOT_UPDATED, name_with_full_path));
                            }
                            else
                            {
                                Warnings["WRN_VAR_DATA_MAINTENANCE_SETTING_NOT_UPDATED"] += $"; {name_with_full_path}";
                            }
                        }
                    }
                    else
                    {
                        // Without overwrite, the incoming retention settings replace the stored
                        // ones.
                        member.cf_bp_dataset.First().attachment_retention_enabled = RetentionEnabled;
                        member.cf_bp_dataset.First().attachment_retention_days = RetentionDays;
                    }

                    updateCFData = true;
                }

                // The tuple's flag tells whether an existing dataset row was reused (true) or a
                // new one was added (false).
                collectionMembers[AttributeId] = new Tuple<member, cf_bp_dataset, bool, int>(member, member.cf_bp_dataset.FirstOrDefault(), updateCFData, VariableId);
            }
        }
    }
}
