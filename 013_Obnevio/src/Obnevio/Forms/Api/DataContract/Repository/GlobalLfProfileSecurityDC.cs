/*
 * Carries one repository user or group entry for the security profile, serialized under fixed
 * lowercase field names in an empty namespace. Json.NET always writes the two flags, even when
 * false. Equality depends on Sid alone.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    /// <summary>
    /// Represents an LF user or group
    /// </summary>
    [DataContract(Name = "globalLfProfileSecurity", Namespace = "")]
    public class GlobalLfProfileSecurityDC
    {
        /// <summary>
        /// User Id
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Sid
        /// </summary>
        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        /// <summary>
        /// Name of user or group
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Name of repository database
        /// </summary>
        [DataMember(Name = "rdName")]
        public string RDName { get; set; }

        /// <summary>
        /// True if group
        /// </summary>
        [DataMember(Name = "isGroup")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsGroup { get; set; }

        /// <summary>
        /// True if activated
        /// </summary>
        [DataMember(Name = "isActivated")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsActivated { get; set; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // The as cast gives null for null or for any other type, which the typed overload then
            // reports as not equal.
            return Equals(obj as GlobalLfProfileSecurityDC);
        }

        /// <summary>
        /// Checks if the object has the same content as this instance
        /// </summary>
        public bool Equals(GlobalLfProfileSecurityDC obj)
        {
            // String == compares ordinally and case-sensitively, so two null Sids count as equal.
            // Id, Name, RDName and both flags are ignored.
            return obj != null && this.Sid == obj.Sid;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash comes from the Sid alone, matching Equals; a null Sid hashes to 0.
            return this.Sid != null ? this.Sid.GetHashCode() : 0;
        }
    }
}
