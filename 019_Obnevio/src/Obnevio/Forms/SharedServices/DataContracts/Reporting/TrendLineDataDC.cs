/*
 * Trend-line data as a date list for x and a double list for y; nothing here ties their lengths
 * together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "trendLineDataDC")]
  public class TrendLineDataDC
  {
    [DataMember(Name = "xData")]
    public List<DateTime> XData { get; set; }

    [DataMember(Name = "yData")]
    public List<double> YData { get; set; }
  }
}
