/*
 * Base entity for external data sources, keyed by datasource_id and subclassed by the table and
 * stored-procedure sources.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_external_datasources : IAggregateRoot
    {
        public int datasource_id { get; set; }
    }
}
