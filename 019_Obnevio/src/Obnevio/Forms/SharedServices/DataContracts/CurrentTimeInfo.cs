/*
 * Carries the current time, held as a string, in a serialized response.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(
        Name = "currentTimeInfo")]
    public class CurrentTimeInfo
    {
        [DataMember(Name = "currentTime")]
        public string CurrentTime { get; set; }
    }
}
