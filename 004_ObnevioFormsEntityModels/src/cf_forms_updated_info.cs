/*
 * Entity keyed by an integer id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_forms_updated_info
    {
        public int id { get; set; }
    }
}
