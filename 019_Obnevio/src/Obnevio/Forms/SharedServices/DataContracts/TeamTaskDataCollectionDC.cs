/*
 * Defines the serialized shape of a task-list response. A team entry carries an id, a type,
 * optional start, finish and due dates, and nested owner, step and business process contracts. A
 * list type serializes those entries as teams made of team items. A response wrapper pairs that
 * list with an optional total count and the server's current time. All three use an empty
 * namespace so their element names appear unqualified.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Namespace = "", Name = "team")]
    public class TeamTaskDataDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "startDate")]
        public DateTime? StartDate { get; set; }

        [DataMember(Name = "finishDate")]
        public DateTime? FinishDate { get; set; }

        [DataMember(Name = "dueDate")]
        public DateTime? DueDate { get; set; }

        [DataMember(Name = "owner")]
        public UserDC Owner { get; set; }

        [DataMember(Name = "step")]
        public StepDC Step { get; set; }

        [DataMember(Name = "businessProcess")]
        public BusinessProcessDC BusinessProcess { get; set; }
    }

    [CollectionDataContract(Name = "teams", ItemName = "team", Namespace = "")]
    public class TeamTaskDataDCList : List<TeamTaskDataDC>
    {
    }

    [DataContract(Name = "mainInstanceResponse", Namespace = "")]
    public class TeamTaskDataDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "serverTime")]
        public DateTime ServerTimeNow { get; set; }

        [DataMember(Name = "taskData")]
        public TeamTaskDataDCList TeamTaskDataDCList { get; set; }
    }
}
