/*
 * Line y = Slope·x + Intercept; for example, slope 2 and intercept 1 give y = 7 at x = 3.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "linearLineParameterDC")]
  public class LinearLineParameterDC
  {
    [DataMember(Name = "slope")]
    public double Slope { get; set; }

    [DataMember(Name = "intercept")]
    public double Intercept { get; set; }
  }

}
