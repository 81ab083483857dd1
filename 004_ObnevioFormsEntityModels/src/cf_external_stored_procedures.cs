/*
 * A stored-procedure data source: the procedure's name and the database that holds it, both as an
 * id and as a navigation.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_external_stored_procedures : cf_external_datasources
    {
            public string stored_procedure_name { get; set; }
            public int database_id { get; set; }
            public virtual cf_external_databases cf_external_databases { get; set; }
    }
}
