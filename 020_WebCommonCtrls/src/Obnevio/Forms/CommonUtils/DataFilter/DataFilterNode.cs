using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// A node of a data filter tree: an operator (DataFilterOperator) over its two children, or a field
    /// (DataFilterField), which has none.
    /// </summary>
    [DataContract(Name = "dataFilterNode", Namespace = "")]
    public abstract class DataFilterNode
    {
        [DataMember(Name = "leftChild")]
        public DataFilterNode LeftChild { get; set; }

        [DataMember(Name = "rightChild")]
        public DataFilterNode RightChild { get; set; }
    }
}
