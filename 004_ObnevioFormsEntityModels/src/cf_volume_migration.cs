namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_volume_migration
    {
        public string error_message { get; set; }
        public int migration_id { get; set; }
        public int status { get; set; }
    }
}
