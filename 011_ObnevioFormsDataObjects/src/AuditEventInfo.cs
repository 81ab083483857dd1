using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class AuditEventInfo // who and where a routing request came from, for the audit events it records
    {
        [DataMember(EmitDefaultValue = false)]
        public string UserAgent { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid? ActionId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ServerName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool DisableAuditInStartEvent { get; set; }
    }
}
