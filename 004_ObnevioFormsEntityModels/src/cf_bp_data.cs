namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_data
    {
        public int attribute_id { get; set; }
        public int bp_data_id { get; set; }
        public virtual ICollection<cf_bp_attachment_data> cf_bp_attachment_data { get; set; }
        public virtual cf_bp_dataset cf_bp_dataset { get; set; }
        public virtual cf_submissions cf_submissions { get; set; }
        public virtual ICollection<formatted_variables> formatted_variables { get; set; }
        public virtual ICollection<list_variable_entries> list_variable_entries { get; set; }
        public string member_path { get; set; }
        public int repeat_id { get; set; }
        public int submission_id { get; set; }
        public string value { get; set; }
    }
}
