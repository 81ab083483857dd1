using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// A leaf of a data filter tree: a column (a regular column's name, an attributes grouping key's
    /// GUID, a list of variable ids) or a constant value, as its Type tells.
    /// </summary>
    [DataContract(Name = "dataFilterField", Namespace = "")]
    public class DataFilterField : DataFilterNode
    {
        [DataMember(Name = "type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public FieldType Type { get; set; }

        [DataMember(Name = "value")]
        public object Value { get; set; }

        public DataFilterField()
        {
        }

        public DataFilterField(FieldType type, object value)
        {
            Type = type;
            Value = value;
        }
    }
}
