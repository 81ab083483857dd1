/*
 * Answers process-instance queries for a web API. It turns request parameters into Entity
 * Framework filter expressions over cf_bp_main_instances, runs paged, counted or single-key
 * queries through InstanceQueryObject, and maps each entity to a MainInstanceDC holding only the
 * fields the request selected. The constructor packs the raw query-string values into one
 * InstanceQueryParameters object, which supplies the field selector, preloading mode, worker
 * sub-parameters and the lists the filters read. List calls flow through GetFilterCriteria, then
 * GetViewListQuery with GetSortingMode, then ConvertToDataContract. Access rules sit inside the
 * filter or, for one instance, in AuthorizationServices plus an action-history scope check.
 */
using Forms.Auditing.Event;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Hosting;
using WebCommonCtrls;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// This class provides instance services according to the context (current user, query-string in web api).
    /// Follow the MVC pattern. 
    /// This method is designed such that it should be using the same transaction (and thus context) in its entirety.
    /// New database-writting transactions should be handled by calling a new services.
    /// So, no two transactions should occour here. More transactions should be created by calling other web services.
    /// </summary>
    public class InstanceServices : ApiQueryServices
    {
        /// <summary>
        /// Runs the list (DoViewQuery), count (DoQueryForCounts) and single-key (DoViewQueryByKey)
        /// queries; each call here passes in the filter expression and the entity context
        /// explicitly.
        /// </summary>
        InstanceQueryObject _InstanceQueryObject;
        /// <summary>
        /// Copied from the parameters once in InitializePreLoadingMode and handed to both
        /// DoViewQuery and DoViewQueryByKey, so list and single-instance reads pass the same
        /// preloading setting.
        /// </summary>
        InstancePreLoadingComponents _InstancePreLoadingMode;
        /// <summary>
        /// Built once per service in the constructor and read by the query methods.
        /// GetFilterCriteria passes its StartedByList, AssignedToList and SubmissionByList to
        /// ReplaceInArray and then reads them, so any change made there is visible to later calls
        /// on the same object.
        /// </summary>
        IInstanceQueryParameters _InstanceQueryParameters;
        /// <summary>
        /// Resolved lazily from the parameters object by a direct cast, so it throws
        /// InvalidCastException on first use if that object doesn't implement IFieldsSelector, and
        /// yields null if no parameters were set. Every IsSelected check in this class goes through
        /// it.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null && _InstanceQueryParameters != null)
                {
                    _fieldSelector = (IFieldsSelector)_InstanceQueryParameters;
                }
                return _fieldSelector;
            }
        }
        /// <summary>
        /// Created in IntializeSubServices from the worker sub-parameters. The list Get uses it to
        /// attach active and completed worker instances to each contract, and the single-instance
        /// overloads call it with a limit and offset.
        /// </summary>
        WorkerInstanceServices _WorkerInstanceServices;

        /// <summary>
        /// Lazy, so AuthorizationServices is only built when Get or GetByInstanceId first reads
        /// Value; the secured single-instance Get creates its own AuthorizationServices instead.
        /// </summary>
        private Lazy<AuthorizationServices> _AuthService;
        /// <summary>
        /// Supplies the users and groups a dashboard is shared with (GetSecurity).
        /// GetFilterCriteria turns these into the userAuthorized and groupAuthorized flags.
        /// </summary>
        private DashboardRepository _DashboardRepository;
        /// <summary>
        /// Backing store for _FieldSelector; stays null until that property is first read with
        /// parameters present.
        /// </summary>
        private IFieldsSelector _fieldSelector;

        /// <summary>
        /// Private, so callers must go through the parameterized constructor, which sets the
        /// context and parameters the query methods depend on.
        /// </summary>
        private InstanceServices() { }

        /// <summary>
        /// The order matters. The context and repository come first, then the parameters object is
        /// built from the raw strings, and only then are the preloading mode and sub-services
        /// initialized, because both read _InstanceQueryParameters. The first and third
        /// InstanceQueryParameters arguments are fixed literals; every other argument is the
        /// caller's value passed through in order.
        /// </summary>
        public InstanceServices(IWebApiContext webApiContext, string instance_fields, string totalCountMode, string startedByList, string assignedToList, string submissionByList,
            string BpIdList, string categories, string workerMode, string worker_fields, string workerHistoryMode, string worker_history_fields,
            string stepMode, string step_fields, string submissionMode, string submission_fields, string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string completedWorkerResumeMode, string completedWorkerResume_fields, string workerResumeStatus,
            string paymentHistoryMode, string paymentHistory_fields, string wokerHistoryStepMode = null, string worker_history_step_fields = null, bool workerHistoryOnlyGetLatest = false)
        {
            _WebApiContext = webApiContext;
            // The repository is built on the request's own entity context, the same one the
            // instance queries use.
            _DashboardRepository = new DashboardRepository(_WebApiContext.AppContext);
            _InstanceQueryObject = new InstanceQueryObject();
            _InstanceQueryParameters = new InstanceQueryParameters("all", instance_fields, "", totalCountMode, startedByList, assignedToList, submissionByList, BpIdList,
                categories, workerMode, worker_fields, workerHistoryMode, worker_history_fields, stepMode, step_fields, submissionMode, submission_fields,
                workerResumeMode, workerResume_fields, filterByAssignedUsers, completedWorkerResumeMode, completedWorkerResume_fields, workerResumeStatus, paymentHistoryMode, paymentHistory_fields, wokerHistoryStepMode, worker_history_step_fields,
                workerHistoryOnlyGetLatest);
            InitializePreLoadingMode();
            IntializeSubServices();
        }

        /// <summary>
        /// True only when the request asks for no instance data and also hides the total count
        /// (InstanceMode None and TotalCountPopulationMode Hide); either condition alone leaves it
        /// false.
        /// </summary>
        public override bool IsPopulationNone
        {
            get
            {
                return _InstanceQueryParameters.InstanceMode == InstanceListingMode.None && _InstanceQueryParameters.TotalCountPopulationMode == TotalCountListingMode.Hide;
            }
        }

        /// <summary>
        /// Must run after _InstanceQueryParameters is assigned, otherwise the property read throws
        /// NullReferenceException.
        /// </summary>
        protected void InitializePreLoadingMode()
        {
            _InstancePreLoadingMode = _InstanceQueryParameters.PreLoadingComponents;
        }

        /// <summary>
        /// WorkerInstanceServices receives only the worker sub-parameters, so worker-level options
        /// travel with that sub-object. The lambda captures _WebApiContext, which the constructor
        /// has already set.
        /// </summary>
        protected void IntializeSubServices()
        {
            _WorkerInstanceServices = new WorkerInstanceServices(_WebApiContext, _InstanceQueryParameters.WorkerInstanceQueryParameters);
            _AuthService = new Lazy<AuthorizationServices>(() => new AuthorizationServices(_WebApiContext));
        }

        /// <summary>
        /// Returns an always-true predicate unless a filter is given and its Stages text is blank.
        /// In that case each non-null bound adds an inclusive start_date comparison. For example,
        /// with only StartDateFrom set the result is x =&gt; true &amp;&amp; start_date &gt;=
        /// StartDateFrom, and with both bounds set the range is closed at both ends. When Stages
        /// has text, no start-date bound is applied here.
        /// </summary>
        protected Expression<Func<cf_bp_main_instances, bool>> GetDateFilterCriteria(PerformanceDashboardFilter filter = null)
        {
            Expression<Func<cf_bp_main_instances, bool>> expr = x => true;

            if (filter != null && string.IsNullOrWhiteSpace(filter.Stages))
            {
                // Filter BP start date
                if (filter.StartDateFrom != null)
                {
                    expr = expr.And(a => a.start_date >= filter.StartDateFrom);
                }
                if (filter.StartDateTo != null)
                {
                    expr = expr.And(a => a.start_date <= filter.StartDateTo);
                }
            }

            return expr;
        }

        //used to get all instance
        public MainInstanceDCListResponse Get(int recordQueriedCount, int recordSkippedCount, string sortby, string filterByStepName, string filterByStepType, string filterByBPName,
            string filterByInstanceName, string filterByInitiatorName, bool FilterOr, bool excludeSelfInitiator,
            string lastQueryTime, string thenby, string filterByBPId, string filterByStepStatus, string filterByExcludedBPId, string filterByExcludedStartedBy,
            string filterByExcludedStepStatus, string filterByInstanceNameOrStartedByPartly, string filterByExcludedInstanceId, string filterByIncludedInstanceIds,
            string filterByStartDate, string startDateFrom, string startDateTo, int dashId, string withErrorLog, bool bypassSecurity = false, string filterColumnTab="", PerformanceDashboardFilter filter = null)
        {
            // Produces one page of instance contracts plus an optional total count. The filter is
            // GetFilterCriteria ANDed with the performance-dashboard date range. The page is read
            // through GetViewListQuery, and each row is converted and optionally enriched with
            // worker data. Rows updated after lastQueryTime are dropped. Throws
            // ArgumentNullException when no logged-on user stub is available.
            IEntityContext appContext = _WebApiContext.AppContext;
            CymeTixUser currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) { throw new ArgumentNullException("currentLogonUser"); }
            // Combining the two predicates here means both the page query and the count query
            // below respect the dashboard date range. GetFilterCriteria can also throw
            // DC_GET_USERSSCOPE before the page query runs.
            Expression<Func<cf_bp_main_instances, bool>> query = Utility.And(GetFilterCriteria(
                filterByStepName, filterByStepType, filterByBPName, filterByInstanceName, filterByInitiatorName, FilterOr, excludeSelfInitiator, currentLogonUser, lastQueryTime, 
                filterByBPId, filterByStepStatus, filterByExcludedBPId, filterByExcludedStartedBy, 
                filterByExcludedStepStatus, filterByInstanceNameOrStartedByPartly, filterByExcludedInstanceId, filterByIncludedInstanceIds, 
                filterByStartDate, startDateFrom, startDateTo, dashId, withErrorLog, bypassSecurity, filterColumnTab
                ),
                    GetDateFilterCriteria(filter)
                );

            MainInstanceDCListResponse response = new MainInstanceDCListResponse();
            // The default comes from the system-admin check; it is replaced below only when
            // filterByBPId parses as a single integer.
            response.isDataAdmin = _AuthService.Value.IsSystemAdmin();
            // When a process ID is specified in the filters then check if the user is an administrator of that process
            int processId;
            // TryParse fails for a list such as "12,14" and for an empty value, so in those cases
            // isDataAdmin keeps the system-admin result. For "12" it becomes the data-admin check
            // for process 12.
            if (Int32.TryParse(filterByBPId, out processId))
            {
                response.isDataAdmin = _AuthService.Value.IsDataAdmin(processId);
            }

            // The list is always created, so callers get an empty list rather than null when
            // nothing is selected or matched.
            response.MainInstanceDCList = new MainInstanceDCList();
            
            // When the selector reports no fields selected, the page query is skipped entirely.
            // The list stays empty and only the total count, if requested, is filled.
            if (!_FieldSelector.IsNoneSelected())  //some fields correspond with MainInstanceQueryObjectation are selected
            {
                // ToList runs the page query once and materializes it before the loop issues its
                // own per-row queries.
                List<cf_bp_main_instances> instances = GetViewListQuery(query, appContext, recordQueriedCount, recordSkippedCount, sortby, lastQueryTime, thenby, currentLogonUser).ToList();

                foreach (cf_bp_main_instances bp_mi in instances)
                {
                    MainInstanceDC mi = ConvertToDataContract(bp_mi, currentLogonUser);

                    // Rows whose LastUpdateTime is later than lastQueryTime are skipped. In
                    // ConvertToDataContract as written here, LastUpdateTime is set only for
                    // instances whose stored status isn't Running, and only when EndDate and
                    // LastUpdateTime are both selected; running instances therefore pass this
                    // check. DateTime.Parse throws FormatException for text it cannot read.
                    if (!string.IsNullOrEmpty(lastQueryTime))
                    {
                        DateTime lastQueryTimeAsDT = DateTime.Parse(lastQueryTime);
                        if (mi.LastUpdateTime.HasValue && mi.LastUpdateTime.GetValueOrDefault() > lastQueryTimeAsDT)
                        {
                            continue;
                        }
                    }
                    // Worker instances are attached only to contracts whose mapped Status is
                    // Running or Created, and only in the five population modes listed. In any
                    // other mode WorkerInstances stays as the converter left it.
                    if (mi.Status == (int)RoutingInstanceStatus.Running || mi.Status == (int)RoutingInstanceStatus.Created)
                    {
                        WorkerInstanceListingMode wiMode = this._InstanceQueryParameters.WorkerInstanceQueryParameters.WorkerInstancePopulationMode;
                        if (wiMode == WorkerInstanceListingMode.ALL ||
                        wiMode == WorkerInstanceListingMode.PARTIAL_LISTING_ONLY_ACTIVE ||
                        wiMode == WorkerInstanceListingMode.USED_FOR_SKIP_ONLY ||
                        wiMode == WorkerInstanceListingMode.USED_FOR_INTERRUPT_ONLY ||
                        wiMode == WorkerInstanceListingMode.USED_FOR_RETRY_ONLY)
                            mi.WorkerInstances = _WorkerInstanceServices.Get(bp_mi);
                    }
                    // EndStep is filled only when the field is selected and the mode is ALL or
                    // PARTIAL_LISTING_ONLY_ACTIVE. It comes from GetCompleteWorkerInstances with
                    // false as the second argument, and this happens whatever the instance status.
                    if (_FieldSelector.IsSelected<WorkerInstanceDCList>(() => mi.EndStep))
                    {
                       
                        WorkerInstanceListingMode wiMode = this._InstanceQueryParameters.WorkerInstanceQueryParameters.WorkerInstancePopulationMode;
                        if (wiMode == WorkerInstanceListingMode.ALL ||
                        wiMode == WorkerInstanceListingMode.PARTIAL_LISTING_ONLY_ACTIVE)
                            mi.EndStep = _WorkerInstanceServices.GetCompleteWorkerInstances(bp_mi, false);
                    }
                       
                    // Only rows that survive the lastQueryTime check are added, so the returned
                    // page can hold fewer items than recordQueriedCount.
                    response.MainInstanceDCList.Add(mi);
                }
            }

            // The count query rebuilds the filter with lastQueryTime set to null and uses no
            // paging. TotalCount therefore covers every matching instance, not just the page and
            // not just the rows kept by the lastQueryTime check above.
            if (_InstanceQueryParameters.TotalCountPopulationMode == TotalCountListingMode.Show)
            {
                query = Utility.And(GetFilterCriteria(
                    filterByStepName, filterByStepType, filterByBPName, filterByInstanceName, filterByInitiatorName, FilterOr, excludeSelfInitiator, currentLogonUser, null, 
                    filterByBPId, filterByStepStatus, filterByExcludedBPId, filterByExcludedStartedBy, 
                    filterByExcludedStepStatus, filterByInstanceNameOrStartedByPartly, filterByExcludedInstanceId, filterByIncludedInstanceIds, 
                    filterByStartDate, startDateFrom, startDateTo, dashId, withErrorLog, bypassSecurity, filterColumnTab
                    ),
                    GetDateFilterCriteria(filter)
                );
                // DoQueryForCounts receives the full predicate without any sort or paging
                // arguments.
                response.TotalCount = _InstanceQueryObject.DoQueryForCounts(query, appContext);

            }
            return response;
        }

        public MainInstanceDCListResponse GetByInstanceId(int recordQueriedCount, int recordSkippedCount, string sortby, string thenby, int[] filterByIncludedInstanceIds)
        {
            // Loads the listed instances by id with the requested paging and sort. Unlike Get, the
            // filter is id membership alone, built by GetFilterCriteriaByInstanceId, with none of
            // the tenant, category or role conditions of GetFilterCriteria. Worker instances are
            // attached to every row regardless of the worker population mode, and no total count
            // is produced.
            IEntityContext appContext = _WebApiContext.AppContext;
            CymeTixUser currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) { throw new ArgumentNullException("currentLogonUser"); }
            Expression<Func<cf_bp_main_instances, bool>> query = GetFilterCriteriaByInstanceId(filterByIncludedInstanceIds);

            MainInstanceDCListResponse response = new MainInstanceDCListResponse();
            // Only the system-admin check is used here; there is no per-process override as in
            // Get.
            response.isDataAdmin = _AuthService.Value.IsSystemAdmin();

            response.MainInstanceDCList = new MainInstanceDCList();

            if (!_FieldSelector.IsNoneSelected())  //some fields correspond with MainInstanceQueryObjectation are selected
            {
                // An empty string is passed for lastQueryTime, and the loop has no time cutoff.
                List<cf_bp_main_instances> instances = GetViewListQuery(query, appContext, recordQueriedCount, recordSkippedCount, sortby, "", thenby, currentLogonUser).ToList();

                foreach (cf_bp_main_instances bp_mi in instances)
                {
                    MainInstanceDC mi = ConvertToDataContract(bp_mi, currentLogonUser);
                    mi.WorkerInstances = _WorkerInstanceServices.Get(bp_mi);
                    response.MainInstanceDCList.Add(mi);
                }
            }

            return response;
        }
        // used to get all instances do start event only
        public IEnumerable<cf_bp_worker_instance_history> GetStartEvent(int recordQueriedCount, int recordSkippedCount, string sortby, string filterByStepName, string filterByStepType, string filterByBPName,
            string filterByInstanceName, string filterByInitiatorName, bool FilterOr, bool excludeSelfInitiator,
            string lastQueryTime, string thenby, string filterByBPId, string filterByStepStatus, string filterByExcludedBPId,
            string filterByExcludedStartedBy, string filterByExcludedStepStatus, string filterByInstanceNameOrStartedByPartly,
            string filterByExcludedInstanceId, string filterByStartDate, string startDateFrom, string startDateTo, int dashId, bool bypassSecurity = false, string filterColumnTab="", PerformanceDashboardFilter filter = null, bool instancesOpSelected = false, string filterByIncludedInstanceIds = "")
        {
            // Returns, for each matching instance in the page, the earliest history row (lowest
            // history_id) of its first worker instance, but only when that row belongs to a step
            // of type "startEvent". withErrorLog is forced to "all", so the error-log filter is
            // off.
            IEntityContext appContext = _WebApiContext.AppContext;
            CymeTixUser currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) { throw new ArgumentNullException("currentLogonUser"); }
            Expression<Func<cf_bp_main_instances, bool>> query = Utility.And(GetFilterCriteria(
                filterByStepName, filterByStepType, filterByBPName, filterByInstanceName, filterByInitiatorName, FilterOr, excludeSelfInitiator, currentLogonUser, lastQueryTime, 
                filterByBPId, filterByStepStatus, filterByExcludedBPId, filterByExcludedStartedBy, 
                filterByExcludedStepStatus, filterByInstanceNameOrStartedByPartly, filterByExcludedInstanceId, filterByIncludedInstanceIds, 
                filterByStartDate, startDateFrom, startDateTo, dashId, "all", bypassSecurity, filterColumnTab
                ),
                    GetDateFilterCriteria(filter)
                );

            // GetViewListQuery is typed as IEnumerable, so the Select and Where calls that follow
            // are LINQ to Objects and run lazily. Results are produced only when the caller
            // enumerates, and the navigation collections of each instance are read at that point.
            // The null check in Where drops instances whose first worker has no history row.
            return GetViewListQuery(query, appContext, recordQueriedCount, recordSkippedCount, sortby, lastQueryTime, thenby, currentLogonUser)
                .Select(mi => mi.cf_bp_worker_instances.FirstOrDefault())
                .Select<cf_bp_worker_instances, cf_bp_worker_instance_history>(wi =>
                    wi.cf_bp_worker_instance_history.OrderBy(t => t.history_id).FirstOrDefault()
                ).Where(t => 
                    (t != null)? t.cf_bp_steps.step_type == "startEvent" : false
                );
        }

        public MainInstanceDC Get(int mainInstanceId, int workerInstancelimit = 1000, int workerInstanceOffset = 0)
        {
            // Single-instance read with no access check. The instance is loaded by key with the
            // shared preloading mode, and a missing key raises the
            // DC_GET_NONEXISTENT_PROCESS_INSTANCE error. Worker instances, paged by
            // workerInstancelimit and workerInstanceOffset (1000 and 0 by default), are attached
            // only when the worker population mode is ALL.
            IEntityContext appContext = _WebApiContext.AppContext;
            CymeTixUser currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) { throw new ArgumentNullException("currentLogonUser"); }
            cf_bp_main_instances bp_mi = _InstanceQueryObject.DoViewQueryByKey(mainInstanceId, this._InstancePreLoadingMode, null, appContext);
            if (bp_mi == null) { throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DC_GET_NONEXISTENT_PROCESS_INSTANCE); }
            MainInstanceDC mainInstance = ConvertToDataContract(bp_mi, currentLogonUser);
            if (_InstanceQueryParameters.WorkerInstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.ALL)
                mainInstance.WorkerInstances = _WorkerInstanceServices.Get(bp_mi, workerInstancelimit, workerInstanceOffset);
            return mainInstance;
        }

        public MainInstanceDC Get(int mainInstanceId, int? processId, int? stepId, bool byPassSecurity = false, string dashboardType="operational", int workerInstancelimit = 1000, int workerInstanceOffset = 0, bool doAudit = false)
        {
            // Like the single-key Get, but gates the result on access. Unless byPassSecurity is
            // set, it fills AccessType from the report or dashboard authorization and computes
            // isScopeValidated with CymeTixActionHistoryAccessCalculator. Only that calculated
            // flag decides whether the call throws DC_GET_USERSSCOPE. With doAudit, a failure or
            // success audit event is recorded around that decision.
            IEntityContext appContext = _WebApiContext.AppContext;
            CymeTixUser currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) { throw new ArgumentNullException("currentLogonUser"); }
            cf_bp_main_instances bp_mi = _InstanceQueryObject.DoViewQueryByKey(mainInstanceId, this._InstancePreLoadingMode, null, appContext);
            if (bp_mi == null) { throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DC_GET_NONEXISTENT_PROCESS_INSTANCE); }
            var mainInstance = ConvertToDataContract(bp_mi, currentLogonUser);
            bool isScopeValidated;

            if (!byPassSecurity)
            {
                AuthorizationDC authorizationDc;
                cf_business_processes bp = bp_mi.cf_bp_processes.cf_business_processes;
                var dashView = new AuthorizationServices(this._WebApiContext);

                int reportId;

                // dashboardType doubles as a report id. A numeric string such as "17" selects
                // GetReportAuthorization(17). Any non-numeric value, including the default
                // "operational", selects the performance-dashboard authorization for this
                // instance's business process.
                if (Int32.TryParse(dashboardType, out reportId))
                {
                    authorizationDc = dashView.GetReportAuthorization(reportId);
                }
                else
                {
                    authorizationDc = dashView.GetDashboardAuthorization(DashboardType.PerformanceDashboard, bp.bp_id);
                }
               
                // Assigned after conversion, so it replaces the null that ConvertToDataContract
                // writes when AccessType is selected.
                mainInstance.AccessType = authorizationDc.AccessType.ToString();
                // A null stepId is passed as 0; processId is passed through as given, null
                // included.
                isScopeValidated = CymeTixActionHistoryAccessCalculator.Calculate(appContext, bp_mi, processId, stepId ?? 0, currentLogonUser.UserId, currentLogonUser.SID);
                
            } else {
                // With byPassSecurity the scope check is skipped and AccessType keeps whatever
                // value conversion gave it.
                isScopeValidated = true;
            }

            // The failure audit is written before the exception is thrown. It reads the user agent
            // and identity from HttpContext.Current, which must be present whenever doAudit is
            // true.
            if (!isScopeValidated)
            {
                if (doAudit)
                {
                    var instanceViewDetail =
                        FormsAuditEventFactory.InstanceViewDetail(HttpContext.Current.Request.UserAgent,
                            HttpContext.Current.User.Identity, mainInstance.ID, mainInstance.Title, mainInstance.BPID,
                            mainInstance.BPName);
                    instanceViewDetail.RecordFailure(FormsErrorCode.DC_GET_USERSSCOPE);
                }

                // Thrown for a denied scope whether or not the failure was audited.
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DC_GET_USERSSCOPE); //doesn't expose a real situation for an admin
            }

            // Worker instances are loaded only after the scope check passes, so a denied request
            // runs no worker query.
            if (_InstanceQueryParameters.WorkerInstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.ALL)
                mainInstance.WorkerInstances = _WorkerInstanceServices.Get(bp_mi, workerInstancelimit, workerInstanceOffset);

            // The success audit is recorded last, after workers are attached, so it is written
            // only on the normal return path.
            if (doAudit)
            {
                var instanceViewDetail =
                    FormsAuditEventFactory.InstanceViewDetail(HttpContext.Current.Request.UserAgent,
                        HttpContext.Current.User.Identity, mainInstance.ID, mainInstance.Title, mainInstance.BPID,
                        mainInstance.BPName);
                instanceViewDetail.Record();
            }

            return mainInstance;
        }

        private bool QueryAssignedOrStartedByMe(CymeTixUser currentLogonUser)
        {
            // Reports whether the request is limited to the current user's own instances: true
            // when StartedByList, AssignedToList or SubmissionByList has exactly one entry equal
            // to the current SID, ignoring case. The lists are checked in that order, and later
            // checks are skipped once one matches. For example, StartedByList ["abc"] with SID
            // "ABC" gives true, while ["abc","def"] gives false even though it contains the user.
            bool result;

            //"assignedTo filter"
            bool byStartedBy = false;
            bool byAssignedTo = false;
            bool bySubmissionBy = false;

            // GetFilterCriteria calls this only after passing the lists to ReplaceInArray with
            // "self" and the current SID, so an entry given as "self" is compared in that
            // rewritten form.
            if (_InstanceQueryParameters.StartedByList.Length == 1)
            {
                string onlyStartedBy = _InstanceQueryParameters.StartedByList[0];
                if (string.Compare(currentLogonUser.SID, onlyStartedBy, true) == 0)
                {
                    byStartedBy = true;
                }
            }

            if (!byStartedBy && _InstanceQueryParameters.AssignedToList.Length == 1)
            {
                string onlyAssignedTo = this._InstanceQueryParameters.AssignedToList[0];
                if (string.Compare(currentLogonUser.SID, onlyAssignedTo, true) == 0)
                {
                    byAssignedTo = true;
                }
            }

            if (!byStartedBy && !byAssignedTo && _InstanceQueryParameters.SubmissionByList.Length == 1)
            {
                string onlySubmissionBy = this._InstanceQueryParameters.SubmissionByList[0];
                if (string.Compare(currentLogonUser.SID, onlySubmissionBy, true) == 0)
                {
                    bySubmissionBy = true;
                }
            }

            // Any one match is enough. An empty list or a list with more than one entry
            // contributes false.
            result = byStartedBy || byAssignedTo || bySubmissionBy;

            return result;
        }

        protected Expression<Func<cf_bp_main_instances, bool>> GetFilterCriteria(
           string filterByStepName, string filterByStepType, string filterByBPName, string filterByInstanceName, string filterByInitiatorName, bool FilterOr, bool excludeSelfInitiator, CymeTixUser currentLogonUser, string lastQueryTime, 
           string filterByBPId, string filterByStepStatus, string filterByExcludedBPId, string filterByExcludedStartedBy,
           string filterByExcludedStepStatus, string filterByInstanceNameOrStartedByPartly, string filterByExcludedInstanceId, string filterByIncludedInstanceIds,
           string filterByStartDate, string startDateFrom, string startDateTo, int dashId, string withErrorLog, bool bypassSecurity = false, string filterColumnTab=""
            )
        {
            // Builds the full where-clause for list and count queries in two layers. The base
            // layer holds the tenant match, the not-deleted check and the category filter, plus
            // access and user-list conditions, and it may throw DC_GET_USERSSCOPE. The second
            // layer, conditionalQuery, holds the optional text, id, status, date and error
            // filters. Most of these are joined with AND, or with OR when FilterOr is set, and the
            // whole layer is finally ANDed onto the base.
            if (currentLogonUser == null) throw new ArgumentNullException("currentLogonUser");

            // The three user lists are passed to ReplaceInArray with "self" and the current SID
            // before anything else reads them. QueryAssignedOrStartedByMe and the list filters
            // below compare entries against SIDs, and both run after these calls.
            WebCommonCtrls.StringUtility.ReplaceInArray(_InstanceQueryParameters.StartedByList, "self", currentLogonUser.SID);
            WebCommonCtrls.StringUtility.ReplaceInArray(_InstanceQueryParameters.AssignedToList, "self", currentLogonUser.SID);
            WebCommonCtrls.StringUtility.ReplaceInArray(_InstanceQueryParameters.SubmissionByList, "self", currentLogonUser.SID);

            // Seed for the base layer; each rule below is ANDed onto it.
            Expression<Func<cf_bp_main_instances, bool>> query = mi => true;
            // A dashId of -2 with no filterByBPId is refused unless the user holds the FormsAdmin
            // system role in the current tenant. This check runs before any other condition is
            // added.
            if (dashId == -2 && string.IsNullOrEmpty(filterByBPId)
                             && ! CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsSystemRole.FormsAdmin, TenantScope.Current))
            {
                // unauthorized user
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DC_GET_USERSSCOPE);
            }

            // The access block applies only when the request isn't restricted to the user's own
            // instances, the user lacks the ProcessAdmin role (checked with process id -1), and
            // bypassSecurity is false. Otherwise none of the conditions in this block are added.
            if (!QueryAssignedOrStartedByMe(currentLogonUser) && !CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.ProcessAdmin, -1, TenantScope.Current) && !bypassSecurity)
            {
                // The identity is cast directly to ObnevioIdentity, so any other identity type
                // throws InvalidCastException here.
                var sessionId = ((ObnevioIdentity)HttpContext.Current.User.Identity).AuthenticationCode;
                var userSession = FormsSessionManager.Sessions[_WebApiContext.AppContext, sessionId];
                // Group SIDs come from the session found by the identity's authentication code. A
                // missing session leaves groupSids empty, so only direct user sharing can
                // authorize in that case.
                List<string> groupSids = userSession?.GetAllGroupSids() ?? new List<string>();

                // userAuthorized and groupAuthorized are computed here in memory, once per call.
                // They enter the expression below as fixed true or false values, not as per-row
                // conditions.
                var dashboardUsersAndGroups = _DashboardRepository.GetSecurity(dashId);
                var userAuthorized = dashboardUsersAndGroups.Where(a => !a.IsGroup && a.Sid == currentLogonUser.SID).Any();
                var groupAuthorized = dashboardUsersAndGroups.Where(a => a.IsGroup && groupSids.Contains(a.Sid)).Any();

                // The processes on which the user holds DataAdmin, including inactive ones, since
                // activation state is not filtered. When this call returns null, no access
                // condition is added at all.
                List<int> BPCanBeViewed = CymeTixRolesServices.Current.BusinessProcessesThatHasRole(this._WebApiContext.AppContext, FormsBusinessProcessRole.DataAdmin, filterBasedOnActivationState: false);
                if (BPCanBeViewed != null)
                {
                    // With this restricted access, Categories must be exactly the sequence [1], in
                    // that order and length. [1,2], [2] or an empty list throws DC_GET_USERSSCOPE.
                    List<int> simpleOperationId = new List<int> { 1 };
                    if (!_InstanceQueryParameters.Categories.SequenceEqual(simpleOperationId))
                    {
                        // unauthorized
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DC_GET_USERSSCOPE);
                    }

                    // With dashId -1, only the DataAdmin process list grants rows. For any other
                    // dashId, rows also pass when the dashboard is shared with the user or one of
                    // their groups; because those flags are constants, a true flag lets every row
                    // through this particular condition.
                    if (dashId == -1)
                    {
                        query = query.And(mi => BPCanBeViewed.Contains(mi.cf_bp_processes.cf_business_processes.bp_id));
                    }
                    else
                    {
                        query = query.And(mi => BPCanBeViewed.Contains(mi.cf_bp_processes.cf_business_processes.bp_id)
                                                || userAuthorized
                                                || groupAuthorized);
                    }
                }
            }
            // An entry matches either the initiator's SID or the initiator's user_id as text. So
            // ["42"] selects instances started by user 42, and ["abc"] those started by SID "abc".
            if (_InstanceQueryParameters.StartedByList.Length != 0)
            {
                query = query.And(mi => _InstanceQueryParameters.StartedByList.Contains(mi.cf_user_snapshot.sid)
                                        || _InstanceQueryParameters.StartedByList.Contains(mi.cf_user_snapshot.user_id.ToString()));
            }
            if (_InstanceQueryParameters.AssignedToList.Length != 0)
            {
                // isAssignedToValid is true when there are no resume parameters, and then both the
                // ASSIGNED and FINISHED branches are added. With resume parameters, each branch is
                // added only if WorkerResumeStatus contains its status. If it contains neither,
                // queryAssignedTo stays mi => false and the query returns no rows.
                bool isAssignedToValid = _InstanceQueryParameters.WorkerInstanceQueryParameters.WorkerResumeQueryParameters == null;
                Expression<Func<cf_bp_main_instances, bool>> queryAssignedTo = mi => false;

                if (isAssignedToValid || _InstanceQueryParameters.WorkerInstanceQueryParameters.WorkerResumeQueryParameters.WorkerResumeStatus.Contains(EntityModels.WorkerInstanceToResumeStatus.ASSIGNED))
                {
                    // The listed SIDs are resolved to users and then to every team those users
                    // belong to. currentQueryIds lets the ASSIGNED branch also match approver rows
                    // assigned to one of those teams rather than to a user.
                    List<cf_users> assignedToUsers = _WebApiContext.UserRepository.GetUsersBySID(_InstanceQueryParameters.AssignedToList).ToList();
                    List<int> currentQueryIds = new TeamUserService(_WebApiContext.AppContext).GetAllTeamIdsForAnyUsers(assignedToUsers);

                    // An instance matches when one of its worker instances has an ASSIGNED resume
                    // row whose approvers include either a listed user's snapshot SID, or a team
                    // approver with no user snapshot whose team_id is in currentQueryIds.
                    queryAssignedTo = queryAssignedTo.Or(mi => mi.cf_bp_worker_instances.Any(r => r.cf_bp_worker_instnc_to_resume.Any(wir => wir.status == WorkerInstanceToResumeStatus.ASSIGNED
                        && (
                            _InstanceQueryParameters.AssignedToList.Any(n => wir.cf_bp_instance_approvers.Any(bi => bi.cf_user_snapshot != null && bi.cf_user_snapshot.sid == n))
                            || wir.cf_bp_instance_approvers.Any(bi => bi.team != null && bi.user_snapshot_id == null && currentQueryIds.Contains((int)bi.team_id))
                            )
                        )));
                }
                if (isAssignedToValid || _InstanceQueryParameters.WorkerInstanceQueryParameters.WorkerResumeQueryParameters.WorkerResumeStatus.Contains(EntityModels.WorkerInstanceToResumeStatus.FINISHED))
                {
                    // FINISHED rows match only on a listed approver's snapshot SID; team approvers
                    // are not considered in this branch.
                    queryAssignedTo = queryAssignedTo.Or(mi => mi.cf_bp_worker_instances.Any(r => r.cf_bp_worker_instnc_to_resume.Any(wir => wir.status == WorkerInstanceToResumeStatus.FINISHED
                        && _InstanceQueryParameters.AssignedToList.Any(n => wir.cf_bp_instance_approvers.Any(bi => bi.cf_user_snapshot.sid == n)))));
                }
                // The ASSIGNED and FINISHED alternatives are ORed together, and the combined test
                // is ANDed onto the base query.
                query = query.And(queryAssignedTo);
            }
            if (_InstanceQueryParameters.SubmissionByList.Length != 0)
            {
                // Matches instances started by a listed SID, or having a form submission in
                // SUBMITTED status made by a listed SID. Submissions in any other status do not
                // count.
                query = query.And(mi => _InstanceQueryParameters.SubmissionByList.Contains(mi.cf_user_snapshot.sid)
                                        || mi.cf_submissions.OfType<cf_form_submissions>().Any(s => s.status == SubmissionStatus.SUBMITTED && _InstanceQueryParameters.SubmissionByList.Contains(s.cf_user_snapshot.sid)));
            }
            // Drops instances the current user started, compared by SID.
            if (excludeSelfInitiator)
            {
                query = query.And(mi => mi.cf_user_snapshot.sid != currentLogonUser.SID);
            }

            // BpIdsList restricts by business process id in the base layer. This is independent of
            // the filterByBPId text filter further down, which goes into conditionalQuery instead.
            if (_InstanceQueryParameters.BpIdsList.Length != 0)
            {
                query = query.And(mi => _InstanceQueryParameters.BpIdsList.Contains(mi.cf_bp_processes.cf_business_processes.bp_id));
            }
            //we want to filter out the main Instances which don't belong to the logon tenant.
            query = query.And(mi => mi.cf_bp_processes.cf_business_processes.tenant_id == currentLogonUser.TenantId);
            // The tenant match just above and this not-deleted check are added for every call,
            // including those with security bypassed. The category filter that follows compares
            // the main-instance status property, named by string, against Categories.
            query = query.And(mi => mi.cf_bp_processes.cf_business_processes.is_deleted != 1);

            //we want to filter out the main Instances which are in unchosen categories.
            query = query.And(Utility.FastContains<cf_bp_main_instances, int>(_InstanceQueryParameters.Categories.ToList(), "status"));

            // Shortcut: when every filter listed here is empty and dashId is -1, the base query is
            // returned and no conditionalQuery is built.
            if (string.IsNullOrEmpty(filterByStepName)
                && string.IsNullOrEmpty(filterByStepType)
                && string.IsNullOrEmpty(filterByBPName)
                && string.IsNullOrEmpty(filterByInstanceName)
                && string.IsNullOrEmpty(filterByInitiatorName)
                && string.IsNullOrEmpty(filterByBPId)
                && string.IsNullOrEmpty(filterByStepStatus)
                && string.IsNullOrEmpty(filterByExcludedBPId)
                && string.IsNullOrEmpty(filterByExcludedStartedBy)
                && string.IsNullOrEmpty(filterByExcludedStepStatus)
                && string.IsNullOrEmpty(filterByInstanceNameOrStartedByPartly)
                && string.IsNullOrEmpty(filterByExcludedInstanceId)
                && dashId == -1
                && string.IsNullOrEmpty(filterByStartDate))
            {
                return query;
            }

            // The seed decides the combination. For AND it starts true, so each filter narrows the
            // result; for OR it starts false, so each filter widens it. For example, with FilterOr
            // and only a BP name and an instance name given, the result is false || bpNameMatch ||
            // titleMatch.
            Expression<Func<cf_bp_main_instances, bool>> conditionalQuery = f => true;
            if (FilterOr)
            {
                conditionalQuery = f => false;
            }

            //we want to filter by filterByStepName
            if (!string.IsNullOrEmpty(filterByStepName))
            {
                // Matches when the current user, not the instance initiator, has a form submission
                // on a step whose name contains the text, compared after ToLower on both sides.
                Expression<Func<cf_bp_main_instances, bool>> query_name_match = mi => mi.cf_submissions.OfType<cf_form_submissions>().Any(s => s.cf_user_snapshot.sid == currentLogonUser.SID && s.cf_bp_step_form_mapping.cf_bp_steps.name.ToLower().Contains(filterByStepName.ToLower()));
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_name_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_name_match);
                }
            }
            //we want to filter by filterByStepType, but at this point, no stepType is applicble for filtering, unless step_type information is store in main_instances table
            if (!string.IsNullOrEmpty(filterByStepType))
            {
                // Only main instances in Running status can match, and one of their worker
                // instances must have a step type containing the given text. Instances in any
                // other main status never match this filter.
                Expression<Func<cf_bp_main_instances, bool>> query_type_match = mi => mi.status == (int)RoutingMainInstanceStatus.Running && mi.cf_bp_worker_instances.Any(wi => wi.cf_bp_steps.step_type.Contains(filterByStepType));
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_type_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_type_match);
                }
            }
            //we want to filter by filterByBPName
            if (!string.IsNullOrEmpty(filterByBPName))
            {
                // Case-insensitive substring match on the business process name, using ToLower on
                // both sides.
                Expression<Func<cf_bp_main_instances, bool>> query_bpname_match = mi => mi.cf_bp_processes.cf_business_processes.name.ToLower().Contains(filterByBPName.ToLower());
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_bpname_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_bpname_match);
                }
            }
            //we want to filter by filterByInstanceName
            if (!string.IsNullOrEmpty(filterByInstanceName))
            {
                // Case-insensitive substring match on the instance title.
                Expression<Func<cf_bp_main_instances, bool>> query_title_match = mi => mi.title.ToLower().Contains(filterByInstanceName.ToLower());
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_title_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_title_match);
                }
            }
            //we want to filter by filterByInitiatorName
            if (!string.IsNullOrEmpty(filterByInitiatorName))
            {
                // When the initiator's displayname is null, the username is searched; otherwise
                // the displayname is searched.
                Expression<Func<cf_bp_main_instances, bool>> query_initiator_match = mi => (mi.cf_user_snapshot.displayname == null
                                                                                           ? mi.cf_user_snapshot.username.ToLower().Contains(filterByInitiatorName.ToLower())
                                                                                           : false)
                                                                                           || mi.cf_user_snapshot.displayname.ToLower().Contains(filterByInitiatorName.ToLower());
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_initiator_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_initiator_match);
                }
            }

            //we want to filter by filterByBPId, can be multiple bpids
            if (!string.IsNullOrEmpty(filterByBPId))
            {
                // Each comma-separated part is parsed with TryParse, and unreadable parts are
                // dropped silently: "12,x,14" becomes [12,14]. The list is then matched against
                // bp_id through FastContains on the navigation path.
                List<int> bpidlist = new List<int>();
                foreach (string idstr in filterByBPId.Split(','))
                {
                    int idint = 0;
                    if (Int32.TryParse(idstr, out idint))
                    {
                        bpidlist.Add(idint);
                    }
                }
                Expression<Func<cf_bp_main_instances, bool>> query_BPID_match = Utility.FastContains<cf_bp_main_instances, int>(bpidlist, "cf_bp_processes.cf_business_processes.bp_id");
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_BPID_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_BPID_match);
                }
            }

            //we want to filter by filterByExcludedBPId, can be multiple bpids
            if (!string.IsNullOrEmpty(filterByExcludedBPId))
            {
                // Exclusion compares bp_id as text against the raw split parts, and the parts are
                // not trimmed. "12,14" excludes both processes, while in "12, 14" the second part
                // " 14" never equals a bp_id.
                string[] excludedBpid = filterByExcludedBPId.Split(',');
                Expression<Func<cf_bp_main_instances, bool>> query_BPID_exclude_match =
                    mi => !excludedBpid.Contains(mi.cf_bp_processes.cf_business_processes.bp_id.ToString());
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_BPID_exclude_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_BPID_exclude_match);
                }
            }

            //we want to filter by filterByExcludedStartedBy, can be multiple bpids
            if (!string.IsNullOrEmpty(filterByExcludedStartedBy))
            {
                // The same text comparison as above, made against the initiator's user_id.
                string[] excludedStartedBy = filterByExcludedStartedBy.Split(',');
                Expression<Func<cf_bp_main_instances, bool>> query_StartedBy_exclude_match =
                    mi => !excludedStartedBy.Contains(mi.cf_user_snapshot.user_id.ToString());
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_StartedBy_exclude_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_StartedBy_exclude_match);
                }
            }

            //we want to filter by filterByStepStatus, can be multiple statuses
            if (!string.IsNullOrEmpty(filterByStepStatus))
            {
                // Each part must be a RoutingInstanceStatus name or number that Enum.Parse
                // accepts. That call is case-sensitive here and throws ArgumentException on
                // anything else, which fails the whole request.
                List<RoutingInstanceStatus> statuses = new List<RoutingInstanceStatus>();
                foreach (String status in filterByStepStatus.Split(','))
                {
                    statuses.Add((RoutingInstanceStatus)Enum.Parse(typeof(RoutingInstanceStatus), status));
                }
                // Applies only to Running main instances, which pass when any worker has one of
                // the statuses. Instances in any other main status always pass.
                Expression<Func<cf_bp_main_instances, bool>> query_StepStatus_match =
                     (mi => mi.status == (int)RoutingMainInstanceStatus.Running ? (mi.cf_bp_worker_instances.Any(wi => statuses.Contains(wi.status))) : true);
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_StepStatus_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_StepStatus_match);
                }
            }

            //we want to filter by filterByExcludedStepStatus, can be multiple statuses
            if (!string.IsNullOrEmpty(filterByExcludedStepStatus))
            {
                List<RoutingInstanceStatus> statuses = new List<RoutingInstanceStatus>();
                foreach (String status in filterByExcludedStepStatus.Split(','))
                {
                    statuses.Add((RoutingInstanceStatus)Enum.Parse(typeof(RoutingInstanceStatus), status));
                }
                // The inverse test for Running main instances: they pass only when no worker has
                // one of the statuses. Other main statuses always pass.
                Expression<Func<cf_bp_main_instances, bool>> query_StepStatus_match =
                               (mi => mi.status == (int)RoutingMainInstanceStatus.Running ? (!(mi.cf_bp_worker_instances.Any(wi => statuses.Contains(wi.status)))) : true);
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_StepStatus_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_StepStatus_match);
                }
            }

            //we want to filter by filterByInstanceNameOrStartedByPartly(both title and startedby)
            if (!string.IsNullOrEmpty(filterByInstanceNameOrStartedByPartly))
            {
                // Loads the user's saved process-metrics settings, whose column choice for
                // filterColumnTab decides which columns the text is searched in (see
                // GetShownColumns). This filter is always ANDed into conditionalQuery, even when
                // FilterOr is set.
                var process_metrics_info_indb = _WebApiContext.UserRepository.GetUserProfileSettings(_WebApiContext.CurrentLogonUserStub.SID).process_metrics_info;
                String filter = filterByInstanceNameOrStartedByPartly;

                var filterQuery = GetFilterBySearchString(process_metrics_info_indb, filterColumnTab, filter);
                conditionalQuery = Utility.And(conditionalQuery, filterQuery);
            }

            //we want to filter by filterByExcludedInstanceId
            if (!string.IsNullOrEmpty(filterByExcludedInstanceId))
            {
                // Instance ids are compared as text against the raw split parts, as in the other
                // exclusion lists.
                string[] excludedInstanceId = filterByExcludedInstanceId.Split(',');
                Expression<Func<cf_bp_main_instances, bool>> query_InstanceId_exclude_match =
                    mi => !excludedInstanceId.Contains(mi.bp_instance_id.ToString());
                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_InstanceId_exclude_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_InstanceId_exclude_match);
                }
            }

            // we want to filter by filterByIncludedInstanceIds
            if (!string.IsNullOrEmpty(filterByIncludedInstanceIds))
            {
                // Keeps only instances whose id, as text, equals one of the comma-separated parts.
                string[] includedInstancesIds = filterByIncludedInstanceIds.Split(',');
                Expression<Func<cf_bp_main_instances, bool>> query_instance_include_match = mi => includedInstancesIds.Contains(mi.bp_instance_id.ToString());

                if (FilterOr)
                {
                    conditionalQuery = Utility.Or(conditionalQuery, query_instance_include_match);
                }
                else
                {
                    conditionalQuery = Utility.And(conditionalQuery, query_instance_include_match);
                }
            }

            if (!string.IsNullOrEmpty(filterByStartDate))
            {
                // The range comes from DateFilter, given the logged-on user's time zone id as
                // source zone, the filterByStartDate keyword and optional explicit bounds.
                // DateTime.Parse throws FormatException on an unreadable startDateFrom or
                // startDateTo. A null Start or End leaves that side open. This filter is always
                // ANDed.
                DateFilter dateFilter = new DateFilter();

                String timezoneInfoId = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;
                dateFilter.SetSourceTimeZone(timezoneInfoId);
                DateRange dateRange = dateFilter.GetDateRange(filterByStartDate.ToString(), string.IsNullOrEmpty(startDateFrom) ? (DateTime?)null : DateTime.Parse(startDateFrom), string.IsNullOrEmpty(startDateTo) ? (DateTime?)null : DateTime.Parse(startDateTo));

                Expression<Func<cf_bp_main_instances, bool>> query_startdate_match = mi => ((dateRange.Start == null ? true : mi.start_date >= dateRange.Start) && (dateRange.End == null ? true : mi.start_date <= dateRange.End));
                conditionalQuery = Utility.And(conditionalQuery, query_startdate_match);
            }
            // An empty value or "all" leaves errors unfiltered. "yes" keeps instances with at
            // least one bp_instance_error row, and any other value, such as "no", keeps only
            // instances with none. Always ANDed, even with FilterOr.
            if (!string.IsNullOrEmpty(withErrorLog) && "all" != withErrorLog)
            {
                // withErrorLog is fixed for the whole query, so every row takes the same branch of
                // this conditional.
                Expression<Func<cf_bp_main_instances, bool>> query_haserror = mi => "yes" == withErrorLog ? mi.bp_instance_error.Any() : (!mi.bp_instance_error.Any());
                conditionalQuery = Utility.And(conditionalQuery, query_haserror);
            }
            // Optional filters can only narrow the base query. With FilterOr they are ORed among
            // themselves, but never with the tenant, category or access conditions.
            query = Utility.And(query, conditionalQuery);
            return query;
        }

        protected Expression<Func<cf_bp_main_instances, bool>> GetFilterCriteriaByInstanceId(int[] filterByIncludedInstanceIds)
        {
            // Matches instances whose bp_instance_id is in the array; the always-true left side
            // only seeds the And.
            return Utility.And<cf_bp_main_instances>((mi => true), (x => filterByIncludedInstanceIds.Contains(x.bp_instance_id)));
        }

        /// <summary>
        /// Filter by instance name or by the submitter name as a Expression<Func<cf_bp_main_instances, bool>>
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        Expression<Func<cf_bp_main_instances, bool>> GetFilterByInstanceNameOrStartedByPartlyExpression(string filter)
        {
            // Builds the predicate by hand from expression nodes. The filter text is lowercased
            // once and embedded as a constant. An instance matches when its title, its initiator's
            // displayname (only for a user_id above 0) or its username contains the text after
            // ToLower. Expression.Or and Expression.And create non-short-circuit nodes, so every
            // operand stays in the expression. Built-in users are matched separately below, by
            // their key instead of their localized text.
            var filterLower = filter.ToLower();

            // string.Contains(string) and the parameterless ToLower are looked up by reflection on
            // every call; First throws if no such overload is found.
            var method = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
            var toLowerMethod = typeof(string).GetMethods()
                .First(m => m.Name == "ToLower" && m.GetParameters().Length == 0);

            // mi
            var parameter = Expression.Parameter(typeof(cf_bp_main_instances), "mi");
            // mi.title.ToLower().Contains("abc")
            Expression containsExpression = Expression.Call(
                                Expression.Call(
                                    Expression.Property(parameter, "title"),
                                    toLowerMethod),
                                method,
                                new Expression[]
                                {   
                                    Expression.Constant(filterLower, typeof(string))
                                });

            // mi.cf_user_snapshot
            var snapshot = Expression.Property(parameter, "cf_user_snapshot");
            // mi.cf_user_snapshot.displayname
            var dispName = Expression.Property(snapshot, "displayname");

            //mi.cf_user_snapshot.displayname.ToLower().Contains("abc")) && mi.cf_user_snapshot.user_id > 0)
            Expression displayNameContainsExpression = Expression.Call(
                                Expression.Call(
                                    dispName,
                                    toLowerMethod),
                                method,
                                new Expression[]
                                {
                                    Expression.Constant(filterLower, typeof(string))
                                });
            // mi.cf_user_snapshot.user_id
            var userId = Expression.Property(snapshot, "user_id");
            // mi.cf_user_snapshot.user_id > 0
            Expression isValidUserId = Expression.GreaterThan(Expression.Convert(userId, typeof(int)), Expression.Constant(0));
            // mi.cf_user_snapshot.displayname.ToLower().Contains("abc")) && mi.cf_user_snapshot.user_id > 0)
            displayNameContainsExpression = Expression.And(displayNameContainsExpression, isValidUserId);

            // mi.cf_user_snapshot.username
            var username = Expression.Property(snapshot, "username");
            // mi.cf_user_snapshot.username.ToLower().Contains("abc")
            Expression usernameContainsExpression = Expression.Call(
                                Expression.Call(
                                    username,
                                    toLowerMethod),
                                method,
                                new Expression[]
                                {
                                    Expression.Constant(filterLower, typeof(string))
                                });

            // mi.title.ToLower().Contains("abc") || mi.cf_user_snapshot.displayname.ToLower().Contains("abc") || mi.cf_user_snapshot.username.ToLower().Contains("abc")
            var orExpression = Expression.Or(containsExpression, displayNameContainsExpression);
            orExpression = Expression.Or(orExpression, usernameContainsExpression);

            // mi.cf_user_snapshot.displayname == FormsResource.Properties.Resources.STR_ANONYMOUS
            // && mi.cf_user_snapshot.user_id < 0
            if (localizedBuiltInUsernames.Any(t => t.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0))
            {
                // Runs only when the filter text appears, ignoring case in the current culture,
                // inside a localized built-in name. Each such name adds an alternative:
                // displayname equals its key from getBuiltInUsernameSearchKey and user_id is below
                // 0. For example, a filter that is part of the localized system name adds
                // displayname == "STR_SYSTEM" && user_id < 0.
                var builtInUsernamesInFilter = localizedBuiltInUsernames.Where(t => t.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
                foreach (var localizedBuiltInUsername in builtInUsernamesInFilter)
                {
                    var originalBuiltInUsername = getBuiltInUsernameSearchKey[localizedBuiltInUsername];
                    // The key is compared as stored, not localized. The user_id below 0 condition
                    // limits this alternative to snapshots with negative ids, the opposite of the
                    // user_id above 0 condition on the displayname search.
                    var eq = Expression.Equal(dispName,Expression.Constant(originalBuiltInUsername));
                    var userIdLessThanZero = Expression.LessThan(Expression.Convert(userId, typeof(int)), Expression.Constant(0));
                    var displayNameEqualExpression = Expression.And(eq, userIdLessThanZero);

                    orExpression = Expression.Or(orExpression, displayNameEqualExpression);
                }
            }

            // mi => mi.title.ToLower().Contains("abc") || mi.cf_user_snapshot.displayname.ToLower().Contains("abc")
            return Expression.Lambda<Func<cf_bp_main_instances, bool>>(orExpression, parameter);
        }

        /// <summary>
        /// Resolves which columns the search covers, turns the text into a report filter over those
        /// columns, and converts that filter into a LINQ predicate using the user's time zone. A
        /// filter without a root operator is replaced by null before conversion.
        /// </summary>
        private Expression<Func<cf_bp_main_instances, bool>> GetFilterBySearchString(string processMetricsInfoStr, string filterColumnTab,string searchStr)
        {
            var columns = GetShownColumns(processMetricsInfoStr, filterColumnTab);
            var filterBySearch = DataFilterUtils.CreateSearchFilter(columns, searchStr, null, false);
            FormsReportParser parser = new FormsReportParser(_WebApiContext.AppContext);

            if (filterBySearch != null && filterBySearch.RootOperator == null)
            {
                filterBySearch = null;
            }
            var timezone = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;
            return parser.ConvertFilterToLinq<cf_bp_main_instances>(filterBySearch, timezone);
        }

        /// <summary>
        /// The numeric values of these members matter. Stored column choices are parsed as integers
        /// and cast to this enum, so PROCESS_NAME is 0, TITLE is 2 and END_STEP is 14. Reordering
        /// or inserting members changes which column a saved number selects.
        /// </summary>
        public enum ProcessMetricsColumnName
        {
            PROCESS_NAME,
            BP_INSTANCE_ID,
            TITLE,
            MAIN_STATUS,
            INITIATOR,
            START_DATE,
            STEP_NAME,
            UPDATE_DATE,
            APPROVER_LIST,
            INITIATOR_IP_ADDRESS,
            END_DATE,
            LAST_UPDATED,
            CYCLE_TIME,
            BP_ID,
            END_STEP
        }

        /// <summary>
        /// Member names are used through reflection as property names on the profile's Column
        /// object. Renaming one makes GetProperty return null, and the lookup in GetShownColumns
        /// then fails with NullReferenceException. Numbering starts at 1.
        /// </summary>
        public enum ColumnProperty
        {
            main = 1,
            InProgressNoError,
            InProgressWithSuspendedTask,
            Terminated
        }

        /// <summary>
        /// filterColumnTab is checked with Enum.IsDefined on the string, which accepts exact member
        /// names only. So "Inprogress" is accepted, while "inprogress" or "2" is not and yields no
        /// search columns.
        /// </summary>
        public enum ColumnTab
        {
            Instance = 1,
            Inprogress,
            Suspended,
            Terminated
        }

        /// <summary>
        /// Starts from the tab's defaults. If the saved profile holds a non-empty column list for
        /// the tab's property, those columns replace the defaults. Example: tab "Suspended" maps to
        /// InProgressWithSuspendedTask; if that property holds ["0","2"], the result is the
        /// PROCESS_NAME and TITLE report columns. An undefined tab returns an empty list.
        /// </summary>
        private List<ColumnParameter> GetShownColumns(string processMetricsInfoStr, string filterColumnTab)
        {
            List<ColumnParameter> columns = new List<ColumnParameter>();

            if (!Enum.IsDefined(typeof(ColumnTab), filterColumnTab))
            {
                return columns;
            }

            ColumnTab choosenTab = (ColumnTab)Enum.Parse(typeof(ColumnTab), filterColumnTab);

            columns = GetDefaultShownColumns(choosenTab);

            if (string.IsNullOrEmpty(processMetricsInfoStr))
            {
                return columns;
            }

            // Covers all four ColumnTab members, so the ContainsKey check below holds for every
            // tab that passed IsDefined.
            Dictionary<ColumnTab, ColumnProperty> TabColumnPropertyMap = new Dictionary<ColumnTab, ColumnProperty>()
            {
                { ColumnTab.Instance, ColumnProperty.main },
                { ColumnTab.Inprogress,ColumnProperty.InProgressNoError },
                { ColumnTab.Suspended, ColumnProperty.InProgressWithSuspendedTask},
                { ColumnTab.Terminated, ColumnProperty.Terminated}
            };
            // Translates stored metric column numbers to report column ids. A number with no entry
            // here throws KeyNotFoundException in the loop below.
            Dictionary<ProcessMetricsColumnName, ReportRegularColumnName> colPropertyReportRegularColMap = new Dictionary<ProcessMetricsColumnName, ReportRegularColumnName>
            {
                {ProcessMetricsColumnName.APPROVER_LIST , EntityModels.ReportRegularColumnName.APPROVER_LIST},
                {ProcessMetricsColumnName.BP_INSTANCE_ID, EntityModels.ReportRegularColumnName.BP_INSTANCE_ID},
                {ProcessMetricsColumnName.CYCLE_TIME , EntityModels.ReportRegularColumnName.CYCLE_TIME},
                {ProcessMetricsColumnName.END_DATE , EntityModels.ReportRegularColumnName.END_DATE},
                {ProcessMetricsColumnName.INITIATOR , EntityModels.ReportRegularColumnName.INITIATOR},
                {ProcessMetricsColumnName.INITIATOR_IP_ADDRESS , EntityModels.ReportRegularColumnName.INITIATOR_IP_ADDRESS},
                {ProcessMetricsColumnName.LAST_UPDATED , EntityModels.ReportRegularColumnName.LAST_UPDATED},
                {ProcessMetricsColumnName.MAIN_STATUS , EntityModels.ReportRegularColumnName.MAIN_STATUS},
                {ProcessMetricsColumnName.PROCESS_NAME , EntityModels.ReportRegularColumnName.PROCESS_NAME},
                {ProcessMetricsColumnName.BP_ID , EntityModels.ReportRegularColumnName.BP_ID},
                {ProcessMetricsColumnName.START_DATE , EntityModels.ReportRegularColumnName.START_DATE}, 
                {ProcessMetricsColumnName.STEP_NAME , EntityModels.ReportRegularColumnName.STEP_NAME},
                {ProcessMetricsColumnName.TITLE , EntityModels.ReportRegularColumnName.TITLE},
                {ProcessMetricsColumnName.UPDATE_DATE , EntityModels.ReportRegularColumnName.UPDATE_DATE},
                {ProcessMetricsColumnName.END_STEP , EntityModels.ReportRegularColumnName.END_STEP}
            };
            if (TabColumnPropertyMap.ContainsKey(choosenTab))
            {
                // The JSON is deserialized only when a profile string exists; invalid JSON makes
                // Json.NET throw.
                var pmInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<ProcessMetricsInfo>(processMetricsInfoStr);
                ColumnProperty choosenProperty = TabColumnPropertyMap[choosenTab];
                var shownColStr = pmInfo.Column;
                // A profile without a Column object keeps the defaults.
                if (shownColStr == null)
                {
                    return columns;
                }
                // Reads the property named after the chosen ColumnProperty from the Column object
                // and expects it to be a sequence of strings.
                IEnumerable<string> columnPropertyResult = (IEnumerable<string>)shownColStr.GetType().GetProperty(choosenProperty.ToString()).GetValue(shownColStr, null);
                if (columnPropertyResult == null || !columnPropertyResult.Any())
                {
                    return columns;
                }


                // The defaults are discarded only now, after a non-empty saved list is confirmed.
                // A missing or empty saved list keeps the defaults.
                columns.Clear();
                foreach (string pmcol in columnPropertyResult)
                {
                    // int.Parse throws FormatException for a non-numeric entry. An out-of-range
                    // number still converts to the enum but fails the dictionary lookup.
                    ProcessMetricsColumnName iPmcol = (ProcessMetricsColumnName)int.Parse(pmcol);
                    ColumnParameter column = new ColumnParameter { RegularColumnId = colPropertyReportRegularColMap[iPmcol] };
                    columns.Add(column);
                }
            }
            return columns;
        }

        /// <summary>
        /// The Instance tab uses DEFAULT_MONITOR_MAIN_COLUMNS and every other tab uses
        /// DEFAULT_MONITOR_FILTERED_COLUMNS. ToList copies them, so GetShownColumns can Clear the
        /// result without affecting the shared constants.
        /// </summary>
        private List<ColumnParameter> GetDefaultShownColumns(ColumnTab filterColumnTab)
        {
            List<ColumnParameter> columns = new List<ColumnParameter>();

            if (filterColumnTab == ColumnTab.Instance)
            {
                columns = InstanceConstants.DEFAULT_MONITOR_MAIN_COLUMNS.ToList<ColumnParameter>();
            }
            else
            {
                columns = InstanceConstants.DEFAULT_MONITOR_FILTERED_COLUMNS.ToList<ColumnParameter>();
            }

            return columns;
        }

        /// <summary>
        /// Builds a converter once. Each selected field adds a step to a multicast Action via +=,
        /// and the returned function creates a contract and runs the steps in the order they were
        /// added. Field selection and isDataAdmin are captured at build time, so later selector
        /// changes or a different isDataAdmin don't reach a function that is already built.
        /// </summary>
        private Func<cf_bp_main_instances, MainInstanceDC> DataContractFunctionGenerator(IWebApiContext webApiContext, bool isDataAdmin = false)
        {
            // The seed is a no-op, so += always has a delegate to combine with.
            Action<cf_bp_main_instances, MainInstanceDC> actionBuilder = (mainInstance, bp_mi) => { };

            // selectorDC exists only to name properties in the IsSelected lambdas; its values are
            // never copied into results.
            var selectorDC = new MainInstanceDC();

            if (_FieldSelector.IsSelected(() => selectorDC.ID))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    mainInstance.ID = bp_mi.bp_instance_id;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.RefId))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    mainInstance.RefId = bp_mi.ref_bp_instance_id;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.ProcessId))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    mainInstance.ProcessId = bp_mi.process_id;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.Initiator))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    mainInstance.Initiator = CachedDataContractServices.UserContractCachedConverter.Current.GetSnapshotDC(bp_mi.cf_user_snapshot);
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.Status))
            {
                // Suspended maps to Error, and any other non-Running status passes through. For
                // Running, it queries the worker instances through the context's entry for this
                // entity: if any worker is SuspendedDueToError or SuspendedDueToTaskError the
                // contract shows Created, otherwise Running. That query runs once per converted
                // Running instance.
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    //sustained reference support on xml process instance
                    mainInstance.Status = bp_mi.status == (int)RoutingInstanceStatus.Suspended
                        ? (int)RoutingInstanceStatus.Error
                        : bp_mi.status != (int)RoutingInstanceStatus.Running
                            ? bp_mi.status
                            : _WebApiContext.AppContext.GetPersistenceContext().Entry(bp_mi)
                                .Collection<cf_bp_worker_instances>(mi => mi.cf_bp_worker_instances)
                                .Query()
                                .Any(wi => wi.status == RoutingInstanceStatus.SuspendedDueToError || wi.status == RoutingInstanceStatus.SuspendedDueToTaskError)
                                ? (int)RoutingInstanceStatus.Created
                                : (int)RoutingInstanceStatus.Running;
                };
            }

            //less time-consuming
            bool isTitleSelected = _FieldSelector.IsSelected(() => selectorDC.Title);
            // Title and BPName below are assigned for every instance; when not selected they get
            // the marker "__NA" instead of being left null.
            actionBuilder += (bp_mi, mainInstance) => { mainInstance.Title = isTitleSelected ? bp_mi.title : "__NA"; };

            if (_FieldSelector.IsSelected(() => selectorDC.BPID))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    // BPID here is read through the business process entity, while
                    // ConvertToDataContract reads cf_bp_processes.bp_id.
                    mainInstance.BPID = bp_mi.cf_bp_processes.cf_business_processes.bp_id;
                };
            }

            bool isbpNameSelected = _FieldSelector.IsSelected(() => selectorDC.BPName);
            // BPName is read from the instance's own bp_name column, not from the business process
            // entity.
            actionBuilder += (bp_mi, mainInstance) => { mainInstance.BPName = isbpNameSelected ? bp_mi.bp_name : "__NA"; };

            if (_FieldSelector.IsSelected(() => selectorDC.StartDate))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    // StartDate stays unset when start_date is null. Otherwise it is localized for
                    // the user of webApiContext, the context passed to this generator.
                    if (bp_mi.start_date != null)
                    {
                        mainInstance.StartDate = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(bp_mi.start_date.Value);
                    }
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.EndDate))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    // Uses end_date, or start_date when the instance has no end date; .Value
                    // throws InvalidOperationException if both are null.
                    mainInstance.EndDate = webApiContext.CurrentLogonUserStub.LocalizeDateForDC((bp_mi.end_date ?? bp_mi.start_date).Value);
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.DataAdminRights))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    // isDataAdmin is the value given when the function was built, and it is the
                    // same for every instance the function converts.
                    mainInstance.DataAdminRights = isDataAdmin;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.IsPublished))
            {
                actionBuilder += (bp_mi, mainInstance) =>
                {
                    // is_activated must be exactly 1 to count as published.
                    mainInstance.IsPublished = bp_mi.cf_bp_processes.cf_business_processes.is_activated == 1;
                };
            }
             
            // The returned closure creates a new contract per instance; only the chain of steps is
            // shared between calls.
            return (cf_bp_main_instances bp_mi) =>
            {
                var mainInstance = new MainInstanceDC();
                actionBuilder(bp_mi, mainInstance);
                return mainInstance;
            };
        }
        /// <summary>
        /// Holds the converter from DataContractFunctionGenerator; stays null until the first
        /// QuickConvertToDataContract call.
        /// </summary>
        private Func<cf_bp_main_instances, MainInstanceDC> _cachedDCFunction;
        /// <summary>
        /// The converter is built on the first call and reused for every later call on this
        /// service. The isDataAdmin of that first call is the one all later conversions use,
        /// whatever value is passed afterwards.
        /// </summary>
        public MainInstanceDC QuickConvertToDataContract(cf_bp_main_instances inst, bool isDataAdmin = false)
        {
            if (_cachedDCFunction == null)
                _cachedDCFunction = this.DataContractFunctionGenerator(_WebApiContext, isDataAdmin);
            return _cachedDCFunction(inst);

        }

        /// <summary>
        /// One database query per call, checking whether any bp_instance_error row references the
        /// instance. ConvertToDataContract calls it for each instance when HasError is selected.
        /// </summary>
        private bool InstanceHasError(int bp_instance_id)
        {
            Expression<Func<bp_instance_error, bool>> condition =  ie => ie.bp_instance_id == bp_instance_id;
            return _WebApiContext.AppContext.GetPersistenceContext().bp_instance_error.Any(condition);
        }

        /// <summary>
        /// Field-by-field conversion used by the list and single-instance reads. Each block runs
        /// only when the selector asks for its field, with these exceptions: IsArchived is always
        /// set, and Title, BPName and InitiatorIP get "__NA" when unselected. Several fields read
        /// navigation collections or issue queries per instance, so the selected fields decide how
        /// costly a list call is.
        /// </summary>
        public virtual MainInstanceDC ConvertToDataContract(cf_bp_main_instances bp_mi, CymeTixUser currentLogonUser)
        {
            MainInstanceDC mainInstance = new MainInstanceDC();
            if (_FieldSelector.IsSelected(() => mainInstance.HasError))
            {
                mainInstance.HasError = InstanceHasError(bp_mi.bp_instance_id);
            }
            if (_FieldSelector.IsSelected(() => mainInstance.ID))
            {
                mainInstance.ID = bp_mi.bp_instance_id;
            }
            if (_FieldSelector.IsSelected(() => mainInstance.RefId))
            {
                mainInstance.RefId = bp_mi.ref_bp_instance_id;
            }
            if (_FieldSelector.IsSelected(() => mainInstance.ProcessId))
            {
                mainInstance.ProcessId = bp_mi.process_id;
            }
            if (_FieldSelector.IsSelected(() => mainInstance.LastActedTime))
            {
                if (bp_mi.lastacted_date != null)
                {
                    mainInstance.LastActedTime = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(bp_mi.lastacted_date.Value);
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.LastActedUserName))
            {
                // A null lastacted_snapshot_id leaves the name unset. Otherwise the snapshot is
                // loaded by id. A negative user_id yields null; for other users a non-empty
                // displayname is preferred over the username of the linked user record.
                if (bp_mi.lastacted_snapshot_id != null)
                {
                    cf_user_snapshot lastactedSnapshot = cf_user_snapshot.GetSnapshot(_WebApiContext.AppContext, bp_mi.lastacted_snapshot_id.Value);
                    if (lastactedSnapshot.user_id < 0)
                    { //fabricated system snapshot
                        mainInstance.LastActedUserName = null;
                    }
                    else if (!string.IsNullOrEmpty(lastactedSnapshot.displayname))
                    {
                        mainInstance.LastActedUserName = lastactedSnapshot.displayname;
                    }
                    else
                    {
                        mainInstance.LastActedUserName = lastactedSnapshot.cf_users.username;
                    }
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.LastActedComment))
            {
                mainInstance.LastActedComment = bp_mi.lastacted_comment;
            }
            if (_FieldSelector.IsSelected(() => mainInstance.Initiator))
            {
                mainInstance.Initiator = CachedDataContractServices.UserContractCachedConverter.Current.GetSnapshotDC(bp_mi.cf_user_snapshot);
            }
            if (_FieldSelector.IsSelected(() => mainInstance.Status))
            {
                // Suspended is reported as Error, and every other stored status is copied
                // unchanged. Unlike the generated converter, this method doesn't turn Running into
                // Created when a worker is suspended.
                if (bp_mi.status == (int)RoutingInstanceStatus.Suspended)
                { //sustained reference support on xml process instance
                    mainInstance.Status = (int)RoutingInstanceStatus.Error;
                }
                else
                {
                    mainInstance.Status = bp_mi.status;
                }
            }
            // isRunning reads the contract's Status after the Suspended-to-Error mapping, so it is
            // true only for Running or Created. It gates the suspended-id arrays and
            // CurrentStepsCount.
            var isRunning = mainInstance.Status == (int)RoutingInstanceStatus.Running || mainInstance.Status == (int)RoutingInstanceStatus.Created; 

            if (_FieldSelector.IsSelected(() => mainInstance.SuspendedUserTaskInstanceIds))
            {
                if (isRunning)
                {
                    // User tasks count as suspended in three worker statuses, including
                    // SuspendedDueToAssignment, which the other arrays leave out. Non-running
                    // instances get empty arrays, never null.
                    mainInstance.SuspendedUserTaskInstanceIds =  bp_mi.cf_bp_worker_instances
                                                                .Where(wi => (wi.status == RoutingInstanceStatus.SuspendedDueToError
                                                                    || wi.status == RoutingInstanceStatus.SuspendedDueToTaskError
                                                                    || wi.status == RoutingInstanceStatus.SuspendedDueToAssignment)
                                                                    && wi.cf_bp_steps.step_type == "userTask")
                                                                .Select(ins => ins.instance_id)
                                                                .ToArray();
                }
                else
                {
                    mainInstance.SuspendedUserTaskInstanceIds = new int[0];
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.SuspendedServiceTaskInstanceIds))
            {
                if (isRunning)
                {
                    // Service tasks suspended for an error or a task error.
                    mainInstance.SuspendedServiceTaskInstanceIds = bp_mi.cf_bp_worker_instances
                                                                    .Where(wi => (wi.status == RoutingInstanceStatus.SuspendedDueToError
                                                                        || wi.status == RoutingInstanceStatus.SuspendedDueToTaskError)
                                                                        && wi.cf_bp_steps.step_type == "serviceTask")
                                                                    .Select(ins => ins.instance_id)
                                                                    .ToArray();
                }
                else
                {
                    mainInstance.SuspendedServiceTaskInstanceIds = new int[0];
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.SuspendedSignalEventInstanceIds))
            {
                if (isRunning)
                {
                    // Throw, catch and boundary events suspended for an error or a task error.
                    mainInstance.SuspendedSignalEventInstanceIds = bp_mi.cf_bp_worker_instances
                                                                    .Where(wi => (wi.status == RoutingInstanceStatus.SuspendedDueToError
                                                                        || wi.status == RoutingInstanceStatus.SuspendedDueToTaskError)
                                                                        && (wi.cf_bp_steps.step_type == "throwEvent"
                                                                        || wi.cf_bp_steps.step_type == "catchEvent"
                                                                        || wi.cf_bp_steps.step_type == "boundaryEvent"))
                                                                    .Select(ins => ins.instance_id)
                                                                    .ToArray();
                }
                else
                {
                    mainInstance.SuspendedSignalEventInstanceIds = new int[0];
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.SuspendedErrorEventInstanceIds))
            {
                if (isRunning)
                {
                    // Only end events with sub type "error" in SuspendedDueToError count here;
                    // SuspendedDueToTaskError is not included.
                    mainInstance.SuspendedErrorEventInstanceIds = bp_mi.cf_bp_worker_instances
                                                                    .Where(wi => wi.status == RoutingInstanceStatus.SuspendedDueToError
                                                                        && (wi.cf_bp_steps.step_type == "endEvent"
                                                                        && wi.cf_bp_steps.step_sub_type == "error"))
                                                                    .Select(ins => ins.instance_id)
                                                                    .ToArray();
                }
                else
                {
                    mainInstance.SuspendedErrorEventInstanceIds = new int[0];
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.SuspendedGatewayInstanceIds))
            {
                if (isRunning)
                {
                    // Gateway steps, recognized by these six step-type codes, count only when in
                    // SuspendedDueToError.
                    mainInstance.SuspendedGatewayInstanceIds = bp_mi.cf_bp_worker_instances
                                                                .Where(wi => wi.status == RoutingInstanceStatus.SuspendedDueToError
                                                                    && (wi.cf_bp_steps.step_type == "excl-div"
                                                                    || wi.cf_bp_steps.step_type == "excl-con"
                                                                    || wi.cf_bp_steps.step_type == "incl-con"
                                                                    || wi.cf_bp_steps.step_type == "incl-div"
                                                                    || wi.cf_bp_steps.step_type == "para-con"
                                                                    || wi.cf_bp_steps.step_type == "para-div"))
                                                                .Select(ins => ins.instance_id)
                                                                .ToArray();
                }
                else
                {
                    mainInstance.SuspendedGatewayInstanceIds = new int[0];
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.SuspendedSubProcessInstanceIds))
            {
                if (isRunning)
                {
                    // Event sub-processes, inline sub-processes and call activities in
                    // SuspendedDueToError.
                    mainInstance.SuspendedSubProcessInstanceIds = bp_mi.cf_bp_worker_instances
                                                                    .Where(wi => wi.status == RoutingInstanceStatus.SuspendedDueToError
                                                                        && (wi.cf_bp_steps.step_type == "eventSubProcess"
                                                                        || wi.cf_bp_steps.step_type == "inlineSubProcess"
                                                                        || wi.cf_bp_steps.step_type == "callActivity"))
                                                                    .Select(ins => ins.instance_id)
                                                                    .ToArray();
                }
                else
                {
                    mainInstance.SuspendedSubProcessInstanceIds = new int[0];
                }
            }

            mainInstance.Title = _FieldSelector.IsSelected(() => mainInstance.Title) ? bp_mi.title : "__NA";
            if (_FieldSelector.IsSelected(() => mainInstance.BPID))
            {
                mainInstance.BPID = bp_mi.cf_bp_processes.bp_id;
            }
            mainInstance.BPName = _FieldSelector.IsSelected(() => mainInstance.BPName) ? bp_mi.bp_name : "__NA";
            if (_FieldSelector.IsSelected(() => mainInstance.StartDate))
            {
                if (bp_mi.start_date != null)
                {
                    mainInstance.StartDate = currentLogonUser.LocalizeDateForDC(bp_mi.start_date.Value);
                }
            }
            // EndDate and LastUpdateTime are filled only for instances whose stored status isn't
            // Running, and only while EndDate is selected. LastUpdateTime then equals EndDate,
            // which Get compares with lastQueryTime. The end date falls back to start_date, and
            // .Value throws InvalidOperationException when both are null.
            if (_FieldSelector.IsSelected(() => mainInstance.EndDate) && bp_mi.status != (int)RoutingInstanceStatus.Running)
            {
                if (_FieldSelector.IsSelected(() => mainInstance.EndDate))
                {
                    mainInstance.EndDate = currentLogonUser.LocalizeDateForDC(
                        (bp_mi.end_date ?? bp_mi.start_date).Value);
                }
                if (_FieldSelector.IsSelected(() => mainInstance.LastUpdateTime))
                {
                    mainInstance.LastUpdateTime = mainInstance.EndDate;
                }
            }
            // Cycle time in minutes between start and end: a start of 10:00 and an end of 11:30
            // give 90.0. If either date is null the value is 0. Not set for Running instances.
            if (_FieldSelector.IsSelected(() => mainInstance.CycleTime) && bp_mi.status != (int)RoutingInstanceStatus.Running)
            {
                mainInstance.CycleTime = ((bp_mi.start_date != null && bp_mi.end_date != null) ? (bp_mi.end_date.Value - bp_mi.start_date.Value).TotalMinutes : 0);
            }
            if (_FieldSelector.IsSelected(() => mainInstance.InitiatorIP))
            {
                // Takes the first submission whose bp_instance_id is this instance's id. No
                // submission gives "", and an unselected field gives "__NA".
                cf_submissions submission = bp_mi.cf_submissions.FirstOrDefault(
                    sub =>
                        sub.bp_instance_id == bp_mi.bp_instance_id);
                mainInstance.InitiatorIP = (submission == null) ? "" : submission.ip_address_internal;
            }
            else
            {
                mainInstance.InitiatorIP = "__NA";
            }
            if (_FieldSelector.IsSelected(() => mainInstance.LatestStepStartDate))
            {
                // Uses the last action date when present, otherwise the start date; stays unset if
                // both are null.
                DateTime? latestStartDate = bp_mi.lastacted_date != null ? bp_mi.lastacted_date : bp_mi.start_date;
                if (latestStartDate != null)
                {
                    mainInstance.LatestStepStartDate = currentLogonUser.LocalizeDateForDC(latestStartDate.Value);
                }
            }
            if (_FieldSelector.IsSelected(() => mainInstance.DataAdminRights))
            {
                // One role lookup per converted instance, for the DataAdmin role on this
                // instance's business process within the current tenant.
                mainInstance.DataAdminRights = CymeTixRolesServices.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.DataAdmin, bp_mi.cf_bp_processes.cf_business_processes.bp_id, TenantScope.Current);
            }
            if (_FieldSelector.IsSelected(() => mainInstance.IsPublished))
            {
                mainInstance.IsPublished = bp_mi.cf_bp_processes.cf_business_processes.is_activated == 1;
            }

            if (_FieldSelector.IsSelected(() => mainInstance.AccessType))
            {
                // Always null here; the secured single-instance Get assigns it afterwards unless
                // security is bypassed.
                mainInstance.AccessType = null;
            }

            if (_FieldSelector.IsSelected(() => mainInstance.CurrentStepsCount))
            {
                if (isRunning)
                {
                    // Counts worker instances that are in one of the seven listed statuses and
                    // that either are not a timer, start, end or gateway step, or are an error end
                    // event in SuspendedDueToError. Because && binds tighter than ||, the type
                    // exclusions form one group. Example: a running userTask, a running excl-div
                    // gateway and an error end event in SuspendedDueToError give 1 + 0 + 1 = 2.
                    mainInstance.CurrentStepsCount = bp_mi.cf_bp_worker_instances
                        .Where(wi => (wi.status == RoutingInstanceStatus.Running
                        || wi.status == RoutingInstanceStatus.SuspendedDueToScheduling
                        || wi.status == RoutingInstanceStatus.SuspendedDueToError
                        || wi.status == RoutingInstanceStatus.SuspendedDueToTaskError
                        || wi.status == RoutingInstanceStatus.SuspendedDueToAssignment
                        || wi.status == RoutingInstanceStatus.Error
                        || wi.status == RoutingInstanceStatus.Suspended
                        )
                        && (wi.cf_bp_steps.step_type != "timerEvent"
                        && wi.cf_bp_steps.step_type != "startEvent"
                        && wi.cf_bp_steps.step_type != "endEvent"
                        && wi.cf_bp_steps.step_type != "incl-con"
                        && wi.cf_bp_steps.step_type != "incl-div"
                        && wi.cf_bp_steps.step_type != "excl-con"
                        && wi.cf_bp_steps.step_type != "excl-div"
                        && wi.cf_bp_steps.step_type != "para-con"
                        && wi.cf_bp_steps.step_type != "para-div"
                        || (wi.status == RoutingInstanceStatus.SuspendedDueToError
                        && wi.cf_bp_steps.step_type == "endEvent"
                        && wi.cf_bp_steps.step_sub_type == "error")
                        )
                    ).Count();
                }
                else
                {
                    // Non-running instances report zero current steps.
                    mainInstance.CurrentStepsCount = 0;
                }
            }

            // Always set: true when either the submission data or the stats of the instance were
            // removed.
            mainInstance.IsArchived = bp_mi.submission_data_removed || bp_mi.stats_removed;
            return mainInstance;
        }

        private IEnumerable<cf_bp_main_instances> GetViewListQuery(Expression<Func<cf_bp_main_instances, bool>> where, IEntityContext appContext, int recordQueriedCount, int recordSkippedCount,
           string sortby, string lastQueryTime, string thenby, CymeTixUser currentLogonUser)
        {
            // GetSortingMode returns QuerySortParameter objects with different key types. dynamic
            // lets SortKey and SortDirection be read without knowing that type, and DoViewQuery's
            // overload is bound at run time. The secondary sort uses thenby only when sortby is
            // non-empty; with an empty or null sortby, both sorts fall to the default,
            // lastacted_date descending.
            dynamic sort = GetSortingMode(sortby,currentLogonUser);
            dynamic thByTime = GetSortingMode(string.IsNullOrEmpty(sortby)? sortby: thenby, currentLogonUser);
            return _InstanceQueryObject.DoViewQuery(where,        //Query criteria 'Where'
                sort.SortKey,        //order by 
                sort.SortDirection,
                thByTime.SortKey,
                thByTime.SortDirection,
                recordQueriedCount,      //Query criteria 
                recordSkippedCount,      //Query critiria
                _InstancePreLoadingMode,
                appContext);
        }

        //hard coded approach
        Expression<Func<cf_bp_main_instances, string>> GetHardCodedSortKey()
        {
            // Orders by the name shown for the initiator. An empty displayname falls back to the
            // username, or to "" if that is also empty. A displayname containing one of the
            // built-in resource keys sorts by that key's localized text; the checks run in the
            // order listed, and the first contained key wins.
            return mi => string.IsNullOrEmpty(mi.cf_user_snapshot.displayname)
                ? (string.IsNullOrEmpty(mi.cf_user_snapshot.username)
                    ? ""
                    : mi.cf_user_snapshot.username)
                    : (mi.cf_user_snapshot.displayname.Contains("STR_ANONYMOUS") ? FormsResource.Properties.Resources.STR_ANONYMOUS
                        : mi.cf_user_snapshot.displayname.Contains("STR_SCHEDULED") ? FormsResource.Properties.Resources.STR_SCHEDULED
                        : mi.cf_user_snapshot.displayname.Contains("STR_LF_WORKFLOW_DISPLAY_NAME") ? FormsResource.Properties.Resources.STR_LF_WORKFLOW_DISPLAY_NAME
                        : mi.cf_user_snapshot.displayname.Contains("STR_EVERYONE") ? FormsResource.Properties.Resources.STR_EVERYONE
                        : mi.cf_user_snapshot.displayname.Contains("STR_SYSTEM") ? FormsResource.Properties.Resources.STR_SYSTEM
                        : mi.cf_user_snapshot.displayname);
        }

        /// <summary>
        /// Maps a sort code to a key expression and a direction. A null, empty or unknown code
        /// falls to the default, lastacted_date descending.
        /// </summary>
        IQuerySortParameter GetSortingMode(string sortingStr, CymeTixUser currentLogonUser)
        {
            switch (sortingStr)
            {
                case "date_des":
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.lastacted_date, SortDirection = SortDirection.Descending };

                case "date_asc":
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.lastacted_date, SortDirection = SortDirection.Ascending }; ;

                case "my_last_action_des":
                    // The key is the latest date_created among the current user's submissions on
                    // the instance, or the start date when the user has none.
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.cf_submissions.Where(u => u.cf_user_snapshot.sid == currentLogonUser.SID).Count() > 0 ? (DateTime?)mi.cf_submissions.Where(u => u.cf_user_snapshot.sid == currentLogonUser.SID).Max(s => s.date_created) : mi.start_date, SortDirection = SortDirection.Descending };

                case "start_date_dec":
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.start_date, SortDirection = SortDirection.Descending }; ;
                case "start_date_asc":
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.start_date, SortDirection = SortDirection.Ascending }; ;


                case "end_date_des":
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.end_date, SortDirection = SortDirection.Descending }; ;

                case "end_date_asc":
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.end_date, SortDirection = SortDirection.Ascending }; ;

                //equaly dealing with the real situation in the file (currentVersion DB) and (when in Session mode with pending instance)
                case "cycle_time_asc":
                    // The key is the whole seconds between start and end divided by 60, so 150
                    // seconds gives 2.5; a missing date gives -1. SqlFunctions.DateDiff works only
                    // when Entity Framework translates it to SQL Server, and it throws if invoked
                    // in memory.
                    return new QuerySortParameter<cf_bp_main_instances, double>() { SortKey = mi => mi.start_date == null || mi.end_date == null ? -1 : ((double)System.Data.Entity.SqlServer.SqlFunctions.DateDiff("second", mi.start_date, mi.end_date)) / 60, SortDirection = SortDirection.Descending }; ;

                case "cycle_time_des":
                    return new QuerySortParameter<cf_bp_main_instances, double>() { SortKey = mi => mi.start_date == null || mi.end_date == null ? -1 : ((double)System.Data.Entity.SqlServer.SqlFunctions.DateDiff("second", mi.start_date, mi.end_date)) / 60, SortDirection = SortDirection.Ascending }; ;


                case "title_des":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = mi => mi.title, SortDirection = SortDirection.Ascending }; ;

                case "title_asc":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = mi => mi.title, SortDirection = SortDirection.Descending }; ;
                case "instanceID_des":
                    return new QuerySortParameter<cf_bp_main_instances, int>() { SortKey = mi => mi.bp_instance_id, SortDirection = SortDirection.Ascending }; ;
                case "instanceID_asc":
                    return new QuerySortParameter<cf_bp_main_instances, int>() { SortKey = mi => mi.bp_instance_id, SortDirection = SortDirection.Descending }; ;

                case "stepName_asc":
                    // The key is the alphabetically first step name among the instance's worker
                    // instances; the next case uses the last one.
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = mi => mi.cf_bp_worker_instances.OrderBy(wi => wi.cf_bp_steps.name).FirstOrDefault().cf_bp_steps.name, SortDirection = SortDirection.Descending }; ;

                case "stepName_des":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = mi => mi.cf_bp_worker_instances.OrderByDescending(wi => wi.cf_bp_steps.name).FirstOrDefault().cf_bp_steps.name, SortDirection = SortDirection.Ascending }; ;

                case "process_des":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = mi => mi.bp_name, SortDirection = SortDirection.Ascending }; ;
                case "process_asc":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = mi => mi.bp_name, SortDirection = SortDirection.Descending }; ;

                case "initiator_des":
                    // Uses the composite text key built by
                    // InitiatorCurrentUserFirstEspeciallyIfSameUsernameThenSystemUsers.
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = InitiatorCurrentUserFirstEspeciallyIfSameUsernameThenSystemUsers(currentLogonUser), SortDirection = SortDirection.Ascending };
                case "initiator_asc":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = InitiatorCurrentUserFirstEspeciallyIfSameUsernameThenSystemUsers(currentLogonUser), SortDirection = SortDirection.Descending };
                case "startedby_des":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = GetHardCodedSortKey(), SortDirection = SortDirection.Ascending };

                case "startedby_asc":
                    return new QuerySortParameter<cf_bp_main_instances, string>() { SortKey = GetHardCodedSortKey(), SortDirection = SortDirection.Descending };

                case "status_des":
                    return new QuerySortParameter<cf_bp_main_instances, int>() { SortKey = mi => mi.status == (int)RoutingInstanceStatus.Suspended ? (int)RoutingInstanceStatus.Error : mi.status, SortDirection = SortDirection.Ascending };
                case "status_asc":
                    return new QuerySortParameter<cf_bp_main_instances, int>() { SortKey = mi => mi.status == (int)RoutingInstanceStatus.Suspended ? (int)RoutingInstanceStatus.Error : mi.status, SortDirection = SortDirection.Descending };

                case "statusWithSuspendedStatus_des":
                    // Running instances are ranked by worker state. With a worker in
                    // SuspendedDueToError or SuspendedDueToTaskError they take the Suspended
                    // value; otherwise, including when they have no workers, they take the Error
                    // value. The same key expression serves both directions.
                    return new QuerySortParameter<cf_bp_main_instances, int>() { SortKey = mi => mi.status == (int)RoutingMainInstanceStatus.Running ? (mi.cf_bp_worker_instances.Count() > 0 ? (mi.cf_bp_worker_instances.Where(win => (win.status.ToString().Equals("SuspendedDueToError") || win.status.ToString().Equals("SuspendedDueToTaskError"))).Count() > 0 ? (int)RoutingInstanceStatus.Suspended : (int)RoutingInstanceStatus.Error) : (int)RoutingInstanceStatus.Error) : (mi.status == (int)RoutingInstanceStatus.Suspended ? (int)RoutingInstanceStatus.Error : mi.status + mi.status), SortDirection = SortDirection.Descending };

                case "statusWithSuspendedStatus_asc":
                    return new QuerySortParameter<cf_bp_main_instances, int>() { SortKey = mi => mi.status == (int)RoutingMainInstanceStatus.Running ? (mi.cf_bp_worker_instances.Count() > 0 ? (mi.cf_bp_worker_instances.Where(win => (win.status.ToString().Equals("SuspendedDueToError") || win.status.ToString().Equals("SuspendedDueToTaskError"))).Count() > 0 ? (int)RoutingInstanceStatus.Suspended : (int)RoutingInstanceStatus.Error) : (int)RoutingInstanceStatus.Error) : (mi.status == (int)RoutingInstanceStatus.Suspended ? (int)RoutingInstanceStatus.Error : mi.status + mi.status), SortDirection = SortDirection.Ascending };

                case "initiator_self":
                    // 1 for instances the current user started, 0 otherwise.
                    return new QuerySortParameter<cf_bp_main_instances, int>() { SortKey = mi => mi.cf_user_snapshot.sid == currentLogonUser.SID ? 1 : 0, SortDirection = SortDirection.Ascending };

                //default is last_action_date
                default:
                    return new QuerySortParameter<cf_bp_main_instances, DateTime?>() { SortKey = mi => mi.lastacted_date, SortDirection = SortDirection.Descending }; ;
            }
        }

        //The problem with user
        //ANONYMOUS, SCHEDULED,WORKFLOW etc.
        //can't be sorted properly concerning their localized displayName.
        Expression<Func<cf_bp_main_instances, string>> InitiatorCurrentUserFirstEspeciallyIfSameUsernameThenSystemUsers(CymeTixUser currentLogonUser)
        {
            // Builds a text key whose leading characters group the rows. A null snapshot gives
            // "!". The current user with a matching display name gets three spaces, the current
            // user with a different display name "  !", and any other user " !!". Then comes "
            // username" (or "") for an empty displayname, "!1", "!2" or "!3" plus the localized
            // anonymous, scheduled or workflow name, the localized everyone or system name without
            // a prefix, or " displayname". Example: another user "abc" yields " !! abc".
            return mi => mi.cf_user_snapshot != null
                        ? " "
                            + (mi.cf_user_snapshot.user_id == currentLogonUser.UserId
                                ? " "
                                    + (mi.cf_user_snapshot.displayname == currentLogonUser.DisplayName
                                        ? " "
                                        : "!")
                                : "!!")
                            + (string.IsNullOrEmpty(mi.cf_user_snapshot.displayname)
                                ? (string.IsNullOrEmpty(mi.cf_user_snapshot.username)
                                    ? ""
                                    : " "
                                        + mi.cf_user_snapshot.username)
                                : (mi.cf_user_snapshot.user_id == BuiltInUsers.ANONYMOUS
                                    ? "!1" + FormsResource.Properties.Resources.STR_ANONYMOUS
                                    : mi.cf_user_snapshot.user_id == BuiltInUsers.SCHEDULED
                                        ? "!2" + FormsResource.Properties.Resources.STR_SCHEDULED
                                        : mi.cf_user_snapshot.user_id == BuiltInUsers.WORKFLOW
                                            ? "!3" + FormsResource.Properties.Resources.STR_LF_WORKFLOW_DISPLAY_NAME
                                            : mi.cf_user_snapshot.user_id == BuiltInUsers.EVERYONE
                                                ? FormsResource.Properties.Resources.STR_EVERYONE
                                                : mi.cf_user_snapshot.user_id == BuiltInUsers.SYSTEM
                                                    ? FormsResource.Properties.Resources.STR_SYSTEM
                                                    : " "
                                    + mi.cf_user_snapshot.displayname))
                                    : "!";
        }


        // Dictionary containing a list of localized built in usernames
        readonly List<string> localizedBuiltInUsernames = new List<string>(){
            FormsResource.Properties.Resources.STR_ANONYMOUS,
            FormsResource.Properties.Resources.STR_LF_WORKFLOW_DISPLAY_NAME,
            FormsResource.Properties.Resources.STR_SCHEDULED,
            FormsResource.Properties.Resources.STR_EVERYONE,
            FormsResource.Properties.Resources.STR_SYSTEM
        };

        // Dictionary for looking up the key used in the database
        readonly Dictionary<string, string> getBuiltInUsernameSearchKey = new Dictionary<string, string>()
        {
            {FormsResource.Properties.Resources.STR_ANONYMOUS, "STR_ANONYMOUS"},
            {FormsResource.Properties.Resources.STR_LF_WORKFLOW_DISPLAY_NAME, "STR_LF_WORKFLOW_DISPLAY_NAME"},
            {FormsResource.Properties.Resources.STR_SCHEDULED, "STR_SCHEDULED"},
            {FormsResource.Properties.Resources.STR_EVERYONE, "STR_EVERYONE"},
            {FormsResource.Properties.Resources.STR_SYSTEM, "STR_SYSTEM"}
        };
    }
}
