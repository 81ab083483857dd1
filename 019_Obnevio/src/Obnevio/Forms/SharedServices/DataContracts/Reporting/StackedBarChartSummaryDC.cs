/*
 * Stacked-bar summary with three lists for the most-workload, most-completed and most-in-progress
 * entries, plus single entries for unassigned and available.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "stackedBarChartSummary")]  
  public class StackedBarChartSummaryDC
  {
    [DataMember(Name = "mostWorkloadDetail")]
    public List<StackedBarDetailBasicDC> MostWorkloadDetail { get; set; }

    [DataMember(Name = "mostCompletedDetail")]
    public List<StackedBarDetailBasicDC> MostCompletedDetail { get; set; }

    [DataMember(Name = "mostInProgressDetail")]
    public List<StackedBarDetailBasicDC> MostInProgressDetail { get; set; }

    /// <summary>
    /// The wire key is unassginedDetail, spelled as shown, and clients must match it exactly.
    /// </summary>
    [DataMember(Name = "unassginedDetail")]
    public StackedBarDetailBasicDC UnassginedDetail { get; set; }

    [DataMember(Name = "availableDetail")]
    public StackedBarDetailBasicDC AvailableDetail { get; set; }
  }
}
