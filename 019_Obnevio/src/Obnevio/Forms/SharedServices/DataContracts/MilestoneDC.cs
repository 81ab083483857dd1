/*
 * A serializable milestone tied to a process through ProcessId, with a name, background colour,
 * ordering value and deletion flag.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "milestone", Namespace = "")]
    public class MilestoneDC
    {
        /// <summary>
        /// Every integer here is non-nullable, so keys missing from the input deserialize as 0.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }

        [DataMember(Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The DefaultValue does not initialise Name. It only marks the value a default-aware
        /// serializer compares against.
        /// </summary>
        [DataMember(Name = "name")]
        [DefaultValue("__NA")]
        public string Name { get; set; }

        [DataMember(Name = "bgColor")]
        public string BgColor { get; set; }

        [DataMember(Name = "mOrder")]
        public int MOrder { get; set; }

        [DataMember(Name = "endsAt")]
        public int EndsAt { get; set; }
    }
}
