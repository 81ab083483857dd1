/*
 * Defines the wire shape of process instances: a single instance record, its list wrapper, a paged
 * response that adds a total count and a data-admin flag, and a delete response that carries a
 * warning message. Every contract sets an empty XML namespace, so DataContractSerializer writes
 * bare element names. Json.NET honours DataContract and DataMember attributes, so it uses the same
 * member names as JSON keys. Nested worker instances, end steps, milestone history and users link
 * an instance to the sibling contracts, so the size and shape of one serialized instance depend on
 * how much of that graph is filled in.
 */
namespace Obnevio.Forms.SharedServices.DataContracts
{
  using EntityModels;
  using Obnevio.Forms.CommonUtils;
  using Newtonsoft.Json;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.Serialization;

  #region Instance Data Contract
  /// <summary>
  /// Json.NET serializes only the DataMember-marked members of this class, so a new property stays
  /// off the wire until it gets a DataMember. Members with a JsonProperty Include setting appear in
  /// JSON even when they equal their default, whatever the serializer's global DefaultValueHandling
  /// is.
  /// </summary>
  [DataContract(Name = "instance", Namespace = "")]
  public class MainInstanceDC
  {
    [DataMember(Name = "id")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int? ID { get; set; }
    
    [DataMember(Name = "refId")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int? RefId { get; set; }

    [DataMember(Name = "processId")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int? ProcessId { get; set; }

    [DataMember(Name = "initiator")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public UserDC Initiator { get; set; }

    [DataMember(Name = "startDate")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public DateTime? StartDate { get; set; }

    [DataMember(Name = "endDate")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// CycleTime is non-nullable, so an instance without a computed value serializes as 0 rather
    /// than being absent, and a reader cannot tell zero from unset.
    /// </summary>
    [DataMember(Name = "cycleTime")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public double CycleTime { get; set; }

    [DataMember(Name = "latestStepStartDate")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public DateTime? LatestStepStartDate { get; set; }

    [DataMember(Name = "status")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int? Status { get; set; }

    [DataMember(Name = "suspendedUserTaskInstanceIds")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int[] SuspendedUserTaskInstanceIds { get; set; }

    [DataMember(Name = "suspendedServiceTaskInstanceIds")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int[] SuspendedServiceTaskInstanceIds { get; set; }

    [DataMember(Name = "suspendedSignalEventInstanceIds")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int[] SuspendedSignalEventInstanceIds { get; set; }

    /// <summary>
    /// The suspended error event, gateway and sub-process arrays have no JsonProperty override.
    /// Unlike the other suspended arrays they follow the serializer's global DefaultValueHandling,
    /// so under Ignore a null array is left out of the JSON instead of being written as null.
    /// </summary>
    [DataMember(Name = "suspendedErrorEventInstanceIds")]
    public int[] SuspendedErrorEventInstanceIds { get; set; }

    [DataMember(Name = "suspendedGatewayInstanceIds")]
    public int[] SuspendedGatewayInstanceIds { get; set; }

    [DataMember(Name = "suspendedSubProcessInstanceIds")]
    public int[] SuspendedSubProcessInstanceIds { get; set; }

    /// <summary>
    /// DefaultValue does not assign "__NA", so Title starts as null. It only tells Json.NET which
    /// value counts as the default, and the Include setting here writes the value even when it
    /// equals "__NA".
    /// </summary>
    [DataMember(Name = "title")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    [DefaultValue("__NA")]
    public string Title { get; set; }

    [DataMember(Name = "lastUpdateTime")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public DateTime? LastUpdateTime { get; set; }

    [DataMember(Name = "bpId")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int? BPID { get; set; }

    /// <summary>
    /// Each WorkerInstanceDC can hold resumes whose instance member is a MainInstanceDC. If a
    /// populated graph leads back to this same object, both serializers reject it under their
    /// default settings, so keep the graph free of loops before serializing.
    /// </summary>
    [DataMember(Name = "workerInstances")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public WorkerInstanceDCList WorkerInstances { get; set; }

    [DataMember(Name = "currentStepsCount")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public int CurrentStepsCount { get; set; }

    [DataMember(Name = "bpName")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    [DefaultValue("__NA")]
    public string BPName { get; set; }

    [DataMember(Name = "dataAdminRights")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public bool? DataAdminRights { get; set; }

    [DataMember(Name = "milestoneHistorys")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public List<InstanceMilestoneDC> MilestoneHistorys { get; set; }

    [DataMember(Name = "initiatorIP")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    [DefaultValue("__NA")]
    public string InitiatorIP { get; set; }

    [DataMember(Name = "isPublished")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public bool? IsPublished { get; set; }

    [DataMember(Name = "accessType")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public string AccessType { get; set; }

    [DataMember(Name = "hasError")]
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
    public bool HasError { get; set; }

    /// <summary>
    /// EndStep is a list rather than a single worker instance, so several end steps can be
    /// reported. Like the members below it, it has no JsonProperty and follows the global JSON
    /// settings.
    /// </summary>
    [DataMember(Name = "endStep")]
    public WorkerInstanceDCList EndStep { get; set; }

    [DataMember(Name = "isArchived")]
    public bool IsArchived { get; set; }
    [DataMember(Name = "lastActedUserName")]
    public string LastActedUserName { get; set; }

    /// <summary>
    /// LastActedTime is a non-nullable DateTime, so an instance that no one has acted on serializes
    /// as DateTime.MinValue rather than null.
    /// </summary>
    [DataMember(Name = "lastActedTime")]
    public DateTime LastActedTime { get; set; }

    [DataMember(Name = "lastActedComment")]
    public string LastActedComment { get; set; }
  }
  #endregion

  #region Instance list Data Contract
  /// <summary>
  /// In XML this is a maininstances element with one maininstance child per entry; in JSON it is a
  /// plain array.
  /// </summary>
  [CollectionDataContract(Name = "maininstances", ItemName = "maininstance", Namespace = "")]
  public class MainInstanceDCList : List<MainInstanceDC>
  {
    /// <summary>
    /// Neither DataContractSerializer nor Json.NET writes extra properties of a collection type, so
    /// DateTimeCalculator never goes over the wire and exists only on the in-memory object.
    /// </summary>
    public DateTimeCalculator DateTimeCalculator { get; set; }
  }
  #endregion

  #region Instance list response Data Contract
  [DataContract(Name = "mainInstanceResponse", Namespace = "")]
  public class MainInstanceDCListResponse
  {
    [DataMember(Name = "isDataAdmin")]
    public bool? isDataAdmin { get; set; }

    /// <summary>
    /// TotalCount is set independently of the list, so it can differ from the number of entries
    /// actually returned.
    /// </summary>
    [DataMember(Name = "totalCount")]
    public int? TotalCount { get; set; }

    [DataMember(Name = "instances")]
    public MainInstanceDCList MainInstanceDCList { get; set; }
  }

  #endregion

  #region Delete Process Instance Response Data Contract
  [DataContract(Name = "DeleteProcessResponse", Namespace = "")]
  public class DeleteProcessInstanceResponse
  {
    [DataMember(Name = "warningMsg")]
    public string WarningMsg { get; set; }
  }
  #endregion
}
