/*
 * Describes the resume record used for completed worker resumes and for the archive link on
 * submissions, with a list wrapper and a paged response. The record mirrors the id, step, form,
 * count, status, team and due-date fields of WorkerResumeDC. It adds who archived it and an owner
 * snapshot id, and has no nested instance or approvers. The XML names of its list differ from
 * those of WorkerResumeDCList, so the two lists cannot be swapped in XML.
 */
namespace Obnevio.Forms.SharedServices.DataContracts
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.Serialization;
  using Newtonsoft.Json;

  #region Historys List Data Contract
  [CollectionDataContract(Name = "stepHistoryExecutions", ItemName = "stepHistoryExecution", Namespace = "")]
  public class WorkerInstanceHistoryResumeDCList : List<WorkerInstanceHistoryResumeDC>
  {
  }
  #endregion

  #region Historys Response Data Contract
  [DataContract(Name = "stepHistoryExecutionResponse", Namespace = "")]
  public class WorkerInstanceHistoryResumeDCListResponse
  {
    [DataMember(Name = "totalCount")]
    public int? TotalCount { get; set; }

    [DataMember(Name = "stepHistoryExecutions")]
    public WorkerInstanceHistoryResumeDCList WorkerInstanceHistoryResumeDCList { get; set; }
  }

  #endregion

  #region Worker Instance History Resume Data Contract
  [DataContract(Name = "stepHistoryExecution", Namespace = "")]
  public class WorkerInstanceHistoryResumeDC
  {
    /// <summary>
    /// The key is Id with a capital I, unlike the lower-case id elsewhere. DataContractSerializer
    /// matches element names case-sensitively, so XML senders must use the same casing.
    /// </summary>
    [DataMember(Name = "Id")]
    public int Id { get; set; }

    [DataMember(Name = "resumeId")]
    [DefaultValue("__NA")]
    public string ResumeId { get; set; }

    [DataMember(Name = "instanceId")]
    public int InstanceId { get; set; }

    [DataMember(Name = "stepId")]
    public int StepId { get; set; }

    [DataMember(Name = "stepName")]
    [DefaultValue("__NA")]
    public string StepName { get; set; }

    [DataMember(Name = "formId")]
    public int? FormId { get; set; }

    /// <summary>
    /// ResumeCount and Status are non-nullable ints and read as 0 when absent.
    /// </summary>
    [DataMember(Name = "resumeCount")]
    public int ResumeCount { get; set; }

    [DataMember(Name = "status")]
    public int Status { get; set; }

    [DataMember(Name = "archivedBy")]
    public int? ArchivedBy { get; set; }

    [DataMember(Name = "teamId")]
    public int? TeamId { get; set; }

    /// <summary>
    /// OwnerSnapshotId is an id only; unlike WorkerResumeDC there is no nested owner user.
    /// </summary>
    [DataMember(Name = "ownerSnapshotId")]
    public int? OwnerSnapshotId { get; set; }

    [DataMember(Name = "dueDate")]
    public DateTime? DueDate { get; set; }

    [DataMember(Name = "team")]
    public TeamDC Team { get; set; }
  }
  #endregion
}
