/*
 * Data contracts for a business process's custom error events, serialized as a custom_error_list
 * whose custom_errors hold error_id, bp_id and name elements; the empty namespace keeps element
 * names unqualified.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SharedServices.DataContracts.BusinessProcessDefinition
{
    [DataContract(Name = "custom_error", Namespace = "")]
    public class CustomErrorEventDC
    {
        [DataMember(Name = "error_id")]
        public int? error_id { get; set; }
        [DataMember(Name = "bp_id")]
        public int bp_id { get; set; }
        [DataMember(Name = "name")]
        public string name { get; set; }
    }

    [DataContract(Name = "custom_error_list", Namespace = "")]
    public class ErrorDC
    {
        [DataMember(Name = "custom_errors")]
        public List<CustomErrorEventDC> customErrors { get; set; }
    }

}
