/*
 * Data contract that carries process start options together with script, answers and directory
 * settings, serialized with an empty namespace.
 */
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;

namespace SharedServices.DataContracts
{
    [DataContract(Name = "processOption", Namespace = "")]
    public class ProcessOptionDC
    {
        [DataMember(Name = "isSTLActive")]
        public bool IsSTLActive { get; set; }

        /// <summary>
        /// EmitDefaultValue false drops startMode, like userRole below, from the output whenever it
        /// holds its type's default value.
        /// </summary>
        [DataMember(Name = "startMode", EmitDefaultValue = false)]
        public StartMode StartMode { get; set; }

        [DataMember(Name = "isMessageStartEvent")]
        public bool IsMessageStartEvent { get; set; }

        [DataMember(Name = "virDir")]
        public string VirDir { get; set; }

        /// <summary>
        /// These wire names keep their capitals, unlike the camelCase members above, so clients
        /// must match the case exactly.
        /// </summary>
        [DataMember(Name = "AnswersURL")]
        public string AnswersURL { get; set; }

        [DataMember(Name = "STLLocation")]
        public string STLLocation { get; set; }

        [DataMember(Name = "ScriptCode")]
        public string ScriptCode { get; set; }

        [DataMember(Name = "userRole", EmitDefaultValue = false)]
        public FormsBusinessProcessRole UserRole { get; set; }

        [DataMember(Name = "appendDir")]
        public string AppendDir { get; set; }
    }
}
