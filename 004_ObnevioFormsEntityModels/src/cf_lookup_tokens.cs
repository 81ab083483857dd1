/*
 * A lookup token on a form, tied to a lookup rule and an external column; the business-process
 * mapping helper finds rules through each token's form_id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_lookup_tokens
    {
        public virtual cf_forms cf_forms { get; set; }
        public virtual cf_lookup_rules cf_lookup_rules { get; set; }
        public string external_datasource_column { get; set; }
        public int form_id { get; set; }
        public short is_trigger { get; set; }
        public int position { get; set; }
        public string token_type { get; set; }
    }
}
