/*
 * Abstract base for throw events that adds no members of its own. Its KnownType list lets data
 * contract serialization handle all three derived event types.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using FormsResource.Properties;
using FormsModel.RoutingModels;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
  [DataContract(Name = "baseThrowEvent", Namespace = "")]
  [KnownType(typeof (EndEvent))]
  [KnownType(typeof (ImplicitThrowEvent))]
  [KnownType(typeof (IntermediateThrowEvent))]
  public abstract class ThrowEvent : Event
  {
  }
}
