using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Artifacts NonExecutableObjects on the modern forms design surface 
    /// </summary>
    [KnownType(typeof(TextAnnotation))]
    [KnownType(typeof(Association))]
    [DataContract(Name = "artifact", Namespace = "")]
    public abstract class Artifact : NonExecutableObjects
    {
    }
}
