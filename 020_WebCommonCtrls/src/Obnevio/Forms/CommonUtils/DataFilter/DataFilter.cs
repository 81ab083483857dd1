using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// The filter of a report sub-view: a tree of operators whose leaves are fields. It is stored in
    /// report_subview.filters as JSON and read back with a DataFilterNodeConverter.
    /// </summary>
    [DataContract(Name = "dataFilter", Namespace = "")]
    public class DataFilter
    {
        [DataMember(Name = "rootOperator")]
        public DataFilterOperator RootOperator { get; set; }

        /// <summary>
        /// The JSON that JsonConvert.DeserializeObject&lt;DataFilter&gt; with a DataFilterNodeConverter reads back.
        /// </summary>
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
