/*
 * Maps a view profile with its name, creator, archive setting and its business processes, security
 * rows and subviews. Rows are soft-deleted: DeleteViewProfile sets is_deleted, and each lookup in
 * the helpers filters such rows out.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_view_profile_by_bp
    {
        public virtual ICollection<cf_business_processes> cf_business_processes { get; set; }
        public virtual ICollection<cf_view_security> cf_view_security { get; set; }
        public string external { get; set; }
        public bool include_archived_instance { get; set; }
        /// <summary>
        /// Set instead of removing the row, so a query that reads cf_view_profile_by_bp directly
        /// must filter it itself.
        /// </summary>
        public bool is_deleted { get; set; }
        public virtual ICollection<report_subview> report_subview { get; set; }
        public Guid unique_id { get; set; }
        public int view_id { get; set; }
        public int? created_by { get; set; }
        public string view_name { get; set; }
            public DateTime? last_updated { get; set; }
    }
}
