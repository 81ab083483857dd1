/*
 * Heat-map data for one step; because it inherits HeatMapBasicDataDC, its id, sid, displayName,
 * value and isUser keys are written alongside the step counts and trend data declared here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "heatMapStepDataDC")]
  public class HeatMapStepDataDC : HeatMapBasicDataDC
  {
    [DataMember(Name = "normalizedValue")]
    public double NormalizedValue { get; set; }

    [DataMember(Name = "pendingInstances")]
    public int PendingInstances { get; set; }

    [DataMember(Name = "pendingTasks")]
    public int PendingTasks { get; set; }

    [DataMember(Name = "suspendedTasks")]
    public int SuspendedTasks { get; set; }

    [DataMember(Name = "availableTasks")]
    public int AvailableTasks { get; set; }

    /// <summary>
    /// Reuses the base entry type, so each listed user carries the same five keys as a step's basic
    /// data.
    /// </summary>
    [DataMember(Name = "heavyLoadUserList")]
    public List<HeatMapBasicDataDC> HeavyLoadUserList { get; set; }

    [DataMember(Name = "stepTrendLineParameter")]
    public LinearLineParameterDC StepTrendLineParameter { get; set; }

    [DataMember(Name = "trendLineData")]
    public TrendLineDataDC TrendLineData { get; set; }
  }
}
