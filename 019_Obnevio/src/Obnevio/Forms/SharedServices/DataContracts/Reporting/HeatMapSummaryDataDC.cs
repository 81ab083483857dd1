/*
 * Totals plus three lists of HeatMapBasicDataDC entries for the heat-map summary; the lists share
 * one element type, so every entry has the same id, sid, displayName, value and isUser keys
 * whichever list it is in.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "heatMapSummaryDataDC")]
  public class HeatMapSummaryDataDC
  {
    [DataMember(Name = "totalPendingTasks")]
    public int TotalPendingTasks { get; set; }

    [DataMember(Name = "totalPendingInstances")]
    public int TotalPendingInstances { get; set; }

    [DataMember(Name = "inProgressTaskList")]
    public List<HeatMapBasicDataDC> InProgressTaskList { get; set; }

    [DataMember(Name = "suspendedTaskList")]
    public List<HeatMapBasicDataDC> SuspendedTaskList { get; set; }

    [DataMember(Name = "accumulationTaskList")]
    public List<HeatMapBasicDataDC> AccumulationTaskList { get; set; }
  }
}
