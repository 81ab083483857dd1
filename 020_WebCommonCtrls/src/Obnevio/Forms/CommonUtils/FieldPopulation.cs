using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A field's values as the lookup service (IRoutingLookupService) hands them back: the values of the column mapped to
    /// the field, one a row that the lookup found, in the rule's sort order.
    /// </summary>
    [DataContract]
    public class FieldPopulation
    {
        [DataMember]
        public int FieldId { get; set; }

        [DataMember]
        public List<string> Values { get; set; }
    }
}
