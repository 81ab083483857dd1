/*
 * Base heat-map entry with camel-case keys, used as a list element type and as the base of
 * HeatMapStepDataDC; the nullable IsUser may stay null.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "heatMapBasicDataDC")]
  public class HeatMapBasicDataDC
  {
    [DataMember(Name = "id")]
    public int Id { get; set; }

    [DataMember(Name = "sid")]
    public string Sid { get; set; }

    [DataMember(Name = "displayName")]
    public string DisplayName { get; set; }

    [DataMember(Name = "value")]
    public double Value { get; set; }

    [DataMember(Name = "isUser")]
    public bool? IsUser { get; set; }
  }
}
