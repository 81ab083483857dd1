using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [DataContract]
    public class ScheduledEmailTaskParameters
    {
        [DataMember]
        public ReportEmailParameters emailParameters;
        [DataMember]
        public ReportingExportParameters exportParameters ;
    }
}
