/*
 * Lists, converts and manages form submissions and start-event tasks visible to the current user,
 * reading both as worker instance history rows. Get builds two filter expressions, one for history
 * rows that carry a submission and one for start events without one. It queries both through the
 * same worker-history query object with the same sort, then merges, re-sorts and pages them in
 * memory through GetCompletedTasks. Conversion to SubmissionDC uses delegate chains built on first
 * use from the field selection in the query parameters and cached in two fields. Helper services
 * for steps, instances, history and resume archives exist only with the web-context constructor;
 * otherwise the converters skip those fields. Draft operations check the draft kind and Initiator
 * rights before re-sending mail or changing the draft email.
 */
using Forms.Auditing.Model;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel;
using FormsModel.DomainServices;
using FormsModel.SharedContracts;
using FormsResource.Properties;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.Routing;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Obnevio.Forms.SharedServices.CachedDataContractServices;
using Obnevio.Forms.SharedServices.DataContracts;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Http;
using System.Xml.Linq;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Submission's query service
    /// </summary>
    public partial class SubmissionServices : ApiQueryServices
    {
        /// <summary>
        /// Limit to query the instance for the SubmissionPopulation.
        /// If this limit is hit, then do not query by instance title.
        /// </summary>
        private const int INSTANCE_QUERY_LIMIT = 5000;

        /// <summary>
        /// _queryParameters
        /// </summary>
        private Obnevio.Forms.EntityModels.QueryObjects.SubmissionQueryObject _SubmissionQueryObject;

        /// <summary>
        /// _queryParameters
        /// </summary>
        private ISubmissionQueryParameters _SubmissionQueryParameters;

        /// <summary>
        /// Instance service to query the main instance
        /// </summary>
        private InstanceServices _InstanceQueryService;

        /// <summary>
        /// Instance History service to query the framework worker instance history
        /// </summary>
        private WorkerInstanceHistoryServices _WorkerInstanceHistoryService;

        /// <summary>
        /// Instance history resume archive service to query the resume archive linked with the worker history.
        /// </summary>
        private WorkerInstanceHistoryResumeService _WorkerResumeArchiveService;

        /// <summary>
        /// Worker instance history query object for start event submissions and draft submissions.
        /// DoViewQuery support different return type for IEnumerable
        /// </summary>
        private WorkerHistoryQueryObject _WorkerHistoryQueryObject;

        /// <summary>
        /// Step Service (used to query the corresponding step with the submission)
        /// </summary>
        private StepServices _StepServices;

        /// <summary>
        /// Payment History Service (used to query the corresponding payment history with the submission)
        /// </summary>
        private PaymentHistoryServices _PaymentHistoryServices;

        /// <summary>
        /// Fields selector
        /// </summary>
        private IFieldsSelector _fieldSelector;

        /// <summary>
        /// Cached converter from submission entity to data contract
        /// </summary>
        private Func<cf_submissions, SubmissionDC> DataContractFunction;

        /// <summary>
        /// Cached converter from worker instance history entity to data contract
        /// </summary>
        private Func<cf_bp_worker_instance_history, SubmissionDC> StartEventDataContractFunction;

        /// <summary>
        /// Field selector
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            // The selector is resolved lazily: the stored query parameters object is cast to
            // IFieldsSelector on first read and kept. With the parameterless constructor both stay
            // null, so the converters, which call IsSelected on this value, need one of the other
            // constructors. A parameters object that does not implement IFieldsSelector makes the
            // cast throw InvalidCastException.
            get
            {
                if (_fieldSelector == null && _SubmissionQueryParameters != null)
                {
                    _fieldSelector = (IFieldsSelector)_SubmissionQueryParameters;
                }
                return _fieldSelector;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public SubmissionServices() : base() { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="param">queryParameters</param>
        public SubmissionServices(ISubmissionQueryParameters param)
        {
            // Only the parameters and the payment-history service are set here. The query objects
            // and the step, instance, history and resume-archive services stay null, so
            // conversions leave those fields unset, and the list Get needs the web-context
            // constructor.
            _SubmissionQueryParameters = param;
            _PaymentHistoryServices = new PaymentHistoryServices(param.PaymentHistoryParameters);
        }

        /// <summary>
        /// Sets up the submission query object and payment-history service from mode and field
        /// strings. The step, instance, history and resume services stay null, so the converters
        /// leave those fields unset.
        /// </summary>
        public SubmissionServices(string submissionMode, string submission_fields, string submissionfilterBy, string submissionfilterValue, string paymentHistoryMode, string paymentHistory_fields)
        {
            _SubmissionQueryObject = new Obnevio.Forms.EntityModels.QueryObjects.SubmissionQueryObject();
            _SubmissionQueryParameters = new SubmissionQueryParameters(submissionMode, submission_fields, paymentHistoryMode, paymentHistory_fields);
            _PaymentHistoryServices = new PaymentHistoryServices(_SubmissionQueryParameters.PaymentHistoryParameters);
        }

        /// <summary>
        /// This constructor sets up every collaborator: the worker-history query object that Get
        /// needs, and the step, instance, history and resume-archive services that the converters
        /// check for null before filling the matching fields.
        /// </summary>
        public SubmissionServices(IWebApiContext webApiContext, string submissionMode, string submission_fields, string paymentHistoryMode, string paymentHistory_fields)
        {
            _SubmissionQueryObject = new Obnevio.Forms.EntityModels.QueryObjects.SubmissionQueryObject();
            _SubmissionQueryParameters = new SubmissionQueryParameters(submissionMode, submission_fields, paymentHistoryMode, paymentHistory_fields);
            _PaymentHistoryServices = new PaymentHistoryServices(_SubmissionQueryParameters.PaymentHistoryParameters);

            // Init InstanceQueryService for querying main instance
            _InstanceQueryService = new InstanceServices(webApiContext, "id,initiator,startDate,endDate,status,title,dataAdminRights,bpName",
                "", "", "", "", "", "", "", "", "", "",
                "none", "none", "none",
                "id,formId,dateCreated,createdBy,action,comment,step",
                "none", "", "",
                "none", "", "",
                "none", "",
                null, null,
                false);

            // Init StepService for querying step
            _StepServices = new StepServices("all", "id,name,stepType,isFirstStep,processId");

            // Init InstanceHistoryService for querying the worker instance history
            IWorkerInstanceHistoryQueryParameters param = new WorkerInstanceHistoryQueryParameters("all", "historyId,startDate,finishDate,teamAssigned", "none", "", "none", "", "none", "", false);
            // The history service fills WorkerInstanceHistory and is limited by the field string
            // above to the history id, start and finish dates and the assigned team.
            _WorkerInstanceHistoryService = new WorkerInstanceHistoryServices(webApiContext, param);

            // For worker instance to resume linked with the worker instance history
            _WorkerResumeArchiveService = new WorkerInstanceHistoryResumeService("all", "team,dueDate,stepName");

            // For worker history linked with submission
            _WorkerHistoryQueryObject = new WorkerHistoryQueryObject();
        }

        /// <summary>
        /// Whether the submission population mode is none.
        /// This is a special mode that indicates the service is used for only querying payment history.
        /// </summary>
        public override bool IsPopulationNone
        {
            // Reads the population mode from the stored parameters, so it needs a constructor that
            // sets them. NONE also makes GetFilterCriteria and GetFilterCriteriaWithLimit return a
            // predicate that matches nothing.
            get { return _SubmissionQueryParameters.SubmissionPopulationMode == SubmissionListingMode.NONE; }
        }

        /// <summary>
        /// Get the list of submission contract based on filter.
        /// </summary>
        /// <param name="webApiContext"></param>
        /// <param name="recordQueriedCount"></param>
        /// <param name="recordSkippedCount"></param>
        /// <param name="sort"></param>
        /// <param name="thenby"></param>
        /// <param name="filterByStepName"></param>
        /// <param name="filterByBPName"></param>
        /// <param name="filterByInstanceName"></param>
        /// <param name="filterByInitiatorName"></param>
        /// <param name="filterBySubmitterName"></param>
        /// <param name="filterByTeamName"></param>
        /// <param name="lastQueryTime"></param>
        /// <param name="FilterOr"></param>
        /// <param name="teamIds"></param>
        /// <returns></returns>
        public SubmissionDCListResponse Get(IWebApiContext webApiContext, int recordQueriedCount, int recordSkippedCount, string sort, string thenby, string filterByStepName, string filterByBPName, string filterByInstanceName, string filterByInitiatorName, string filterBySubmitterName, string filterByTeamName, string lastQueryTime, bool FilterOr, string teamIds)
        {
            SubmissionDCListResponse retval = new SubmissionDCListResponse();
            retval.SubmissionsDCList = new SubmissionDCList();
            // Raises the command timeout to 180 seconds on the shared persistence context. The
            // setting stays on that context, so it covers both history queries below.
            webApiContext.AppContext.GetPersistenceContext().Database.CommandTimeout = 180;

            // Query one record more than requested to know whether more records exist; the extra record is removed later.
            int recordQueriedCountForQuery = recordQueriedCount == -1 ? recordQueriedCount : recordQueriedCount + 1;

            // Navigation paths loaded with each history row: the main instance behind the worker
            // instance, the linked submission and the archived resume row. The filters, sort keys
            // and converter all read these.
            List<string> IncludedList = new List<string>(){
                "cf_bp_worker_instances.cf_bp_main_instances",
                "submission",
                "cf_bp_worker_instnc_to_resume_archive"
            };

            // Start events and completed submissions need different base predicates, so two
            // expressions are built over the same history table. Both pass enableSearch as true,
            // so search filters apply to both.
            var startEventFilterCriteria = this.GetStartEventFilterCriteria(webApiContext, FilterOr, filterByStepName, filterByBPName, filterByInstanceName, filterByInitiatorName, filterBySubmitterName, filterByTeamName, teamIds, lastQueryTime, true);
            var filterCriteria = this.GetFilterCriteria(webApiContext, FilterOr, filterByStepName, filterByBPName, filterByInstanceName, filterByInitiatorName, filterBySubmitterName, filterByTeamName, teamIds, lastQueryTime, true);
            // GetSortingMode returns a typed QuerySortParameter behind IQuerySortParameter. It is
            // held as dynamic so that SortKey, SortDirection and SortKeyType can be read without
            // knowing the key type. An empty thenby reuses the primary sort, which
            // GetCompletedTasks then skips as a duplicate.
            dynamic sortMode = this.GetSortingMode(sort, webApiContext.CurrentLogonUserStub);
            dynamic thenbyMode = this.GetSortingMode(String.IsNullOrEmpty(thenby) ? sort : thenby, webApiContext.CurrentLogonUserStub);
            // Each source must return every row up to the end of the requested page, because the
            // two lists are merged before skipping. Example: 20 rows wanted after skipping 40
            // gives 21 per page and 61 per source. A count of -1 means no limit.
            int recordQueriedCountPerSource = recordQueriedCountForQuery == -1 ? -1 : recordSkippedCount + recordQueriedCountForQuery;
            // Because the sort arguments are dynamic, this call is bound at run time and returns
            // dynamic, hence the explicit cast. Skip is 0 here; the requested skip is applied
            // after the merge.
            var userTasks = (IEnumerable<cf_bp_worker_instance_history>)this._WorkerHistoryQueryObject.DoQueryWithSorting(
                filterCriteria,
                sortMode.SortKey,
                sortMode.SortDirection,
                thenbyMode.SortKey,
                thenbyMode.SortDirection,
                recordQueriedCountPerSource,
                0,
                IncludedList,
                webApiContext.AppContext);
            // Uses the same query object, sort and limit as above, with only the start-event
            // predicate changed, so the two results can be merged in one order.
            var startTasks = (IEnumerable<cf_bp_worker_instance_history>)this._WorkerHistoryQueryObject.DoQueryWithSorting(
                startEventFilterCriteria,
                sortMode.SortKey,
                sortMode.SortDirection,
                thenbyMode.SortKey,
                thenbyMode.SortDirection,
                recordQueriedCountPerSource,
                0,
                IncludedList,
                webApiContext.AppContext);
            // The key types, such as DateTime?, string or int, are needed to close the generic
            // GetCompletedTasks.
            Type modeType = sortMode.SortKeyType;
            Type thenModeType = thenbyMode.SortKeyType;
            // GetCompletedTasks is generic in both key types, which are only known at run time. It
            // is therefore found by name with reflection, closed with MakeGenericMethod and
            // invoked statically, so renaming it or making it non-public breaks this lookup at run
            // time. Example: 61 user tasks plus 30 start events are sorted together, 61 are kept,
            // and skipping 40 leaves 21.
            IEnumerable<cf_bp_worker_instance_history> completedTasks = ((IEnumerable<cf_bp_worker_instance_history>)typeof(SubmissionServices).GetMethod("GetCompletedTasks").MakeGenericMethod(modeType, thenModeType).Invoke(null, new object[] { userTasks.Concat(startTasks), sortMode, thenbyMode, recordQueriedCountPerSource })).Skip(recordSkippedCount);

            if (completedTasks != null)
            {
                List<cf_bp_worker_instance_history> cf_sList = completedTasks.ToList();
                // Getting exactly the enlarged count proves that at least one more row exists. The
                // extra row is dropped and TotalCount reports the requested count plus one, for
                // example 21 for 20, so the caller can tell more pages exist. With -1 the count
                // can never match, and TotalCount is the plain row count.
                if (cf_sList.Count() == recordQueriedCountForQuery)
                {
                    cf_sList.RemoveAt(recordQueriedCountForQuery - 1);
                    retval.TotalCount = recordQueriedCountForQuery;
                }
                else
                {
                    retval.TotalCount = cf_sList.Count();
                }
                // GridLoadLimit returns the requested page size, -1 included, so the caller can
                // compare it with TotalCount.
                retval.GridLoadLimit = recordQueriedCount;
                foreach (var cf_s in cf_sList)
                {
                    // User tasks and start events are both history rows, so every row goes through
                    // the start-event converter, which handles rows with and without a submission.
                    retval.SubmissionsDCList.Add(StartEventConvertToDataContract(webApiContext, cf_s));
                }
            }
            return retval;
        }

        /// <summary>
        /// Find submission data contract by id.
        /// </summary>
        /// <param name="webApiContext"></param>
        /// <param name="submissionId"></param>
        /// <returns></returns>
        public SubmissionDC Get(IWebApiContext webApiContext, int submissionId)
        {
            // Looks the submission up by id and converts it with the cf_submissions converter, not
            // the history-based converter used by the list.
            var cf_s = cf_submissions.GetSubmissionById(webApiContext.AppContext, submissionId);
            return ConvertToDataContract(webApiContext, cf_s);
        }

        /// <summary>
        /// Get filter criteria for start event (Start event is stored in worker instance history due to validation is stored for a start event)
        /// </summary>
        /// <param name="webApiContext"></param>
        /// <param name="filterOr"></param>
        /// <param name="filterByStepName"></param>
        /// <param name="filterByBPName"></param>
        /// <param name="filterByInstanceName"></param>
        /// <param name="filterByInitiatorName"></param>
        /// <param name="filterBySubmitterName"></param>
        /// <param name="filterByTeamName"></param>
        /// <param name="teamIds"></param>
        /// <param name="lastQueryTime"></param>
        /// <param name="enableSearch"></param>
        /// <returns></returns>
        protected Expression<Func<cf_bp_worker_instance_history, bool>> GetStartEventFilterCriteria(IWebApiContext webApiContext, bool filterOr, string filterByStepName, string filterByBPName, string filterByInstanceName, string filterByInitiatorName, string filterBySubmitterName, string filterByTeamName, string teamIds, string lastQueryTime, bool enableSearch)
        {
            // Team ids arrive as a comma-separated string. int.Parse throws FormatException on any
            // non-numeric part, including the empty part left by a trailing comma, and duplicate
            // ids collapse in the set.
            HashSet<int> teamIdList;
            if (!string.IsNullOrWhiteSpace(teamIds))
            {
                teamIdList = new HashSet<int>
                (
                    from f in teamIds.Split(',')
                    select int.Parse(f)
                );
            }
            else
            {
                teamIdList = new HashSet<int>();
            }
            // Start events belong to no team, so any team id excludes all of them: the returned
            // predicate matches nothing, and only team submissions come from the other query.
            if (teamIdList.Count() > 0)
            {
                return t => false;
            }

            // Collects every snapshot id of the current user, matched by user id, and runs the
            // query immediately so the predicate below can use the list as an IN test.
            var userSnapshotList = webApiContext.AppContext.GetPersistenceContext().cf_user_snapshot
                        .Where(s => s.user_id == webApiContext.CurrentLogonUserStub.UserId)
                        .Select(s => s.id)
                        .ToList();

            // A start-event row is a history row with no submission whose main instance was
            // started by one of the current user's snapshots and whose status is not 99. Its step
            // must be a non-deleted start event of sub type none, in a process whose type is not
            // isp.
            Expression<Func<cf_bp_worker_instance_history, bool>> filterCriteria = t => t.submission == null
                && userSnapshotList.Contains(t.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.id)
                && t.cf_bp_worker_instances.cf_bp_main_instances.status != 99
                && t.cf_bp_steps.step_type == "startEvent"
                && t.cf_bp_steps.is_deleted != 1
                && t.cf_bp_steps.step_sub_type == "none"
                && t.cf_bp_steps.cf_bp_processes.type != "isp";

            // This is an incremental refresh: only rows finished after the given time are kept. A
            // string that DateTime.TryParse cannot read is ignored, so the full set is returned
            // instead of an error.
            if (!string.IsNullOrEmpty(lastQueryTime))
            {
                DateTime lastQueryDateTime;
                if (DateTime.TryParse(lastQueryTime, out lastQueryDateTime))
                {
                    filterCriteria = filterCriteria.And(s => s.finish_date > lastQueryDateTime);
                }
            }

            // && binds tighter than ||, so this returns early when search is disabled or when no
            // step, process, instance or initiator filter is set. A submitter or team filter alone
            // does not reach GetSearchCriteria for start events.
            if (string.IsNullOrEmpty(filterByBPName) && string.IsNullOrEmpty(filterByInstanceName) && string.IsNullOrEmpty(filterByInitiatorName) && string.IsNullOrEmpty(filterByStepName) || !enableSearch)
            {
                return filterCriteria;
            }

            // teamIdList is always empty here, because any team id returned earlier.
            // GetSearchCriteria therefore skips the submitter filter and can apply the team-name
            // filter.
            filterCriteria = filterCriteria.And((GetSearchCriteria(webApiContext, filterOr, filterByStepName, filterByBPName, filterByInstanceName, filterByInitiatorName, filterBySubmitterName, filterByTeamName, teamIdList)));
            return filterCriteria;
        }

        /// <summary>
        /// Get filter criteria for submission query
        /// </summary>
        /// <param name="webApiContext"></param>
        /// <param name="filterOr"></param>
        /// <param name="filterByStepName"></param>
        /// <param name="filterByBPName"></param>
        /// <param name="filterByInstanceName"></param>
        /// <param name="filterByInitiatorName"></param>
        /// <param name="filterBySubmitterName"></param>
        /// <param name="filterByTeamName"></param>
        /// <param name="teamIds"></param>
        /// <param name="lastQueryTime"></param>
        /// <param name="enableSearch"></param>
        /// <returns></returns>
        protected Expression<Func<cf_bp_worker_instance_history, bool>> GetFilterCriteria(IWebApiContext webApiContext, bool filterOr, string filterByStepName, string filterByBPName, string filterByInstanceName, string filterByInitiatorName, string filterBySubmitterName, string filterByTeamName, string teamIds, string lastQueryTime, bool enableSearch)
        {
            Expression<Func<cf_bp_worker_instance_history, bool>> filterCriteria;
            // Population mode NONE means only payment history is wanted, so no history row
            // matches.
            switch (_SubmissionQueryParameters.SubmissionPopulationMode)
            {
                case SubmissionListingMode.NONE:
                    return (s) => false;
                default:
                    break;
            }

            // The parsing matches the start-event builder, but here the number of ids chooses the
            // access rule below.
            HashSet<int> teamIdList;
            if (!string.IsNullOrWhiteSpace(teamIds))
            {
                teamIdList = new HashSet<int>
                (
                    from f in teamIds.Split(',')
                    select int.Parse(f)
                );
            }
            else
            {
                teamIdList = new HashSet<int>();
            }
            // Base rule for completed tasks: the history row has a submission, and the submission
            // data of its main instance has not been removed.
            filterCriteria = (cf_bp_worker_instance_history s) => s.submission != null && !s.submission.cf_bp_main_instances.submission_data_removed;

            // Zero or several team ids fall back to the personal view, which keeps only
            // submissions made by a snapshot with the current user's SID. Exactly one team id
            // switches to the team view.
            if (teamIdList.Count != 1)
            {
                // Snapshots are matched by SID here, while the start-event builder matches them by
                // user id.
                var userSnapshotList = webApiContext.AppContext.GetPersistenceContext().cf_user_snapshot
                                .Where(s => s.sid == webApiContext.CurrentLogonUserStub.SID)
                                .Select(s => s.id)
                                .ToList();

                filterCriteria = filterCriteria.And((s) => userSnapshotList.Contains(s.submission.user_snapshot_id));
            }
            else
            {
                // The single team must exist; otherwise the call fails with
                // InternalTeamNotAssigned instead of returning an empty list.
                int teamId = teamIdList.FirstOrDefault();
                team team = new TeamRepository(webApiContext.AppContext).Find(teamId);
                if (team is null)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InternalTeamNotAssigned);
                }

                // A user who cannot view the team's tasks still sees only their own submissions
                // within that team. A user who can view them sees every submission of the team.
                if (!new TeamUserService(webApiContext.AppContext).IsUserInTeamAndCanViewTask(team, webApiContext.CurrentLogonUserStub.UserId))
                {
                    var userSnapshotList = webApiContext.AppContext.GetPersistenceContext().cf_user_snapshot
                                .Where(s => s.sid == webApiContext.CurrentLogonUserStub.SID)
                                .Select(s => s.id)
                                .ToList();

                    filterCriteria = filterCriteria.And((s) => userSnapshotList.Contains(s.submission.user_snapshot_id));
                }
                // Every team-view result is limited to history rows assigned to this team, whether
                // or not the personal rule was added.
                filterCriteria = filterCriteria.And((s) => s.team_id == teamId);
            }

            // Applies the same incremental rule as the start-event builder, on the history finish
            // date; unreadable times are ignored.
            if (!string.IsNullOrEmpty(lastQueryTime))
            {
                DateTime lastQueryDateTime;
                if (DateTime.TryParse(lastQueryTime, out lastQueryDateTime))
                {
                    filterCriteria = filterCriteria.And(s => s.finish_date > lastQueryDateTime);
                }
            }
            // Excludes main instances with status 99, deleted steps and rows whose step id is not
            // positive.
            filterCriteria = filterCriteria.And(s => s.cf_bp_worker_instances.cf_bp_main_instances.status != 99 && s.cf_bp_steps.is_deleted != 1 && s.step_id > 0);

            // Unlike the start-event builder, a team-name or submitter filter alone is enough to
            // add the search criteria here.
            if (string.IsNullOrEmpty(filterByBPName) && string.IsNullOrEmpty(filterByInstanceName) && string.IsNullOrEmpty(filterByInitiatorName) && string.IsNullOrEmpty(filterByStepName) && string.IsNullOrEmpty(filterByTeamName) && string.IsNullOrEmpty(filterBySubmitterName) || !enableSearch)
            {
                return filterCriteria;
            }

            // The search expression is ANDed onto the base rules, so OR mode widens only the
            // search terms and never the access rules.
            filterCriteria = filterCriteria.And((GetSearchCriteria(webApiContext, filterOr, filterByStepName, filterByBPName, filterByInstanceName, filterByInitiatorName, filterBySubmitterName, filterByTeamName, teamIdList)));
            return filterCriteria;
        }

        /// <summary>
        /// Get submission filter criteria.
        /// Since all tasks are merged into worker instance history, this method applys to both "start events" or "submissions".
        /// </summary>
        /// <param name="webApiContext"></param>
        /// <param name="filterOr"></param>
        /// <param name="filterByStepName"></param>
        /// <param name="filterByBPName"></param>
        /// <param name="filterByInstanceName"></param>
        /// <param name="filterByInitiatorName"></param>
        /// <param name="filterBySubmitterName"></param>
        /// <param name="filterByTeamName"></param>
        /// <param name="teamIdList"></param>
        /// <returns></returns>
        protected Expression<Func<cf_bp_worker_instance_history, bool>> GetSearchCriteria(IWebApiContext webApiContext, bool filterOr, string filterByStepName, string filterByBPName, string filterByInstanceName, string filterByInitiatorName, string filterBySubmitterName, string filterByTeamName, HashSet<int> teamIdList)
        {
            // The seed is the identity of the chosen combinator, true for AND and false for OR, so
            // each filter folds in the same way. With OR and no filter applying, for example only
            // a submitter name while the team count is not one, the result stays false and matches
            // nothing.
            Expression<Func<cf_bp_worker_instance_history, bool>> result = f => true;
            if (filterOr)
            {
                result = f => false;
            }

            if (!string.IsNullOrEmpty(filterByStepName))
            {
                // Lowercasing both sides makes the match ignore case. A row whose task was
                // archived to resume matches on the archived step name; any other row matches on
                // its step's current name.
                filterByStepName = filterByStepName.ToLower();
                Expression<Func<cf_bp_worker_instance_history, bool>> currResult = s => (
                    ((s.archived_worker_instnc_to_resume == null) && (s.cf_bp_steps.name.ToLower().Contains(filterByStepName)))
                    || ((s.archived_worker_instnc_to_resume != null) && s.cf_bp_worker_instnc_to_resume_archive.step_name.ToLower().Contains(filterByStepName))
                );
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }

            if (!string.IsNullOrEmpty(filterByBPName))
            {
                // The process name must match exactly, ignoring case, among non-deleted business
                // processes. All process ids under each match are read into a list first, so the
                // predicate becomes an IN test on the main instance's process id. No match gives
                // an empty list, which matches nothing under AND.
                filterByBPName = filterByBPName.ToLower();
                BusinessProcessRepository bpRepository = new BusinessProcessRepository(webApiContext.AppContext);
                var processIdList = bpRepository.All
                                    .Where(bp => bp.is_deleted == 0 && bp.name.ToLower() == filterByBPName)
                                    .SelectMany(bp => bp.cf_bp_processes.Select(p => p.process_id)).ToList();
                Expression<Func<cf_bp_worker_instance_history, bool>> currResult = s => processIdList.Contains(s.cf_bp_worker_instances.cf_bp_main_instances.process_id);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }

            if (!string.IsNullOrEmpty(filterByInstanceName))
            {
                filterByInstanceName = filterByInstanceName.ToLower();
                Expression<Func<cf_bp_worker_instance_history, bool>> currResult = null;
                // Without a step filter, the title test is placed directly in the query.
                if (string.IsNullOrEmpty(filterByStepName))
                {
                    currResult = s => s.cf_bp_worker_instances.cf_bp_main_instances.title.ToLower().Contains(filterByInstanceName);
                }
                else
                {
                    // There would be performance issue when joining many pages of workerInstanceHistory with the large amount of mainInstance (550 pages + 100000+ mainInstance) (SQL server limitation)
                    // Thus here we query the instanceIDList outside and then limit the instance query to be less than 5000 (empirical value of how many instance ID can be contained in IN to avoid performance issue)
                    MainInstanceRepository mainInstanceRepository = new MainInstanceRepository(webApiContext.AppContext);
                    // The id query is not run here; Count below runs it once to choose between the
                    // two forms.
                    IQueryable<int> instanceIdList = mainInstanceRepository.All
                                        .Where(i => i.title.ToLower().Contains(filterByInstanceName))
                                        .Select(i => i.bp_instance_id);
                    // Example: 12,000 matching instances exceed the 5000 limit, so the direct
                    // title test is used. With 300 matching ids, the id list is tested against the
                    // worker instance's instance id.
                    if (instanceIdList.Count() > INSTANCE_QUERY_LIMIT)
                    {
                        // There would be a performance issue inside InstanceId.Contains() clause for more than 5000 (SQL server limitation)
                        currResult = s => s.cf_bp_worker_instances.cf_bp_main_instances.title.ToLower().Contains(filterByInstanceName);
                    }
                    else
                    {
                        currResult = s => instanceIdList.ToList().Contains(s.cf_bp_worker_instances.bp_instance_id);
                    }
                }
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }

            if (!string.IsNullOrEmpty(filterByInitiatorName))
            {
                // The initiator is the user snapshot of the main instance; a match on either the
                // display name or the username counts.
                filterByInitiatorName = filterByInitiatorName.ToLower();
                Expression<Func<cf_bp_worker_instance_history, bool>> currResult = (s) => s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname.ToLower().Contains(filterByInitiatorName) || s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.username.ToLower().Contains(filterByInitiatorName);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }

            // Submitter search applies only in the single-team view; the personal view already
            // holds only the user's own submissions.
            if (!String.IsNullOrEmpty(filterBySubmitterName) && teamIdList.Count == 1)
            {
                filterBySubmitterName = filterBySubmitterName.ToLower();
                Expression<Func<cf_bp_worker_instance_history, bool>> currResult = (s) => s.submission != null && s.submission.cf_user_snapshot.displayname.ToLower().Contains(filterBySubmitterName) || s.submission.cf_user_snapshot.username.ToLower().Contains(filterBySubmitterName);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }

            // Team-name search applies only when no team id is given. It finds the tenant's teams
            // whose name contains the text and reads the submission ids of history rows assigned
            // to those teams into a list. It then keeps rows whose submission id is in that list.
            if (!string.IsNullOrEmpty(filterByTeamName) && teamIdList.Count == 0)
            {
                filterByTeamName = filterByTeamName.ToLower();
                TeamRepository teamRepository = new TeamRepository(webApiContext.AppContext);
                var teamIdsFromNameFilter = teamRepository.GetTeamsByFilter(f => f.name.ToLower().Contains(filterByTeamName) && f.tenant_id == webApiContext.CurrentLogonUserStub.TenantId).Select(t => t.id);

                WorkerInstanceHistoryRepository instanceHistoryRepository = new WorkerInstanceHistoryRepository(webApiContext.AppContext);
                var submissionIdsFromTeamFilter = instanceHistoryRepository.AllIncluding().Where(h => h.submission_id != null && h.team_id != null && teamIdsFromNameFilter.Contains((int)h.team_id)).Select(h => h.submission_id).ToList();

                Expression<Func<cf_bp_worker_instance_history, bool>> currResult = (s) => submissionIdsFromTeamFilter.Contains(s.submission_id);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the same kind of filter over cf_submissions instead of history rows, combining
        /// access, population mode, incremental time and search rules into one expression. It has
        /// no enableSearch switch, and the search part is built inline.
        /// </summary>
        protected Expression<Func<cf_submissions, bool>> GetFilterCriteriaWithLimit(IWebApiContext webApiContext, bool filterOr, string filterByStepName, string filterByBPName, string filterByInstanceName, string filterByInitiatorName, string filterBySubmitterName, string filterByTeamName, string teamIds, string lastQueryTime)
        {
            Expression<Func<cf_submissions, bool>> filterCriteria;
            switch (_SubmissionQueryParameters.SubmissionPopulationMode)
            {
                case SubmissionListingMode.NONE:
                    return (s) => false;
                default:
                    break;
            }

            HashSet<int> teamIdList;
            if (!string.IsNullOrWhiteSpace(teamIds))
            {
                teamIdList = new HashSet<int>
                (
                    from f in teamIds.Split(',')
                    select int.Parse(f)
                );
            }
            else
            {
                teamIdList = new HashSet<int>();
            }
            // Only form submissions that belong to a main instance are considered.
            filterCriteria = (cf_submissions s) => s is cf_form_submissions && s.cf_bp_main_instances != null;

            // The personal view keeps submissions made by the user's SID snapshots that also have
            // a history row. The single-team view mirrors GetFilterCriteria, including the
            // InternalTeamNotAssigned failure and the own-submission rule for users who cannot
            // view team tasks.
            if (teamIdList.Count != 1)
            {
                var userSnapshotList = webApiContext.AppContext.GetPersistenceContext().cf_user_snapshot
                                .Where(s => s.sid == webApiContext.CurrentLogonUserStub.SID)
                                .Select(s => s.id)
                                .ToList();

                filterCriteria = filterCriteria.And((s) => userSnapshotList.Contains(s.user_snapshot_id) && s.submission_worker_instance_history != null);
            }
            else
            {
                int teamId = teamIdList.FirstOrDefault();
                team team = new TeamRepository(webApiContext.AppContext).Find(teamId);
                if (team is null)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InternalTeamNotAssigned);
                }

                if (!new TeamUserService(webApiContext.AppContext).IsUserInTeamAndCanViewTask(team, webApiContext.CurrentLogonUserStub.UserId))
                {
                    var userSnapshotList = webApiContext.AppContext.GetPersistenceContext().cf_user_snapshot
                                .Where(s => s.sid == webApiContext.CurrentLogonUserStub.SID)
                                .Select(s => s.id)
                                .ToList();

                    filterCriteria = filterCriteria.And((s) => userSnapshotList.Contains(s.user_snapshot_id));
                }
                filterCriteria = filterCriteria.And((s) => s.submission_worker_instance_history != null && s.submission_worker_instance_history.team_id == teamId);
            }

            // Population mode is a flags enum, and ALL or a value with both START and USERTASK
            // needs no task filter. Otherwise an OR is built starting from false: START alone
            // keeps start-event steps, USERTASK alone keeps all other steps, and a mode with
            // neither flag keeps nothing.
            if (this._SubmissionQueryParameters.SubmissionPopulationMode != SubmissionListingMode.ALL)
            {
                if (!_SubmissionQueryParameters.SubmissionPopulationMode.HasFlag(SubmissionListingMode.START) ||
                    !_SubmissionQueryParameters.SubmissionPopulationMode.HasFlag(SubmissionListingMode.USERTASK))
                {
                    Expression<Func<cf_submissions, bool>> taskFilter = s => false;
                    if (_SubmissionQueryParameters.SubmissionPopulationMode.HasFlag(SubmissionListingMode.START))
                    {
                        taskFilter = taskFilter.Or(s => (s is cf_form_submissions && (s as cf_form_submissions).cf_bp_step_form_mapping.cf_bp_steps.step_type == "startEvent"));
                    }
                    if (_SubmissionQueryParameters.SubmissionPopulationMode.HasFlag(SubmissionListingMode.USERTASK))
                    {
                        taskFilter = taskFilter.Or(s => (s is cf_form_submissions && (s as cf_form_submissions).cf_bp_step_form_mapping.cf_bp_steps.step_type != "startEvent"));
                    }
                    filterCriteria = filterCriteria.And(taskFilter);
                }
            }

            // Here the incremental cutoff uses the submission creation date, not a finish date.
            if (!string.IsNullOrEmpty(lastQueryTime))
            {
                DateTime lastQueryDateTime;
                if (DateTime.TryParse(lastQueryTime, out lastQueryDateTime))
                {
                    filterCriteria = filterCriteria.And(s => s.date_created > lastQueryDateTime);
                }
            }
            // Applies the same exclusions as the history filter: instances with status 99 and
            // deleted steps, reached through the form's step mapping.
            filterCriteria = filterCriteria.And(s => s.cf_bp_main_instances.status != 99 && (s as cf_form_submissions).cf_bp_step_form_mapping.cf_bp_steps.is_deleted != 1);

            if (string.IsNullOrEmpty(filterByBPName) && string.IsNullOrEmpty(filterByInstanceName) && string.IsNullOrEmpty(filterByInitiatorName) && string.IsNullOrEmpty(filterByStepName) && string.IsNullOrEmpty(filterByTeamName) && string.IsNullOrEmpty(filterBySubmitterName))
            {
                return filterCriteria;
            }


            // The seed follows the same rule as GetSearchCriteria: true for AND, false for OR.
            Expression<Func<cf_submissions, bool>> result = f => true;
            if (filterOr)
            {
                result = f => false;
            }

            if (!string.IsNullOrEmpty(filterByStepName))
            {
                filterByStepName = filterByStepName.ToLower();
                // Step names come only from the form's step mapping; there is no branch for
                // archived step names here.
                Expression<Func<cf_submissions, bool>> currResult = s => (s as cf_form_submissions).cf_bp_step_form_mapping.cf_bp_steps.name.ToLower().Contains(filterByStepName);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }

            if (!string.IsNullOrEmpty(filterByBPName))
            {
                filterByBPName = filterByBPName.ToLower();
                BusinessProcessRepository bpRepository = new BusinessProcessRepository(webApiContext.AppContext);
                var processIdList = bpRepository.All
                                    .Where(bp => bp.is_deleted == 0 && bp.name.ToLower() == filterByBPName)
                                    .SelectMany(bp => bp.cf_bp_processes.Select(p => p.process_id)).ToList();
                Expression<Func<cf_submissions, bool>> currResult = s => processIdList.Contains(s.cf_bp_main_instances.process_id);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }
            if (!string.IsNullOrEmpty(filterByInstanceName))
            {
                filterByInstanceName = filterByInstanceName.ToLower();
                // Instance titles are always matched directly here; the id-list path bounded by
                // INSTANCE_QUERY_LIMIT exists only in GetSearchCriteria.
                Expression<Func<cf_submissions, bool>> currResult = s => s.cf_bp_main_instances.title.ToLower().Contains(filterByInstanceName);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }
            if (!string.IsNullOrEmpty(filterByInitiatorName))
            {
                filterByInitiatorName = filterByInitiatorName.ToLower();
                Expression<Func<cf_submissions, bool>> currResult = (s) => s.cf_bp_main_instances.cf_user_snapshot.displayname.ToLower().Contains(filterByInitiatorName) || s.cf_bp_main_instances.cf_user_snapshot.username.ToLower().Contains(filterByInitiatorName);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }
            if (!String.IsNullOrEmpty(filterBySubmitterName) && teamIdList.Count == 1)
            {
                filterBySubmitterName = filterBySubmitterName.ToLower();
                Expression<Func<cf_submissions, bool>> currResult = (s) => s.cf_user_snapshot.displayname.ToLower().Contains(filterBySubmitterName) || s.cf_user_snapshot.username.ToLower().Contains(filterBySubmitterName);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }
            if (!string.IsNullOrEmpty(filterByTeamName) && teamIdList.Count == 0)
            {
                filterByTeamName = filterByTeamName.ToLower();
                TeamRepository teamRepository = new TeamRepository(webApiContext.AppContext);
                var teamIdsFromNameFilter = teamRepository.GetTeamsByFilter(f => f.name.ToLower().Contains(filterByTeamName) && f.tenant_id == webApiContext.CurrentLogonUserStub.TenantId).Select(t => t.id);

                WorkerInstanceHistoryRepository instanceHistoryRepository = new WorkerInstanceHistoryRepository(webApiContext.AppContext);
                var submissionIdsFromTeamFilter = instanceHistoryRepository.AllIncluding().Where(h => h.submission_id != null && h.team_id != null && teamIdsFromNameFilter.Contains((int)h.team_id)).Select(h => h.submission_id).ToList();

                Expression<Func<cf_submissions, bool>> currResult = (s) => submissionIdsFromTeamFilter.Contains(s.submission_id);
                if (filterOr)
                {
                    result = result.Or(currResult);
                }
                else
                {
                    result = result.And(currResult);
                }
            }
            filterCriteria = filterCriteria.And(result);
            return filterCriteria;
        }

        /// <summary>
        /// Resolves both sort modes and passes the predicate, sort, count and skip to the
        /// submission query object, so paging and sorting happen in that query. It needs
        /// _SubmissionQueryObject, which only the string constructors create.
        /// </summary>
        private IEnumerable<cf_submissions> GetViewListQuery(Expression<Func<cf_submissions, bool>> where, IEntityContext appContext, int recordQueriedCount, int recordSkippedCount, string sortby, string lastQueryTime, string thenby, CymeTixUser currentLogonUser)
        {
            InstancePreLoadingComponents includedList = new InstancePreLoadingComponents();
            dynamic sortMode = this.GetSortingMode(sortby, currentLogonUser);
            dynamic thenbyMode = this.GetSortingMode(String.IsNullOrEmpty(thenby) ? sortby : thenby, currentLogonUser);

            return this._SubmissionQueryObject.DoViewQuery(
                where,
                sortMode.SortKey, sortMode.SortDirection,
                thenbyMode.SortKey, thenbyMode.SortDirection,
                recordQueriedCount, recordSkippedCount, includedList, appContext);
        }

        /// <summary>
        /// Sorts in memory with compiled key delegates, because the input joins two separately
        /// sorted lists. The secondary sort is added only when its key exists and its expression
        /// text differs from the primary key's. Take caps the result at the per-source count unless
        /// that count is -1. The method must stay public, static and named as it is, because Get
        /// finds it by reflection.
        /// </summary>
        public static IEnumerable<cf_bp_worker_instance_history> GetCompletedTasks<T, TThen>(IEnumerable<cf_bp_worker_instance_history> completedTasks, QuerySortParameter<cf_bp_worker_instance_history, T> tSort, QuerySortParameter<cf_bp_worker_instance_history, TThen> tSortThen, int recordQueriedCount)
        {
            IOrderedEnumerable<cf_bp_worker_instance_history> results = null;
            if (tSort.SortDirection == SortDirection.Ascending)
            {
                results = completedTasks.OrderBy(tSort.SortKey.Compile());
            }
            else
            {
                results = completedTasks.OrderByDescending(tSort.SortKey.Compile());
            }
            if (tSortThen.SortKey != null && tSortThen.SortKey.ToString() != tSort.SortKey.ToString())
            {
                results = tSortThen.SortDirection == SortDirection.Ascending
                    ? results.ThenBy(tSortThen.SortKey.Compile())
                    : results.ThenByDescending(tSortThen.SortKey.Compile());
            }

            if (recordQueriedCount != -1)
            {
                return results.Take(recordQueriedCount);
            }
            return results;
        }

        /// <summary>
        /// Builds a string key that orders rows by instance initiator: a prefix of spaces and
        /// exclamation marks ranks the kind of user, and a name part follows. Traced, the current
        /// user Ann with a matching display name gives four spaces then Ann, another user Bob gives
        /// a space, two exclamation marks, a space and Bob, and a missing snapshot gives a single
        /// exclamation mark. Built-in users are recognised only when the snapshot has a display
        /// name; without one, the username follows a space, or nothing does.
        /// </summary>
        private Expression<Func<cf_bp_worker_instance_history, string>> SortByInitiator(CymeTixUser currentLogonUser)
        {
            return (s) => (
                 (s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot != null ?
                     " " + (
                        s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.user_id == currentLogonUser.UserId ?
                            " " + (
                                s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname == currentLogonUser.DisplayName ?
                                    " " : // {0x20} before current logon user
                                    "!" // {0x21} before sharee
                            ) : "!!" // {0x20}{0x21} before anonymous, scheduled, workflow, everyone, system
                        ) +
                        (string.IsNullOrEmpty(s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname) ? (
                            string.IsNullOrEmpty(s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.username) ? "" :
                                " " + s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.username
                        ) : (
                            s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.user_id == BuiltInUsers.ANONYMOUS ?
                            "!1" + Resources.STR_ANONYMOUS : // sub {0x21}, Anonymous    {0x31}
                            s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.user_id == BuiltInUsers.SCHEDULED ?
                            "!2" + Resources.STR_SCHEDULED : // sub {0x21}, Scheduled    {0x32}
                            s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.user_id == BuiltInUsers.WORKFLOW ?
                            "!3" + Resources.STR_LF_WORKFLOW_DISPLAY_NAME : // sub {0x21}, Obnevio Forms Workflow {0x33}
                            s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.user_id == BuiltInUsers.EVERYONE ?
                            Resources.STR_EVERYONE : // == {0x20},  Everyone {0x20}
                            s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.user_id == BuiltInUsers.SYSTEM ?
                            Resources.STR_SYSTEM : // == {0x20},  System {0x20}
                            " " + s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname
                        ))
                     : "!")
                 );
        }

        /// <summary>
        /// Uses the same key scheme as SortByInitiator, applied to the snapshot of the history
        /// row's submission. Rows without a submission or snapshot, such as start events, get a
        /// single exclamation mark.
        /// </summary>
        private Expression<Func<cf_bp_worker_instance_history, string>> SortBySubmitter(CymeTixUser currentLogonUser)
        {
            return (s) =>
            (s.submission != null && s.submission.cf_user_snapshot != null ?
                " " + (
                    s.submission.cf_user_snapshot.user_id == currentLogonUser.UserId ? // sub {0x20}, Current logon user
                        " " + (
                            s.submission.cf_user_snapshot.displayname == currentLogonUser.DisplayName ?
                            " " : // sub {0x20}, current logon user {0x20}
                            "!" // sub {0x20}, shared user         {0x21}
                        ) :
                        "!!" // sub {0x21}, ANONYMOUS {0x31} or SYS_ACCT {0x32} or email user with display name    {0x33}
                ) +
                (string.IsNullOrEmpty(s.submission.cf_user_snapshot.displayname) ?
                    (string.IsNullOrEmpty(s.submission.cf_user_snapshot.username) ?
                        "" :
                        " " + s.submission.cf_user_snapshot.username) :
                    (s.submission.cf_user_snapshot.user_id == BuiltInUsers.ANONYMOUS ?
                        "!1" + Resources.STR_ANONYMOUS : // sub {0x21}, Anonymous    {0x31}
                        (s.submission.cf_user_snapshot.user_id == BuiltInUsers.SCHEDULED ?
                        "!2" + Resources.STR_SCHEDULED : // sub {0x21}, Scheduled    {0x32}
                        (s.submission.cf_user_snapshot.user_id == BuiltInUsers.WORKFLOW ?
                        "!3" + Resources.STR_LF_WORKFLOW_DISPLAY_NAME : // sub {0x21}, Obnevio Forms Workflow {0x33}
                        (
                            s.submission.cf_user_snapshot.user_id == BuiltInUsers.EVERYONE ? // == {0x20},  Everyone {0x20}
                            Resources.STR_EVERYONE :
                            (
                                s.submission.cf_user_snapshot.user_id == BuiltInUsers.SYSTEM ? // == {0x20},  System {0x20}
                                Resources.STR_SYSTEM :
                                " " + s.submission.cf_user_snapshot.displayname
                            )))))) : "!");
        }

        /// <summary>
        /// Maps a sort token to a typed sort key on history rows. Unknown, empty or null tokens
        /// fall to the default, newest finish date first. Completion date, process, started-by and
        /// due date come in both directions; the other tokens exist in one direction only. The key
        /// type differs by case, and Get uses it to close GetCompletedTasks.
        /// </summary>
        private IQuerySortParameter GetSortingMode(string sortingStr, CymeTixUser currentLogonUser)
        {
            switch (sortingStr)
            {
                case "date_completed_des":
                    return new QuerySortParameter<cf_bp_worker_instance_history, DateTime?>()
                    {
                        SortKey = mi => mi.finish_date,
                        SortDirection = SortDirection.Descending
                    };
                case "date_completed_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, DateTime?>()
                    {
                        SortKey = mi => mi.finish_date,
                        SortDirection = SortDirection.Ascending
                    };
                case "process_des":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = mi => mi.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name,
                        SortDirection = SortDirection.Descending
                    };
                case "process_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = mi => mi.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name,
                        SortDirection = SortDirection.Ascending
                    };
                case "startedby_des":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = SortByInitiator(currentLogonUser),
                        SortDirection = SortDirection.Descending
                    };
                case "startedby_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = SortByInitiator(currentLogonUser),
                        SortDirection = SortDirection.Ascending
                    };
                // Groups rows by whether the initiator snapshot's SID is the current user's, then
                // by display-name match. Within a group, rows order by display name, or by
                // username when there is no display name.
                case "initiator_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = (mi) => ((mi.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.sid == currentLogonUser.SID ?
                            " " + (mi.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname == currentLogonUser.DisplayName ? " " : "!") : "!!") +
                            (mi.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname != null ?
                            mi.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname : mi.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.username)),
                        SortDirection = SortDirection.Ascending
                    };
                // Rows with no submission, no submission history row or no team get an exclamation
                // mark; others get a space before the team name, which keeps the two groups apart.
                case "team_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = (mi) => mi.submission == null ? "!" : mi.submission.submission_worker_instance_history == null ? "!" : mi.submission.submission_worker_instance_history.team == null ? "!" : " " + mi.submission.submission_worker_instance_history.team.name,
                        SortDirection = SortDirection.Ascending
                    };
                // Submitted rows sort by the submission's priority, and others by the history
                // row's current priority.
                case "priority_des":
                    return new QuerySortParameter<cf_bp_worker_instance_history, int>()
                    {
                        SortKey = s => s.submission != null ? s.submission.priority : s.current_priority,
                        SortDirection = SortDirection.Descending
                    };
                // ?? binds tighter than ?:, so DateTime.MaxValue replaces only a missing due date
                // on the history row, and archived rows use the archive's due date as it is.
                // Undated history rows therefore sort last when ascending and first when
                // descending.
                case "duedate_des":
                    return new QuerySortParameter<cf_bp_worker_instance_history, DateTime?>()
                    {
                        SortKey = s => s.cf_bp_worker_instnc_to_resume_archive != null ? s.cf_bp_worker_instnc_to_resume_archive.due_date : s.due_date ?? DateTime.MaxValue,
                        SortDirection = SortDirection.Descending
                    };
                case "duedate_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, DateTime?>()
                    {
                        SortKey = s => s.cf_bp_worker_instnc_to_resume_archive != null ? s.cf_bp_worker_instnc_to_resume_archive.due_date : s.due_date ?? DateTime.MaxValue,
                        SortDirection = SortDirection.Ascending
                    };
                // Submitted rows use the archived step name when the task was archived, then the
                // form mapping's step name, then empty text for other submission types. Start
                // events use their own step's name.
                case "stepname_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = mi =>
                            mi.submission != null ? (mi.cf_bp_worker_instnc_to_resume_archive != null ?
                                mi.cf_bp_worker_instnc_to_resume_archive.step_name
                                : (mi.submission is cf_form_submissions ? (mi.submission as cf_form_submissions).cf_bp_step_form_mapping.cf_bp_steps.name : ""))
                                : mi.cf_bp_steps.name,
                        SortDirection = SortDirection.Ascending
                    };
                case "taskowner_asc":
                    return new QuerySortParameter<cf_bp_worker_instance_history, string>()
                    {
                        SortKey = SortBySubmitter(currentLogonUser),
                        SortDirection = SortDirection.Ascending
                    };
                default:
                    return new QuerySortParameter<cf_bp_worker_instance_history, DateTime?>()
                    {
                        SortKey = mi => mi.finish_date,
                        SortDirection = SortDirection.Descending
                    };
            }
        }

        /// <summary>
        /// Builds a delegate once that fills only the selected SubmissionDC fields from a
        /// cf_submissions entity. Each selected field appends an action to a multicast delegate,
        /// which runs actions in the order they were added. sDC serves only as the target of the
        /// IsSelected expressions. Unselected Action, Comment, DraftEmail and IpAddress get the
        /// marker __NA instead of null, and form-only fields are collected separately and run last.
        /// </summary>
        private Func<cf_submissions, SubmissionDC> DataContractFunctionGenerator(IWebApiContext webApiContext)
        {
            Action<cf_submissions, SubmissionDC> actionBuilder = (submission, cf_s) => { };
            SubmissionDC sDC = new SubmissionDC();
            string tzid = null;
            #region Filling the basic fields of submission
            // Payment History field
            if (_FieldSelector.IsSelected<PaymentHistoryDC>(() => sDC.paymentHistory))
            {
                actionBuilder += (cf_s, submission) =>
                {
                    // The payment service was built in the constructor from the parameters'
                    // payment-history settings, and it converts the submission's payment history
                    // here.
                    submission.paymentHistory = this._PaymentHistoryServices.ConvertToDataContract(cf_s.cf_payment_history, webApiContext);
                };
            }

            // Load Id only when it is a submission
            if (_FieldSelector.IsSelected<int>(() => sDC.Id))
            {
                actionBuilder += (cf_s, submission) => { submission.Id = cf_s.submission_id; };
            }
            if (_FieldSelector.IsSelected<SubmissionStatus>(() => sDC.Status))
            {
                actionBuilder += (cf_s, submission) => { submission.Status = cf_s.status; };
            }

            if (_FieldSelector.IsSelected<string>(() => sDC.Action))
            {
                actionBuilder += (cf_s, submission) => { submission.Action = cf_s.action; };
            }
            else
            {
                actionBuilder += (cf_s, submission) => { submission.Action = "__NA"; };
            }

            if (_FieldSelector.IsSelected<string>(() => sDC.Comment))
            {
                actionBuilder += (cf_s, submission) => { submission.Comment = cf_s.comment; };
            }
            else
            {
                actionBuilder += (cf_s, submission) => { submission.Comment = "__NA"; };
            }

            // Step needs _StepServices, which only the web-context constructor sets. Form
            // submissions reach the step through their form mapping and data submissions hold it
            // directly; a missing link leaves Step unset.
            if (_FieldSelector.IsSelected<StepDC>(() => sDC.Step) && _StepServices != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    if (cf_s is cf_form_submissions)
                    {
                        cf_form_submissions cfs = cf_s as cf_form_submissions;
                        if (cfs.cf_bp_step_form_mapping != null && cfs.cf_bp_step_form_mapping.cf_bp_steps != null)
                        {
                            submission.Step = this._StepServices.ConvertToDataContract(cfs.cf_bp_step_form_mapping.cf_bp_steps);
                        }
                    }
                    else if (cf_s is cf_data_submissions)
                    {
                        cf_data_submissions cfs = cf_s as cf_data_submissions;
                        if (cfs.cf_bp_steps != null)
                        {
                            submission.Step = this._StepServices.ConvertToDataContract(cfs.cf_bp_steps);
                        }
                    }
                };
            }

            // ProcessId is read from whichever subclass the entity is; any other entity type
            // leaves it unset.
            if (_FieldSelector.IsSelected<int?>(() => sDC.ProcessId))
            {
                actionBuilder += (cf_s, submission) =>
                {
                    if (cf_s is cf_form_submissions)
                    {
                        submission.ProcessId = ((cf_form_submissions)cf_s).process_id;
                    }
                    else if (cf_s is cf_data_submissions)
                    {
                        submission.ProcessId = ((cf_data_submissions)cf_s).process_id;
                    }
                };
            }

            if (_FieldSelector.IsSelected<bool>(() => sDC.IsDataSubmission))
            {
                actionBuilder += (cf_s, submission) =>
                {
                    submission.IsDataSubmission = cf_s is cf_data_submissions;
                };
            }
            #endregion Filling the basic fields of submission

            #region Filling the form submission field
            Action<cf_form_submissions, SubmissionDC> formActionBuilder = (cf_s, submission) => { };

            // The submission's own form id takes precedence; when it is null, the id comes from
            // the step's form mapping.
            if (_FieldSelector.IsSelected<int?>(() => sDC.FormId))
            {
                formActionBuilder += (cf_s, submission) =>
                {
                    submission.FormId = cf_s.form_id ?? cf_s.cf_bp_step_form_mapping.form_id;
                };
            }
            if (_FieldSelector.IsSelected<string>(() => sDC.DraftName))
            {
                formActionBuilder += (cf_s, submission) =>
                {
                    submission.DraftName = cf_s.draft_name;
                };
            }

            if (_FieldSelector.IsSelected<string>(() => sDC.DraftEmail))
            {
                formActionBuilder += (cf_s, submission) => { submission.DraftEmail = cf_s.draft_email; };
            }
            else
            {
                formActionBuilder += (cf_s, submission) => { submission.DraftEmail = "__NA"; };
            }

            // A form submission counts as a draft exactly when it has a draft email.
            if (_FieldSelector.IsSelected<bool?>(() => sDC.IsDraft))
            {
                formActionBuilder += (cf_s, submission) =>
                {
                    submission.IsDraft = cf_s.draft_email != null;
                };
            }
            #endregion

            if (_FieldSelector.IsSelected<UserDC>(() => sDC.CreatedBy))
            {
                actionBuilder += (cf_s, submission) =>
                {
                    // Snapshot-to-user conversion goes through the shared cached converter.
                    submission.CreatedBy = UserContractCachedConverter.Current.GetSnapshotDC(cf_s.cf_user_snapshot);
                };
            }
            // Dates are localized through the user stub of the context captured when the converter
            // was built; tzid only records the zone id.
            if (_FieldSelector.IsSelected<DateTime?>(() => sDC.DateCreated))
            {
                if (tzid == null)
                {
                    tzid = webApiContext.CurrentLogonUserStub.GetTimeZone().Id;
                }
                Action<cf_submissions, SubmissionDC> actionDate = (cf_s, submission) => { submission.DateCreated = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_s.date_created); };
                actionBuilder += actionDate;
            }

            // This is guarded by _InstanceQueryService, so MainInstance is filled only with the
            // web-context constructor and only when the submission has a main instance.
            if (_FieldSelector.IsSelected<MainInstanceDC>(() => sDC.MainInstance) && _InstanceQueryService != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    if (cf_s.cf_bp_main_instances != null)
                    {
                        submission.MainInstance = this._InstanceQueryService.QuickConvertToDataContract(cf_s.cf_bp_main_instances, false);
                    }
                };
            }
            // Fills WorkerInstanceHistory from the history row linked to the submission, when
            // there is one.
            if (_FieldSelector.IsSelected<WorkerInstanceHistoryDC>(() => sDC.WorkerInstanceHistory) && _WorkerInstanceHistoryService != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    cf_bp_worker_instance_history cf_h = cf_s.submission_worker_instance_history;
                    if (cf_h != null)
                    {
                        submission.WorkerInstanceHistory = this._WorkerInstanceHistoryService.ConvertToDataContract(cf_h);
                    }
                };
            }
            if (_FieldSelector.IsSelected<byte?>(() => sDC.Priority))
            {
                actionBuilder += (cf_s, submission) => { submission.Priority = cf_s.priority; };
            }
            if (_FieldSelector.IsSelected<string>(() => sDC.IpAddress))
            {
                actionBuilder += (cf_s, submission) => { submission.IpAddress = cf_s.ip_address; };
            }
            else
            {
                actionBuilder += (cf_s, submission) => { submission.IpAddress = "__NA"; };
            }

            // The resume archive is reached through the submission's history row; if either link
            // is missing, the field stays unset.
            if (_FieldSelector.IsSelected<WorkerInstanceHistoryResumeDC>(() => sDC.WorkerResumeArchive) && _WorkerResumeArchiveService != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    if (cf_s.submission_worker_instance_history != null)
                    {
                        cf_bp_worker_instnc_to_resume_archive workerResumeArchive = cf_s.submission_worker_instance_history.cf_bp_worker_instnc_to_resume_archive;
                        if (workerResumeArchive != null)
                        {
                            submission.WorkerResumeArchive = this._WorkerResumeArchiveService.ConvertToDataContract(webApiContext, workerResumeArchive);
                        }
                    }
                };
            }

            // The step start time is set only when the submission has one; otherwise the field
            // keeps its default.
            if (_FieldSelector.IsSelected<DateTime?>(() => sDC.StepStartTime))
            {
                if (tzid == null)
                {
                    tzid = webApiContext.CurrentLogonUserStub.GetTimeZone().Id;
                }
                actionBuilder += (cf_s, submission) =>
                {
                    if (cf_s.step_start_date.HasValue)
                    {
                        submission.StepStartTime = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_s.step_start_date.Value);
                    }
                };
            }

            // This action is added last, so form fields run after all basic fields.
            // formActionBuilder is called only for cf_form_submissions, which is why it can take
            // that type directly.
            actionBuilder += (cf_s, submission) =>
            {
                if (cf_s is cf_form_submissions)
                {
                    formActionBuilder(cf_s as cf_form_submissions, submission);
                }
            };

            // Each call creates a fresh SubmissionDC and runs the whole chain on it, so results
            // share no object.
            return (s) =>
            {
                SubmissionDC submission = new SubmissionDC();
                actionBuilder(s, submission);
                return submission;
            };
        }

        /// <summary>
        /// Uses the same scheme as DataContractFunctionGenerator, but the source is a history row
        /// that may have no submission, as with start events. Each action has a fallback for that
        /// case: Id -1, Status NOT_SUBMITTED, empty Action and priority 0. CreatedBy falls back to
        /// the instance initiator, and DateCreated and StepStartTime fall back to the history start
        /// date.
        /// </summary>
        private Func<cf_bp_worker_instance_history, SubmissionDC> StartEventDataContractFunctionGenerator(IWebApiContext webApiContext)
        {
            Action<cf_bp_worker_instance_history, SubmissionDC> actionBuilder = (submission, cf_s) => { };
            SubmissionDC sDC = new SubmissionDC();
            string tzid = null;
            #region Filling the basic fields of submission
            // Payment History field
            if (_FieldSelector.IsSelected<PaymentHistoryDC>(() => sDC.paymentHistory))
            {
                actionBuilder += (cf_s, submission) =>
                {
                    // Without a submission there is no payment history, so the field is null.
                    submission.paymentHistory = cf_s.submission != null ? this._PaymentHistoryServices.ConvertToDataContract(cf_s.submission.cf_payment_history, webApiContext) : null;
                };
            }

            // Load Id only when it is a submission
            if (_FieldSelector.IsSelected<int>(() => sDC.Id))
            {
                actionBuilder += (cf_s, submission) => { submission.Id = !cf_s.submission_id.HasValue ? -1 : cf_s.submission_id.Value; };
            }
            if (_FieldSelector.IsSelected<SubmissionStatus>(() => sDC.Status))
            {
                actionBuilder += (cf_s, submission) => { submission.Status = cf_s.submission != null ? cf_s.submission.status : SubmissionStatus.NOT_SUBMITTED; };
            }

            if (_FieldSelector.IsSelected<string>(() => sDC.Action))
            {
                actionBuilder += (cf_s, submission) => { submission.Action = cf_s.submission != null ? cf_s.submission.action : ""; };
            }
            else
            {
                actionBuilder += (cf_s, submission) => { submission.Action = "__NA"; };
            }

            if (_FieldSelector.IsSelected<string>(() => sDC.Comment))
            {
                // A start event's comment gets the __NA marker, the same value used when Comment
                // is not selected, while its Action gets empty text.
                actionBuilder += (cf_s, submission) => { submission.Comment = cf_s.submission != null ? cf_s.submission.comment : "__NA"; };
            }
            else
            {
                actionBuilder += (cf_s, submission) => { submission.Comment = "__NA"; };
            }

            if (_FieldSelector.IsSelected<StepDC>(() => sDC.Step) && _StepServices != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    // The step comes from the history row itself, so start events get their
                    // start-event step.
                    submission.Step = this._StepServices.ConvertToDataContract(cf_s.cf_bp_steps);
                };
            }

            if (_FieldSelector.IsSelected<int?>(() => sDC.ProcessId))
            {
                actionBuilder += (cf_s, submission) =>
                {
                    if (cf_s.submission != null)
                    {
                        if (cf_s.submission is cf_form_submissions)
                        {
                            submission.ProcessId = ((cf_form_submissions)cf_s.submission).process_id;
                        }
                        else if (cf_s.submission is cf_data_submissions)
                        {
                            submission.ProcessId = ((cf_data_submissions)cf_s.submission).process_id;
                        }
                    }
                };
            }
            #endregion Filling the basic fields of submission

            #region Filling the form submission field
            Action<cf_bp_worker_instance_history, SubmissionDC> formActionBuilder = (cf_s, submission) => { };

            if (_FieldSelector.IsSelected<int?>(() => sDC.FormId))
            {
                formActionBuilder += (cf_s, submission) =>
                {
                    if (cf_s.submission != null)
                    {
                        // The direct cast depends on the closing dispatch, which runs
                        // formActionBuilder only for form submissions; on a data submission it
                        // would throw InvalidCastException.
                        cf_form_submissions cf_fs = (cf_form_submissions)cf_s.submission;
                        submission.FormId = cf_fs.form_id ?? cf_fs.cf_bp_step_form_mapping.form_id;
                    }
                    else
                    {
                        submission.FormId = -1;
                    }
                };
            }
            if (_FieldSelector.IsSelected<string>(() => sDC.DraftName))
            {
                formActionBuilder += (cf_s, submission) =>
                {
                    submission.DraftName = cf_s.submission != null ? ((cf_form_submissions)cf_s.submission).draft_name : "";
                };
            }

            if (_FieldSelector.IsSelected<string>(() => sDC.DraftEmail))
            {
                formActionBuilder += (cf_s, submission) => { submission.DraftEmail = cf_s.submission != null ? ((cf_form_submissions)cf_s.submission).draft_email : "__NA"; };
            }
            else
            {
                formActionBuilder += (cf_s, submission) => { submission.DraftEmail = "__NA"; };
            }

            if (_FieldSelector.IsSelected<bool?>(() => sDC.IsDraft))
            {
                formActionBuilder += (cf_s, submission) =>
                {
                    submission.IsDraft = cf_s.submission != null ? (((cf_form_submissions)cf_s.submission).draft_email != null) : false;
                };
            }
            #endregion

            if (_FieldSelector.IsSelected<UserDC>(() => sDC.CreatedBy))
            {
                actionBuilder += (cf_s, submission) =>
                {
                    // Submitted rows show the submitter's snapshot; start events show the
                    // initiator of the main instance.
                    submission.CreatedBy = cf_s.submission != null ?
                        UserContractCachedConverter.Current.GetSnapshotDC(cf_s.submission.cf_user_snapshot)
                        : UserContractCachedConverter.Current.GetSnapshotDC(cf_s.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot);
                };
            }
            if (_FieldSelector.IsSelected<DateTime?>(() => sDC.DateCreated))
            {
                if (tzid == null)
                {
                    tzid = webApiContext.CurrentLogonUserStub.GetTimeZone().Id;
                }
                Action<cf_bp_worker_instance_history, SubmissionDC> actionDate = (cf_s, submission) =>
                {
                    if (cf_s.submission != null)
                    {
                        submission.DateCreated = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_s.submission.date_created);
                    }
                    else
                    {
                        // Start events have no submission date, so the history row's start date is
                        // shown.
                        submission.DateCreated = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_s.start_date.Value);
                    }
                };
                actionBuilder += actionDate;
            }
            if (_FieldSelector.IsSelected<MainInstanceDC>(() => sDC.MainInstance) && _InstanceQueryService != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    // Reads the main instance through the worker instance; the instance service
                    // was limited to a fixed field list in the constructor.
                    if (cf_s.cf_bp_worker_instances.cf_bp_main_instances != null)
                    {
                        submission.MainInstance = this._InstanceQueryService.QuickConvertToDataContract(cf_s.cf_bp_worker_instances.cf_bp_main_instances, false);
                    }
                };
            }
            if (_FieldSelector.IsSelected<WorkerInstanceHistoryDC>(() => sDC.WorkerInstanceHistory) && _WorkerInstanceHistoryService != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    // The history row being converted is itself the WorkerInstanceHistory.
                    cf_bp_worker_instance_history cf_h = cf_s;
                    if (cf_h != null)
                    {
                        submission.WorkerInstanceHistory = this._WorkerInstanceHistoryService.ConvertToDataContract(cf_h);
                    }
                };
            }
            if (_FieldSelector.IsSelected<byte?>(() => sDC.Priority))
            {
                actionBuilder += (cf_s, submission) => { submission.Priority = cf_s.submission != null ? cf_s.submission.priority : (byte)0; };
            }
            if (_FieldSelector.IsSelected<string>(() => sDC.IpAddress))
            {
                actionBuilder += (cf_s, submission) => { submission.IpAddress = cf_s.submission != null ? cf_s.submission.ip_address : "__NA"; };
            }
            else
            {
                actionBuilder += (cf_s, submission) => { submission.IpAddress = "__NA"; };
            }

            if (_FieldSelector.IsSelected<WorkerInstanceHistoryResumeDC>(() => sDC.WorkerResumeArchive) && _WorkerResumeArchiveService != null)
            {
                actionBuilder += (cf_s, submission) =>
                {
                    {
                        // Here the archived resume row hangs directly on the history row, not on a
                        // submission.
                        cf_bp_worker_instnc_to_resume_archive workerResumeArchive = cf_s.cf_bp_worker_instnc_to_resume_archive;
                        if (workerResumeArchive != null)
                        {
                            submission.WorkerResumeArchive = this._WorkerResumeArchiveService.ConvertToDataContract(webApiContext, workerResumeArchive);
                        }
                    }
                };
            }

            if (_FieldSelector.IsSelected<DateTime?>(() => sDC.StepStartTime))
            {
                if (tzid == null)
                {
                    tzid = webApiContext.CurrentLogonUserStub.GetTimeZone().Id;
                }
                actionBuilder += (cf_s, submission) =>
                {
                    // Uses the submission's step start date when present, otherwise the history
                    // row's start date, so start events and submissions without a step start date
                    // both get a value.
                    if (cf_s.submission != null && cf_s.submission.step_start_date.HasValue)
                    {
                        submission.StepStartTime = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_s.submission.step_start_date.Value);
                    }
                    else
                    {
                        submission.StepStartTime = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_s.start_date.Value);
                    }
                };
            }

            // Form fields run only for rows whose submission is a form submission. Start events
            // and data submissions keep default FormId, DraftName, DraftEmail and IsDraft.
            actionBuilder += (cf_s, submission) =>
            {
                if (cf_s.submission != null && cf_s.submission is cf_form_submissions)
                {
                    formActionBuilder(cf_s, submission);
                }
            };

            return (s) =>
            {
                SubmissionDC submission = new SubmissionDC();
                actionBuilder(s, submission);
                return submission;
            };
        }

        /// <summary>
        /// convertToDataContract method
        /// </summary>
        /// <param name="webApiContext"></param>
        /// <param name="cf_s">cf_submission object</param>
        /// <returns>SubmissionDC object</returns>
        public virtual SubmissionDC ConvertToDataContract(IWebApiContext webApiContext, cf_submissions cf_s)
        {
            // The converter is built on first use and cached for the life of this instance. The
            // webApiContext of the first call, including the user used for date localization,
            // therefore applies to every later call.
            if (DataContractFunction == null)
            {
                DataContractFunction = DataContractFunctionGenerator(webApiContext);
            }
            return DataContractFunction(cf_s);
        }

        /// <summary>
        /// Convert the database instance history entity to api data contract object
        /// This method converts start event with instance history
        /// </summary>
        /// <param name="webApiContext"></param>
        /// <param name="cf_s">cf_bp_worker_instance_history object</param>
        /// <returns>SubmissionDC object</returns>
        public virtual SubmissionDC StartEventConvertToDataContract(IWebApiContext webApiContext, cf_bp_worker_instance_history cf_s)
        {
            // This cache is separate from ConvertToDataContract's but follows the same first-call
            // rule.
            if (StartEventDataContractFunction == null)
            {
                StartEventDataContractFunction = StartEventDataContractFunctionGenerator(webApiContext);
            }
            return StartEventDataContractFunction(cf_s);
        }

        /// <summary>
        /// Flattens checkbox XML into one string by walking all descendants, nested ones included.
        /// A value of checked adds the element name to the checked list, except for _other, which
        /// only sets a flag. A value of unchecked adds to the unchecked list, and _other_data
        /// supplies the other text. Example: children a checked, b unchecked and c checked give
        /// &lt;checked&gt;a,c&lt;unchecked&gt;b, and with _other checked and _other_data foo,
        /// &lt;other&gt;foo is appended.
        /// </summary>
        public static string CreateDataSetValueForCheckbox(XElement e)
        {
            if (e == null)
            {
                return null;
            }

            string check = "";
            string unchecked_str = "";
            string other = "";
            bool isOtherChecked = false;
            var descendants = e.Descendants();
            foreach (var n in descendants)
            {
                if (n.Value == "checked")
                {
                    if (n.Name == "_other")
                    {
                        isOtherChecked = true;
                    }
                    else
                    {
                        // A comma is added before every name except the first.
                        check += string.IsNullOrEmpty(check) ? "" : ",";
                        check += n.Name.ToString();
                    }
                }
                else if (n.Value == "unchecked")
                {
                    unchecked_str += string.IsNullOrEmpty(unchecked_str) ? "" : ",";
                    unchecked_str += n.Name.ToString();
                }
                else if (n.Name == "_other_data")
                {
                    other = n.Value;
                }
            }
            return "<checked>" + check + "<unchecked>" + unchecked_str + (isOtherChecked ? "<other>" + other : "");
        }

        /// <summary>
        /// Throws InsufficientDraftAccessRightForForm on the first check that fails. publicOnly
        /// requires an anonymous draft, and otherwise a draft by status is required. In both cases
        /// the draft needs a process id on which the current user holds the Initiator role in the
        /// URL tenant scope.
        /// </summary>
        public void CheckDraftActionAuthority(IWebApiContext webApiContext, cf_form_submissions fs, bool publicOnly)
        {
            if (publicOnly && !fs.IsAnonymousDraft)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InsufficientDraftAccessRightForForm);
            }
            if (!publicOnly && !fs.IsDraftByStatus)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InsufficientDraftAccessRightForForm);
            }
            if (!fs.process_id.HasValue ||
                !CymeTixRoles.Current.IsUserInRoleByPid(webApiContext.AppContext, FormsBusinessProcessRole.Initiator, (int)fs.process_id, TenantScope.ScopeURLTenant))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InsufficientDraftAccessRightForForm);
            }
        }

        public AuditDraftModel DeleteDraft(IEntityContext appContext, ISubmissionRepository submissionRepository, int submissionId, bool enableAttachmentTransfer)
        {
            // Selects only attachments whose single data row belongs to this submission, so
            // attachments also referenced by other data rows are kept.
            int[] attachmentIds = appContext.GetPersistenceContext().cf_bp_attachment_data.Where(a => a.cf_bp_data.Count() == 1 && a.cf_bp_data.Any(r => r.submission_id == submissionId)).Select(a => a.attachment_id).ToArray();
            // With attachment transfer, the proxy removes the attachments by submission and id;
            // otherwise the helper processes them for removal against the loaded submission.
            if (enableAttachmentTransfer)
            {
                new AttachmentTransferProxy().DeleteAttachmentsForSubmission(submissionId, attachmentIds);
            }
            else
            {
                var submission = submissionRepository.Find(submissionId);
                AttachmentHelper.Instance.ProcessAttachmentToBeRemovedBySubmission(appContext, attachmentIds, submission);
            }
            // The audit model must be built before Delete, because it reads the submission, its
            // step and its resume rows.
            AuditDraftModel auditDraft = GetAuditDraftModel(appContext, submissionRepository, submissionId);
            submissionRepository.Delete(submissionId);
            // One Commit saves the deletion together with any attachment changes made through this
            // context.
            appContext.Commit();
            return auditDraft;
        }

        public AuditDraftModel GetAuditDraftModel(IEntityContext appContext, ISubmissionRepository submissionRepository, int submissionId)
        {
            AuditDraftModel auditDraft = null;
            // Returns null when audit event logging is off or when the submission is not a form
            // submission.
            if (global::Forms.Auditing.Service.FormsAuditingService.Current.AuditEventLoggerEnabled)
            {
                var submission = submissionRepository.Find(submissionId);
                if (submission is cf_form_submissions)
                {
                    var cf_s = submission as cf_form_submissions;
                    BusinessProcessRepository bpRepository = new BusinessProcessRepository(appContext);
                    // The (int) cast throws InvalidOperationException when process_id is null.
                    cf_business_processes bpObj = bpRepository.GetBusinessProcessByProcessId((int)cf_s.process_id);
                    cf_bp_steps stepObj = cf_s.cf_bp_step_form_mapping.cf_bp_steps;

                    // Attempt to find the workflow instance information for user task draft
                    cf_bp_main_instances instance = null;
                    // Drafts start as anonymous or user drafts. The step's JSON definition is then
                    // deserialized, and a UserTask flow object makes the draft a user-task draft.
                    AuditDraftType draftType = cf_s.IsAnonymousDraft ? AuditDraftType.AnonymousDraft : AuditDraftType.UserDraft;
                    RoutingStep routingStep = new RoutingStep(appContext);
                    routingStep.DeserializeFlowObject(stepObj.definition_json);
                    if (routingStep.FlowObject is UserTask)
                    {
                        draftType = AuditDraftType.UserTaskDraft;
                    }
                    cf_bp_worker_instnc_to_resume resume = null;
                    if (draftType == AuditDraftType.UserTaskDraft)
                    {
                        // For user-task drafts, the first resume row supplies the task name and
                        // resume id, and its worker instance supplies the main instance. With no
                        // resume row, those fields stay null.
                        if (cf_s.cf_bp_worker_instnc_to_resume.Count > 0)
                        {
                            resume = cf_s.cf_bp_worker_instnc_to_resume.FirstOrDefault();
                            instance = resume.cf_bp_worker_instances?.cf_bp_main_instances;
                        }
                    }
                    // Guid.Parse throws FormatException when resume_id is present but is not a
                    // GUID.
                    auditDraft = new AuditDraftModel()
                    {
                        StepId = stepObj?.step_id,
                        StepName = stepObj?.name,
                        BpId = bpObj?.bp_id,
                        BpUniqueId = bpObj?.unique_id,
                        BpName = bpObj?.name,
                        ResumeId = resume?.resume_id == null ? (Guid?)null : Guid.Parse(resume?.resume_id),
                        TaskName = resume?.step_name,
                        SubmissionId = cf_s.submission_id,
                        InstanceId = instance?.bp_instance_id,
                        InstanceName = instance?.title,
                        DraftType = draftType
                    };
                }
            }
            return auditDraft;
        }

        public void ResendNotification(IWebApiContext webApiContext, IEnumerable<string> draftIds)
        {
            // Ids are processed in order, and int.Parse throws on a non-numeric id. Non-form
            // submissions are skipped without notice, and a failed authority check throws out of
            // the loop, so later drafts get no mail. Email errors are logged and the loop
            // continues.
            foreach (string draftIdStr in draftIds)
            {
                int draftId = int.Parse(draftIdStr);
                var submission = webApiContext.SubmissionRepository.Find(draftId);
                if (submission is cf_form_submissions)
                {
                    var cfs = submission as cf_form_submissions;
                    // publicOnly is true, so notifications can be re-sent only for anonymous
                    // drafts.
                    this.CheckDraftActionAuthority(webApiContext, cfs, true);
                    try
                    {
                        EmailSendService emailSendService = new EmailSendService(webApiContext.AppContext);
                        emailSendService.SendEmailForExistingDraft(cfs);
                    }
                    catch (Exception ex)
                    {
                        FormsLoggingService.Current.HandleError(webApiContext.AppContext, ex);
                    }
                }
            }
        }

        public void UpdateEmail(IWebApiContext webApiContext, int submissionId, string newEmail)
        {
            var submission = webApiContext.SubmissionRepository.Find(submissionId);
            if (submission is cf_form_submissions)
            {
                var cfs = submission as cf_form_submissions;
                // Only anonymous drafts pass this check. An empty or unchanged email leaves the
                // draft untouched, and nothing is committed.
                this.CheckDraftActionAuthority(webApiContext, cfs, true);
                if (!string.IsNullOrEmpty(newEmail) && cfs.draft_email != newEmail)
                {
                    cfs.draft_email = newEmail;
                    // InsertOrUpdate followed by Commit persists the new email at once.
                    webApiContext.SubmissionRepository.InsertOrUpdate(cfs);
                    webApiContext.AppContext.Commit();
                }
            }
        }
    }
}
