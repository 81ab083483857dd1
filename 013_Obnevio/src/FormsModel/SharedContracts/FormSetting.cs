/*
 * Serializable settings handed to the form generation service. They name the form, submission,
 * process step and routing instances to render, the Mode to use, and button captions, locale, time
 * zone and display flags.
 */
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;
using System.Xml;

namespace FormsModel.SharedContracts
{
    [DataContract]
    public class FormSetting
    {
        #region consts
        /// <summary>
        /// Numbering starts at 1, so Submit is 1 and ReadonlyMode is 7. An int value of 0 matches
        /// no named member.
        /// </summary>
        public enum Mode
        {
            Submit = 1,
            Edit,
            Draft,
            Preview,
            Print,
            Viewing,
            ReadonlyMode,
        }
        #endregion
        [DataMember]
        public int FormId { get; set; }

        [DataMember]
        public string FormUniqueId { get; set; }

        [DataMember]
        public string RoutingResumeId { get; set; }

        [DataMember]
        public int SubmissionId { get; set; }

        [DataMember]
        public string RedirectUrl { get; set; }

        [DataMember]
        public string uniqueId { get; set; }

        [DataMember]
        public string _jsonDataAfterForm { get; set; }

        /// <summary>
        /// This property has no DataMember attribute, so it is not serialized, and the receiving
        /// side of a service call sees it as null.
        /// </summary>
        public XmlDocument previousXml { get; set; }

        [DataMember]
        public bool isThemePreview { get; set; }

        [DataMember]
        public bool isSecureConnection { get; set; }

        [DataMember]
        public CommonIdentity identity { get; set; }

        [DataMember]
        public int ProcessId { get; set; }

        [DataMember]
        public int StepId { get; set; }

        [DataMember]
        public bool AppendFormData { get; set; }

        [DataMember]
        public bool IsDraft { get; set; }

        [DataMember]
        public bool IsPreview { get; set; }

        [DataMember]
        public int RoutingInstanceId { get; set; }

        // Summary:
        //     Gets or sets the worker process instance ID.
        [DataMember]
        public int WorkerInstanceId { get; set; }

        [DataMember]
        public string StepName { get; set; }

        [DataMember]
        public string SubmitBtnText { get; set; }

        [DataMember]
        public string SaveBtnText { get; set; }

        [DataMember]
        public string ApproveBtnText { get; set; }

        [DataMember]
        public string RejectBtnText { get; set; }

        [DataMember]
        public bool IsPrintMode { get; set; }

        [DataMember]
        public bool AllSectionsReadonly { get; set; }

        /// <summary>
        /// This default only applies to instances built with new. DataContractSerializer does not
        /// run constructors or initialisers, so a received instance holds whatever value was sent.
        /// </summary>
        [DataMember]
        public FormSetting.Mode FormMode { get; set; } = Mode.Submit;

        /// <summary>
        /// The empty-string defaults below mean that a newly built instance sends empty strings
        /// rather than null, unless a caller assigns null.
        /// </summary>
        [DataMember]
        public string previewForm { get; set; } = "";

        [DataMember]
        public string Sid { get; set; } = "";

        [DataMember]
        public string ApplicationPath { get; set; } = "";

        [DataMember]
        public string rootUrl { get; set; } = "";

        [DataMember]
        public string locale { get; set; } = "";

        [DataMember]
        public string Timezone { get; set; } = "UTC";

        [DataMember]
        public string DraftName { get; set; } = "";

        [DataMember]
        public string DraftEmailAddress { get; set; } = "";

        [DataMember]
        public bool IsThumbnail { get; set; }

        [DataMember]
        public bool HideDownloadUrl { get; set; }

    }
}
