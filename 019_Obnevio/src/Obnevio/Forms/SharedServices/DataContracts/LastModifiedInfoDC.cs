/*
 * Carries the last modification time and the user who made it, both as plain strings, in a
 * serialized response.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(
        Name = "lastModifiedInfo")]
    public class LastModifiedInfoDC
    {
        [DataMember(Name = "lastModifiedTime")]
        public string LastModifiedTime { get; set; }

        [DataMember(Name = "lastModifiedUser")]
        public string LastModifiedUser { get; set; }
    }
}
