/*
 * Wire shape of a report schedule list response: the schedules under reportsSchedulings plus a
 * nullable totalCount, all in an empty namespace.
 */
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;
using System.Web;

namespace SharedServices.DataContracts
{
    [DataContract(Name = "reportsSchedulingResponse", Namespace = "")]
    public class ReportSchedulingDCListResponse
    {
        [DataMember(Name = "reportsSchedulings")]
        public ReportSchedulingDCList schedulings { get; set; }
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }
    }
}
