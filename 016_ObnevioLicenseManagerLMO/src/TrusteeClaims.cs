/*
 * Holds a trustee's claims keyed by claim URI and maps them to and from the service's form, where
 * a claim carries an integer type and separate string and binary value arrays. Reading takes the
 * binary array for Binary claims and the string array for every other type. Writing back fills
 * whichever array matches the runtime type of the value.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// The claims of a trustee, keyed by claim URI.
    /// </summary>
    public class TrusteeClaims
    {
        private Dictionary<string, ClaimValue> m_Claims = new Dictionary<string, ClaimValue>();

        public TrusteeClaims()
        {
        }

        internal TrusteeClaims(LicenseManagerService.TrusteeClaims claims)
        {
            if (claims == null || claims.Claims == null)
                return;
            foreach (KeyValuePair<string, LicenseManagerService.ClaimValue> kvp in claims.Claims)
            {
                // The service's integer is cast straight to AttributeValueType, so both sides must
                // number the types the same way.
                ClaimValue value = new ClaimValue() { Type = (AttributeValueType)kvp.Value.Type };
                // Only Binary takes BinaryValues; every other type keeps StringValues, even when
                // that array is null.
                value.Value = value.Type == AttributeValueType.Binary ? (object)kvp.Value.BinaryValues : kvp.Value.StringValues;
                m_Claims[kvp.Key] = value;
            }
        }

        public Dictionary<string, ClaimValue> Claims
        {
            get { return m_Claims; }
        }

        internal LicenseManagerService.TrusteeClaims ToLMSTrusteeClaims()
        {
            var claims = new LicenseManagerService.TrusteeClaims() { Claims = new Dictionary<string, LicenseManagerService.ClaimValue>() };
            foreach (KeyValuePair<string, ClaimValue> kvp in m_Claims)
            {
                // The as-casts leave BinaryValues null for a string[] value and StringValues null
                // for a byte[][] value; a value of any other type sends both arrays as null.
                claims.Claims[kvp.Key] = new LicenseManagerService.ClaimValue()
                {
                    Type = (int)kvp.Value.Type,
                    StringValues = kvp.Value.Value as string[],
                    BinaryValues = kvp.Value.Value as byte[][]
                };
            }
            return claims;
        }
    }
}
