/*
 * Declares the option sets shared across the forms system: how instances and related records are
 * retrieved or preloaded, hidden and dynamic field validation rules, sign-in and e-mail approval
 * modes, LDAP migration progress, task distribution and e-mail template kinds, query escaping
 * styles, formula error kinds, editable task properties and preset date ranges. The types hold no
 * logic, but several fix their underlying type or numeric values explicitly.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obnevio.Forms.EntityModels
{
    public enum InstanceRetrievalMode
    {
        DEFAULT,
        CURRENT_INSTANCE,
        HISTORY_INSTANCE,
        All,
        Process,
        Task,
        PERFORMANCE,
        MEDIC
    }

    public enum FieldPreLoading
    {
        None,
        DataSet,
        Member
    }

    public enum MainInstancePreLoading
    {
        None,
        WorkerInstance,
        Process,
        NoPreloading = None,
        WORKER_INSTANCES = WorkerInstance,
        WithWorkerInstances = WorkerInstance
    }

    public enum InstanceToResumePreLoading
    {
        None,
        WorkerInstance,
        WithInstanceAndWorkerInstance,
        BPLevelDetail
    }

    /// <summary>
    /// Backed by short with explicit values, so Ignore is always 0 and NoValidation 1 whatever the
    /// member order.
    /// </summary>
    public enum HiddenFieldValidationType : short
    {
        Ignore = 0,
        NoValidation = 1
    }

    public enum DynamicFieldValidationType : short
    {
        Required = 0,
        Optional = 1,
        Min = 2,
        Max = 3,
        Range = 4,
        Pattern = 5,
        MaxLength = 6
    }

    public enum FormsAuthenticationType
    {
        SSO,
        FormsAuthentication
    }

    public enum LengthMetric
    {
        Longest,
        Shortest,
        AverageCycleTime,
        CycleTime,
        TotalCycleTime
    }

    public enum LikelyOverdueType
    {
        MostLikely,
        LeastLikely,
        PriorityByChronology
    }

    public enum EmailApprovalSetting
    {
        NotSet,
        EmailLink,
        EmailServer,
        DirectApprovalLink = EmailLink,
        EmailServerResponse = EmailServer,
        EnableEmailApprovalServer = EmailServer
    }
    /// <summary>
    /// Numbering starts at 1, so the default value 0 of an unset field matches no named status.
    /// </summary>
    public enum LdapMigrationStatus
    {
        NOTMIGRATED = 1,
        INPROGRESS = 2,
        INCOMPLETE = 3,
        TERMINATED = 4,
        COMPLETED = 5
    }

    public enum DistributionType
    {
        User,
        Team,
    }

    /// <summary>
    /// Represents the Epf_Task_EmailTemplate.type value
    /// </summary>
    public enum EmailTemplateType
    {
        Draft,
        Retrieve,
        Notification,
        Repeatable,
        Terminated,
        Suspended,

        // The names of the same template types (the templates_type of cf_templates) in other callers.
        FormSaved = Draft,
        SaveAsDraftEmailNotification = Draft,
        PasswordReset = Retrieve,
        FormSubmission = Notification,
        AggregateNotification = Repeatable,
        InstanceTerminated = Terminated,
        FormSubmissionSuspended = Suspended,
    }

    /// <summary>
    /// This enum defines the type of escape characters during querystring parsing
    /// </summary>
    public enum EscapeChoices
    {
        Brackets,
        DoubleQuotes,
        Backtick,
        Nothing
    }

    /// <summary>
    /// Under DataContract serialization members travel as their EnumMember strings, for example
    /// VariableName as "varName", in an empty namespace.
    /// </summary>
    [DataContract(Name = "formulaErrorType", Namespace = "")]
    public enum FormulaErrorType
    {
        [EnumMember(Value = "none")]
        None,

        [EnumMember(Value = "varName")]
        VariableName,

        [EnumMember(Value = "funcName")]
        FunctionName,

        [EnumMember(Value = "syntax")]
        Syntax,

        [EnumMember(Value = "funcParam")]
        FunctionParameterCount,

        [EnumMember(Value = "cycle")]
        DependencyCycle,

        [EnumMember(Value = "countif")]
        CountIfParam,

        [EnumMember(Value = "countif")]
        OutdatedCountIf = CountIfParam
    }

    /// <summary>
    /// Priority follows as 2, and 0 names no property.
    /// </summary>
    public enum EditTaskProperty
    {
        DueDate = 1,
        Priority,
        EditDueDate = DueDate,
        EditPriority = Priority
    }

    /// <summary>
    /// Stored in a byte, values run from Custom at 0 to Unknown at 14. Each Description holds a
    /// short code for its range, such as "ytd" for YearToDate.
    /// </summary>
    public enum DateRangeType : byte
    {
        [Description("custom")]
        Custom,

        [Description("lmonth")]
        LastMonth,

        [Description("lquarter")]
        LastQuarter,

        [Description("lyear")]
        LastYear,

        [Description("today")]
        Today,

        [Description("tweek")]
        ThisWeek,

        [Description("tmonth")]
        ThisMonth,

        [Description("tquarter")]
        ThisQuarter,

        [Description("ytd")]
        YearToDate,

        [Description("last7d")]
        Last7Days,

        [Description("last14d")]
        Last14Days,

        [Description("last30d")]
        Last30Days,

        [Description("lweek")]
        LastWeek,

        [Description("l2week")]
        Last2Weeks,

        /// <summary>
        /// Carries no Description, unlike every other member.
        /// </summary>
        Unknown,
    }

    /// <summary>The version state of a process (cf_bp_processes.is_global): 1 is the active version.</summary>
    public enum BPVersionStatus
    {
        Inactive = 0,
        Active = 1
    }

    /// <summary>Whether a user step may be worked offline (cf_bp_steps.auto_offline).</summary>
    public enum BPStepAutoOffline
    {
        Disabled = 0,
        Enabled = 1
    }
}
