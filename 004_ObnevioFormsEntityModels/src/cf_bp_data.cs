namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_bp_data
    {
        /// <summary>
        /// Starts with an empty attachment set, so a new data entry can take attachments without a null check.
        /// </summary>
        public cf_bp_data()
        {
            this.cf_bp_attachment_data = new HashSet<cf_bp_attachment_data>();
        }

        public int attribute_id { get; set; }
        public int bp_data_id { get; set; }
        public virtual ICollection<cf_bp_attachment_data> cf_bp_attachment_data { get; set; }
        public virtual cf_bp_dataset cf_bp_dataset { get; set; }
        public virtual cf_submissions cf_submissions { get; set; }
        public virtual formatted_variables formatted_variables { get; set; }
        public virtual ICollection<list_variable_entries> list_variable_entries { get; set; }
        public string member_path { get; set; }
        public int repeat_id { get; set; }
        public int submission_id { get; set; }
        public string value { get; set; }
    
        /// <summary>
        /// The newest value of a variable in a main instance, from the instance's latest submission that holds it.
        /// </summary>
        public static cf_bp_data GetBPDataByBPInstanceAttrId(IEntityContext appContext, int bpInstanceId, int attributeId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_data
                .Where(d => d.attribute_id == attributeId && d.cf_submissions.bp_instance_id == bpInstanceId)
                .OrderByDescending(d => d.cf_submissions.submission_id).FirstOrDefault();
        }
    }
}
