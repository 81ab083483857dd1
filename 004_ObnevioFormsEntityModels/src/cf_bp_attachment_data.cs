/*
 * The attachment row's stored columns. The other partial halves add the database bytes, upload
 * time, repository entry id and lookup helpers.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_attachment_data
    {
        public int attachment_id { get; set; }
        public virtual ICollection<cf_bp_data> cf_bp_data { get; set; }
        public int? deleted_on { get; set; }
        public string file_name { get; set; }
        public Guid? file_unique_id { get; set; }
        public bool is_deleted { get; set; }
        public int storage_type { get; set; }
        /// <summary>
        /// Compared with the destination volume when listing the attachments a migration still has
        /// to move.
        /// </summary>
        public int volume_id { get; set; }
            public long? length { get; set; }
    }
}
