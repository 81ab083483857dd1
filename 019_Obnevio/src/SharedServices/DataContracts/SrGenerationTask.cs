/*
 * Serializable description of one static report generation: the identity it runs as, the view,
 * subview and report ids, the chart configuration, the culture, the scheduled-email parameters,
 * and a flag that skips data insertion.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using System.Runtime.Serialization;

namespace SharedServices.DataContracts
{
    /// <summary>
    /// Without a Name or Namespace, the contract name and namespace are derived from the type.
    /// </summary>
    [DataContract]
    public class SrGenerationTask
    {        
        [DataMember]
        public ObnevioIdentity currentUser { get; set; }
        [DataMember]
        public int viewId { get; set; }
        [DataMember]
        public int subViewId { get; set; }
        [DataMember]
        public int srId { get; set; }
        [DataMember]
        public ChartConfig fecc { get; set; }
        [DataMember]
        public string culture { get; set; }
        [DataMember]
        public ScheduledEmailTaskParameters scheduledEmailTaskParameters { get; set; }
        [DataMember]
        public bool skipDataInsertion { get; set; }

    }
}
