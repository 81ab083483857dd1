/*
 * Records one migration of a business process to a destination volume, with a status code,
 * migrated count and error text; the destination and both times are nullable.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_volume_migration
    {
        public string error_message { get; set; }
        public int migration_id { get; set; }
        public int status { get; set; }
        public int bp_id { get; set; }
        public int? dest_volume_id { get; set; }
        public DateTime? start_time { get; set; }
        public DateTime? finish_time { get; set; }
        public int migrated_count { get; set; }
    }
}
