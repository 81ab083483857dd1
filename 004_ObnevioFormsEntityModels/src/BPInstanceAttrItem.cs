/*
 * One variable (dataset attribute) of a business process as an instance table shows it: its id,
 * type, name, the collection it sits in and, for a custom collection, the parent entity and attribute.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    public class BPInstanceAttrItem
    {
        public int attribute_id { get; set; }

        public string attribute_type { get; set; }

        public string primitive_type { get; set; }

        public string attribute_name { get; set; }

        public string collection_name { get; set; }

        public int? parent_id { get; set; }

        public int? parent_attribute_id { get; set; }

        public Guid attribute_grouping_id { get; set; }

        public string attribute_grouping_name { get; set; }
    }
}
