/*
 * Details for one process instance shown with a report: status, current stage and step, starter,
 * dates, duration and error flag. DataDetail and ScatterPlotBarData embed it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "instanceDetailDC")]
  public class InstanceDetailDC
  {
    [DataMember(Name = "instanceName")]
    public string InstanceName { get; set; }

    [DataMember(Name = "processName")]
    public string ProcessName { get; set; }

    /// <summary>
    /// Property Status is written under the key instanceStatus, just as StartDate and EndDate use
    /// instance-prefixed keys.
    /// </summary>
    [DataMember(Name = "instanceStatus")]
    public RoutingMainInstanceStatus Status { get; set; }

    /// <summary>
    /// Stage and step are lists, so several of each can be reported for one instance.
    /// </summary>
    [DataMember(Name = "currentStage")]
    public List<string> CurrentStage { get; set; }

    [DataMember(Name = "currentStep")]
    public List<string> CurrentStep { get; set; }

    [DataMember(Name = "startedBy")]
    public string StartedBy { get; set; }

    [DataMember(Name = "instanceStartDate")]
    public DateTime? StartDate { get; set; }

    [DataMember(Name = "instanceEndDate")]
    public DateTime? EndDate { get; set; }

    [DataMember(Name = "instanceDuration")]
    public double InstanceDuration { get; set; }

    [DataMember(Name = "instanceId")]
    public int InstanceId { get; set; }

    [DataMember(Name = "suspendedNonUserTaskCount")]
    public int SuspendedNonUserTaskCount { get; set; }

    [DataMember(Name = "hasError")]
    public bool HasError { get; set; }
  }
}
