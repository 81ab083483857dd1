/*
 * Holds an attributes group: its guid, name and optional subview id. It links to the variable
 * mappings and to the report columns, aggregations, grouping keys and sortings that use the group.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class attributes_grouping_key
    {
        /// <summary>
        /// The group's identity. GetAGKGuidList issues new ones only after checking that no stored
        /// group already has them.
        /// </summary>
        public Guid attributes_grouping_key_guid { get; set; }
        public virtual ICollection<attributes_grouping_map> attributes_grouping_map { get; set; }
        public string attributes_grouping_name { get; set; }
        public virtual ICollection<report_aggregations> report_aggregations { get; set; }
        public virtual ICollection<report_columns> report_columns { get; set; }
        public virtual ICollection<report_grouping_keys> report_grouping_keys { get; set; }
        public virtual ICollection<report_sorting> report_sorting { get; set; }
        public int? subview_id { get; set; }
    }
}
