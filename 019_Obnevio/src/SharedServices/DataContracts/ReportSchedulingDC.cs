/*
 * Data contract for one report schedule as sent to clients, plus a list contract for it. No member
 * sets an Order, so DataContractSerializer writes the members alphabetically by wire name.
 */
using Obnevio.Forms.DataObjects;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SharedServices.DataContracts
{
    [DataContract(Name = "reportScheduling", Namespace = "")]
    public class ReportSchedulingDC
    {
        /// <summary>
        /// The wire name is spelled scheudlingId, and clients reading or sending the id must use
        /// that spelling.
        /// </summary>
        [DataMember(Name = "scheudlingId")]
        public int SchedulingId { get; set; }

        [DataMember(Name = "schedulingName")]
        public string SchedulingName { get; set; }
       
        [DataMember(Name = "subviewId")]
        public int SubviewId { get; set; }

        [DataMember(Name = "viewId")]
        public int ViewId { get; set; }

        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }

        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }

        /// <summary>
        /// This member is nullable, so a schedule with no repeat type serializes frequency as a nil
        /// element.
        /// </summary>
        [DataMember(Name = "frequency")]
        public ScheduleRepeatType? Frequency { get; set; }


        [DataMember(Name = "lastTriggerTime")]
        public DateTime? LastTriggerTime { get; set; }

        [DataMember(Name = "nextTriggerTime")]
        public DateTime? NextTriggerTime { get; set; }

        [DataMember(Name = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [DataMember(Name = "isChartReport")]
        public bool IsChartReport { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool IsEnabled { get; set; }

        [DataMember(Name = "isFav")]
        public bool IsFav { get; set; }
    }

    /// <summary>
    /// No Namespace is set here, so, unlike the other contracts, this list takes the serializer's
    /// default namespace, which is derived from the CLR namespace.
    /// </summary>
    [CollectionDataContract(ItemName = "reportSchedulingDC", Name = "reportSchedulingDCList")]
    public class ReportSchedulingDCList : List<ReportSchedulingDC> { }
}
