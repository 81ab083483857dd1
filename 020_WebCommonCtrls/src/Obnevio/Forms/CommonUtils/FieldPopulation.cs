using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A field's value as the lookup service (IRoutingLookupService) hands it back; no caller reads a member of it yet.
    /// </summary>
    [DataContract]
    public class FieldPopulation
    {
    }
}
