/*
 * Describes when and for whom a report runs: a start date, optional end date, repeat interval and
 * type, weekday flags, time zone names and a viewer list. UpdateViewers swaps in a new viewer list
 * and returns the same object so calls can chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;

namespace Obnevio.Forms.DataObjects
{
    [DataContract(Name = "reportSchedulingParameters", Namespace = "")]
    public class ReportSchedulingParameters
    {
        [DataMember(Name = "schedulingName")]
        public string SchedulingName { get; set; }

        /// <summary>
        /// Not nullable, so a missing start reads back as DateTime.MinValue, while a missing
        /// EndDate stays null.
        /// </summary>
        [DataMember(Name = "startDate")]
        public DateTime StartDate { get; set; }

        [DataMember(Name = "endDate")]
        public DateTime? EndDate { get; set; }

        [DataMember(Name = "repeatTime")]
        public int RepeatTime { get; set; }

        [DataMember(Name = "repeatType")]
        public ScheduleRepeatType RepeatType { get; set; }

        /// <summary>
        /// Nothing here checks the list length or which day index 0 stands for.
        /// </summary>
        [DataMember(Name = "repeatWeekDays")]
        public List<bool> RepeatWeekDays { get; set; }

        [DataMember(Name = "startDateTimeZone")]
        public string StartDateTimeZone { get; set; }

        [DataMember(Name = "endDateTimeZone")]
        public string EndDateTimeZone { get; set; }

        [DataMember(Name = "viewers")]
        public List<AuthorizedViewer> Viewers { get; set; }

        /// <summary>
        /// Ignores null so a missing list never wipes the current viewers; an empty list still
        /// replaces them, and the list is stored as given.
        /// </summary>
        public ReportSchedulingParameters UpdateViewers(List<AuthorizedViewer> viewers)
        {
            if (viewers != null)
                this.Viewers = viewers;

            return this;
        }
    }

    /// <summary>
    /// Has no DataContract attributes; the Description texts are reached only through reflection,
    /// and No is an alias sharing the value of None.
    /// </summary>
    public enum ScheduleRepeatType
    {
        [Description("Daily")]
        DAILY,
        [Description("Weekly")]
        WEEKLY,
        [Description("Monthly")]
        MONTHLY,
        [Description("Yearly")]
        YEARLY,
        [Description("None")]
        None, //running this report once
        No = None
    }
}
