/*
 * Serialisable notification type named terminalNotification that adds nothing to BaseNotification.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
  [DataContractAttribute(Name = "terminalNotification", Namespace = "")]
  public class TerminalNotification : BaseNotification { }
}
