/*
 * Records one step execution in an instance's history, with a list wrapper and a paged response.
 * Each entry holds ids for its instance, process, step, submission and assigned team, plus start,
 * finish and due times. It also holds free-text status, comment and external operation data, and
 * can nest step, submission, team and user objects. The string members marked with DefaultValue
 * start as null in code; the attribute only affects Json.NET's DefaultValueHandling.
 */
namespace Obnevio.Forms.SharedServices.DataContracts
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.Serialization;
  using Newtonsoft.Json;

  #region Historys List Data Contract
  /// <summary>
  /// In XML the wrapper is a stepExecutions element with stepExecution children, which matches the
  /// stepExecutions key under which WorkerInstanceDC nests it.
  /// </summary>
  [CollectionDataContract(Name = "stepExecutions", ItemName = "stepExecution", Namespace = "")]
  public class WorkerInstanceHistoryDCList : List<WorkerInstanceHistoryDC>
  {
  }
  #endregion

  #region Historys Response Data Contract
  [DataContract(Name = "stepExecutionResponse", Namespace = "")]
  public class WorkerInstanceHistoryDCListResponse
  {
    [DataMember(Name = "totalCount")]
    public int? TotalCount { get; set; }

    [DataMember(Name = "stepExecutions")]
    public WorkerInstanceHistoryDCList WorkerInstanceHistoryDCList { get; set; }
  }

  #endregion

  #region Worker Instance History Data Contract
  [DataContract(Name = "stepExecution", Namespace = "")]
  public class WorkerInstanceHistoryDC
  {
    /// <summary>
    /// HistoryId and InstanceId are non-nullable and read as 0 when absent.
    /// </summary>
    [DataMember(Name = "historyId")]
    public int HistoryId { get; set; }

    [DataMember(Name = "instanceId")]
    public int InstanceId { get; set; }

    [DataMember(Name = "processId")]
    public int? ProcessId { get; set; }

    [DataMember(Name = "stepId")]
    public int? StepId { get; set; }

    /// <summary>
    /// ResumeIdGroup is a free string; nothing here parses or checks its content.
    /// </summary>
    [DataMember(Name = "resumeIdGroup")]
    public string ResumeIdGroup { get; set; }

    [DataMember(Name = "archievedResumeId")]
    public int? ArchievedResumeId { get; set; }

    [DataMember(Name = "startDate")]
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// The property Finishdate maps to the wire key finishDate, so code must use the lower-case d.
    /// </summary>
    [DataMember(Name = "finishDate")]
    public DateTime? Finishdate { get; set; }

    /// <summary>
    /// Status is a string here, unlike the int Status on worker instances and resumes, so values
    /// cannot be compared across these contracts without conversion.
    /// </summary>
    [DataMember(Name = "status")]
    [DefaultValue("__NA")]
    public string Status { get; set; }

    [DataMember(Name = "comment")]
    [DefaultValue("__NA")]
    public string Comment { get; set; }

    [DataMember(Name = "submissionId")]
    public int? SubmissionId { get; set; }

    [DataMember(Name = "externalOp")]
    [DefaultValue("__NA")]
    public string ExternalOp { get; set; }

    [DataMember(Name = "externalOpData1")]
    [DefaultValue("__NA")]
    public string ExternalOpData1 { get; set; }

    [DataMember(Name = "step")]
    public StepDC Step { get; set; }

    /// <summary>
    /// SubmissionDC's history member links back to this type, so an entry and its submission must
    /// not reference each other when they are serialized together.
    /// </summary>
    [DataMember(Name = "submission")]
    public SubmissionDC Submission { get; set; }

    /// <summary>
    /// TeamAssignedId and the nested Team can both be sent, and nothing here keeps them in
    /// agreement.
    /// </summary>
    [DataMember(Name = "teamAssignedId")]
    public int? TeamAssignedId { get; set; }

    [DataMember(Name = "teamAssigned")]
    public TeamDC Team { get; set; }

    [DataMember(Name = "ownerClaimed")]
    public UserDC OwnerClaimed { get; set; }

    [DataMember(Name = "historyTarget")]
    public UserDC HistoryTarget { get; set; }

    [DataMember(Name = "dueDate")]
    public DateTime? DueDate { get; set; }

    /// <summary>
    /// Priority is a non-nullable int, so an unset priority serializes as 0.
    /// </summary>
    [DataMember(Name = "priority")]
    public int Priority { get; set; }

    [DataMember(Name = "stepName")]
    public string StepName { get; set; }
    [DataMember(Name = "reminderName")]
    public string ReminderName { get; set; }
    [DataMember(Name = "formsHistoryContext")]
    public string FormsHistoryContext { get; set; }
  }
  #endregion
}
