/*
 * Defines the notification contract: recipients, subject, body, sender and copy lists. It converts
 * to and from strings with Json.NET, which honors the DataMember names. The KnownType entries let
 * data contract serializers accept the derived notification types wherever the base type is
 * declared.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Namespace = "")]
    [KnownType(typeof(TerminalNotification))]
    [KnownType(typeof(SuspendNotification))]
    public class BaseNotification
    {
        [DataMember(Order = 0, Name = "recipients")]
        public List<RoutingParticipant> Recipients { get; set; }

        [DataMember(Order = 1, Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Order = 2, Name = "body")]
        public string Body { get; set; }

        [DataMember(Order = 3, Name = "from")]
        public RoutingParticipant From { get; set; }

        [DataMember(Order = 4, Name = "cc")]
        public List<RoutingParticipant> CC { get; set; }

        [DataMember(Order = 5, Name = "bcc")]
        public List<RoutingParticipant> BCC { get; set; }

        public static string Serialize<T>(T notification)
        {
            // A null notification yields null instead of the JSON text "null".
            if (notification == null)
            {
                return null;
            }

            return JsonConvert.SerializeObject(notification);
        }

        /// <summary>
        /// Deserialize notification to object using Json.NET
        /// </summary>
        public static T Marshal<T>(string notificationStr)
        {
            // A null string returns default(T) without calling Json.NET.
            if (notificationStr == null)
            {
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(notificationStr);
        }

        [DataMember(Order = 6, Name = "attachInstanceErrors")]
        public bool? AttachInstanceErrors { get; set; } = true;

        /// <summary>
        /// The callback restores the true default after deserialization, because an explicit null
        /// in the input overwrites the initializer and a data contract serializer skips
        /// initializers entirely.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext c)
        {
            AttachInstanceErrors = AttachInstanceErrors ?? true; //ensure this field is not null
        }
    }

    /// <summary>
    /// The data contract class defines the serialization of the notification for sending suspend notification 
    /// to a third party system or back to Obnevio
    /// </summary>
    [DataContract(Name = "suspendNotification", Namespace = "")]
    public class SuspendNotification : BaseNotification
    {
    }
}
