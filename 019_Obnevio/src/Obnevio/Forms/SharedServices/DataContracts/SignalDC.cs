/*
 * A named signal tied to a process by id. Its keys use snake_case rather than the camelCase of the
 * other contracts.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "signal", Namespace = "")]
    public class SignalDC
    {
        [DataMember(Name = "signal_id")]
        public int SignalId { get; set; }

        [DataMember(Name = "process_id")]
        public int ProcessId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
