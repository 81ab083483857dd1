using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// The value of one trustee attribute.
    /// </summary>
    public class AttributeValue
    {
        public object Value { get; set; }
    }
}
