using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// The value of one claim: a string[] when Type is String, a byte[][] when it is Binary.
    /// </summary>
    public class ClaimValue
    {
        public AttributeValueType Type { get; set; }
        public object Value { get; set; }
    }
}
