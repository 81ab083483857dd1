/*
 * Describes a worker instance record with its list wrapper and a paged response. The record holds
 * its own instance id and type plus the ids of the related, business-process and parent instances,
 * and it places itself through the current process, step and status. It nests step executions,
 * open resumes and completed resumes, each built from the sibling contracts. It derives from
 * Api.DataContract.BaseModel, so that base type's data members are serialized along with these.
 */
namespace Obnevio.Forms.SharedServices.DataContracts
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  using EntityModels;
  using Newtonsoft.Json;

  #region Worker Instance List Data Contract
  /// <summary>
  /// The same list type backs both MainInstanceDC.WorkerInstances and MainInstanceDC.EndStep.
  /// </summary>
  [CollectionDataContract(Name = "workerinstances", ItemName = "workerinstance", Namespace = "")]
  public class WorkerInstanceDCList : List<WorkerInstanceDC>
  {
  }
  #endregion

  #region Worker Instance Response Data Contract
  [DataContract(Name = "workerinstanceResponse", Namespace = "")]
  public class WorkerInstanceDCListResponse
  {
    [DataMember(Name = "totalCount")]
    public int? TotalCount { get; set; }

    [DataMember(Name = "workerInstances")]
    public WorkerInstanceDCList WorkerInstanceDCList { get; set; }
  }

  #endregion

  #region Worker Instance Data Contract
  [DataContract(Name = "workerinstance", Namespace = "")]
  public class WorkerInstanceDC : Api.DataContract.BaseModel
  {
    /// <summary>
    /// InstanceId, InstanceType, BpInstanceId, CurrentProcessId, CurrentStepId and Status are
    /// non-nullable, so any the sender leaves out arrive as 0 rather than null.
    /// </summary>
    [DataMember(Name = "instanceId")]
    public int InstanceId { get; set; }

    [DataMember(Name = "instanceType")]
    public int InstanceType { get; set; }

    [DataMember(Name = "refInstanceId")]
    public int? RefInstanceId { get; set; }

    [DataMember(Name = "bpInstanceId")]
    public int BpInstanceId { get; set; }

    [DataMember(Name = "currentProcessId")]
    public int CurrentProcessId { get; set; }

    [DataMember(Name = "currentStepId")]
    public int CurrentStepId { get; set; }

    [DataMember(Name = "status")]
    public int Status { get; set; }

    [DataMember(Name = "startDate")]
    public DateTime? StartDate { get; set; }

    [DataMember(Name = "updateDate")]
    public DateTime? UpdateDate { get; set; }

    [DataMember(Name = "lastUpdatedBy")]
    public UserDC LastUpdatedBy { get; set; }

    [DataMember(Name = "parentInstanceId")]
    public int? ParentInstanceId { get; set; }

    [DataMember(Name = "groupId")]
    public int? GroupId { get; set; }

    [DataMember(Name = "step")]
    public StepDC Step { get; set; }

    /// <summary>
    /// The property name WorkerInstanceHistories differs from its wire key stepExecutions, so code
    /// and JSON consumers must each use their own name.
    /// </summary>
    [DataMember(Name = "stepExecutions")]
    public WorkerInstanceHistoryDCList WorkerInstanceHistories { get; set; }

    [DataMember(Name = "workerResumes")]
    public WorkerResumeDCList WorkerResumes { get; set; }

    /// <summary>
    /// Completed resumes use the archived resume contract rather than WorkerResumeDC, so open and
    /// completed resumes have different fields.
    /// </summary>
    [DataMember(Name = "completedWorkerResumes")]
    public WorkerInstanceHistoryResumeDCList completedWorkerResumes { get; set; }
  }
  #endregion
}
