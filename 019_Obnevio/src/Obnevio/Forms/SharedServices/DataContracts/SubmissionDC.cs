/*
 * Describes form submissions: a submission record, its list wrapper, and a response that pairs the
 * list with a total count and a grid load limit. A submission ties a process, step and form to the
 * user who created it, optional draft data, and the action, comment and IP given. It also links
 * into the instance, step execution history, archived resume and payment history contracts. None
 * of these members has a JsonProperty override, so JSON output follows the DefaultValueHandling
 * the serializer is configured with.
 */
namespace Obnevio.Forms.SharedServices.DataContracts
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.Serialization;
  using EntityModels;
  using Newtonsoft.Json;

  #region Submission List Data Contract
  [CollectionDataContract(Name = "submissions", ItemName = "submission", Namespace = "")]
  public class SubmissionDCList : List<SubmissionDC>
  {
  }
  #endregion

  #region Submissions Response Data Contract
  [DataContract(Name = "submissionsResponse", Namespace = "")]
  public class SubmissionDCListResponse
  {
    [DataMember(Name = "totalCount")]
    public int? TotalCount { get; set; }

    /// <summary>
    /// GridLoadLimit is carried alongside the list, but nothing here makes the list respect it.
    /// </summary>
    [DataMember(Name = "gridLoadLimit")]
    public int? GridLoadLimit { get; set; }

    [DataMember(Name = "submissions")]
    public SubmissionDCList SubmissionsDCList { get; set; }
  }

  #endregion

  #region Submission Data Contract
  [DataContract(Name = "submission", Namespace = "")]
  public class SubmissionDC
  {
    /// <summary>
    /// Id and WorkerInstanceId are non-nullable, so a value the sender leaves out reads as 0 after
    /// deserialization.
    /// </summary>
    [DataMember(Name = "id")]
    public int Id { get; set; }

    [DataMember(Name = "processId")]
    public int? ProcessId { get; set; }

    [DataMember(Name = "stepId")]
    public int? StepId { get; set; }

    [DataMember(Name = "formId")]
    public int? FormId { get; set; }

    [DataMember(Name = "dateCreated")]
    public DateTime? DateCreated { get; set; }

    [DataMember(Name = "createdBy")]
    public UserDC CreatedBy { get; set; }

    /// <summary>
    /// Priority is a byte here, so only 0 to 255 fit. An int priority from the history or resume
    /// contracts such as 300 wraps to 44 under an unchecked cast.
    /// </summary>
    [DataMember(Name = "priority")]
    public byte? Priority { get; set; }

    [DataMember(Name = "status")]
    public SubmissionStatus Status { get; set; }

    [DataMember(Name = "draftName")]
    public string DraftName { get; set; }

    /// <summary>
    /// DefaultValue matters only to Json.NET. Under DefaultValueHandling.Ignore, a DraftEmail,
    /// Action, Comment or IpAddress equal to "__NA" is omitted from JSON; under Populate, a missing
    /// one is read back as "__NA".
    /// </summary>
    [DataMember(Name = "draftEmail")]
    [DefaultValue("__NA")]
    public string DraftEmail { get; set; }

    [DataMember(Name = "isDraft")]
    public bool? IsDraft { get; set; }

    [DataMember(Name = "action")]
    [DefaultValue("__NA")]
    public string Action { get; set; }

    [DataMember(Name = "comment")]
    [DefaultValue("__NA")]
    public string Comment { get; set; }

    [DataMember(Name = "step")]
    public StepDC Step { get; set; }

    [DataMember(Name = "stepStartTime")]
    public DateTime? StepStartTime { get; set; }

    /// <summary>
    /// ElapsedTime is a TimeSpan: Json.NET writes it as a string such as 01:30:00, and
    /// DataContractSerializer writes it as an XML duration.
    /// </summary>
    [DataMember(Name = "elapsedTime")]
    public TimeSpan? ElapsedTime { get; set; }

    [DataMember(Name = "workerInstanceId")]
    public int WorkerInstanceId { get; set; }

    [DataMember(Name = "isReassignHistory")]
    public bool? IsReassignHistory { get; set; }

    [DataMember(Name = "reassignedTo")]
    public UserDC ReassignedTo { get; set; }

    [DataMember(Name = "ipAddress")]
    [DefaultValue("__NA")]
    public string IpAddress { get; set; }

    /// <summary>
    /// MainInstance and WorkerInstanceHistory point to contracts that can themselves reach a
    /// SubmissionDC, so a populated graph must not loop back to this object.
    /// </summary>
    [DataMember(Name = "instance")]
    public MainInstanceDC MainInstance { get; set; }

    [DataMember(Name = "history")]
    public WorkerInstanceHistoryDC WorkerInstanceHistory { get; set; }

    [DataMember(Name = "workerResumeArchive")]
    public WorkerInstanceHistoryResumeDC WorkerResumeArchive { get; set; }

    [DataMember(Name = "paymentHistory")]
    public PaymentHistoryDC paymentHistory { get; set; }

    [DataMember(Name = "isDataSubmission")]
    public bool IsDataSubmission { get; set; }
  }
  #endregion
}
