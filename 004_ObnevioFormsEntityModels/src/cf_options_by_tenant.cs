/*
 * A name and value option pair scoped to one tenant by tenant_id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_options_by_tenant
    {
        public string optionname { get; set; }
        public string optionvalue { get; set; }
        public int tenant_id { get; set; }
    }
}
