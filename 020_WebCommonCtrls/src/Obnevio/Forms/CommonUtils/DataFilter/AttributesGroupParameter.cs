using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// An attributes grouping key of a report sub-view: one named column made of variables of several processes.
    /// </summary>
    public class AttributesGroupParameter
    {
        public Guid AttributesGroupingId { get; set; }

        public string AttributesGroupName { get; set; }

        public int SubViewId { get; set; }

        public AttributeBPDCList AttributeBPDCList { get; set; }

        public AttributeType? AttributeType { get; set; }

        public string DataType { get; set; }

        /// <summary>
        /// The ids of the group's variables, or null when the group lists none.
        /// </summary>
        public List<int> GetAttributesList()
        {
            return AttributeBPDCList?.Select(a => a.AttributeId).ToList();
        }
    }
}
