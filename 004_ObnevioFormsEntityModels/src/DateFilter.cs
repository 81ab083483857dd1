/*
 * The date bounds of a dashboard or instance query: start and end dates, each with a from and a to
 * bound, and whether weekends count in cycle times. A null value means the bound was not given.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.EntityModels
{
    [DataContract(Name = "dateFilter")]
    public class DateFilter
    {
        [DataMember(Name = "startDateFrom")]
        public DateTime? StartDateFrom { get; set; }

        [DataMember(Name = "startDateTo")]
        public DateTime? StartDateTo { get; set; }

        [DataMember(Name = "endDateFrom")]
        public DateTime? EndDateFrom { get; set; }

        [DataMember(Name = "endDateTo")]
        public DateTime? EndDateTo { get; set; }

        [DataMember(Name = "includeWeekends")]
        public bool? IncludeWeekends { get; set; }
    }
}
