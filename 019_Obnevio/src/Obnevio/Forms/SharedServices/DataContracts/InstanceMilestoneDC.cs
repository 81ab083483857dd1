namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contract for instance milestones.
    /// </summary>
    [DataContract(Name = "instanceMilestone", Namespace = "")]
    public class InstanceMilestoneDC
    {
        /// <summary>
        /// Gets or sets name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the time the milestone was started in UTC time.
        /// </summary>
        [DataMember(Name = "startTimeUTC")]
        public DateTime? StartTimeUTC { get; set; }

        /// <summary>
        /// Gets or sets the time the milestone ended in UTC time.
        /// </summary>
        [DataMember(Name = "endTimeUTC")]
        public DateTime? EndTimeUTC { get; set; }
    }
}
