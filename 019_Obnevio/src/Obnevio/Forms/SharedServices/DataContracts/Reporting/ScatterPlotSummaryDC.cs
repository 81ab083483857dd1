/*
 * Scatter-plot summary statistics. ScatterPlotDetail holds average cycle time, instance count, the
 * days figure and an optional date range, and it is reused as ScatterPlotBarData's barDetail.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "operationalReportsSummaryDC")]  
  public class ScatterPlotSummaryDC
  {
    /// <summary>
    /// A public field, not a property, still serialized because DataMember marks it.
    /// </summary>
    [DataMember(Name = "processScatterPlotDetail")]
    public ScatterPlotDetail ProcessScatterPlotDetail;
  }

  [DataContract(Name = "instanceScatterPlotDetail")]
  public class ScatterPlotDetail
  {
    [DataMember(Name = "instancesAverageCycleTime")]
    public double InstancesAverageCycleTime { get; set; }

    [DataMember(Name = "instancesCount")]
    public int InstancesCount{ get; set; }

    [DataMember(Name = "daysMostInstancesCompletedIn")]
    public double DaysMostInstancesCompletedIn { get; set; }

    [DataMember(Name = "startDateTime")]
    public DateTime? StartDateTime { get; set; }

    [DataMember(Name = "endDateTime")]
    public DateTime? EndDateTime { get; set; }
  }
}
