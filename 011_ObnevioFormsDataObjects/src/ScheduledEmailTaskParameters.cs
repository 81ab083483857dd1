/*
 * Joins the email and export parameter objects for one scheduled task and adds the scheduling id
 * and flags for sending and saving.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    [DataContract]
    public class ScheduledEmailTaskParameters
    {
        /// <summary>
        /// These two are public fields, not properties, and data-contract serialization includes
        /// them under these lowercase names.
        /// </summary>
        [DataMember]
        public ReportEmailParameters emailParameters;
        [DataMember]
        public ReportingExportParameters exportParameters ;
        [DataMember]
        public int SchedulingId { get; set; }
        /// <summary>
        /// This flag is separate from the SendEmail flags inside both nested parameter objects.
        /// </summary>
        [DataMember]
        public bool SendEmail { get; set; }
        [DataMember]
        public bool SaveToObnevio { get; set; }
        /// <summary>
        /// Applies when SaveToObnevio is set, together with SaveToObnevioFilePath.
        /// </summary>
        [DataMember]
        public FormsDataObjects.SaveToObnevio.STLConf SaveToLFParameters { get; set; }
        [DataMember]
        public string SaveToObnevioFilePath { get; set; }
    }
}
