using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// An operator node. AND and OR join two conditions; a comparison compares its left field (the
    /// column) with its right field (the value). Negated turns the result into its opposite.
    /// UseAllOperator makes a comparison on a variable group hold for all of the group's variables
    /// instead of any one of them.
    /// </summary>
    [DataContract(Name = "dataFilterOperator", Namespace = "")]
    public class DataFilterOperator : DataFilterNode
    {
        [DataMember(Name = "operator")]
        [JsonConverter(typeof(StringEnumConverter))]
        public OperatorType Operator { get; set; }

        [DataMember(Name = "negated")]
        public bool Negated { get; set; }

        [DataMember(Name = "useAllOperator")]
        public bool UseAllOperator { get; set; }

        public DataFilterOperator()
        {
        }

        public DataFilterOperator(OperatorType operatorType, DataFilterNode leftChild, DataFilterNode rightChild)
        {
            Operator = operatorType;
            LeftChild = leftChild;
            RightChild = rightChild;
        }
    }
}
