/*
 * A formula subtype that carries the transitions linked to it.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class dataset_typed_formula : formula
    {
        public virtual ICollection<cf_bp_transitions> cf_bp_transitions { get; set; }
    }
}
