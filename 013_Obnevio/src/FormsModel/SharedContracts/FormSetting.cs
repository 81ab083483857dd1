using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization;
using System.Xml;

namespace FormsModel.SharedContracts
{
    [DataContract]
    public class FormSetting
    {
        #region consts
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
        public int FormId { get; set; }

        public string FormUniqueId { get; set; }

        public string RoutingResumeId { get; set; }

        public int SubmissionId { get; set; }

        public string RedirectUrl { get; set; }

        public string uniqueId { get; set; }

        public string _jsonDataAfterForm { get; set; }

        public XmlDocument previousXml { get; set; }

        public bool isThemePreview { get; set; }

        public bool isSecureConnection { get; set; }

        public CommonIdentity identity { get; set; }

        public int ProcessId { get; set; }

        public int StepId { get; set; }

        public bool AppendFormData { get; set; }

        public bool IsDraft { get; set; }

        public bool IsPreview { get; set; }

        public int RoutingInstanceId { get; set; }

        // Summary:
        //     Gets or sets the worker process instance ID.
        public int WorkerInstanceId { get; set; }

        public string StepName { get; set; }

        public string SubmitBtnText { get; set; }

        public string SaveBtnText { get; set; }

        public string ApproveBtnText { get; set; }

        public string RejectBtnText { get; set; }

        public bool IsPrintMode { get; set; }

        public bool AllSectionsReadonly { get; set; }

        public FormSetting.Mode FormMode { get; set; } = Mode.Submit;

        public string previewForm { get; set; } = "";

        public string Sid { get; set; } = "";

        public string ApplicationPath { get; set; } = "";

        public string rootUrl { get; set; } = "";

        public string locale { get; set; } = "";

        public string Timezone { get; set; } = "UTC";

        public string DraftName { get; set; } = "";

        public string DraftEmailAddress { get; set; } = "";

        public bool IsThumbnail { get; set; }

        public bool HideDownloadUrl { get; set; }

    }
}
