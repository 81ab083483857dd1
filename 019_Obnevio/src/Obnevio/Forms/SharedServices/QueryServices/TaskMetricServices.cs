/*
 * Serves task metric lists. Request strings become an Entity Framework predicate, a sort key and a
 * page over task_metrics_mapping rows. TaskMetricsMappingQueryObject runs the query, and each row
 * is mapped into a TaskMetricDC that fills only the fields the caller selected. Initialize parses
 * the field list, filter, list mode and retrieval mode once into fields, and the filter builders,
 * sort builders and row mapping all read that shared state. Get and GetUserTasks check access,
 * build one predicate and reuse it for both the page of rows and the total count. The static
 * approver helpers build approver lists without needing instance state.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Http;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.Routing;
using Newtonsoft.Json;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Obnevio.Forms.EntityModels.DataModels;
using Obnevio.Forms.CommonUtils.Logging;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Holds state parsed from one set of request strings: filter, modes, current user and helper
    /// services. The string-taking constructors, or a later call to Initialize, must run before
    /// Get, GetUserTasks or any filter builder reads _Filter. The context-only constructor leaves
    /// the filter and the modes unset.
    /// </summary>
    public class TaskMetricServices : ApiQueryServices
    {
        /// <summary>
        /// Status strings taken from RoutingHistoryStatus and kept in static fields, so the LINQ
        /// expressions below compare status columns against fixed string values. SUSPENDED2 ranks
        /// with SUSPENDED in the status sort. CLAIMED decides which user snapshot column stands for
        /// the last assignee in the filters and the approver lists.
        /// </summary>
        public static readonly string COMPLETE = RoutingHistoryStatus.Complete.StatusString();
        public static readonly string TERMINATED = RoutingHistoryStatus.Terminated.StatusString();
        public static readonly string ASSIGNED = RoutingHistoryStatus.Assigned.StatusString();
        public static readonly string REASSIGNED = RoutingHistoryStatus.Reassigned.StatusString();
        public static readonly string RUNNING = RoutingHistoryStatus.Running.StatusString();
        public static readonly string INTERRUPTED = RoutingHistoryStatus.Interrupted.StatusString();
        public static readonly string SUSPENDED = RoutingHistoryStatus.Suspended.StatusString();
        public static readonly string SUSPENDED2 = RoutingHistoryStatus.SuspendedInterruptedTimer.StatusString();
        public static readonly string CLAIMED = RoutingHistoryStatus.Claimed.StatusString();
        public static readonly string RELEASED = RoutingHistoryStatus.Released.StatusString();
        public static readonly string ASSIGNED_BY_ROUND_ROBIN = RoutingHistoryStatus.AssignedByRoundRobin.StatusString();
        public static readonly string SKIPPED = RoutingHistoryStatus.Skipped.StatusString();

        /// <summary>
        /// Lazily cached view of the query parameters as a field selector. Every IsSelected call in
        /// this class decides whether a response or DC member is computed at all, so an unselected
        /// member costs no lookups or queries.
        /// </summary>
        IFieldsSelector _fieldSelector = null;
        protected IFieldsSelector _FieldSelector => _fieldSelector ?? (_fieldSelector = _TaskMetricQueryParameters as IFieldsSelector);

        /// <summary>
        /// Parsed request parameters. Initialize copies _Filter, _TaskRetrievalMode and
        /// _TaskListMode out of this object, and those copies decide which clauses
        /// GetFilterCriteria adds, which drilldown branch runs and which page title is built.
        /// </summary>
        TaskMetricQueryParameters _TaskMetricQueryParameters;
        WorkerHistoryQueryObject _WorkerHistoryQueryObject;
        TaskMetricsMappingQueryObject _TaskMetricsMappingQueryObject;
        private TaskMetricFilter _Filter;
        private TaskRetrievalMode _TaskRetrievalMode;
        private TaskListmode _TaskListMode;
        JsonSerializerSettings _JsonSerializerSettings;
        private CymeTixUser _CurrentUser;

        /// <summary>
        /// The user and team services are used only by the page title helpers, to turn selected
        /// sids and team ids into names.
        /// </summary>
        UserServices _UserService;
        TeamServices _TeamService;
        /// <summary>
        /// When true, GetFilterCriteria skips the approverList search branch. That branch runs
        /// snapshot and approver lookups before the main query is built.
        /// </summary>
        bool _DisableExpensiveSearch;

        public TaskMetricServices(IWebApiContext webApiContext, string taskMetricFields, string filter, string taskMode, string retrievalMode = "", bool disableExpensiveSearch = false)
        {
            // The context is stored before Initialize runs, because Initialize reads the current
            // user and the user's time zone from it and builds the name services from it.
            _WebApiContext = webApiContext;
            Initialize(taskMetricFields, filter, taskMode, retrievalMode, disableExpensiveSearch);
        }
        /// <summary>
        /// Lightweight form that sets only the user and the mapping query object. _Filter and the
        /// modes stay unset, so members that read them need another constructor or a call to
        /// Initialize first. Construction throws ArgumentNullException when the context has no
        /// logged-on user.
        /// </summary>
        public TaskMetricServices(IWebApiContext webApiContext)
        {
            _WebApiContext = webApiContext;
            _CurrentUser = _WebApiContext.CurrentLogonUserStub;
            _TaskMetricsMappingQueryObject = new TaskMetricsMappingQueryObject();
            if (_CurrentUser == null)
            {
                throw new ArgumentNullException("currentLogonUser");
            }
        }

        /// <summary>
        /// Hands the entity context and identity to the base class, then runs the same Initialize
        /// as the web-context constructor, with the expensive search left enabled.
        /// </summary>
        public TaskMetricServices(IEntityContext appContext, ObnevioIdentity currentUser, string taskMetricFields, string filter, string taskMode, string retrievalMode = "")
            : base(appContext, currentUser)
        {
            Initialize(taskMetricFields, filter, taskMode, retrievalMode);
        }

        public void Initialize(string taskMetricFields, string filter, string taskMode, string retrievalMode, bool disableExpensiveSearch = false)
        {
            // The raw field, filter, list mode and retrieval mode strings are parsed together with
            // the user's time zone id. The three copies below let the rest of the class read the
            // filter and modes without going back through the parameter object.
            _TaskMetricQueryParameters = new TaskMetricQueryParameters(taskMetricFields, filter, taskMode, retrievalMode, _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id);
            _Filter = _TaskMetricQueryParameters.Filter;
            _TaskRetrievalMode = _TaskMetricQueryParameters.RetrievalMode;
            _TaskListMode = _TaskMetricQueryParameters.ListMode;
            _WorkerHistoryQueryObject = new WorkerHistoryQueryObject();
            _TaskMetricsMappingQueryObject = new TaskMetricsMappingQueryObject();
            _JsonSerializerSettings = new JsonSerializerSettings();
            _CurrentUser = _WebApiContext.CurrentLogonUserStub;

            // The user service asks for display names only, and the team service for names only.
            // Both exist solely for GetUserNamesPageTitle and GetTeamNamesPageTitle.
            _UserService = new UserServices(_WebApiContext, "all", "displayName", "none", "none", "none", "none", "none", "", "hide");
            _TeamService = new TeamServices(_WebApiContext, "name", "none", "none", "none");
            _DisableExpensiveSearch = disableExpensiveSearch;

            // The user check runs last, after the services are built. A null user ends
            // construction with ArgumentNullException.
            if (_CurrentUser == null)
            {
                throw new ArgumentNullException("currentLogonUser");
            }
        }

        /// <summary>
        /// Returns a Task Monitoring list for the specified bp_id.
        /// </summary>
        /// <param name="sortBy">A comma separated list consisting of this format: [fieldname]_[Asc|Des]. The comparer should be case insensitive.</param>
        /// <param name="thenSortBy">Can provide secondary sorting of results in same format as sortBy. Must be a valid sort by field.</param>
        /// <param name="searchBy">A search string that is matched against the shown columns.</param>
        /// <param name="limit">Max number of datacontracts to return.</param>
        /// <param name="offset">Number of datacontracts to offset for pagination.</param>
        public TaskMetricDCListResponse Get(int bpid, string sortBy, string thenSortBy, string searchBy, int limit, int offset)
        {
            // Authorization is resolved before any data is read, so a caller with no grant gets
            // the not-authorized exception and no query runs. Each response member is filled only
            // when selected. The predicate is built once and shared by the list and the count, so
            // TotalCount describes the same set of rows that limit and offset page through.
            TaskMetricDCListResponse response = new TaskMetricDCListResponse();
            // We always need the Authorization information so we know what to send back about the end user's role
            AuthorizationDC authorization = GetAuthorizationInfo(bpid);

            if (_FieldSelector.IsSelected(() => response.ShownColumns))
            {
                // Shown columns come from the user's saved layout for this process. They are also
                // the set of columns that searchBy is matched against in GetFilterCriteria, so
                // hiding a column removes it from the search.
                response.ShownColumns = _WebApiContext.UserRepository.GetTaskShownColumns(_CurrentUser.SID, bpid).ToList();
            }

            // Passing bp_id restricts every clause to this process. GetUserTasks leaves it out, so
            // its search spans all processes.
            var filterCriteria = GetFilterCriteria(searchBy, response.ShownColumns, bp_id: bpid);

            if (_FieldSelector.IsSelected(() => response.TaskMetricDCList))
            {
                response.TaskMetricDCList = GetTaskMetrics(filterCriteria, sortBy, thenSortBy, limit, offset);
            }
            if (_FieldSelector.IsSelected(() => response.TotalCount))
            {
                // The count reuses the same predicate without sort, limit or offset.
                response.TotalCount = _TaskMetricsMappingQueryObject.DoQueryForTaskMetricCounts(filterCriteria, _WebApiContext.AppContext);
            }
            // Add the authorization level to the response 
            if (_FieldSelector.IsSelected(() => response.AccessType))
            {
                // The access type comes from whichever grant GetAuthorizationInfo accepted: the
                // metrics table grant or the performance dashboard grant.
                response.AccessType = authorization.AccessType.ToString();
            }
            if (_FieldSelector.IsSelected(() => response.TeamsWhereManager))
            {
                response.TeamsWhereManager = authorization.TeamsWhereManager;
            }

            // Page titles exist only for the user, team and step list modes. Default mode leaves
            // PageTitle null without calling GetPageTitle.
            if (_FieldSelector.IsSelected(() => response.PageTitle) && _TaskListMode != TaskListmode.Default)
            {
                response.PageTitle = GetPageTitle(_TaskMetricQueryParameters.Filter, _TaskListMode, bpid);
            }

            // The main process is looked up once and serves both the stage title lookup and the
            // step title lookup below.
            var mainProcess = cf_bp_processes.GetMainProcessOfBp(_WebApiContext.AppContext, bpid);

            if (_FieldSelector.IsSelected(() => response.TitleStageName) && !string.IsNullOrEmpty(_Filter.TitleStageId))
            {
                // Only the first id of a comma list is used for the title; "12,15" gives 12. A
                // non-numeric entry makes int.Parse throw. The milestone is then searched only
                // among the main process's milestones.
                int? titleStageId = _Filter.TitleStageId.Split(',').Select(int.Parse).ToList().FirstOrDefault();
                if (titleStageId != null)
                {
                    var milestone = cf_bp_milestones.GetMilestonesByProcessId(_WebApiContext.AppContext, mainProcess.process_id).FirstOrDefault(m => m.milestone_id == titleStageId);
                    if (milestone != null)
                    {
                        response.TitleStageName = milestone.name;
                    }
                }
            }

            if (_FieldSelector.IsSelected(() => response.TitleStepName) && !string.IsNullOrEmpty(_Filter.TitleStepId))
            {
                int? titleStepId = _Filter.TitleStepId.Split(',').Select(int.Parse).ToList().FirstOrDefault();
                if (titleStepId != null)
                {
                    // The step is looked for in the main process first, then in each child process
                    // in order, stopping at the first match. If no process has the step,
                    // TitleStepName stays unset.
                    var step = cf_bp_steps.GetStepById(_WebApiContext.AppContext, mainProcess.process_id, titleStepId.Value);
                    if (step != null)
                    {
                        response.TitleStepName = step.name;
                    }
                    else if (step == null && mainProcess.cf_bp_processes_all_children.Any())
                    {
                        foreach (var child in mainProcess.cf_bp_processes_all_children)
                        {
                            step = cf_bp_steps.GetStepById(_WebApiContext.AppContext, child.process_id, titleStepId.Value);
                            if (step != null)
                            {
                                response.TitleStepName = step.name;
                                break;
                            }
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Returns a Task Monitoring list for user tasks list page. Does not return workload header informationor task header information.
        /// </summary>
        /// <param name="sortBy">A comma separated list consisting of this format: [fieldname]_[Asc|Des]. The comparer should be case insensitive.</param>
        /// <param name="thenSortBy">Can provide secondary sorting of results in same format as sortBy. Must be a valid sort by field.</param>
        /// <param name="searchBy">A search string that is matched against the shown columns.</param>
        /// <param name="limit">Max number of datacontracts to return.</param>
        /// <param name="offset">Number of datacontracts to offset for pagination.</param>
        public TaskMetricDCListResponse GetUserTasks(string sortBy, string thenSortBy, string searchBy, int limit, int offset)
        {
            // Requires the system-wide query role at own-tenant scope. Without it the method
            // throws before any column or row lookup.
            TaskMetricDCListResponse response = new TaskMetricDCListResponse();
            
            if(!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsSystemRole.SolutionDateQueryUser, TenantScope.Own))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UserNotAuthorized_NoProblemID);
            }

            if (_FieldSelector.IsSelected(() => response.ShownColumns))
            {
                // Columns come from the user's task-list layout rather than a per-process layout.
                // No bp_id reaches the predicate, so the filter and search cover tasks from every
                // process.
                response.ShownColumns = _WebApiContext.UserRepository.GetUserTaskShownColumns(_CurrentUser.SID).ToList();
            }
            var filterCriteria = GetFilterCriteria(searchBy, response.ShownColumns);
            if (_FieldSelector.IsSelected(() => response.TaskMetricDCList))
            {
                response.TaskMetricDCList = GetTaskMetrics(filterCriteria, sortBy, thenSortBy, limit, offset);
            }
            if (_FieldSelector.IsSelected(() => response.TotalCount))
            {
                response.TotalCount = _TaskMetricsMappingQueryObject.DoQueryForTaskMetricCounts(filterCriteria, _WebApiContext.AppContext);
            }

            return response;
        }

        /// <summary>
        /// Gets the distinct submission actions that have been triggerred for completed tasks.
        /// </summary>
        /// <param name="bpId">The process Id. Null means all processes.</param>
        public TaskSubmissionActionsDC GetTaskSubmissionActions(int? bpId)
        {
            // Do we have system-wide access? 
            var systemAccess = CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsSystemRole.SolutionDateQueryUser, TenantScope.Own);
            
            // Do we have process-wide access? 
            var bpAccess = bpId != null ? CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.DashboardViewer, bpId.Value, TenantScope.Own) : false; 
            
            // Either grant is enough: the system-wide query role, or dashboard viewer on the given
            // process. With a null bpId only the system role can pass.
            if(systemAccess == false && bpAccess == false)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UserNotAuthorized_NoProblemID);
            }
           

            // Only completed rows that have a submission are considered. The projection and
            // Distinct run in the query, so the list holds one entry per distinct action string,
            // and Total is that list's length.
            var filterCriteria = GetFilterForSubmissionAction(bpId);
            var submissionActions = _TaskMetricsMappingQueryObject.DoTaskMetricQueryAsIQueryable(filterCriteria, _WebApiContext.AppContext).Select(tm => tm.cf_bp_worker_instance_history.submission.action).Distinct().ToList();

            return new TaskSubmissionActionsDC()
            {
                Actions = submissionActions,
                Total = submissionActions.Count
            };
        }

        /// <summary>
        /// Tries the metrics table grant first and falls back to the performance dashboard grant.
        /// The first result with an access type above None is returned. If neither grant gives
        /// access, the call throws not-authorized.
        /// </summary>
        private AuthorizationDC GetAuthorizationInfo(int bpid)
        {
            var auth = new AuthorizationServices(_WebApiContext);
            var taskMetricResult = auth.GetMetricsTableAuthorization(bpid);
            if (taskMetricResult.AccessType > AccessType.None)
            {
                return taskMetricResult;
            }
            var perfMetricsResult = auth.GetDashboardMetricsAuthorization(DashboardType.PerformanceDashboard, bpid);
            if (perfMetricsResult.AccessType > AccessType.None)
            {
                return perfMetricsResult;
            }
            throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UserNotAuthorized_NoProblemID);
        }

        /// <summary>
        /// Starts from an always-true predicate and ANDs in one clause for each active filter, so
        /// an empty filter returns every row. Search terms are ORed into a group that is then ANDed
        /// in, and the retrieval mode adds its user and team clauses last. Lists and _Filter values
        /// captured in the lambdas become query parameters when the predicate runs, not when it is
        /// built.
        /// </summary>
        private Expression<Func<task_metrics_mapping, bool>> GetFilterCriteria(string searchBy, List<string> searchFields, int? bp_id = null, bool disableExpensiveSearch = false)
        {
            Expression<Func<task_metrics_mapping, bool>> filterCriteria = tm => true;

            if (bp_id.HasValue)
            {
                // The nullable bp_id is captured and read with .Value inside the expression. The
                // clause is added only when bp_id has a value, so .Value is never read on an empty
                // one.
                filterCriteria = filterCriteria.And(tm => tm.bp_id == bp_id.Value);
            }
            if (!string.IsNullOrWhiteSpace(_Filter.TaskStatus) && _Filter.TaskStatusList.Any())
            {
                // The status filter is applied only when both the raw string and the parsed list
                // have content. The list is matched against the column named "status" through
                // FastContains.
                filterCriteria = filterCriteria.And(Utility.FastContains<task_metrics_mapping, string>(_Filter.TaskStatusList, "status"));
            }
            if (!string.IsNullOrWhiteSpace(searchBy))
            {
                // Search clauses start from an always-false predicate, and each recognised shown
                // column ORs in its own match. If searchBy is set but none of the searchable
                // columns is shown, the group stays false and no row matches.
                var searchFilter = (Expression<Func<task_metrics_mapping, bool>>)(tm => false);
                if (searchFields.Contains("taskName", StringComparer.InvariantCultureIgnoreCase))
                {
                    // The task name is resolved in this order: the active resume for the step,
                    // then an archived resume for the step, then origin_step_name. GetTaskNameSort
                    // uses the same order, so searching and sorting by task name agree.
                    searchFilter = searchFilter.Or(tm => (tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null ? tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).step_name : tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume_archive.FirstOrDefault(wira => wira.step_id == tm.step_id) != null ? tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume_archive.FirstOrDefault(wira => wira.step_id == tm.step_id).step_name : tm.origin_step_name).Contains(searchBy));
                }
                if (searchFields.Contains("instanceName", StringComparer.InvariantCultureIgnoreCase))
                {
                    searchFilter = searchFilter.Or(tm => tm.cf_bp_worker_instances.cf_bp_main_instances.title.Contains(searchBy));
                }
                if (searchFields.Contains("process", StringComparer.InvariantCultureIgnoreCase))
                {
                    // Process search matches the business process name reached through the step.
                    // The process sort instead orders by bp_name on the main instance.
                    searchFilter = searchFilter.Or(tm => tm.cf_bp_steps.cf_bp_processes.cf_business_processes.name.Contains(searchBy));
                }
                // This is an expensive search. We don't really use it because it bogs down the Task List
                if (!_DisableExpensiveSearch && searchFields.Contains("approverList", StringComparer.InvariantCultureIgnoreCase))
                {
                    var allUsers = _Filter.Users.Split(',').ToList();
                    // searchBy is first matched against user snapshots. The matching snapshot ids
                    // then give resume ids from both the live and the archived approver tables,
                    // and the combined sequence is captured in the predicate as an IN test on
                    // last_assigned_resume_id.
                    var snapshotIds = cf_user_snapshot.GetSnapshotIdsBySearchString(_WebApiContext.AppContext, searchBy);
                    var resumeIds = cf_bp_instance_approvers.GetResumeIdsBySnapshotIds(_WebApiContext.AppContext, snapshotIds)
                        .Concat(cf_bp_instance_approvers_archive.GetResumeIdsBySnapshotIds(_WebApiContext.AppContext, snapshotIds));
                    searchFilter = searchFilter.Or(tm => tm.last_assigned_resume_id != null && resumeIds.Contains(tm.last_assigned_resume_id));
                    // Rows with no assigned resume fall back to a single user. On Claimed that
                    // user is cf_user_snapshot, the claimant; otherwise it is cf_user_snapshot1.
                    // The display name is searched when it is non-empty, and the username
                    // otherwise.
                    searchFilter = searchFilter.Or(tm => tm.last_assigned_resume_id == null && ((tm.last_assigned_status == CLAIMED ? (tm.cf_user_snapshot.displayname ?? "").Length > 0 && tm.cf_user_snapshot.displayname.Contains(searchBy) || (tm.cf_user_snapshot.displayname ?? "").Length == 0 && tm.cf_user_snapshot.username.Contains(searchBy) : (tm.cf_user_snapshot1.displayname ?? "").Length > 0 && tm.cf_user_snapshot1.displayname.Contains(searchBy) || (tm.cf_user_snapshot1.displayname ?? "").Length == 0 && tm.cf_user_snapshot1.username.Contains(searchBy))));
                    // Team-held tasks match on the team name, which extends the approver search to
                    // teams.
                    searchFilter = searchFilter.Or(tm => tm.team != null && tm.team.name.Contains(searchBy));
                }
                filterCriteria = filterCriteria.And(searchFilter);
            }
            if (!string.IsNullOrWhiteSpace(_Filter.MainInstanceStatus))
            {
                // Each comma-separated name must parse as a RoutingMainInstanceStatus, or
                // Enum.Parse throws. The enum values are turned into ints and matched against the
                // main instance status column through the dotted property path.
                var mainStatuses = _Filter.MainInstanceStatus.Split(',').Select((string s) => { return (RoutingMainInstanceStatus)Enum.Parse(typeof(RoutingMainInstanceStatus), s); }).ToList();
                filterCriteria = filterCriteria.And(Utility.FastContains<task_metrics_mapping, int>(mainStatuses.Select(mi => { return (int)mi; }).ToList(), "cf_bp_worker_instances.cf_bp_main_instances.status"));
            }
            // Workload drilldown skips the global date range. Its user and team clauses below
            // apply the range only to the submitted-work side of an OR, so currently owned work
            // matches whatever its dates are.
            if (_TaskRetrievalMode != TaskRetrievalMode.WorkloadDrilldown)
            {
                filterCriteria = filterCriteria.And(GetDateRangeFilter());
            }
            if (!string.IsNullOrWhiteSpace(_Filter.Steps))
            {
                // Step ids must be integers, or int.Parse throws. The captured list turns into an
                // IN test on step_id.
                var stepList = _Filter.Steps.Split(',').Select(int.Parse).ToList();
                filterCriteria = filterCriteria.And(tm => stepList.Contains(tm.step_id));
            }
            if (!string.IsNullOrWhiteSpace(_Filter.DueDateStatus))
            {
                // Both times are taken once in UTC. For open tasks with a due date, the three
                // modes split the timeline. With now at 12:00, an open task due 20:00 the same day
                // is DueWithin24Hours: due is after now and at or before the cutoff. It is not
                // OnTime, which needs due after 12:00 the next day, and not Overdue, which needs
                // due at or before now. A due date exactly at the cutoff falls in
                // DueWithin24Hours. Unknown status strings add no clause.
                var atRiskCutoff = DateTime.UtcNow.AddHours(24);
                var now = DateTime.UtcNow;
                if (string.Equals(_Filter.DueDateStatus, DueDateStatus.OnTime.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    // Finished tasks are on time when they have no due date or finished before it.
                    // Open tasks are on time when they have no due date or are due beyond the
                    // 24-hour cutoff.
                    filterCriteria = filterCriteria.And(tm =>
                        (tm.finish_date != null)
                            ? !tm.due_date.HasValue || tm.due_date > tm.finish_date
                            : !tm.due_date.HasValue || tm.due_date > atRiskCutoff
                    );
                }
                else if (string.Equals(_Filter.DueDateStatus, DueDateStatus.Overdue.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    // Finished tasks are overdue when they finished at or after the due date. Open
                    // tasks need a due date at or before now. A finished task with no due date
                    // fails the comparison and is not overdue.
                    filterCriteria = filterCriteria.And(tm =>
                        (tm.finish_date != null)
                            ? tm.due_date <= tm.finish_date
                            : tm.due_date != null && tm.due_date <= now
                    );
                }
                else if (string.Equals(_Filter.DueDateStatus, DueDateStatus.DueWithin24Hours.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    filterCriteria = filterCriteria.And(tm =>
                        tm.due_date != null && tm.finish_date == null
                            && tm.due_date <= atRiskCutoff
                            && tm.due_date > now
                    );
                }
            }
            // An empty value or "all", in any letter case, adds no action clause. Any other value
            // must equal the stored submission action.
            if (!string.IsNullOrWhiteSpace(_Filter.SubmissionAction) && !string.Equals(_Filter.SubmissionAction, "all", StringComparison.InvariantCultureIgnoreCase))
            {
                filterCriteria = filterCriteria.And(tm => tm.cf_bp_worker_instance_history.submission.action == _Filter.SubmissionAction);
            }

            // In-progress drilldown reads Users and Teams three ways: empty, "all", or a comma
            // list. An empty Users value selects unassigned tasks, "all" adds no user clause, and
            // a list goes to GetUserFilter. Teams follows the same pattern against the active
            // resume's team.
            if (_TaskRetrievalMode == TaskRetrievalMode.InProgressDrilldown)
            {
                // Here an unassigned task is one whose active resume for the step has no owner and
                // either has a team with a status other than 6, or lists approvers that have user
                // snapshots with at least two different approver ids.
                if (string.IsNullOrWhiteSpace(_Filter.Users))
                {
                    // Unassigned is the same as on hold
                    filterCriteria = filterCriteria.And(tm => (tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null && tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).owner_snapshot_id == null && (tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).team_id != null && (int)tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).status != 6 || tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.Any(wir => wir.step_id == tm.step_id && wir.cf_bp_instance_approvers.Any(ia => ia.cf_user_snapshot != null && wir.cf_bp_instance_approvers.Any(other => other.cf_user_snapshot != null && other.approver_id != ia.approver_id))))));
                }
                else if (!string.Equals(_Filter.Users, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    filterCriteria = filterCriteria.And(GetUserFilter());
                }

                // An empty Teams value keeps only tasks whose active resume has no team. Combined
                // with an empty Users value, only the several-approvers case of the unassigned
                // clause can pass, because its team case needs a team.
                if (string.IsNullOrWhiteSpace(_Filter.Teams))
                {
                    filterCriteria = filterCriteria
                        .And(tm =>
                            tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null &&
                            tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).team_id == null
                        );
                }
                else if (!string.Equals(_Filter.Teams, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Team ids must parse as integers. The cast of team_id to int sits behind the
                    // non-null team_id check in the same clause.
                    var teamList = _Filter.Teams.Split(',').Select(Int32.Parse).ToList();
                    filterCriteria = filterCriteria
                        .And(tm =>
                            tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null &&
                            tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).team_id != null &&
                            teamList.Contains((int)tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).team_id)
                        );
                }
            }

            if (_TaskRetrievalMode == TaskRetrievalMode.WorkloadDrilldown)
            {
                // In this mode Users holds a single sid compared for equality, not a list. A row
                // matches if that user owns the active resume for the step, or if the row falls
                // within the date range and its history submission was made by that user.
                if (!string.Equals(_Filter.Users, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    var innerFilter = (Expression<Func<task_metrics_mapping, bool>>)(u => false);
                    Expression<Func<task_metrics_mapping, bool>> dateRange = u => true;
                    innerFilter = innerFilter.Or(tm => tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null &&
                                                        tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).task_owner_snapshot != null &&
                                                        tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).task_owner_snapshot.sid == _Filter.Users);
                    dateRange = dateRange.And(GetDateRangeFilter());
                    dateRange = dateRange.And(tm => tm.cf_bp_worker_instance_history.submission != null && tm.cf_bp_worker_instance_history.submission.cf_user_snapshot != null && tm.cf_bp_worker_instance_history.submission.cf_user_snapshot.sid == _Filter.Users);
                    innerFilter = innerFilter.Or(dateRange);
                    filterCriteria = filterCriteria.And(innerFilter);
                }
                if (!string.Equals(_Filter.Teams, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Teams must be one integer id, and int.Parse throws on a comma list. A row
                    // matches if its active resume belongs to that team, or if it is within the
                    // date range and its history row carries the team.
                    var selectedTeamId = int.Parse(_Filter.Teams);
                    var innerFilter = (Expression<Func<task_metrics_mapping, bool>>)(u => false);
                    Expression<Func<task_metrics_mapping, bool>> dateRange = u => true;
                    innerFilter = innerFilter.Or(tm => tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null &&
                                                        tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).team_id == selectedTeamId);
                    dateRange = dateRange.And(GetDateRangeFilter());
                    dateRange = dateRange.And(tm => tm.cf_bp_worker_instance_history.team_id == selectedTeamId);
                    innerFilter = innerFilter.Or(dateRange);
                    filterCriteria = filterCriteria.And(innerFilter);
                }
            }

            // Completed drilldown looks at who finished the work: the submitter's sid for the user
            // list, and the history row's team for the team list. A value of "all" skips the
            // matching clause.
            if (_TaskRetrievalMode == TaskRetrievalMode.CompletedDrilldown)
            {
                if (!string.Equals(_Filter.Users, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    var userList = _Filter.Users.Split(',').ToList();
                    filterCriteria = filterCriteria.And(tm => tm.cf_bp_worker_instance_history.submission != null && userList.Contains(tm.cf_bp_worker_instance_history.submission.cf_user_snapshot.sid));
                }
                if (!string.Equals(_Filter.Teams, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    var teamList = _Filter.Teams.Split(',').Select(Int32.Parse).ToList();
                    filterCriteria = filterCriteria.And(tm => tm.cf_bp_worker_instance_history.team_id != null && teamList.Contains(tm.cf_bp_worker_instance_history.team.id));
                }
            }

            if (_TaskRetrievalMode == TaskRetrievalMode.Monitoring)
            {
                // Users and teams are ORed, so a task matches if either its last assignee or its
                // team is selected. The any flag keeps the always-false seed from being ANDed in
                // when both values are "all"; ANDing it in would drop every row.
                var taskOwnerFilter = (Expression<Func<task_metrics_mapping, bool>>)(tm => false);
                var any = false;
                if (!string.Equals(_Filter.Users, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    any = true;
                    var allUsers = _Filter.Users.Split(',').ToList();
                    // Sids resolve to snapshot ids, then to resume ids from the live and archived
                    // approver tables. A row with a last assigned resume matches by that id. A row
                    // without one matches the claimant's sid on Claimed, and the target's sid
                    // otherwise.
                    var snapshotIds = cf_user_snapshot.GetSnapshotIdsBySid(_WebApiContext.AppContext, allUsers);
                    var resumeIds = cf_bp_instance_approvers.GetResumeIdsBySnapshotIds(_WebApiContext.AppContext, snapshotIds).Concat(cf_bp_instance_approvers_archive.GetResumeIdsBySnapshotIds(_WebApiContext.AppContext, snapshotIds));
                    taskOwnerFilter = taskOwnerFilter.Or(tm => tm.last_assigned_resume_id != null && resumeIds.Contains(tm.last_assigned_resume_id));
                    taskOwnerFilter = taskOwnerFilter.Or(tm => tm.last_assigned_resume_id == null && allUsers.Contains(tm.last_assigned_status == CLAIMED ? tm.cf_user_snapshot.sid : tm.cf_user_snapshot1.sid));
                }

                if (!string.Equals(_Filter.Teams, "all", StringComparison.InvariantCultureIgnoreCase))
                {
                    any = true;
                    var teamList = _Filter.Teams.Split(',').Select(Int32.Parse).ToList();
                    // Team selection matches the row's team id against the parsed list. Rows with
                    // no team never match this branch.
                    taskOwnerFilter = taskOwnerFilter.Or(tm => tm.team != null && teamList.Contains(tm.team.id));
                }

                if (any)
                {
                    filterCriteria = filterCriteria.And(taskOwnerFilter);
                }
            };
            return filterCriteria;
        }

        /// <summary>
        /// Builds inclusive bounds from the four optional filter dates. Without a main-instance
        /// status filter, the bounds apply to the task's creation_date and finish_date. With one,
        /// the same bounds apply to the main instance's start_date and end_date instead. Missing
        /// bounds add nothing, so an empty filter yields an always-true predicate.
        /// </summary>
        private Expression<Func<task_metrics_mapping, bool>> GetDateRangeFilter()
        {
            Expression<Func<task_metrics_mapping, bool>> createdDateFilter = u => true;

            // If the main instance status is not in the filter, we apply the following filter
            if (string.IsNullOrWhiteSpace(_Filter.MainInstanceStatus))
            {
                if (_Filter.StartDateFrom != null)
                {
                    createdDateFilter = createdDateFilter.And(tm => tm.creation_date >= _Filter.StartDateFrom);
                }
                if (_Filter.StartDateTo != null)
                {
                    createdDateFilter = createdDateFilter.And(tm => tm.creation_date <= _Filter.StartDateTo);
                }
                if (_Filter.EndDateFrom != null)
                {
                    // End bounds require finish_date, so setting either EndDateFrom or EndDateTo
                    // also drops tasks that are still open.
                    createdDateFilter = createdDateFilter.And(tm => tm.finish_date != null && tm.finish_date >= _Filter.EndDateFrom);
                }
                if (_Filter.EndDateTo != null)
                {
                    createdDateFilter = createdDateFilter.And(tm => tm.finish_date != null && tm.finish_date <= _Filter.EndDateTo);
                }
            }

            // If the main instance status is in the filter, we apply this filter to main instances
            if(!string.IsNullOrWhiteSpace(_Filter.MainInstanceStatus))
            {
                if (_Filter.StartDateFrom != null)
                {
                    createdDateFilter = createdDateFilter.And(tm => tm.cf_bp_worker_instances.cf_bp_main_instances.start_date >= _Filter.StartDateFrom);
                }
                if (_Filter.StartDateTo != null)
                {
                    createdDateFilter = createdDateFilter.And(tm => tm.cf_bp_worker_instances.cf_bp_main_instances.start_date <= _Filter.StartDateTo);
                }
                if (_Filter.EndDateFrom != null)
                {
                    createdDateFilter = createdDateFilter.And(tm => tm.cf_bp_worker_instances.cf_bp_main_instances.end_date >= _Filter.EndDateFrom);
                }
                if (_Filter.EndDateTo != null)
                {
                    createdDateFilter = createdDateFilter.And(tm => tm.cf_bp_worker_instances.cf_bp_main_instances.end_date <= _Filter.EndDateTo);
                }
            }
         

            return createdDateFilter;
        }

        /// <summary>
        /// Filter for completed tasks that have a submission, optionally limited to one process.
        /// </summary>
        private Expression<Func<task_metrics_mapping, bool>> GetFilterForSubmissionAction(int? bp_id = null)
        {
            Expression<Func<task_metrics_mapping, bool>> filterCriteria = u => true;
            if (bp_id != null)
            {
                // A null bp_id skips this clause and keeps rows from every process. The
                // completed-with-submission clause is always added.
                filterCriteria = filterCriteria.And(tm => tm.bp_id == bp_id);
            }
            var completedCriteria = filterCriteria.And(tm => (tm.status == COMPLETE) && tm.cf_bp_worker_instance_history.submission != null);

            return completedCriteria;
        }

        private Expression<Func<task_metrics_mapping, bool>> GetUserFilter()
        {
            // For each user, we want to capture the tasks where they're the resume's owner
            var allUsers = _Filter.Users.Split(',').ToList();
            // Seeded with false so that each sid ORs in a match. For Users "a,b" the result is
            // (owner sid == a OR owner sid == b) AND owner_snapshot_id != null, evaluated on the
            // worker instance's resume for the task's step. Each loop pass captures its own user
            // value, so every sid in the list reaches the expression.
            var innerFilter = (Expression<Func<task_metrics_mapping, bool>>)(u => false);

            foreach (var user in allUsers)
            {
                innerFilter = innerFilter.Or(tm => tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null &&
                    tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).task_owner_snapshot != null &&
                    tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).task_owner_snapshot.sid == user);
            }

            // We need to exclude resumes that are unassigned
            innerFilter = innerFilter.And(tm => tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null &&
                tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).owner_snapshot_id != null);

            return innerFilter;
        }
        private TaskMetricDCList GetTaskMetrics(Expression<Func<task_metrics_mapping, bool>> where, string sortBy, string thenSortBy, int limit, int offset)
        {
            // The sort parameters carry keys of different types (string, int, DateTime?, double?,
            // long), so they are held as dynamic. The type of SortKey is then resolved at run time
            // when it is passed to DoTaskMetricQuery.
            dynamic sortParam = GetSortingMode(sortBy);
            dynamic thenSortParam = GetSortingMode(thenSortBy);
            IQueryable<task_metrics_mapping> queryable = _TaskMetricsMappingQueryObject.DoTaskMetricQuery(where, sortParam.SortKey, sortParam.SortDirection, thenSortParam.SortKey, thenSortParam.SortDirection, limit, offset, (IEnumerable<string>)null, _WebApiContext.AppContext);

            var list = new TaskMetricDCList();
            // The page is materialised first and then mapped row by row in query order, so
            // ConvertToDC works on loaded entities rather than on the query.
            var taskList = queryable.ToList();
            foreach (var task in taskList)
            {
                list.Add(ConvertToDC(task));
            }

            return list;
        }

        /// <summary>
        /// A user snapshot wins over a team. With neither, null comes back and callers skip the
        /// entry.
        /// </summary>
        private static ApproverDC createApproverDC(cf_user_snapshot user_snapshot = null, team team = null)
        {
            if (user_snapshot != null)
            {
                return new ApproverDC()
                {
                    username = user_snapshot.username,
                    name = user_snapshot.GetDisplayName(),
                    user_id = user_snapshot.user_id
                };
            }
            else if (team != null)
            {
                return new ApproverDC()
                {
                    name = team.name,
                    team_id = team.id
                };
            }

            return null;
        }

        /// <summary>
        /// Lists the last assignment recorded on a history row. When the row points at a resume,
        /// every archived approver of that resume is listed. Otherwise there is one entry: the
        /// claimant (actor) on Claimed, or the task target, falling back to the team when that user
        /// is missing.
        /// </summary>
        private ApproverDCList GetApproverListLastAssigned(cf_bp_worker_instance_history lastAssigned)
        {
            //If for some reason there are multiple approvers show all of them, otherwise, only display one name
            ApproverDCList approverListDC = new ApproverDCList();

            if (lastAssigned.assigned_resume_id != null)
            {
                var approverList = cf_bp_instance_approvers_archive.GetArchivedApproverListByResumeId(_WebApiContext.AppContext, lastAssigned.assigned_resume_id);
                foreach (var approver in approverList)
                {
                    var apv = createApproverDC(approver.cf_user_snapshot, approver.team);
                    if (apv != null)
                    {
                        approverListDC.Add(apv);
                        continue;
                    }
                }
            }
            else
            {
                var apv = createApproverDC(lastAssigned.status == CLAIMED ? lastAssigned.actor_snapshot : lastAssigned.task_target_snapshot, lastAssigned.team);
                if (apv != null)
                {
                    approverListDC.Add(apv);
                }
            }

            return approverListDC;
        }
        /// <summary>
        /// Applies the same rule as GetApproverListLastAssigned, read from the mapping row:
        /// cf_user_snapshot on Claimed, cf_user_snapshot1 otherwise, then the row's team.
        /// ConvertToDC uses this when a task has no active resume.
        /// </summary>
        public static ApproverDCList GetApproverListLastAssignedTaskMetric(task_metrics_mapping task, IWebApiContext context)
        {
            ApproverDCList approverListDC = new ApproverDCList();
            if (task.last_assigned_resume_id != null)
            {
                var approverList = cf_bp_instance_approvers_archive.GetArchivedApproverListByResumeId(context.AppContext, task.last_assigned_resume_id);
                foreach (var approver in approverList)
                {
                    var apv = createApproverDC(approver.cf_user_snapshot, approver.team);
                    if (apv != null)
                    {
                        approverListDC.Add(apv);
                        continue;
                    }
                }
            }
            else
            {
                var apv = createApproverDC(task.last_assigned_status == CLAIMED ? task.cf_user_snapshot : task.cf_user_snapshot1, task.team);
                if (apv != null)
                {
                    approverListDC.Add(apv);
                }
            }

            return approverListDC;
        }

        /// <summary>
        /// Builds a list with at most one entry. The claimant or target user, sid included, is
        /// preferred over the team. A deleted team's name is wrapped in the deleted-name format.
        /// With neither a user nor a team, the list is empty.
        /// </summary>
        public static ApproverDCList GetApproverListCompletedTaskMetric(task_metrics_mapping task, IWebApiContext context)
        {
            ApproverDCList approverListDC = new ApproverDCList();
            var approver = task.last_assigned_status == CLAIMED ? task.cf_user_snapshot : task.cf_user_snapshot1;
            if (approver != null)
            {
                approverListDC.Add(
                    new ApproverDC()
                    {
                        user_id = approver.user_id,
                        name = approver.GetDisplayName(),
                        username = approver.username,
                        sid = approver.sid
                    });
            }
            else if(task.team != null)
            {
                approverListDC.Add(
                    new ApproverDC()
                    {
                        team_id = task.team.id,
                        name = task.team.is_deleted ? string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, task.team.name) : task.team.name
                    });
            }

            return approverListDC;
        }

        /// <summary>
        /// For an active resume that has an owner, only the owner is listed. Without an owner,
        /// every approver with a user snapshot comes first, then the approvers with no snapshot,
        /// which are read as teams and named in the deleted format when the team is deleted. A null
        /// resume gives an empty list.
        /// </summary>
        public static ApproverDCList GetApproverList(cf_bp_worker_instnc_to_resume resume)
        {
            ApproverDCList approverListDC = new ApproverDCList();
            if (resume != null)
            {
                if (resume.task_owner_snapshot == null)
                {
                    var snapshots = resume.cf_bp_instance_approvers.Where(a => a.cf_user_snapshot != null)
                    .Select(a => new ApproverDC()
                    {
                        username = a.cf_user_snapshot.username,
                        name = a.cf_user_snapshot.GetDisplayName(),
                        user_id = a.cf_user_snapshot.user_id,
                        sid = a.cf_user_snapshot.sid
                    });

                    var teams = resume.cf_bp_instance_approvers.Where(a => a.cf_user_snapshot == null)
                    .Select(a => new ApproverDC()
                    {
                        name = a.team.is_deleted ? string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, a.team.name) : a.team.name,
                        team_id = a.team.id
                    });


                    approverListDC.AddRange(snapshots);
                    approverListDC.AddRange(teams);
                }
                else
                {
                    approverListDC.Add(new ApproverDC()
                    {
                        name = resume.task_owner_snapshot.GetDisplayName(),
                        user_id = resume.task_owner_snapshot.user_id,
                        username = resume.task_owner_snapshot.username,
                        sid = resume.task_owner_snapshot.sid,
                    });
                }
            }
            return approverListDC;
        }

        /// <summary>
        /// Maps one row into a DC, computing only the selected fields. The active resume is the
        /// worker instance's pending resume for this task's step. When it is null, the task name,
        /// approvers, owner, draft and form fields fall back to archived or history data. Dates are
        /// shown in the user's time zone.
        /// </summary>
        private TaskMetricDC ConvertToDC(task_metrics_mapping task)
        {
            TaskMetricDC taskMetricDC = new TaskMetricDC();
            var timeZone = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;
            var activeResume = task.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == task.step_id);
            // The step definition JSON is parsed only when CanReassign or EmailNotificationEnabled
            // is selected. A parse failure leaves userTask null, and both flags then come out
            // false.
            bool deserialize = false;
            deserialize = deserialize || _FieldSelector.IsSelected(() => taskMetricDC.CanReassign);
            deserialize = deserialize || _FieldSelector.IsSelected(() => taskMetricDC.EmailNotificationEnabled);
            UserTask userTask = null;
            if (deserialize)
            {
                try
                {
                    userTask = JsonConvert.DeserializeObject<UserTask>(task.cf_bp_worker_instance_history.cf_bp_steps.definition_json);
                }
                catch (Exception)
                {
                    userTask = null;
                }
            }


            if (_FieldSelector.IsSelected(() => taskMetricDC.ResumeId))
            {
                taskMetricDC.ResumeId = activeResume?.resume_id;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.ResumeStatus))
            {
                taskMetricDC.ResumeStatus = activeResume != null ? (int?)activeResume.status : null;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.SubmissionId))
            {
                taskMetricDC.SubmissionId = task.cf_bp_worker_instance_history.submission_id;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.BpInstanceId))
            {
                taskMetricDC.BpInstanceId = task.cf_bp_worker_instances.bp_instance_id;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.InstanceId))
            {
                taskMetricDC.InstanceId = task.instance_id;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.ProcessId))
            {
                taskMetricDC.ProcessId = task.process_id;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.ProcessName))
            {
                var process = task.cf_bp_steps.cf_bp_processes.cf_business_processes;
                taskMetricDC.ProcessName = process.name;
            }
            
            if (_FieldSelector.IsSelected(() => taskMetricDC.StepId))
            {
                taskMetricDC.StepId = task.step_id;
            }


            if (_FieldSelector.IsSelected(() => taskMetricDC.TaskName))
            {
                // Task name fallback order: the active resume, then the history row's archived
                // resume, then the worker instance's last archived resume if it is for the same
                // step, and finally origin_step_name.
                if (activeResume != null)
                {
                    taskMetricDC.TaskName = activeResume.step_name;
                }
                else if (task.cf_bp_worker_instance_history.cf_bp_worker_instnc_to_resume_archive != null)
                {
                    taskMetricDC.TaskName = task.cf_bp_worker_instance_history.cf_bp_worker_instnc_to_resume_archive.step_name;
                }
                else
                {
                    var resumeArchiveTask = task.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume_archive.LastOrDefault();
                    if (resumeArchiveTask != null && resumeArchiveTask.step_id == task.cf_bp_worker_instance_history.step_id)
                    {
                        taskMetricDC.TaskName = resumeArchiveTask.step_name;
                    }
                    else
                    {
                        taskMetricDC.TaskName = task.origin_step_name;
                    }
                }
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.InstanceName))
            {
                taskMetricDC.InstanceName = task.cf_bp_worker_instances.cf_bp_main_instances.title;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.LastAssigned))
            {
                // The last assignment time falls back to creation_date when there is none. Either
                // value is converted from UTC to the user's zone and marked Unspecified, so it
                // carries no offset.
                if (task.last_assigned_finish_date != null)
                {
                    taskMetricDC.LastAssigned = DateTime.SpecifyKind(
                        TimeZoneInfo.ConvertTimeBySystemTimeZoneId((DateTime)task.last_assigned_finish_date, "UTC", timeZone),
                        DateTimeKind.Unspecified);
                }
                else
                {
                    var creation = task.creation_date;
                    taskMetricDC.LastAssigned = DateTime.SpecifyKind(
                        TimeZoneInfo.ConvertTimeBySystemTimeZoneId(task.creation_date, "UTC", timeZone),
                        DateTimeKind.Unspecified);
                }
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.LastUpdated))
            {
                cf_bp_worker_instances wi = task.cf_bp_worker_instances;

                // If the worker instance is still on this step, its update date is used; otherwise
                // the task's finish date is used. getLastUpdatedSort orders by the same choice.
                if (wi.current_step_id == task.step_id)
                {
                    taskMetricDC.LastUpdated = wi.update_date == null ? (DateTime?)null : _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(wi.update_date.Value);
                }
                else
                {
                    taskMetricDC.LastUpdated = task.finish_date == null ? (DateTime?)null : _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(task.finish_date.Value);
                }
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.LastUpdatedBy))
            {
                // Precedence is the submitter first, then the actor who skipped (for a skipped
                // history row), then whoever last updated the worker instance. If none is found,
                // an empty ApproverDC is set rather than null.
                ApproverDC updatedBy = new ApproverDC();

                if (task.cf_bp_worker_instance_history.submission != null && task.cf_bp_worker_instance_history.submission.cf_user_snapshot != null)
                {
                    updatedBy.name = task.cf_bp_worker_instance_history.submission.cf_user_snapshot.GetDisplayName();
                    updatedBy.sid = task.cf_bp_worker_instance_history.submission.cf_user_snapshot.sid;
                }
                else if (task.cf_bp_worker_instance_history.status == SKIPPED
                                && task.cf_bp_worker_instance_history.actor_snapshot != null)
                {
                    updatedBy.name = task.cf_bp_worker_instance_history.actor_snapshot.GetDisplayName();
                    updatedBy.sid = task.cf_bp_worker_instance_history.actor_snapshot.sid;
                }
                else if (task.cf_bp_worker_instances.updated_by_snapshot != null)
                {
                    updatedBy.name = task.cf_bp_worker_instances.updated_by_snapshot.GetDisplayName();
                    updatedBy.sid = task.cf_bp_worker_instances.updated_by_snapshot.sid;
                }

                taskMetricDC.LastUpdatedBy = updatedBy;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.CreationDate))
            {
                taskMetricDC.CreationDate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(task.creation_date);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.CompletionDate))
            {
                taskMetricDC.CompletionDate = task.finish_date == null ? (DateTime?)null : _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(task.finish_date.Value);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.DueDate))
            {
                taskMetricDC.DueDate = task.due_date == null ? (DateTime?)null : _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(task.due_date.Value);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.Priority))
            {
                // The history row's current priority is cast to int, which is the same key the
                // priority sort uses.
                taskMetricDC.Priority = (int)(task.cf_bp_worker_instance_history.current_priority);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.ApproverList))
            {
                // A task with an active resume shows its current approvers. Otherwise it shows
                // whoever was last assigned, taken from the mapping row.
                taskMetricDC.ApproverList = (activeResume != null) ? GetApproverList(activeResume) : GetApproverListLastAssignedTaskMetric(task, _WebApiContext);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.TeamId))
            {
                taskMetricDC.TeamId = task.cf_bp_worker_instance_history?.team_id;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.Team))
            {
                // In SharedServices, for tasks with a team, we set the TeamId property instead of the Team property. Here we set the Team property for task metrics with teams.
                taskMetricDC.Team = task.team != null ? task.team.is_deleted ? string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, task.team.name) : task.team.name : null;
                // DO NOT leave TeamId with null value after Task Metrics Service runs: In TaskListService, (task)row.Team will catch this to check for teams, but it will read the null TeamId value and just set it to null. It
                // will do no group check in that case. This is bad, since all of those changes will not be reflected on Task List qorkload group view.
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.TaskStatus))
            {
                taskMetricDC.TaskStatus = task.status;
            }
            if (_FieldSelector.IsSelected(() => taskMetricDC.TaskStage))
            {
                taskMetricDC.TaskStage = task.cf_bp_worker_instance_history.cf_bp_steps.cf_bp_milestones.name;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.CanReassign))
            {
                taskMetricDC.CanReassign = false;
                if (userTask != null)
                {
                    taskMetricDC.CanReassign = userTask.IsReassignEnabled;
                }
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.TaskOwner))
            {
                taskMetricDC.TaskOwner = activeResume?.task_owner_snapshot?.user_id;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.DraftId))
            {
                taskMetricDC.DraftId = activeResume?.draft_id ?? null;
            }

            if(_FieldSelector.IsSelected(() => taskMetricDC.CompletedBy))
            {
                // Only the submitter counts here. Without a submission user, the DC holds an empty
                // ApproverDC.
                ApproverDC completedBy = new ApproverDC();

                if (task.cf_bp_worker_instance_history.submission != null && task.cf_bp_worker_instance_history.submission.cf_user_snapshot != null)
                {
                    completedBy.name = task.cf_bp_worker_instance_history.submission.cf_user_snapshot.GetDisplayName();
                    completedBy.sid = task.cf_bp_worker_instance_history.submission.cf_user_snapshot.sid;
                }

                taskMetricDC.CompletedBy = completedBy;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.CycleTime))
            {
                // Cycle time runs from creation to finish and is left unset for open tasks.
                var creationDate = task.creation_date;
                var completionDate = task.finish_date;

                if(completionDate != null)
                {
                    taskMetricDC.CycleTime = GetCycleTime(task.creation_date, (DateTime)task.finish_date, timeZone);
                    
                }
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.PerformanceTime))
            {
                // Performance time starts at the last assignment's finish date. When there is
                // none, it starts at creation, but only if the history row has a start date. Open
                // tasks get no value.
                var lastGetApprover = task.last_assigned_finish_date;
                var completionDate = task.finish_date;
                if (completionDate != null)
                {
                    if(lastGetApprover != null)
                    {
                        taskMetricDC.PerformanceTime = GetCycleTime((DateTime)task.last_assigned_finish_date, (DateTime)task.finish_date, timeZone);
                    }
                    else if (task.cf_bp_worker_instance_history.start_date != null)
                    {
                        taskMetricDC.PerformanceTime = GetCycleTime(task.creation_date, (DateTime)task.finish_date, timeZone);
                    }
                }
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.CompletionStatus))
            {
                taskMetricDC.CompletionStatus = GetCompletionStatus(task.due_date, task.finish_date, timeZone);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.IsDeleted))
            {
                taskMetricDC.IsDeleted = Convert.ToBoolean(task.cf_bp_worker_instance_history.cf_bp_steps.is_deleted);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.IsArchived))
            {
                taskMetricDC.IsArchived = task.cf_bp_worker_instances.cf_bp_main_instances.submission_data_removed || task.cf_bp_worker_instances.cf_bp_main_instances.stats_removed;
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.HasForm))
            {
                // A task without an active resume reports HasForm true. An active resume needs a
                // non-null, non-zero form_id.
                taskMetricDC.HasForm = activeResume == null || (activeResume.form_id != null && activeResume.form_id != 0);
            }

            if (_FieldSelector.IsSelected(() => taskMetricDC.EmailNotificationEnabled))
            {
                taskMetricDC.EmailNotificationEnabled = false;
                if (userTask != null)
                {
                    taskMetricDC.EmailNotificationEnabled = userTask.NotifyApprover;
                }
            }
            if(_FieldSelector.IsSelected(() => taskMetricDC.Action))
            {
                // A task with no submission shows an empty action rather than null, which matches
                // the empty-string key in GetActionSort.
                taskMetricDC.Action = task.cf_bp_worker_instance_history.submission == null ? string.Empty : task.cf_bp_worker_instance_history.submission.action;
            }

            return taskMetricDC;
        }

        /// <summary>
        /// Returns minutes, and IncludeWeekends must have a value. With weekends included, it is
        /// the plain UTC difference: Friday 09:00 to Monday 09:00 gives 4320. Otherwise both ends
        /// are first moved into the user's zone, so weekend days are judged on local dates, and
        /// DateTimeHelper.DateDiffExcludingWeekends does the count.
        /// </summary>
        private double GetCycleTime(DateTime startDate, DateTime endDate, string timeZone)
        {
            if(_Filter.IncludeWeekends.Value == true)
            {
                return ((TimeSpan)(endDate - startDate)).TotalMinutes;
            }
            startDate = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeBySystemTimeZoneId(startDate, "UTC", timeZone), DateTimeKind.Unspecified);
            endDate = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeBySystemTimeZoneId(endDate, "UTC", timeZone), DateTimeKind.Unspecified);
            return DateTimeHelper.DateDiffExcludingWeekends(startDate, endDate);
        }

        /// <summary>
        /// Returns null for open tasks, and on time when there is no due date or the task finished
        /// before it. Otherwise lateness is the cycle-time difference in days, rounded to two
        /// places. Due 10:00 and finished 22:00 the next day, with weekends included, gives 2160 /
        /// 1440 = 1.5, so the text is STR_LATE, then " (1.5 ", STR_DAYS and ")". Equal due and
        /// finish times count as late.
        /// </summary>
        private string GetCompletionStatus(DateTime? due_date, DateTime? finish_date, string timeZone)
        {
            if (finish_date == null)
            {
                return null;
            }
            if (due_date == null || due_date > finish_date)
            {
                return FormsResource.Properties.Resources.STR_ON_TIME;
            }
            var difference = Math.Round(GetCycleTime((DateTime)due_date, (DateTime)finish_date, timeZone) / 1440, 2);
            return (FormsResource.Properties.Resources.STR_LATE + " (" + (Math.Abs(difference)) + " " + FormsResource.Properties.Resources.STR_DAYS + ")");
        }


        /// <summary>
        /// Titles list the names of the selected users, teams or steps for the current list mode.
        /// An empty or "all" selection, or the Default mode, gives null.
        /// </summary>
        private string GetPageTitle(TaskMetricFilter filter, TaskListmode listMode, int bpid)
        {
            switch (listMode)
            {
                case TaskListmode.Default:
                    return null;
                case TaskListmode.User:
                    if (!string.IsNullOrEmpty(filter.Users) && !filter.Users.Equals("all", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return GetUserNamesPageTitle(filter.Users);
                    }
                    
                    return null;
                case TaskListmode.Team:
                    if (!string.IsNullOrEmpty(filter.Teams) && !filter.Teams.Equals("all", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return GetTeamNamesPageTitle(filter.Teams);
                    }
                    return null;
                case TaskListmode.Step:
                    if (!string.IsNullOrEmpty(filter.Steps) && !filter.Steps.Equals("all", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return GetTaskNamesPageTitle(filter.Steps, bpid);
                    }
                    
                    return null;
                default:
                    return null;
            }
        }

        string GetUserNamesPageTitle(string users)
        {
            // The sids are resolved to names through user snapshots, then sorted by display name
            // and joined with ", ".
            var usernames = _UserService.GetFromSnapshot(users.Split(',')).OrderBy(us => us.DisplayName).Select(u => u.DisplayName).ToList();

            return string.Join(", ", usernames);
        }

        string GetTeamNamesPageTitle(string teams)
        {
            var teamsList = teams.Split(',');
            var teamIdList = new List<int>();

            foreach (var team in teamsList)
            {
                int id;
                // Non-numeric entries are skipped here rather than throwing, unlike the comma
                // lists parsed in GetFilterCriteria.
                if (int.TryParse(team, out id))
                {
                    teamIdList.Add(id);
                }
            }

            var teamnames = _TeamService.GetTeamNames(teamIdList.ToArray()).OrderBy(ts => ts.Name).Select(t => t.Name).ToList();

            return string.Join(", ", teamnames);
        }

        string GetTaskNamesPageTitle(string steps, int bpid)
        {
            var stepsList = steps.Split(',');
            var stepIdList = new List<int>();

            foreach (var step in stepsList)
            {
                int id;
                if (int.TryParse(step, out id))
                {
                    stepIdList.Add(id);
                }
            }

            // Steps are fetched by id within this process. Deleted steps get the deleted-name
            // format, and names are joined in the order the repository returns them.
            var stepnames = _WebApiContext.BusinessProcessRepository.GetStepsByIds(bpid, stepIdList.ToArray()).Select(s => GetStepDisplayName(s)).ToList();

            return string.Join(", ", stepnames);
        }

        string GetStepDisplayName(cf_bp_steps step)
        {
            if (Convert.ToBoolean(step.is_deleted))
            {
                return (string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, step.name));
            }
            return step.name;
        }

        Expression<Func<task_metrics_mapping, int>> GetTaskStatusSort()
        {
            // Ranks statuses for sorting: running 1, suspended of either kind 2, complete 3,
            // interrupted 4, terminated 5, skipped 6. Every other status, such as assigned or
            // claimed, ranks 7.
            Expression<Func<task_metrics_mapping, int>> sort = tm =>
               tm.status == RUNNING ? 1
               : tm.status == SUSPENDED || tm.status == SUSPENDED2 ? 2
               : tm.status == COMPLETE ? 3
               : tm.status == INTERRUPTED ? 4
               : tm.status == TERMINATED ? 5
               : tm.status == SKIPPED ? 6
               : 7;

            return sort;
        }

        Expression<Func<task_metrics_mapping, DateTime?>> getLastUpdatedSort()
        {
            // Makes the same choice as LastUpdated in ConvertToDC, comparing the worker instance's
            // current step with the step entity's step_id.
            Expression<Func<task_metrics_mapping, DateTime?>> sort = tm => (tm.cf_bp_worker_instances.current_step_id == tm.cf_bp_steps.step_id) ? tm.cf_bp_worker_instances.update_date : tm.finish_date;

            return sort;
        }

        Expression<Func<task_metrics_mapping, double?>> GetCycleTimeSort()
        {
            string tz = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;
            // Open tasks get -1, so they come first in ascending order. Finished tasks get whole
            // seconds divided by 60, giving minutes. The seconds come from a plain SQL DATEDIFF
            // when weekends are included, or from the database function that skips excluded time
            // when they are not.
            Expression<Func<task_metrics_mapping, double?>> sort = tm =>
                   (tm.finish_date == null || (DateTime?)tm.creation_date == null)
                   ? (double?)(-1)
                   : _Filter.IncludeWeekends == true
                   ? SqlFunctions.DateDiff("second", (DateTime?)tm.creation_date, (DateTime?)tm.finish_date) / 60.0
                   : (double?)CustomDbFunctions.DiffSecondsSkipExcluded((DateTime?)tm.creation_date, (DateTime?)tm.finish_date) / 60.0;
            return sort;
        }

        Expression<Func<task_metrics_mapping, double?>> GetPerformanceTimeSort()
        {
            string tz = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;
            // Has the same shape as the cycle time key. The start is the most recent assigned date
            // from a database function for the instance and step, falling back to creation_date.
            // Open tasks get -1.
            Expression<Func<task_metrics_mapping, double?>> sort = tm =>
                (tm.finish_date == null || (CustomDbFunctions.GetTaskMostRecentAssignedDate((int?)tm.instance_id, (int?)tm.step_id) == null && (DateTime?)tm.creation_date == null) ? (double?)(-1)
                : CustomDbFunctions.GetTaskMostRecentAssignedDate((int?)tm.instance_id, (int?)tm.step_id) != null ?
                    ((_Filter.IncludeWeekends == true
                    ? SqlFunctions.DateDiff("second", CustomDbFunctions.GetTaskMostRecentAssignedDate((int?)tm.instance_id, (int?)tm.step_id), (DateTime?)tm.finish_date) / 60.0
                    : (double?)CustomDbFunctions.DiffSecondsSkipExcluded(CustomDbFunctions.GetTaskMostRecentAssignedDate((int?)tm.instance_id, (int?)tm.step_id), (DateTime?)tm.finish_date) / 60.0))
                    : ((_Filter.IncludeWeekends == true
                    ? SqlFunctions.DateDiff("second", (DateTime?)tm.creation_date, (DateTime?)tm.finish_date) / 60.0
                    : (double?)CustomDbFunctions.DiffSecondsSkipExcluded((DateTime?)tm.creation_date, (DateTime?)tm.finish_date) / 60.0)));
            return sort;
        }

        Expression<Func<task_metrics_mapping, long>> GetCompletionStatusSort()
        {
            // Open tasks get -1, on-time tasks 0, and late tasks the number of seconds late: due
            // 10:00 and finished 11:30 gives 5400. Ascending order therefore lists open tasks,
            // then on-time tasks, then least to most late.
            Expression<Func<task_metrics_mapping, long>> sort = tm => tm.finish_date == null ? -1L : tm.due_date == null || tm.due_date > tm.finish_date ? 0L : (long)DbFunctions.DiffSeconds(tm.due_date, tm.finish_date);
            return sort;
        }

        Expression<Func<task_metrics_mapping, string>> GetCompletedBySort()
        {
            // The key is an empty string when there is no submission. Otherwise it is the
            // submitter's display name, or the username when the display name is null or empty.
            Expression<Func<task_metrics_mapping, string>> sort = tm => tm.cf_bp_worker_instance_history.submission != null ? (tm.cf_bp_worker_instance_history.submission.cf_user_snapshot.displayname != null && tm.cf_bp_worker_instance_history.submission.cf_user_snapshot.displayname != "" ? tm.cf_bp_worker_instance_history.submission.cf_user_snapshot.displayname : tm.cf_bp_worker_instance_history.submission.cf_user_snapshot.username) : "";
            return sort;
        }

        Expression<Func<task_metrics_mapping, string>> GetTaskNameSort()
        {
            // Uses the same name fallback as the task name search. Unlike ConvertToDC, it takes
            // any archived resume for the step rather than the history row's own archived resume.
            Expression<Func<task_metrics_mapping, string>> sort = tm =>
            tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id) != null ? tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.FirstOrDefault(wir => wir.step_id == tm.step_id).step_name :
            tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume_archive.FirstOrDefault(wira => wira.step_id == tm.step_id) != null ? tm.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume_archive.FirstOrDefault(wira => wira.step_id == tm.step_id).step_name :
            tm.origin_step_name;

            return sort;
        }

        Expression<Func<task_metrics_mapping, string>> GetActionSort()
        {
            Expression<Func<task_metrics_mapping, string>> sort = tm => tm.cf_bp_worker_instance_history.submission == null ? string.Empty : tm.cf_bp_worker_instance_history.submission.action;
            return sort;
        }

        IQuerySortParameter GetSortingMode(string sortingStr)
        {
            // Keys take the form "<column>_asc" or "<column>_des" and are matched
            // case-insensitively by lower-casing them. Null, empty or unknown values sort by task
            // name ascending.
            switch (sortingStr?.ToLower())
            {
                case "taskname_asc":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = GetTaskNameSort(),
                        SortDirection = SortDirection.ASC
                    };
                case "taskname_des":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = GetTaskNameSort(),
                        SortDirection = SortDirection.DESC
                    };
                case "taskstatus_asc":
                    return new QuerySortParameter<task_metrics_mapping, int>()
                    {
                        SortKey = GetTaskStatusSort(),
                        SortDirection = SortDirection.ASC
                    };
                case "taskstatus_des":
                    return new QuerySortParameter<task_metrics_mapping, int>()
                    {
                        SortKey = GetTaskStatusSort(),
                        SortDirection = SortDirection.DESC
                    };
                case "instancename_asc":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = tm => tm.cf_bp_worker_instances.cf_bp_main_instances.title,
                        SortDirection = SortDirection.ASC
                    };
                case "instancename_des":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = tm => tm.cf_bp_worker_instances.cf_bp_main_instances.title,
                        SortDirection = SortDirection.DESC
                    };
                case "lastassigned_asc":
                    // The last assigned finish date falls back to creation_date, the same value
                    // that ConvertToDC shows as LastAssigned.
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => tm.last_assigned_finish_date != null ? (DateTime?)tm.last_assigned_finish_date : (DateTime?)tm.creation_date,
                        SortDirection = SortDirection.ASC
                    };
                case "lastassigned_des":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => tm.last_assigned_finish_date != null ? (DateTime?)tm.last_assigned_finish_date : (DateTime?)tm.creation_date,
                        SortDirection = SortDirection.DESC
                    };
                case "lastupdated_asc":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = getLastUpdatedSort(),
                        SortDirection = SortDirection.ASC
                    };
                case "lastupdated_des":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = getLastUpdatedSort(),
                        SortDirection = SortDirection.DESC
                    };
                case "creationdate_asc":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => (DateTime?)tm.creation_date,
                        SortDirection = SortDirection.ASC
                    };
                case "creationdate_des":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => (DateTime?)tm.creation_date,
                        SortDirection = SortDirection.DESC
                    };
                case "completiondate_asc":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => (DateTime?)(tm.finish_date != null ? tm.finish_date : DateTime.MaxValue),
                        SortDirection = SortDirection.ASC
                    };
                case "completiondate_des":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => (DateTime?)(tm.finish_date != null ? tm.finish_date : DateTime.MaxValue),
                        SortDirection = SortDirection.DESC
                    };
                case "duedate_asc":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => (DateTime?)(tm.due_date != null ? tm.due_date : DateTime.MaxValue),
                        SortDirection = SortDirection.ASC
                    };
                case "duedate_des":
                    return new QuerySortParameter<task_metrics_mapping, DateTime?>()
                    {
                        SortKey = tm => (DateTime?)(tm.due_date != null ? tm.due_date : DateTime.MaxValue),
                        SortDirection = SortDirection.DESC
                    };
                case "priority_asc":
                    return new QuerySortParameter<task_metrics_mapping, int>()
                    {
                        SortKey = tm => (int)(tm.cf_bp_worker_instance_history.current_priority),
                        SortDirection = SortDirection.ASC
                    };
                case "priority_des":
                    return new QuerySortParameter<task_metrics_mapping, int>()
                    {
                        SortKey = tm => (int)(tm.cf_bp_worker_instance_history.current_priority),
                        SortDirection = SortDirection.DESC
                    };
                case "team_asc":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = tm => tm.team != null ? tm.team.name : null,
                        SortDirection = SortDirection.ASC
                    };
                case "team_des":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = tm => tm.team != null ? tm.team.name : null,
                        SortDirection = SortDirection.DESC
                    };
                case "taskstage_asc":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = tm => tm.cf_bp_steps.cf_bp_milestones.name,
                        SortDirection = SortDirection.ASC
                    };
                case "taskstage_des":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = tm => tm.cf_bp_steps.cf_bp_milestones.name,
                        SortDirection = SortDirection.DESC
                    };
                case "cycletime_asc":
                    return new QuerySortParameter<task_metrics_mapping, double?>()
                    {
                        SortKey = GetCycleTimeSort(),
                        SortDirection = SortDirection.ASC
                    };
                case "cycletime_des":
                    return new QuerySortParameter<task_metrics_mapping, double?>()
                    {
                        SortKey = GetCycleTimeSort(),
                        SortDirection = SortDirection.DESC
                    };
                case "performancetime_asc":
                    return new QuerySortParameter<task_metrics_mapping, double?>()
                    {
                        SortKey = GetPerformanceTimeSort(),
                        SortDirection = SortDirection.ASC
                    };
                case "performancetime_des":
                    return new QuerySortParameter<task_metrics_mapping, double?>()
                    {
                        SortKey = GetPerformanceTimeSort(),
                        SortDirection = SortDirection.DESC
                    };
                case "completionstatus_asc":
                    return new QuerySortParameter<task_metrics_mapping, long>()
                    {
                        SortKey = GetCompletionStatusSort(),
                        SortDirection = SortDirection.ASC
                    };
                case "completionstatus_des":
                    return new QuerySortParameter<task_metrics_mapping, long>()
                    {
                        SortKey = GetCompletionStatusSort(),
                        SortDirection = SortDirection.DESC
                    };
                case "completedby_asc":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = GetCompletedBySort(),
                        SortDirection = SortDirection.ASC
                    };
                case "completedby_des":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = GetCompletedBySort(),
                        SortDirection = SortDirection.DESC
                    };
                case "process_asc":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = t => t.cf_bp_worker_instances.cf_bp_main_instances.bp_name,
                        SortDirection = SortDirection.ASC
                    };
                case "process_des":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = t => t.cf_bp_worker_instances.cf_bp_main_instances.bp_name,
                        SortDirection = SortDirection.DESC
                    };
                case "action_asc":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = GetActionSort(),
                        SortDirection = SortDirection.ASC
                    };
                case "action_des":
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = GetActionSort(),
                        SortDirection = SortDirection.DESC
                    };
                default:
                    // The fallback sort is the same as "taskname_asc".
                    return new QuerySortParameter<task_metrics_mapping, string>()
                    {
                        SortKey = GetTaskNameSort(),
                        SortDirection = SortDirection.ASC
                    };
            }

        }

    }
}
