using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// This class indicates trigger the implicit throw event
    /// </summary>
    [DataContract(Name = "implicitThrowEvent", Namespace = "")]
    public class ImplicitThrowEvent : ThrowEvent
    {
    }
}
