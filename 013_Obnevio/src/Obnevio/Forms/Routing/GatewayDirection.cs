/*
 * Gateway direction, serialized through DataContract under short names such as con and div;
 * numbering starts at 1, so the default value 0 matches no member.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "gatewayDirection", Namespace = "")]
    public enum GatewayDirection
    {
        [EnumMember(Value = "con")]
        Converging = 1,
        [EnumMember(Value = "div")]
        Diverging,
        [EnumMember(Value = "none")]
        Unspecified,
        [EnumMember(Value = "mix")]
        Mixed,
        [EnumMember(Value = "na")]
        NotDefined
    }
}
