/*
 * Carries a business process's id and name through data contract serialization, either alone or in
 * a list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>A business process as a data contract.</summary>
    [DataContract(Name = "businessProcess", Namespace = "")]
    public class BusinessProcessDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// The list serializes as a businessProcesses element with one businessProcess element per
    /// item, in no namespace.
    /// </summary>
    [CollectionDataContract(Name = "businessProcesses", Namespace = "", ItemName = "businessProcess")]
    public class BusinessProcessDCList : List<BusinessProcessDC>
    {
    }
}
