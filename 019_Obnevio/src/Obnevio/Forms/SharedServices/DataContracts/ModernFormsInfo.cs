using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using WebCommonCtrls;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "formsInfo", Namespace = "")]
    public class ModernFormsInfo
    {
        /// <summary> source or destination cat field id. </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary> source destination field unique ID. </summary>
        [DataMember(Name = "uniqId")]
        public String UniqId { get; set; }

        /// <summary> field data associated with this entity. </summary>
        [DataMember(Name = "fieldData")]
        public Dictionary<string, FieldDataElement> FieldData { get; set; }

        /// <summary> token data that are used by the form</summary>
        [DataMember(Name = "tokenData")]
        public Dictionary<string, string> TokenData { get; set; }

        /// <summary> The formula data that directly associates with the target field  </summary>
        [DataMember(Name = "formulaData")]
        public FormGeneratorCtrl.FormulaList FormulaData { get; set; }

        /// <summary> The draft info  </summary>
        [DataMember(Name = "draftInfo")]
        public DraftInfo DraftInfo { get; set; }

        /// <summary> The field default data for the repeatable template group  </summary>
        [DataMember(Name = "repeatableTemplateDefaultData")]
        public Dictionary<string, FieldDataElement> RepeatableTemplateDefaultData { get; set; }

        /// <summary> The repeatable element default data for the readonly repeatable group  </summary>
        [DataMember(Name = "readOnlyRepeatableElementDefaultData")]
        public Dictionary<string, string> ReadOnlyRepeatableElementDefaultData { get; set; }

        /// <summary> Theme associated with this form </summary>
        [DataMember(Name = "formThemeDC")]
        public ThemeDC FormTheme { get; set; }

        /// <summary> Script associated with this form  </summary>
        [DataMember(Name = "formCustomScript")]
        public string FormCustomScript { get; set; }

        /// <summary> Is recaptcha enabled.  </summary>
        [DataMember(Name = "isRecaptcha")]
        public bool IsRecaptchaEnabled { get; set; }

        /// <summary> Recaptcha site Key </summary>
        [DataMember(Name = "recaptchaSiteKey")]
        public string RecaptchaSiteKey { get; set; }

        /// <summary> Is the instance in read only mode.  </summary>
        [DataMember(Name = "isReadOnly")]
        public bool IsReadOnly { get; set; }

        /// <summary> Is the instance in disabled mode.  </summary>
        [DataMember(Name = "isDisabled")]
        public bool IsDisabled { get; set; }

        /// <summary> Is the instance in locked mode.  </summary>
        [DataMember(Name = "isLocked")]
        public bool IsLocked { get; set; }

        /// <summary> Is the template process enabled.  </summary>
        [DataMember(Name = "isProcessEnabled")]
        public bool IsProcessEnabled { get; set; }

        /// <summary> Is the instance a draft.  </summary>
        [DataMember(Name = "isDraft")]
        public bool IsDraft { get; set; }

        /// <summary> Is draft allowed for this form.  </summary>
        [DataMember(Name = "isDraftAllowed")]
        public bool IsDraftAllowed { get; set; }

        [DataMember(Name = "enableConfirmEmailForPublicDraft")]
        public bool EnableConfirmEmailForPublicDraft { get; set; }

        /// <summary> Is the save draft button allowed for task review.  </summary>
        [DataMember(Name = "allowSaveDraftBtnForTaskReview")]
        public bool AllowSaveDraftBtnForTaskReview { get; set; }

        /// <summary> Whether to enable the action buttons.  </summary>
        [DataMember(Name = "enableActionButtons")]
        public bool EnableActionButtons { get; set; }

        /// <summary> List of action buttons.  </summary>
        [DataMember(Name = "actionButtons")]
        public List<ActionButton> ActionButtons { get; set; }

        /// <summary> Whether to enable the comment box for the publish.  </summary>
        [DataMember(Name = "enableComment")]
        public bool EnableComment { get; set; }

        /// <summary> Comments for the action.  </summary>
        [DataMember(Name = "comment")]
        public string Comment { get; set; }

        /// <summary> List of fields that should be set as read-only. </summary>
        [DataMember(Name = "listReadOnlyFields")]
        public string ListReadOnlyFields { get; set; }

        /// <summary> Trace of read only fields and repeatables. </summary>
        [DataMember(Name = "readOnlyFieldsTrace")]
        public Dictionary<string, string> ReadOnlyFieldsTrace { get; set; }

        /// <summary> Trace of repeatable row index with read only elements. </summary>
        [DataMember(Name = "repeatableReadOnlyFieldsSetting")]
        public Dictionary<string, string> RepeatableReadOnlyFieldsSetting { get; set; }

        /// <summary> The number of rows that the backend XML has stored in the repeatable table. </summary>
        [DataMember(Name = "backendRowCountFromXML")]
        public Dictionary<int, int> BackendRowCountFromXML { get; set; }

        /// <summary>  The submission ID used to upload the files from Session Attachment. </summary>
        [DataMember(Name = "submissionId")]
        public int? SubmissionId { get; set; }

        /// <summary> Is download enabled for public user.  </summary>
        [DataMember(Name = "PublicUserDownloadEnabled")]
        public bool PublicUserDownloadEnabled { get; set; }

        /// <summary> Hide download url.  </summary>
        [DataMember(Name = "HideDownloadUrl")]
        public bool HideDownloadUrl { get; set; }

        /// <summary> File extensions that are blocked on this gateway  </summary>
        [DataMember(Name = "blockedFileExtension")]
        public string BlockedFileExtension { get; set; }

        /// <summary> File extensions that are allowed regardless.  </summary>
        [DataMember(Name = "globalAllowedFileExtension")]
        public string GlobalAllowedFileExtension { get; set; }

        /// <summary> The maxFileSize select in integer form.</summary>
        [DataMember(Name = "globalMaxFileSize")]
        public int GlobalMaxFileSize { get; set; }

        /// <summary> Whether payment enabled for this form </summary>
        [DataMember(Name = "isPaymentEnabled")]
        public bool IsPaymentEnabled { get; set; }

        /// <summary> Payment build info for authorize gateway </summary>
        [DataMember(Name = "authorizePaymentInfo")]
        public AuthorizeNetPaymentBuildInfo AuthorizePaymentInfo { get; set; }

        /// <summary> Payment build info for brain tree gateway </summary>
        [DataMember(Name = "brainTreePaymentInfo")]
        public BraintreePaymentBuildInfo BrainTreePaymentInfo { get; set; }

        /// <summary> Payment gateway associated with this form </summary>
        [DataMember(Name = "paymentGatewayType")]
        public PaymentGateway PaymentGatewayType { get; set; }

        /// <summary> Associated step info of this instance (if any)</summary>
        [DataMember(Name = "stepInfo")]
        public ModernFormStepInfo StepInfo { get; set; }

        /// <summary> Associated business process info of this instance (if any)</summary>
        [DataMember(Name = "processInfo")]
        public BusinessProcessDC ProcessInfo { get; set; }

        /// <summary> Step Payment Setting Info</summary>
        [DataMember(Name = "stepPaymentInfo")]
        public Dictionary<int, PaymentBuildInfo> StepPaymentInfo { get; set; }

        /// <summary>
        /// Default Constructor to initialize fields such as TokenData. 
        /// </summary>
        public ModernFormsInfo()
        {
            TokenData = new Dictionary<string, string>();
            IsReadOnly = false;
            ActionButtons = null;
        }
    }


    [DataContract(Name = "fieldDataElement", Namespace = "")]
    public class FieldDataElement
    {
        [DataMember(Name = "data")]
        public string Data { get; set; }


        [DataMember(Name = "dataType")]
        public string DataType { get; set; }

        [DataMember(Name = "isReadOnly", EmitDefaultValue = false)]
        public bool IsReadOnly { get; set; }

        /// <summary> Only contain choices for drop-down, radio options and checkbox options field.  </summary>
        [DataMember(Name = "choices", EmitDefaultValue = false)]
        public string Choices { get; set; }

        /// <summary> The checksum for the choices.  </summary>
        [DataMember(Name = "checksumForChoices", EmitDefaultValue = false)]
        public string ChecksumForChoices { get; set; }

        /// <summary> The index of the option that was populated from target field.  </summary>
        [DataMember(Name = "lookupPopulatedIndex", EmitDefaultValue = false)]
        public string LookupPopulatedIndex { get; set; }
    }

    /// <summary>
    /// Wrapper for creating a draft.
    /// </summary>
    [DataContract(Name = "draftInfo", Namespace = "")]
    public class DraftInfo
    {
        /// <summary> The draft name</summary>
        [DataMember(Name = "draftName")]
        public string DraftName { get; set; }

        /// <summary> The draft email </summary>
        [DataMember(Name = "draftEmail")]
        public string DraftEmail { get; set; }
    }

    [DataContract(Name = "stepInfo", Namespace = "")]
    public class ModernFormStepInfo
    {
        [DataMember(Name = "stepId")]
        public int StepId { get; set; }


        [DataMember(Name = "stepName")]
        public string StepName { get; set; }

        [DataMember(Name = "stageId")]
        public int StageId { get; set; }

        [DataMember(Name = "stageName")]
        public string StageName { get; set; }
    }

    [DataContract(Name = "modernFormTemplate", Namespace = "")]
    public class ModernFormTemplateDC
    {
        /// <summary> The associated JSON string for the form . </summary>
        [DataMember(Name = "jsonTemplate")]
        public string JsonTemplate { get; set; }
    }

    [DataContract(Name = "taskReminder", Namespace = "")]
    public class TaskReminderDC
    {
        /// <summary> Task reminder ID.  </summary>
        [DataMember(Name = "reminderId")]
        public int ReminderId { get; set; }

        /// <summary> Process ID.  </summary>
        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }

        /// <summary> Step ID.  </summary>
        [DataMember(Name = "stepId")]
        public int StepId { get; set; }

        /// <summary> Task reminder name.  </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary> The email definitions of the task reminder.  </summary>
        [DataMember(Name = "emailDefinition")]
        public string EmailDefinition { get; set; }

        /// <summary> The timer definitions of the task reminder.  </summary>
        [DataMember(Name = "timerDefinition")]
        public string TimerDefinition { get; set; }

        /// <summary> The uniqueId for the scheduler.  </summary>
        [DataMember(Name = "uniqueId")]
        public Guid? UniqueId { get; set; }
    }

    [CollectionDataContract(Name = "taskReminders", ItemName = "taskReminder", Namespace = "")]
    public class TaskReminderDCList : List<TaskReminderDC>
    {
        public TaskReminderDCList() : base() { }
    }

    [DataContract(Name = "theme", Namespace = "")]
    public class ThemeDC
    {
        /// <summary> Theme ID.  </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary> Theme type.  </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary> Theme name.  </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary> Theme JSON.  </summary>
        [DataMember(Name = "json")]
        public string Json { get; set; }

        /// <summary> Theme CSS.  </summary>
        [DataMember(Name = "css")]
        public string Css { get; set; }

        [DataMember(Name = "show")]
        public int? Show { get; set; }
        /// <summary> The logoId of Theme.  </summary>
        [DataMember(Name = "logoId")]
        public int? LogoId { get; set; }

        /// <summary> Logo file information.  </summary>
        [DataMember(Name = "logoInfo")]
        public LogoDC LogoInfo { get; set; }

        /// <summary> Theme sub type.  </summary>
        [DataMember(Name = "themeSubType")]
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ThemeSubType ThemeSubType { get; set; }

        public ThemeDC() { }
        public ThemeDC(cf_theme theme)
        {
            if (theme == null)
                throw new ArgumentNullException(nameof(theme));

            Id = theme.id;
            Type = theme.type;
            Name = theme.name;
            Json = theme.json;
            Css = theme.css;
            LogoId = theme.logo_id;
            ThemeSubType = theme.theme_sub_type;
            if (theme.logo == null)
            {
                LogoInfo = null;
            }
            else
            {
                LogoInfo = new LogoDC(theme.logo);
            }
        }

        public cf_theme ConvertToCfTheme()
        {
            return new cf_theme
            {
                id = Id,
                type = Type,
                name = Name,
                json = Json,
                css = Css,
                theme_sub_type = ThemeSubType,
            };
        }
    }

    public class InUseInfo
    {
        [DataMember(Name = "InUse")]
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public bool InUse { get; set; }
    }

    public class ThemeInUseInfo
    {
        [DataMember(Name = "ThemeInUse")]
        public IDictionary<String, List<String>> inUsedForm { get; set; }
    }

    [DataContract(Name = "variableDataMaintenance", Namespace = "")]
    public class VariableDataMaintenanceDC
    {
        [DataMember(Name = "retentionEnabled")]
        public bool RetentionEnabled { get; set; }

        [DataMember(Name = "retentionDays")]
        public int? RetentionDays { get; set; }
    }
    [Serializable]
    [DataContract(Name = "fileUploadResponseDC", Namespace = "")]
    public class FileUploadResponseDC
    {
        [DataMember(Name = "uploadedFiles")]
        public FileUploadInfo[] UploadedFiles { get; set; }
    }

    [Serializable]
    [DataContract(Name = "fileUploadInfo", Namespace = "")]
    public class FileUploadInfo
    {
        /// <summary> This is set to true when the file has been successfully uploaded.  </summary>
        [DataMember(Name = "uploadSuccess")]
        public bool UploadSuccess { get; set; }

        /// <summary> The file name of this uploaded file.  </summary>
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        /// <summary> The download link that is used to preview this file.  </summary>
        [DataMember(Name = "downloadLink")]
        public string DownloadLink { get; set; }

        /// <summary> The size limit set on the files field. </summary>
        [DataMember(Name = "sizeLimit")]
        public int SizeLimit { get; set; }

        /// <summary> The systemId of the file. </summary>
        [DataMember(Name = "sessionAttachmentId")]
        public string SessionAttachmentId { get; set; }

        /// <summary> Whether the pdf will be embbed on the form.   </summary>
        [DataMember(Name = "showPreview")]
        public bool ShowPreview { get; set; }

        /// <summary> The width of the PDF embed on the form. The value will be expressed in pixel.  </summary>
        [DataMember(Name = "uploadWidth")]
        public string UploadWidth { get; set; }

        /// <summary> The height of the PDF embed on the form. The value will be expressed in pixel.  </summary>
        [DataMember(Name = "pdfHeight")]
        public string PdfHeight { get; set; }

        /// <summary> Error message if any error occurrs.  </summary>
        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }

    [DataContract(Name = "editVariableValue", Namespace = "")]
    public class UpdateVariableValueDC
    {
        /// <summary>
        /// instance id. 
        /// </summary>
        [DataMember(Name = "instanceId")]
        public int InstanceId { get; set; }

        /// <summary>
        /// comment. 
        /// </summary>
        [DataMember(Name = "comment")]
        public string Comment { get; set; }

        [DataMember(Name = "variableList")]
        public List<VariableValueDC> VariableList { get; set; }

        [DataMember(Name = "attachmentToRemove")]
        public string AttachmentToRemove { get; set; }

        /// <summary> The uniqueId associated with the instance.  </summary>
        [DataMember(Name = "uqid")]
        public string UniqueId { get; set; }
    }

    [DataContract(Name = "variableValue", Namespace = "")]
    public class VariableValueDC
    {
        [DataMember(Name = "a_id")]
        public int AttributeId { get; set; }

        [DataMember(Name = "values")]
        public List<string> Values { get; set; }
    }

    [DataContract(Name = "instanceSecurity", Namespace = "")]
    public class InstanceSecurityDC
    {
        /// <summary> Whether the action history digest is redacted.  </summary>
        [DataMember(Name = "actionHistoryAccess", EmitDefaultValue = true)]
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public bool ActionHistoryAccess { get; set; }
    }

    [DataContract(Name = "dataSourceProcess", Namespace = "")]
    public class DataSourceProcessDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "formsUsing")]
        public int FormsUsing { get; set; }
    }

    [DataContract(Name = "dataSourceProcessData", Namespace = "")]
    public class DataSourceProcessDataDC
    {
        [DataMember(Name = "totalCount")]
        public int TotalCount { get; set; }

        [DataMember(Name = "businessProcesses")]
        public List<DataSourceProcessDC> BusinessProcesses { get; set; }
    }

    [DataContract(Name = "draftMetric")]
    public class DraftMetricDC
    {
        [DataMember(Name = "draftId")]
        public int DraftId { get; set; }

        [DataMember(Name = "processName")]
        public string ProcessName { get; set; }

        [DataMember(Name = "draftName")]
        public string DraftName { get; set; }

        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        [DataMember(Name = "savedBy")]
        public string SavedBy { get; set; }

        [DataMember(Name = "savedByUsername")]
        public string SavedByUserName { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "dateSaved")]
        public DateTime DateSaved { get; set; }


        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }
    }

    [CollectionDataContract(Name = "draftMetrics", ItemName = "draftMetric")]
    public class DraftMetricDCList : List<DraftMetricDC>
    {
        public DraftMetricDCList() : base() { }
    }

    [DataContract(Name = "draftMetricsResponse", Namespace = "")]
    public class DraftMetricDCListResponse
    {
        [DataMember(Name = "draftMetrics")]
        public DraftMetricDCList DraftMetricDCList { get; set; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary> Determine whether user is a process admin. </summary> 
        [DataMember(Name = "isProcessAdmin")]
        public bool IsProcessAdmin { get; set; }
    }

    [DataContract(Name = "DraftUpdateEmail", Namespace = "")]
    public class DraftUpdateEmailDC
    {
        [DataMember(Name = "submissionId")]
        public int SubmissionId { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }
    }

    [DataContract(Name = "account")]
    public class AccountDC
    {
        [DataMember(Name = "id")]
        public int ID { get; set; }

        [DataMember(Name = "accountType")]
        public AccountType AccountType { get; set; }

        [DataMember(Name = "fullName")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string FullName { get; set; }

        [DataMember(Name = "displayName")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string DisplayName { get; set; }

        /// <summary>
        /// only sid of the worker user is required. For the rest of user/group type, it will always be null.
        /// </summary>
        [DataMember(Name = "sid")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string Sid { get; set; }

        /// <summary>
        /// only email of the worker user is required. For the rest of user/group type, it will always be null.
        /// </summary>
        [DataMember(Name = "email")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string Email { get; set; }

        /// <summary>
        /// for either drafts or teams, their values are beyond the worker or user scope, they will always be null.
        /// </summary>
        [DataMember(Name = "drafts")]
        public DraftDCList Drafts { get; set; }


        [DataMember(Name = "teams")]
        public TeamDCList Teams { get; set; }

        /// <summary>
        /// only the worker and user types are required. For other type, userType is always set to null.
        /// </summary>
        [DataMember(Name = "userType")]
        public Obnevio.Forms.EntityModels.UserType? UserType { get; set; }

        /// <summary>
        /// only required for group type account.
        /// </summary>
        [DataMember(Name = "groupType")]
        public string GroupType { get; set; }

        /// <summary>
        /// only required for worker type account.
        /// </summary>
        [DataMember(Name = "isActivated")]
        public bool? IsActivated { get; set; }
    }

    [DataContract(Name = "accountResponse", Namespace = "")]
    public class AccountDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "accounts")]
        public List<AccountDC> AccountDCList { get; set; }

        public AccountDCListResponse() { }
    }

    [DataContract(Name = "account")]
    public class AccountRequestParameter
    {
        /// <summary>
        /// mode: "all", "specify", "none". 
        /// </summary>
        [DataMember(Name = "mode")]
        public string mode { get; set; }

        /// <summary>
        /// 'none', 'all' or 
        /// possible values: 'id', 'userId', 'displayName', 'sid'
        /// </summary>
        [DataMember(Name = "user_fields")]
        public string userFields { get; set; }

        /// <summary>
        /// mode: "all", "specify", "none". 
        /// </summary>
        [DataMember(Name = "draftMode")]
        public string draftMode { get; set; }

        /// <summary>
        /// 'none', 'all' or 
        /// possible values: 'id', 'submitterId', 'instanceId', 'instanceName', 'draftName', 'email', 'ipAddress', 'savedByUserId',
        /// 'savedByUserName', 'savedByDisplayName', 'savedDate'.
        /// </summary>
        [DataMember(Name = "draft_fields")]
        public string draftFields { get; set; }

        /// <summary>
        /// Possible value:'date_asc', 'date_des', 'name_asc' or 'name_des'.
        /// </summary>
        [DataMember(Name = "draft_sort")]
        public string draftSort { get; set; }

        /// <summary>
        /// mode: "all", "specify", "none". 
        /// </summary>
        [DataMember(Name = "teamMode")]
        public string teamMode { get; set; }

        /// <summary>
        /// 'none', 'all' or possible values: 'id' or 'team'.
        /// </summary>
        [DataMember(Name = "team_fields")]
        public string teamFields { get; set; }

        /// <summary>
        /// filters by either 'userName', 'userId', 'displayName' depends on the USER FIELD given.
        /// </summary>
        [DataMember(Name = "filter")]
        public string filter { get; set; }

        /// <summary>
        /// filter groups based on the group type. 
        /// acceptable values are any type in user.UserType enum e.g. UserType.Domain, UserType.External etc. 
        /// Multiple values can be passed into this parameter.
        /// Example: user.UserType.Domain|user.UserType.Ldap|user.UserType.External
        /// </summary>
        [DataMember(Name = "userTypeFilter")]
        public string userTypeFilter { get; set; }

        /// <summary>
        /// if filtering for groups, what type of group to search.
        /// </summary>
        [DataMember(Name = "groupTypeFilter")]
        public string groupTypeFilter { get; set; }

        /// <summary>
        /// a list of account IDs to filter against
        /// </summary>
        [DataMember(Name = "idFilter")]
        public List<String> idFilter { get; set; }

        /// <summary>
        /// a list of IDs to exclude from the search results
        /// </summary>
        [DataMember(Name = "excludeIds")]
        public List<String> excludeIds { get; set; }

        /// <summary>
        /// mode: "all", "none" . 
        /// Determines whether to get resume information for a worker.
        /// </summary>
        [DataMember(Name = "workerResumeMode")]
        public string workerResumeMode { get; set; }

        /// <summary>
        /// "resumeId" | "WorkerInstanceId". 
        /// Determines whether to include resume Id or the Worker Instance ID in the result.
        /// </summary>
        [DataMember(Name = "workerResume_fields")]
        public string workerResumeFields { get; set; }

        [DataMember(Name = "teamFilter")]
        public string teamFilter { get; set; }

        /// <summary> A limit on the number of obects to be returned </summary>
        [DataMember(Name = "limit")]
        public int? limit { get; set; }

        /// <summary> The offset into the records to be returned </summary>
        [DataMember(Name = "offset")]
        public int offset { get; set; }

        /// <summary> Optional sort clause </summary>
        [DataMember(Name = "sort")]
        public string sort { get; set; }

        [DataMember(Name = "accountType")]
        public int? accountType { get; set; }

        [DataMember(Name = "totalCountMode")]
        public string totalCountMode { get; set; }

        [DataMember(Name = "fuzzSearch")]
        public int? fuzzySearch { get; set; }

        /// <summary>
        /// set the default value for the properties of teh account get reqeust.
        /// </summary>
        public void SetDefaults()
        {
            mode = string.IsNullOrEmpty(mode) ? "all" : mode;
            userFields = string.IsNullOrEmpty(userFields) ? "all" : userFields;
            draftMode = string.IsNullOrEmpty(draftMode) ? "none" : draftMode;
            draftFields = string.IsNullOrEmpty(draftFields) ? "all" : draftFields;
            draftSort = string.IsNullOrEmpty(draftSort) ? "date_des" : draftSort;
            teamMode = string.IsNullOrEmpty(teamMode) ? "none" : teamMode;
            teamFields = string.IsNullOrEmpty(teamFields) ? "all" : teamFields;
            filter = string.IsNullOrEmpty(filter) ? "" : filter;
            userTypeFilter = string.IsNullOrEmpty(userTypeFilter) ? "" : userTypeFilter;
            idFilter = idFilter == null ? new List<string>() : idFilter;
            excludeIds = excludeIds == null ? new List<string>() : excludeIds;
            mode = string.IsNullOrEmpty(mode) ? "all" : mode;
            workerResumeMode = string.IsNullOrEmpty(workerResumeMode) ? "none" : workerResumeMode;
            workerResumeFields = string.IsNullOrEmpty(workerResumeFields) ? "resumeId,workerInstanceId" : workerResumeFields;
            teamFilter = string.IsNullOrEmpty(teamFilter) ? "" : teamFilter;
            limit = !limit.HasValue ? -1 : limit;
            sort = string.IsNullOrEmpty(sort) ? "displayname_asc" : sort;
            accountType = !accountType.HasValue ? -1 : accountType;
            totalCountMode = string.IsNullOrEmpty(totalCountMode) ? "hide" : totalCountMode;
            fuzzySearch = !fuzzySearch.HasValue ? 1 : fuzzySearch;
        }
    }

    /// <summary>
    /// Represents the information about a Formula that is populating a field in a form.
    /// </summary>
    [DataContract(Name = "formula", Namespace = "")]
    public class FormulaDC
    {
        /// <summary> Invalid error for when the function is receiving too many parameters </summary>
        public const string InvalidFunctionParamCount = "FUNCPARAMCOUNT";

        /// <summary> Constant for countif parsing </summary>
        public const string CountIf = "COUNTIF";

        [DataMember(Name = "expression", Order = 0)]
        public string Expression
        {
            get; set;
        }

        [DataMember(Name = "parsedExpression", Order = 1)]
        public string ParsedExpression
        {
            get; set;
        }

        /// <summary> User can specify the order of this formula for this target field if there are more than one formulas </summary>
        [DataMember(Name = "order", Order = 2)]
        public int? Order
        {
            get; set;
        }

        [DataMember(Name = "triggerFields", Order = 3)]
        public List<int> TriggerFields
        {
            get; set;
        }

        [DataMember(Name = "populatedField", Order = 4)]
        public int PopulatedField
        {
            get; set;
        }

        /// <summary> List of ID of fields used that is a complex control </summary>
        [DataMember(Name = "datasetOperands", Order = 5)]
        public List<int> DatasetOperands
        {
            get; set;
        }

        /// <summary> There are two type of error: FUNCPARAMCOUNT, DATATYPE</summary>
        [DataMember(Name = "errorType", Order = 6)]
        public string ErrorType
        {
            get; set;
        }

        [DataMember(Name = "disableOnReadonly", Order = 7)]
        public bool DisableOnReadonly
        {
            get; set;
        }
    }
}
