/*
 * Routing instance kinds, serialized through DataContract; only MainProcess has a custom name, mp,
 * and the rest serialize under their member names. Numbering starts at 1.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "routingInstanceType", Namespace = "")]
    public enum RoutingInstanceType
    {
        [EnumMember(Value = "mp")]
        MainProcess = 1,
        [EnumMember]
        Branch,
        [EnumMember]
        SubProcess,
        [EnumMember]
        Process,
        [EnumMember]
        ExceptionFlow,    // Duplicated process Worker instance for routing exception flow,
        [EnumMember]
        VariableUpdate,
        [EnumMember]
        CALLINSTANCE
    }
}
