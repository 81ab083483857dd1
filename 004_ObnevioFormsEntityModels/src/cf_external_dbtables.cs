namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_external_dbtables : cf_external_datasources
    {
            public string table_name { get; set; }
    }
}
