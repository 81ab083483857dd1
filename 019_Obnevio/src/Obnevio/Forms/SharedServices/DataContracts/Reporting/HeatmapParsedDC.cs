/*
 * Root heat-map result, serialized under the contract name heatMap rather than the class name; it
 * gathers the per-step list, the summary object, the legend range and unit, and the maximum plot
 * value into one response.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "heatMap")]
  public class HeatmapParsedDC
  {
    [DataMember(Name = "heatMapStepData")]
    public List<HeatMapStepDataDC> HeatMapStepData { get; set; }

    [DataMember(Name = "heatMapSummaryData")]
    public HeatMapSummaryDataDC HeatMapSummaryData { get; set; }

    [DataMember(Name = "legendMax")]
    public double LegendMax { get; set; }

    [DataMember(Name = "legendMin")]
    public double LegendMin { get; set; }

    [DataMember(Name = "legendUnit")]
    public string LegendUnit { get; set; }

    [DataMember(Name = "maxPlotValue")]
    public double MaxPlotValue { get; set; }

  }
}
