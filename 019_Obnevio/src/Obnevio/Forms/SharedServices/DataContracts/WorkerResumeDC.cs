/*
 * Describes a worker resume record with its list wrapper and a paged response. Each resume points
 * to its worker instance and step by id, and can also carry the full WorkerInstanceDC and
 * MainInstanceDC, approvers, team, owner, dates, and an overdue prediction with reasons.
 * WorkerInstanceDC lists its resumes and MainInstanceDC lists its worker instances. A resume whose
 * nested objects lead back to itself therefore forms a loop that the default serializer settings
 * reject. Like WorkerInstanceDC, it derives from Api.DataContract.BaseModel.
 */
namespace Obnevio.Forms.SharedServices.DataContracts
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.Serialization;
  using EntityModels;
  using Newtonsoft.Json;

  #region Worker Resume List Data Contract
  [CollectionDataContract(Name = "workerresumes", ItemName = "workerresume", Namespace = "")]
  public class WorkerResumeDCList : List<WorkerResumeDC>
  {
  }
  #endregion

  #region Worker Resume Response Data Contract
  [DataContract(Name = "workerresumeResponse", Namespace = "")]
  public class WorkerResumeDCListResponse
  {
    [DataMember(Name = "totalCount")]
    public int? TotalCount { get; set; }

    [DataMember(Name = "workerresumes")]
    public WorkerResumeDCList WorkerResumeDCList { get; set; }
  }

  #endregion

  #region Worker Resume Data Contract
  [DataContract(Name = "workerresume", Namespace = "")]
  public class WorkerResumeDC : Api.DataContract.BaseModel
  {
    [DataMember(Name = "resumeId")]
    [DefaultValue("__NA")]
    public string ResumeId { get; set; }

    [DataMember(Name = "workerInstanceId")]
    public int WorkerInstanceId { get; set; }

    [DataMember(Name = "stepId")]
    public int StepId { get; set; }

    [DataMember(Name = "stepName")]
    [DefaultValue("__NA")]
    public string StepName { get; set; }

    [DataMember(Name = "formId")]
    public int? FormId { get; set; }

    [DataMember(Name = "resumeCount")]
    public int ResumeCount { get; set; }

    [DataMember(Name = "status")]
    public int Status { get; set; }

    [DataMember(Name = "lastSubmissionId")]
    public int? LastSubmissionId { get; set; }

    [DataMember(Name = "approvers")]
    public List<WorkerResumeApproverDC> Approvers { get; set; }

    /// <summary>
    /// workerInstance repeats WorkerInstanceId as a full object, and when both are set nothing here
    /// makes them agree.
    /// </summary>
    [DataMember(Name = "workerInstance")]
    public WorkerInstanceDC workerInstance { get; set; }

    [DataMember(Name = "instance")]
    public MainInstanceDC instance { get; set; }

    [DataMember(Name = "draftId")]
    public int? DraftId { get; set; }

    [DataMember(Name = "teamId")]
    public int? TeamId { get; set; }

    [DataMember(Name = "team")]
    public TeamDC Team { get; set; }

    /// <summary>
    /// TeamAdminId is non-nullable while TeamId is nullable, so a resume without a team still sends
    /// teamAdminId as 0.
    /// </summary>
    [DataMember(Name = "teamAdminId")]
    public int TeamAdminId { get; set; }

    [DataMember(Name = "taskOwner")]
    public UserDC Owner { get; set; }

    [DataMember(Name = "dueDate")]
    public DateTime? DueDate { get; set; }

    [DataMember(Name = "priority")]
    public int? Priority { get; set; }

    [DataMember(Name = "dateCreated")]
    public DateTime? DateCreated { get; set; }

    [DataMember(Name = "assignDate")]
    public DateTime? AssignDate { get; set; }

    [DataMember(Name = "overduePrediction")]
    public decimal? OverduePrediction { get; set; }

    /// <summary>
    /// The element type is a nullable value type, so the list can contain null entries as well as
    /// being null itself, and readers must check both.
    /// </summary>
    [DataMember(Name = "predictionReasons")]
    public List<OverduePredictionReason?> PredictionReasons { get; set; }
  }
  #endregion
}
