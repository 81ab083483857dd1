/*
 * Reports an operation's outcome by id, with an error flag, an error message and a secret key
 * string.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    public class RoutingContinuationEvent
    {
        [DataMember]
        public string SecretKey { get; set; }

        [DataMember(EmitDefaultValue=true)]
        public bool HasErrors { get; set; }

        [DataMember]
        public string OperationId { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
