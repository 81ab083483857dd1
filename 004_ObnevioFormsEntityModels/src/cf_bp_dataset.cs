/*
 * Holds a business process variable row and its static helpers. The member and path lookups and
 * the live per-process list count only rows whose is_deleted equals 0, while the id lookup ignores
 * the flag. The per-process lists come back as unexecuted queries. DeleteAttributesGroupingKeys
 * marks the variable's grouping maps, and the keys no other variable uses, for removal, and leaves
 * the save to the caller.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_bp_dataset : IAggregateRoot
    {
        public int? attachment_retention_days { get; set; }
        public bool attachment_retention_enabled { get; set; }
        /// <summary>
        /// Key of the variable; attributes_grouping_map and cf_bp_data rows point at it through
        /// their own attribute_id.
        /// </summary>
        public int attribute_id { get; set; }
        public string attribute_name { get; set; }
        /// <summary>
        /// Text form of the type; attributes_grouping_key.GetAttributeType lower-cases it and maps
        /// it to AttributeType by description.
        /// </summary>
        public string attribute_type { get; set; }
        public virtual ICollection<attributes_grouping_map> attributes_grouping_map { get; set; }
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual ICollection<cf_fields> cf_fields { get; set; }
        public virtual ICollection<formatted_variables> formatted_variables { get; set; }
        /// <summary>
        /// A null value fails every == 0 test below, so such a row is never returned as live.
        /// </summary>
        public short? is_deleted { get; set; }
        public short? is_user_in_summary { get; set; }
        public virtual ICollection<list_variable_entries> list_variable_entries { get; set; }
        public virtual member member { get; set; }
        public int? member_id { get; set; }
        public string member_path { get; set; }
    
        /// <summary>
        /// Read-only alias with no column of its own, so it cannot be used inside LINQ to Entities
        /// queries; filter on is_user_in_summary there.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public short? IsUserInSummary => this.is_user_in_summary;
    
        /// <summary>
        /// Removes the dataset's grouping-key mappings, and the grouping keys that no other dataset maps.
        /// </summary>
        public static void DeleteAttributesGroupingKeys(IFormsEntities dbContext, cf_bp_dataset dataset)
        {
            // Loaded first so that the key guids are known before the maps are marked for removal.
            var maps = dbContext.attributes_grouping_map.Where(m => m.attribute_id == dataset.attribute_id).ToList();
            // Distinct, so a key mapped twice to this variable is checked only once.
            var keyIds = maps.Select(m => m.attributes_grouping_key_guid).Distinct().ToList();
            // Only marks the rows. The next query still reads the database, where these maps
            // remain until saved, which is why it excludes maps of this same attribute_id.
            dbContext.attributes_grouping_map.RemoveRange(maps);
            // A key is removed only if no other variable maps it. For example, if key K is mapped
            // by variables 5 and 9, deleting 5 keeps K because variable 9's map remains.
            var orphanKeys = dbContext.attributes_grouping_key
                .Where(k => keyIds.Contains(k.attributes_grouping_key_guid)
                    && !dbContext.attributes_grouping_map.Any(m => m.attributes_grouping_key_guid == k.attributes_grouping_key_guid && m.attribute_id != dataset.attribute_id))
                .ToList();
            // Nothing is written here; the caller's save applies the map and key removals
            // together.
            dbContext.attributes_grouping_key.RemoveRange(orphanKeys);
        }
    
        /// <summary>
        /// Returns the row whatever its is_deleted value, or null when no row has the id.
        /// </summary>
        public static cf_bp_dataset GetDatasetById(IEntityContext appContext, int attributeId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_dataset.FirstOrDefault(d => d.attribute_id == attributeId);
        }

        /// <summary>
        /// First live row for the member; null when there is none or the only match is deleted.
        /// </summary>
        public static cf_bp_dataset GetDatasetByMemberId(IEntityContext appContext, int memberId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_dataset.FirstOrDefault(d => d.member_id == memberId && d.is_deleted == 0);
        }

        public static cf_bp_dataset GetDatasetByPath(IEntityContext appContext, string memberPath)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_dataset.FirstOrDefault(d => d.member_path == memberPath && d.is_deleted == 0);
        }

        /// <summary>
        /// The variables of a process that are not deleted.
        /// </summary>
        public static IQueryable<cf_bp_dataset> GetDatasetByProcess(IEntityContext appContext, int processId)
        {
            // Filters by the process's process_id, not its bp id, and returns the query unexecuted
            // so callers can add filters or paging before it runs.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_dataset.Where(d => d.cf_bp_processes.process_id == processId && d.is_deleted == 0);
        }

        public static IQueryable<cf_bp_dataset> GetDatasetByProcessIncludeMember(IEntityContext appContext, int processId)
        {
            // Same live filter, with member eager-loaded so each result's member arrives in the
            // one query instead of a lazy load per row.
            return GetDatasetByProcess(appContext, processId).Include(d => d.member);
        }

        public static IQueryable<cf_bp_dataset> GetDeletedDatasetByProcess(IEntityContext appContext, int processId)
        {
            // Any non-zero flag value counts as deleted, not only 1.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_dataset.Where(d => d.cf_bp_processes.process_id == processId && d.is_deleted != 0);
        }
    }
}
