/*
 * Links one dataset variable to an attributes group by guid. IsIndividualAttributesGroupsExist
 * treats a group with exactly one such row as a single-variable group.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class attributes_grouping_map
    {
        public int attribute_id { get; set; }
        public virtual attributes_grouping_key attributes_grouping_key { get; set; }
        public Guid attributes_grouping_key_guid { get; set; }
            public virtual cf_bp_dataset cf_bp_dataset { get; set; }
    }
}
