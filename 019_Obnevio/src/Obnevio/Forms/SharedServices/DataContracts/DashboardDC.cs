/*
 * Describes dashboards for transport: one dashboard entry, a list of entries, and a response that
 * holds the list with a total count. The entry and list contracts set no Namespace, so in XML they
 * take the serializer's default namespace derived from the CLR namespace, while the response sits
 * in the empty namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "dashboard")]
    public class DashboardDC
    {
        /// <summary>
        /// BPId and DashboardId are non-nullable, so an entry that omits them reads back as 0.
        /// </summary>
        [DataMember(Name = "bpId")]
        public int BPId { get; set; }

        [DataMember(Name = "dashboardId")]
        public int DashboardId { get; set; }

        [DataMember(Name = "type")]
        public byte? Type { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "processName")]
        public string ProcessName { get; set; }

        [DataMember(Name = "isFavorite")]
        public bool? IsFavorite { get; set; }
    }

    [CollectionDataContract(Name = "dashboards", ItemName = "dashboard")]
    public class DashboardDCList : List<DashboardDC> { }

    [DataContract(Namespace = "", Name = "dashboardsResponse")]
    public class DashboardDCListResponse
    {
        [DataMember(Name = "dashboards")]
        public DashboardDCList DashboardDCList { get; set; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }
    }
}
