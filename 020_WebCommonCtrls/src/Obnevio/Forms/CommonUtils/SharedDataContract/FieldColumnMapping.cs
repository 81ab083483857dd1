using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    /// <summary>
    /// A field of the form that a lookup rule fills from a column of its data source (a cf_lookup_populated_fields row).
    /// </summary>
    [DataContract(Name = "fieldColumnMapping", Namespace = "")]
    public class FieldColumnMapping
    {
        [DataMember(Name = "fieldId")]
        public int FieldId { get; set; }

        [DataMember(Name = "column")]
        public string Column { get; set; }
    }
}
