/*
 * Declares serializable data contracts: property bags whose DataMember names, not the C# property
 * names, become the serialized element names. The metric records derive from PerformanceMetricDC,
 * which lists its subclasses as KnownType so that collections typed to the base can carry derived
 * items. Each List<T> subclass marked with CollectionDataContract fixes both the wrapper element
 * name and the item element name. The response types combine one such list with totals or flags.
 * The types hold no logic and share no state; they depend on each other only by nesting, and team
 * members and roles nest inside each other.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Web;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>
    /// KnownType lets the DataContractSerializer accept the four listed subclasses wherever this
    /// base type is declared. Without that registration, serializing a derived instance through a
    /// base-typed member or list fails. A new subclass that should travel this way must be added to
    /// the list.
    /// </summary>
    [DataContract(Name = "performanceMetric")]
    [KnownType(typeof(StageMetricDC))]
    [KnownType(typeof(TaskLengthMetricDC))]
    [KnownType(typeof(DueDateMetricDC))]
    [KnownType(typeof(StepsOccurrenceDC))]
    public class PerformanceMetricDC
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        /// <summary>
        /// Nullable, so "no value" is written as nil rather than as 0, and a missing element reads
        /// back as null.
        /// </summary>
        [DataMember(Name = "cycleTime")]
        public double? CycleTime { get; set; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// IgnoreDataMember keeps these two ids off the wire. They are lost on a
        /// serialize–deserialize round trip and come back as 0.
        /// </summary>
        [IgnoreDataMember]
        public int BaseProcessId { get; set; }

        [IgnoreDataMember]
        public int BaseStepId { get; set; }
    }

    /// <summary>
    /// With no Order set, the serializer writes base-class members first and then this class's
    /// members, each group sorted alphabetically by data member name. For this type that gives
    /// cycleTime, name, sid and totalCount, then canvasOrder and stageId.
    /// </summary>
    [DataContract(Name = "stageMetric")]
    public class StageMetricDC : PerformanceMetricDC
    {
        [DataMember(Name = "stageId")]
        public int? StageId { get; set; }

        [DataMember(Name = "canvasOrder")]
        public int? CanvasOrder { get; set; }
    }

    /// <summary>
    /// This class has no DataContract attribute and is not among the base's KnownType entries.
    /// PathMetricDCList further down uses it as its item type.
    /// </summary>
    public class PathMetricDC : PerformanceMetricDC
    {
        [DataMember(Name = "sourceStepId")]
        public int SourceStepId { get; set; }

        [DataMember(Name = "targetStepId")]
        public int TargetStepId { get; set; }
    }

    /// <summary>
    /// StepId is nullable here but a plain int in TaskLengthMetricDC and DueDateMetricDC. Code that
    /// reads the three subclasses alike must allow for null only on this one.
    /// </summary>
    [DataContract(Name = "stepsOccurrence")]
    public class StepsOccurrenceDC : PerformanceMetricDC
    { 
        [DataMember(Name = "occurrenceCount")]
        public int? OccurrenceCount { get; set; }

        [DataMember(Name = "stepId")]
        public int? StepId { get; set; }
    }

    /// <summary>
    /// These List&lt;T&gt; subclasses exist so the attribute can name the wrapper element and each
    /// item element. A plain List&lt;StageMetricDC&gt; would get the serializer's generated
    /// collection names instead.
    /// </summary>
    [CollectionDataContract(Name = "stageMetrics", ItemName = "stageMetric")]
    public class StageMetricDCList : List<StageMetricDC>
    { }

    [CollectionDataContract(Name = "stepOccurrenceMetrics", ItemName = "stepOccurrenceMetric")]
    public class StepOccurrenceDCList : List<StepsOccurrenceDC>
    { }

    [CollectionDataContract(Name = "taskLengthMetrics", ItemName = "taskLengthMetric")]
    public class TaskLengthMetricDCList : List<TaskLengthMetricDC>
    { }

    /// <summary>
    /// The base-typed list can hold the KnownType subclasses. Each item whose runtime type is a
    /// subclass keeps its own members and is tagged with its contract type, so the reader rebuilds
    /// the subclass instead of the base.
    /// </summary>
    [CollectionDataContract(Name = "performanceMetrics", ItemName = "performanceMetric")]
    public class PerformanceMetricDCList : List<PerformanceMetricDC>
    { }

    /// <summary>
    /// The contract name is the element name clients see. Changing its spelling changes the wire
    /// format.
    /// </summary>
    [DataContract(Name = "stepsOccurenceSummary")]
    public class StepOccurrenceSummaryDC
    {
        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "typeDisplayname")]
        public string TypeDisplayname { get; set; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }
    }
    /// <summary>
    /// This list has no CollectionDataContract, so the serializer derives its element names from
    /// the item contract rather than from names chosen here.
    /// </summary>
    public class StepOccurrenceSummaryDCList : List<StepOccurrenceSummaryDC>
    { }

    [DataContract(Name = "instanceDistributionTotal")]
    public class InstanceDistributionTotalDC
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "total")]
        public int? Total { get; set; }
    }
    [CollectionDataContract(Name = "instanceDistributionsTotals", ItemName = "instanceDistributionTotal")]
    public class InstanceDistributionTotalDCList : List<InstanceDistributionTotalDC>
    { }

    /// <summary>
    /// Every count is nullable, so an absent figure stays distinct from a real zero in the
    /// serialized output.
    /// </summary>
    [DataContract(Name = "performanceSummary")]
    public class PerformanceSummaryDC
    {
        [DataMember(Name = "runningCount")]
        public int? RunningCount { get; set; }

        [DataMember(Name = "openedCount")]
        public int? OpenedCount { get; set; }

        [DataMember(Name = "completedCount")]
        public int? CompletedCount { get; set; }

        [DataMember(Name = "canceledCount")]
        public int? CanceledCount { get; set; }

        [DataMember(Name = "terminatedCount")]
        public int? TerminatedCount { get; set; }

        [DataMember(Name = "skippedCount")]
        public int? SkippedCount { get; set; }

        [DataMember(Name = "cycleTime")]
        public double? CycleTime { get; set; }
    }

    /// <summary>
    /// DefaultValue from System.ComponentModel is metadata only. A newly constructed instance still
    /// has null AccessId and SecretKey until they are assigned.
    /// </summary>
    [DataContract(Name = "queryStringAuthen")]
    public class QueryStringAuthenDC
    {
        /// <summary>
        /// The Access key (Access Key Id as per AWS CLI).
        /// </summary>
        [DataMember(Name = "accessId")]
        [DefaultValue("__NA")]
        public string AccessId { get; set; }

        /// <summary>
        /// The secret key (Secret Access Key as per AWS CLI).
        /// </summary>
        [DataMember(Name = "secretKey")]
        [DefaultValue("__NA")]
        public string SecretKey { get; set; }

        /// <summary>
        /// Indicates whether the access key is active or inactive.
        /// </summary>
        [DataMember(Name = "isActive")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Nullable, so an instance built before it is stored can travel without an id.
        /// </summary>
        [DataMember(Name = "id")]
        public int? ID { get; set; }
    }

    [DataContract(Name = "report")]
    public class ReportDC
    {

        [DataMember(Name = "viewId")]
        public int ViewId { get; set; }

        [DataMember(Name = "viewName")]
        public string ViewName { get; set; }

        [DataMember(Name = "businessProcesses")]
        public BusinessProcessDCList BusinessProcesses { get; set; }

        [DataMember(Name = "isFavorite")]
        public bool? IsFavorite { get; set; }

        /// <summary>
        /// The list is null unless assigned. A null list is written as nil, and an empty list as an
        /// empty element.
        /// </summary>
        [DataMember(Name = "subViewIds")]
        public List<int> SubViewIds { get; set; }

        [DataMember(Name = "createdBy")]
        public UserStubDC CreatedBy { get; set; }

        [DataMember(Name = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// A nullable enum, so a report with no type set serializes as nil rather than as the
        /// enum's zero member.
        /// </summary>
        [DataMember(Name = "type")]
        public ReportType? Type { get; set; }

        [DataMember(Name = "chartType")]
        public int? ChartType { get; set; }

        [DataMember(Name = "isAdmin")]
        public bool? IsAdmin { get; set; }

        [DataMember(Name = "hasSchedule")]
        public bool? HasSchedule { get; set; }
    }

    [CollectionDataContract(Name = "reports", ItemName = "report")]
    public class ReportDCList : List<ReportDC>
    { }

    /// <summary>
    /// Namespace = "" puts this contract in the empty XML namespace. Contracts without that
    /// argument get the serializer's default namespace, which is built from the CLR namespace.
    /// </summary>
    [DataContract(Name = "reportsResponse", Namespace = "")]
    public class ReportDCListResponse
    { 
        [DataMember(Name = "reports")]
        public ReportDCList ReportDCList { get; set; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// A plain bool is always written, as false when never set, unlike the nullable members
        /// around it.
        /// </summary>
        [DataMember(Name = "splitReportNotification")]
        public bool SplitReportNotification { get; set; }
    }

    /// <summary>
    /// This response has the same contract name and namespace as ResourceUpdatedResponseDC, which
    /// it extends. Its inherited members updatedAtUTC, updatedAt, lastChange and updatedBy are
    /// written before id and name.
    /// </summary>
    [DataContract(Name = "response", Namespace = "")]
    public class ResourceCreatedResponseDC : ResourceUpdatedResponseDC
    {
        /// <summary>
        /// Typed as object, so the serializer records the runtime type with the value. Primitive
        /// ids such as int or string need no extra registration; any custom id type would have to
        /// be a known type.
        /// </summary>
        [DataMember(Name = "id")]
        public object Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }

    [DataContract(Name = "resource")]
    public class ResourceDC 
    {
        [DataMember(Name = "url")]
        public string URL { get; set; }
    }

    [DataContract(Name = "response", Namespace = "")]
    public class ResourceUpdatedResponseDC
    {
        /// <summary>
        /// The members are virtual, so a subclass can override them.
        /// </summary>
        [DataMember(Name = "updatedAtUTC")]
        public virtual DateTime UTCDateUpdated { get; set; }

        /// <summary>
        /// DateTimeOffset carries its UTC offset along with the clock time, unlike the plain
        /// DateTime member above.
        /// </summary>
        [DataMember(Name = "updatedAt")]
        public virtual DateTimeOffset LocalDateUpdated { get; set; }

        [DataMember(Name = "lastChange")]
        public virtual string UpdateOption { get; set; }

        [DataMember(Name = "updatedBy")]
        public virtual UserDC UpdatedBy { get; set; }
    }

    /// <summary>
    /// A generic pairing of one int and one string under the element names "int" and "string".
    /// </summary>
    [DataContract(Name = "simple", Namespace = "")]
    public class SimpleDC
    {
        [DataMember(Name = "int")]
        public int Int { get; set; }

        [DataMember(Name = "string")]
        public string String { get; set; }
    }

    [DataContract(Name = "simpleList", Namespace = "")]
    public class SimpleDCList
    {
        /// <summary>
        /// The C# property name is lowercase, but only the data member name "array" appears on the
        /// wire. The array is null unless assigned.
        /// </summary>
        [DataMember(Name = "array")]
        public SimpleDC[] list { get; set; }
    }

    /// <summary>
    /// Nullable members can be omitted as nil. The non-nullable bools IsDeleted, IsArchived and
    /// HasForm are always written and default to false.
    /// </summary>
    [DataContract(Name = "taskMetric")]
    public class TaskMetricDC
    {
        [DataMember(Name = "resumeId")]
        public string ResumeId { get; set; }

        [DataMember(Name = "submissionId")]
        public int? SubmissionId { get; set; }

        [DataMember(Name = "instanceId")]
        public int? InstanceId { get; set; }

        [DataMember(Name = "bpInstanceId")]
        public int? BpInstanceId { get; set; }

        [DataMember(Name = "processId")]
        public int? ProcessId { get; set; }

        [DataMember(Name = "processName")]
        public string ProcessName { get; set; }

        [DataMember(Name = "stepId")]
        public int? StepId { get; set; }

        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }
        
        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        [DataMember(Name = "lastAssigned")]
        public DateTime? LastAssigned { get; set; }

        [DataMember(Name = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        [DataMember(Name = "lastUpdatedBy")]
        public ApproverDC LastUpdatedBy { get; set; }

        [DataMember(Name = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [DataMember(Name = "completionDate")]
        public DateTime? CompletionDate { get; set; }

        [DataMember(Name = "dueDate")]
        public DateTime? DueDate { get; set; }

        [DataMember(Name = "priority")]
        public int? Priority { get; set; }

        [DataMember(Name = "approverList")]
        public ApproverDCList ApproverList { get; set; }

        [DataMember(Name = "teamId")]
        public int? TeamId { get; set; }

        [DataMember(Name = "team")]
        public string Team { get; set; }

        [DataMember(Name = "taskStatus")]
        public string TaskStatus { get; set; }

        [DataMember(Name = "taskStage")]
        public string TaskStage { get; set; }

        [DataMember(Name = "canReassign")]
        public bool? CanReassign { get; set; }

        [DataMember(Name = "taskOwner")]
        public int? TaskOwner { get; set; }

        [DataMember(Name = "completedBy")]
        public ApproverDC CompletedBy { get; set; }

        [DataMember(Name = "cycleTime")]
        public double? CycleTime { get; set; }

        [DataMember(Name = "performanceTime")]
        public double? PerformanceTime { get; set; }

        [DataMember(Name = "completionStatus")]
        public string CompletionStatus { get; set; }

        [DataMember(Name = "overduePrediction")]
        public decimal? OverduePrediction { get; set; }

        /// <summary>
        /// The element type is a nullable enum, so individual entries in the list may be null, as
        /// well as the list itself.
        /// </summary>
        [DataMember(Name = "predictionReasons")]
        public List<OverduePredictionReason?> PredictionReasons { get; set; }

        [DataMember(Name = "draftId")]
        public int? DraftId { get; set; }

        [DataMember(Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        [DataMember(Name = "resumeStatus")]
        public int? ResumeStatus { get; set; }

        [DataMember(Name = "isArchived")]
        public bool IsArchived { get; set; }

        [DataMember(Name = "hasForm")]
        public bool HasForm { get; set; }

        [DataMember(Name = "emailNotificationEnabled")]
        public bool? EmailNotificationEnabled { get; set; }

        [DataMember(Name = "action")]
        public string Action { get; set; }
    }

    /// <summary>
    /// Wraps task rows under "taskMetrics", with each row written as "taskMetric".
    /// </summary>
    [CollectionDataContract(Name = "taskMetrics", ItemName = "taskMetric")]
    public class TaskMetricDCList : List<TaskMetricDC>
    { }

    //Property order affects generated WADL
    [DataContract(Name = "taskMetricsResponse", Namespace = "")]
    public class TaskMetricDCListResponse
    {
        /// <summary>
        /// When no Order is set, the DataContractSerializer writes members alphabetically by data
        /// member name: accessType, pageTitle, shownColumns, taskMetrics, teamsWhereManager,
        /// titleStageName, titleStepName, totalCount. That order does not follow the source order
        /// here.
        /// </summary>
        [DataMember(Name = "pageTitle")]
        public string PageTitle { get; set; }

        [DataMember(Name = "taskMetrics")]
        public TaskMetricDCList TaskMetricDCList { get; set; }

        [DataMember(Name = "shownColumns")]
        public List<string> ShownColumns { get; set; }

        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "accessType")]
        public string AccessType { get; set; }

        [DataMember(Name = "teamsWhereManager")]
        public List<int> TeamsWhereManager { get; set; }

        [DataMember(Name = "titleStageName")]
        public string TitleStageName { get; set; }

        [DataMember(Name = "titleStepName")]
        public string TitleStepName { get; set; }

    }

    [DataContract(Name = "taskSubmissionActions")]
    public class TaskSubmissionActionsDC
    {
        [DataMember(Name = "actions")]
        public List<string> Actions { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }
    }

    /// <summary>
    /// The members inherited from PerformanceDashboardDC are serialized ahead of the ones declared
    /// below.
    /// </summary>
    [DataContract(Name = "taskPerformance", Namespace = "")]
    public class TaskPerformanceDC : PerformanceDashboardDC
    {
        [DataMember(Name = "taskDueDateMetrics")]
        public DueDateMetricDCList TaskDueDateMetrics { get; set; }

        [DataMember(Name = "totalOnTime")]
        public int? TotalOnTime { get; set; }

        [DataMember(Name = "totalAtRisk")]
        public int? TotalAtRisk { get; set; }

        [DataMember(Name = "totalOverdue")]
        public int? TotalOverdue { get; set; }

        [DataMember(Name = "taskLengthMetrics")]
        public TaskLengthMetricDCList TaskLengthMetrics { get; set; }

        [DataMember(Name = "userMetrics")]
        public PerformanceMetricDCList UserMetrics { get; set; }

        [DataMember(Name = "userDueDateMetrics")]
        public DueDateMetricDCList UserDueDateMetrics { get; set; }

        /// <summary>
        /// The property name begins in lowercase, but the wire name is "bothSharedTotals". Renaming
        /// the property does not affect serialized output; renaming the data member does.
        /// </summary>
        [DataMember(Name = "bothSharedTotals")]
        public TaskDistributionTotalDCList bothSharedTotalsDCList { get; set; }
    }

    /// <summary>
    /// This class is registered as a KnownType on PerformanceMetricDC, so it can be carried inside
    /// PerformanceMetricDCList as well as in its own TaskLengthMetricDCList.
    /// </summary>
    [DataContract(Name = "taskLengthMetric", Namespace = "")]
    public class TaskLengthMetricDC : PerformanceMetricDC
    {
        [DataMember(Name = "stepId")]
        public int StepId { get; set; }

        [DataMember(Name = "taskCycleTime")]
        public double? TaskCycleTime { get; set; }

    }

    /// <summary>
    /// StepId is a plain int, so an unset value is written as 0 rather than omitted.
    /// </summary>
    [DataContract(Name = "dueDateMetric", Namespace = "")]
    public class DueDateMetricDC : PerformanceMetricDC
    {
        [DataMember(Name = "stepId")]
        public int StepId { get; set; }

        [DataMember(Name = "totalOverdue")]
        public int? TotalOverdue { get; set; }
    }

    /// <summary>
    /// Unlike most other collections here, this one and PathMetricDCList set Namespace = "". Their
    /// element names therefore fall in the empty namespace.
    /// </summary>
    [CollectionDataContract(Name = "dueDateMetrics", Namespace = "", ItemName = "dueDateMetric")]
    public class DueDateMetricDCList : List<DueDateMetricDC>
    { }

    [CollectionDataContract(Name = "pathMetrics", Namespace = "", ItemName = "pathMetric")]
    public class PathMetricDCList : List<PathMetricDC>
    { }

    [DataContract(Name = "taskDistributionTotal")]
    public class TaskDistributionTotalDC
    { 
        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [DataMember(Name = "onTime")]
        public int? OnTime { get; set; }

        [DataMember(Name = "overdue")]
        public int? Overdue { get; set; }

        [DataMember(Name = "total")]
        public int? Total { get; set; }
    }
    [CollectionDataContract(Name = "taskDistributionTotals", ItemName = "taskDistributionTotal")]
    public class TaskDistributionTotalDCList : List<TaskDistributionTotalDC>
    { }

    /// <summary>
    /// Settings and the two rights values are long? and are carried as raw numbers. Nothing in this
    /// type interprets them.
    /// </summary>
    [DataContract(Name = "team", Namespace = "")]
    public class TeamDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "tenantId")]
        public int? TenantId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name= "description")]
        public string Description { get; set; }

        [DataMember(Name = "settings")]
        public long? Settings { get; set; }

        [DataMember(Name = "dateCreated")]
        public DateTime? DateCreated { get; set; }

        [DataMember(Name = "createdBy")]
        public UserDC CreatedBy { get; set; }

        /// <summary>
        /// Members and Roles each hold their own lists. A role's member nested in Roles is a
        /// separate entry in the output, even if it is the same member as one listed here.
        /// </summary>
        [DataMember(Name= "members")]
        public TeamMemberDCList Members { get; set; }

        [DataMember(Name = "yourMemberRights")]
        public long? YourMemberRights { get; set; }

        [DataMember(Name = "yourAdminRights")]
        public long? YourAdminRights { get; set; }

        [DataMember(Name = "roles")]
        public TeamRoleDCList Roles { get; set; }

        [DataMember(Name = "myTaskOwnedCount")]
        public int? MyTaskOwnedCount { get; set; }

        [DataMember(Name = "myTaskAvailableCount")]
        public int? MyTaskAvailableCount { get; set; }

        /// <summary>
        /// Kept separate from Members, so it can report a total larger than the number of members
        /// actually included.
        /// </summary>
        [DataMember(Name = "membersTotalCount")]
        public int? MembersTotalCount { get; set; }
    }

    [CollectionDataContract(Name = "teams", ItemName = "team", Namespace = "")]
    public class TeamDCList : List<TeamDC>
    { }

    [DataContract(Name = "teamResponse", Namespace = "")]
    public class TeamDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "teams")]
        public TeamDCList TeamDCList { get; set; }
    }


    /// <summary>
    /// The same members as TeamDCListResponse under a different contract name, so each wraps its
    /// teams under its own root element.
    /// </summary>
    [DataContract(Name = "teamSetting", Namespace = "")]
    public class TeamSettingDC
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "teams")]
        public TeamDCList TeamDCList { get; set; }
    }

    [DataContract(Name = "teamMember", Namespace = "")]
    public class TeamMemberDC
    {
        /// <summary>
        /// A non-nullable int, so a member that has not yet been stored is written with id 0.
        /// </summary>
        [DataMember(Name = "id")] public int Id { get; set; }

        [DataMember(Name = "teamId")]
        public int? TeamId { get; set; }

        [DataMember(Name = "adminRights")]
        public long? AdminRights { get; set; }

        [DataMember(Name = "memberRights")]
        public long? MemberRights { get; set; }

        /// <summary>
        /// A plain DateTime, so an unset join date serializes as DateTime.MinValue, while LeaveDate
        /// can be nil.
        /// </summary>
        [DataMember(Name = "joinDate")]
        public DateTime JoinDate { get; set; }

        [DataMember(Name = "leaveDate")]
        public DateTime? LeaveDate { get; set; }

        /// <summary>
        /// The element is named "user" even though the property is Account. Clients see "user".
        /// </summary>
        [DataMember(Name = "user")]
        public TeamMemberAccountDC Account { get; set; }

        [DataMember(Name = "roles")]
        public TeamRoleDCList Roles { get; set; }
    }

    [CollectionDataContract(Name = "teamMembers", ItemName = "teamMember", Namespace = "")]
    public class TeamMemberDCList : List<TeamMemberDC>
    { }

    /// <summary>
    /// Roles hold Members and members hold Roles, so the types nest inside each other. If an object
    /// graph puts a member back inside its own role's Members, it forms a cycle, and the
    /// DataContractSerializer rejects that unless reference tracking is enabled.
    /// </summary>
    [DataContract(Name = "teamRole", Namespace = "")]
    public class TeamRoleDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "teamId")]
        public int? TeamId { get; set; }

        /// <summary>
        /// As with the access keys, DefaultValue does not initialize Name or Description; both
        /// start as null.
        /// </summary>
        [DataMember(Name = "name")]
        [DefaultValue("__NA")]
        public string Name { get; set; }

        [DataMember(Name = "description")]
        [DefaultValue("__NA")]
        public string Description { get; set; }

        [DataMember(Name = "members")]
        public TeamMemberDCList Members { get; set; }

        /// <summary>
        /// Holds account entries directly, alongside the full TeamMemberDC entries in Members.
        /// </summary>
        [DataMember(Name = "memberNames")]
        public List<TeamMemberAccountDC> MemberNames { get; set; }
    }

    [CollectionDataContract(Name = "teamRoles", ItemName = "teamRole", Namespace = "")]
    public class TeamRoleDCList : List<TeamRoleDC>
    { }
}
