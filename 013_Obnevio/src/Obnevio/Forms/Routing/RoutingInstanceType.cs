using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "routingInstanceType", Namespace = "")]
    public enum RoutingInstanceType
    {
        [EnumMember(Value = "mp")]
        MainProcess = 1,
        Branch,
        SubProcess,
        Process,
        ExceptionFlow,    // Duplicated process Worker instance for routing exception flow,
        VariableUpdate,
        CALLINSTANCE
    }
}
