using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    /// <summary>
    /// A field of the form matched with a column of a lookup rule's data source: the rule looks up the rows whose
    /// column holds the field's value (a cf_lookup_parent_fields row).
    /// </summary>
    [DataContract(Name = "columnMatch", Namespace = "")]
    public class LookupColumnMatches
    {
        [DataMember(Name = "fieldId")]
        public int FieldId { get; set; }

        [DataMember(Name = "column")]
        public string Column { get; set; }
    }
}
