namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_dataset : IAggregateRoot
    {
        public int? attachment_retention_days { get; set; }
        public bool attachment_retention_enabled { get; set; }
        public int attribute_id { get; set; }
        public string attribute_name { get; set; }
        public string attribute_type { get; set; }
        public virtual ICollection<attributes_grouping_map> attributes_grouping_map { get; set; }
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual ICollection<cf_fields> cf_fields { get; set; }
        public virtual ICollection<formatted_variables> formatted_variables { get; set; }
        public bool is_deleted { get; set; }
        public short? is_user_in_summary { get; set; }
        public virtual ICollection<list_variable_entries> list_variable_entries { get; set; }
        public virtual member member { get; set; }
        public int? member_id { get; set; }
        public string member_path { get; set; }
    
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsUserInSummary => (this.is_user_in_summary ?? 0) != 0;
    }
}
