using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class RoutingResponseParameters
    {
        [DataMember]
        public string ResumeId { get; set; } //if null, process is finished

        [DataMember]
        public bool WaitForLater { get; set; } //if true, current thread will exit because BP has pending process.

        [DataMember]
        public bool ActionSuccess { get; set; }
    }
}
