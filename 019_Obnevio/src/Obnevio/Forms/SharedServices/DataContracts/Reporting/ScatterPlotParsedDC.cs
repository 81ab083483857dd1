/*
 * Scatter-plot response pairing a summary with render data; its contract name
 * scatterPlotResponseDC differs from the class name.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "scatterPlotResponseDC")]
  public class ScatterPlotParsedDC
  {
    [DataMember(Name = "scatterSummary")]
    public ScatterPlotSummaryDC ScatterSummary { get; set; }

    [DataMember(Name = "scatterRender")]
    public ScatterPlotRenderDC ScatterRender { get; set; }
  }
}
