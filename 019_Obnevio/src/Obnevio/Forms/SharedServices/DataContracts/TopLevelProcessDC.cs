namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;

    /// <summary>
    /// Data container for the top level processes.
    /// </summary>
    [DataContract(Name = "process", Namespace = "")]
    public class TopLevelProcessDC
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember(Name = "name")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the list of start modes.
        /// </summary>
        [DataMember(Name = "startModes")]
        public List<ProcessStartMode> StartModeList { get; set; }

        /// <summary>
        /// Gets or sets the routing objects.
        /// </summary>
        [DataMember(Name = "routingObjects")]
        public RoutingObjectDC RoutingObject { get; set; }

        /// <summary>
        /// Gets or sets a sub process.
        /// Null is returned if there are no sub processes.
        /// </summary>
        [DataMember(Name = "subProcesses")]
        public SubProcessDCList SubProcessDCList { get; set; }

        /// <summary>
        /// Gets or sets a list of all the forms.
        /// </summary>
        [DataMember(Name = "forms")]
        public FormDCList FormDCList { get; set; }

        /// <summary>
        /// Gets or sets the list of attributes.
        /// Null is returned if there are no attributes.
        /// </summary>
        [DataMember(Name = "attributes")]
        public AttributeDCList AttributeDCList { get; set; }

        /// <summary>
        /// Gets or sets the custom title.
        /// </summary>
        [DataMember(Name = "customized_title")]
        public string CustomTitle { get; set; }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        [DataMember(Name = "tz_setting")]
        public string TimeZone { get; set; }

        /// <summary>
        /// Gets or sets the starting entity Id.
        /// </summary>
        [DataMember(Name = "starting_entity_id")]
        public int? StartingEntityId { get; set; }

        /// <summary>
        /// Gets or sets the list of milestones.
        /// </summary>
        [DataMember(Name = "milestones")]
        public MilestoneDCList MilestoneDCList { get; set; }

        /// <summary>
        /// Gets or sets the list of swim lanes.
        /// </summary>
        [DataMember(Name = "swimmingLanes")]
        public SwimmingLaneDCList SwimmingLaneDCList { get; set; }

        /// <summary>
        /// Gets or sets a non executable DCList.
        /// </summary>
        [DataMember(Name = "nonExecutables")]
        public NonExecutableDCList NonExecutableDCList { get; set; }

        /// <summary>
        /// Gets or sets the process style.
        /// </summary>
        [DataMember(Name = "p_style")]
        public string ProcessStyle { get; set; }

        /// <summary>
        /// Gets or sets the uniqueIdentifier of this top-level process.
        /// </summary>
        [DataMember(Name = "uniqueId")]
        public string UniqueId { get; set; }
    }

    /// <summary>
    /// List of top level processes.
    /// </summary>
    [CollectionDataContract(Name = "processes", ItemName = "process", Namespace = "")]
    public class TopLevelProcessDCList : List<TopLevelProcessDC>
    {
    }

    /// <summary>
    /// Definition of the Process Start Mode for Render Gallery.
    /// </summary>
    [DataContract(Name = "startMode", Namespace = "")]
    public class ProcessStartMode
    {
        /// <summary>
        /// Gets or sets the Mode.
        /// </summary>
        [DataMember(Name = "mode")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string Mode { get; set; }

        /// <summary>
        /// Gets or sets the Thumbnail.
        /// </summary>
        [DataMember(Name = "thumbnail")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string Thumbnail { get; set; }
    }
}
