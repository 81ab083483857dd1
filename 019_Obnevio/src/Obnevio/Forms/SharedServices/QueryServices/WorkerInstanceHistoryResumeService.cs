/*
 * Reads archived worker resume rows (cf_bp_worker_instnc_to_resume_archive) and turns them into
 * web API data contracts, filling only the fields the caller selected. The query parameters object
 * is also the field selector, and it carries the listing modes, the owner list, the status list
 * and the field lists for nested instance output. A paged request goes from Get or
 * GetWorkerResumeDCList to GetFilterCriteria, which builds a predicate, then to GetViewListQuery,
 * which gets sort keys from GetSortingMode and runs the archive query object; each returned row
 * then goes through a converter. The instance, worker instance, user and team sub-services are
 * created by IntializeSubServices or lazily by the converters, and are kept in fields and reused
 * for later rows. The archive converter turns its field choices into a cached delegate once, while
 * the WorkerResumeDC converters check the selector again for every row.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels.QueryObjects;
using System.Data.Entity;
using Forms.Auditing;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using WebCommonCtrls;
namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// _WebApiContext, assigned in the constructors and read by IntializeSubServices and
    /// CreateDCFunction, is inherited from ApiQueryServices.
    /// </summary>
    public class WorkerInstanceHistoryResumeService : ApiQueryServices
    {
        /// <summary>
        /// Lazily returns the parameters object as the field selector; the assignment compiles, so
        /// the parameters type is an IFieldsSelector. While no parameters are set it stays null,
        /// and any converter calling IsSelected on it then throws a NullReferenceException.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null)
                {
                    if (this._WorkerInstanceHistoryResumeParameters != null)
                    {
                        _fieldSelector = this._WorkerInstanceHistoryResumeParameters;
                    }
                }
                return _fieldSelector;
            }
        }
        /// <summary>
        /// Holds the field selection, listing modes, OwnerList and WorkerResumeStatus; each public
        /// constructor sets it.
        /// </summary>
        private IWorkerInstanceHistoryResumeParameters _WorkerInstanceHistoryResumeParameters = null;
        /// <summary>
        /// Runs the database query in GetViewListQuery. Only the long constructor creates it, so
        /// both paged Get methods depend on that constructor.
        /// </summary>
        private WorkerResumeArchiveQueryObject _WorkerResumeArchiveQueryObject = null;
        private InstancePreLoadingComponents _WorkerResumePreLoadingMode = null;
        /// <summary>
        /// Used for nested instance output when InstanceListingMode is ALL. Only
        /// IntializeSubServices assigns it, and only when that mode is not NONE.
        /// </summary>
        private InstanceServices _InstanceQueryService = null;
        /// <summary>
        /// Used for nested worker instance output. Only IntializeSubServices assigns it, and only
        /// when WorkerInstanceListingMode is not NONE.
        /// </summary>
        private WorkerInstanceServices _WorkerInstanceQueryService = null;
        /// <summary>
        /// Created either by IntializeSubServices or on first use in a converter. Once set, it is
        /// reused for every later row and is never replaced.
        /// </summary>
        private UserServices _UserService = null;
        /// <summary>
        /// Whichever code path creates this first decides its field list: "id,name" from
        /// IntializeSubServices or CreateDCFunction, or "id,name,avatar" from the WorkerResumeDC
        /// converters.
        /// </summary>
        private TeamServices _TeamQueryService = null;
        private IFieldsSelector _fieldSelector = null;

        /// <summary>
        /// Built on the first ConvertToDataContract call and reused after that. The field choices
        /// inside it are fixed when it is built.
        /// </summary>
        private Func<cf_bp_worker_instnc_to_resume_archive, Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC> _cachedDataContractConverterFunction = null;
        private WorkerInstanceHistoryResumeService()
        {
            this._WorkerResumePreLoadingMode = null;
        }

        /// <summary>
        /// Builds only the parameters object. There is no web context, no query object and no
        /// sub-services, so it supports conversion of single rows but not the paged Get methods.
        /// </summary>
        public WorkerInstanceHistoryResumeService(string completedWorkerResumeMode
            , string completedWorkerResume_fields)
        {
            this._WorkerInstanceHistoryResumeParameters = new WorkerInstanceHistoryResumeQueryParameters(completedWorkerResumeMode
             , completedWorkerResume_fields);
        }

        /// <summary>
        /// Takes an existing parameters object and web context. It does not create the query object
        /// or call IntializeSubServices, so nested instance output and paging are not available
        /// from this constructor.
        /// </summary>
        public WorkerInstanceHistoryResumeService(IWebApiContext webContext
           , IWorkerInstanceHistoryResumeParameters param)
        {
            this._WebApiContext = webContext;
            this._WorkerInstanceHistoryResumeParameters = param;
        }
        /// <summary>
        /// The only constructor that prepares everything the paged Get methods need: the web
        /// context, the archive query object, the parsed parameters and the sub-services. The three
        /// trailing status and owner strings are optional and default to empty.
        /// </summary>
        public WorkerInstanceHistoryResumeService(IWebApiContext webContext
            , string workerResumeMode
            , string workerResume_fields
            , string filterByAssignedUsers
            , string workerMode
            , string worker_fields
            , string instanceMode
            , string instance_fields
            , String instanceStatus = ""
            , String workerStatus = ""
            , string filterByTaskOwner = ""
            )
        {
            this._WebApiContext = webContext;
            this._WorkerResumeArchiveQueryObject = new WorkerResumeArchiveQueryObject();
            this._WorkerInstanceHistoryResumeParameters = new WorkerInstanceHistoryResumeQueryParameters(workerResumeMode
             , workerResume_fields
             , filterByAssignedUsers
             , workerMode
             , worker_fields
             , instanceMode
             , instance_fields
             , instanceStatus
             , workerStatus
             , filterByTaskOwner
             );
            // This call must come after the parameters assignment above, because it reads the
            // listing modes and field lists from that object.
            IntializeSubServices();
        }

        public override bool IsPopulationNone
        {
            get
            {
                // True when the caller asked for no instance output. This reads the parameters
                // directly, so it throws if none were set.
                return this._WorkerInstanceHistoryResumeParameters.InstanceListingMode == InstanceListingMode.NONE;
            }
        }

        /// <summary>
        /// Converts every archived resume attached to one worker instance, using the lazy
        /// navigation collection and not the query object, so any constructor that sets the
        /// parameters is enough.
        /// </summary>
        public Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDCList Get(IWebApiContext webApiContext, cf_bp_worker_instances wi)
        {
            // Conversion of due dates localizes them through CurrentLogonUserStub, so the check
            // fails early, before any row is touched.
            if (webApiContext.CurrentLogonUserStub == null)
            {
                throw new ArgumentNullException("currentLogonUser");
            }
            Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDCList instanceResumeHistory = new Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDCList();
            foreach (var wrkrResume in wi.cf_bp_worker_instnc_to_resume_archive)
            {
                instanceResumeHistory.Add(ConvertToDataContract(webApiContext, wrkrResume));
            }
            return instanceResumeHistory;
        }

        /// <summary>
        /// Maps one archive row to a WorkerResumeDC, asking the selector for each property on every
        /// call. Unlike the cached delegate path, a change in selection would take effect on the
        /// next row.
        /// </summary>
        protected virtual Forms.SharedServices.DataContracts.WorkerResumeDC ConvertToWorkerResumeDC(IWebApiContext webApiContext, cf_bp_worker_instnc_to_resume_archive cf_itr)
        {
            Forms.SharedServices.DataContracts.WorkerResumeDC workerResume = new Forms.SharedServices.DataContracts.WorkerResumeDC();
            // ResumeId and StepName get the placeholder "__NA" when they are not selected. The
            // other unselected properties keep their defaults.
            workerResume.ResumeId = _FieldSelector.IsSelected(() => workerResume.ResumeId) ? cf_itr.resume_id : "__NA";

            if (_FieldSelector.IsSelected(() => workerResume.WorkerInstanceId))
            {
                workerResume.WorkerInstanceId = cf_itr.worker_instance_id;
            }
            if (_FieldSelector.IsSelected(() => workerResume.WorkerInstanceId))
            {
                workerResume.WorkerInstanceId = cf_itr.worker_instance_id;
            }

            if (_FieldSelector.IsSelected(() => workerResume.StepId))
            {
                workerResume.StepId = cf_itr.step_id;
            }

            workerResume.StepName = _FieldSelector.IsSelected(() => workerResume.StepName) ? cf_itr.step_name : "__NA";

            if (_FieldSelector.IsSelected(() => workerResume.FormId))
            {
                workerResume.FormId = cf_itr.form_id;
            }

            if (_FieldSelector.IsSelected(() => workerResume.ResumeCount))
            {
                workerResume.ResumeCount = cf_itr.resume_count;
            }

            if (_FieldSelector.IsSelected(() => workerResume.Status))
            {
                workerResume.Status = (int)cf_itr.status;
            }

            if (_FieldSelector.IsSelected(() => workerResume.TeamId))
            {
                workerResume.TeamId = cf_itr.team_id;
            }

            // The team null check runs first, so rows without a team never trigger creation of the
            // team service.
            if (cf_itr.team != null && _FieldSelector.IsSelected(() => workerResume.Team))
            {
                if (_TeamQueryService == null)
                {
                    // This is reached only when neither IntializeSubServices nor an earlier row
                    // created a team service. The same instance then serves all later rows.
                    _TeamQueryService = new TeamServices(webApiContext,"id,name,avatar","none","none","none");
                }
                workerResume.Team = _TeamQueryService.ConvertToDataContract(cf_itr.team, -1);
            }

            // The owner comes from the row's task_owner_snapshot and is skipped when that snapshot
            // is null, leaving Owner at its default.
            if (_FieldSelector.IsSelected(() => workerResume.Owner) && cf_itr.task_owner_snapshot != null)
            {
                if (_UserService == null)
                {
                    _UserService = new UserServices(webApiContext, "all", "all", "", "", "", "",  "none","", "hide");
                }
                workerResume.Owner = _UserService.ConvertToDataContract(cf_itr.task_owner_snapshot, null);
            }
            if (_FieldSelector.IsSelected(() => workerResume.DueDate))
            {
                // A due date that has a value is converted to the logged-on user's local time. A
                // null due date is copied through as null.
                workerResume.DueDate = cf_itr.due_date.HasValue ? webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_itr.due_date.Value) : cf_itr.due_date;
            }

            // This depends on _InstanceQueryService, which exists only after IntializeSubServices
            // ran with a mode other than NONE. It follows the navigation path from the resume to
            // its worker instance and then to the main instance.
            if (_WorkerInstanceHistoryResumeParameters.InstanceListingMode == InstanceListingMode.ALL)
            {
                workerResume.instance =  _InstanceQueryService.ConvertToDataContract(cf_itr.cf_bp_worker_instances.cf_bp_main_instances, webApiContext.CurrentLogonUserStub);
            }

            // This needs _WorkerInstanceQueryService and, in this overload, only fills the nested
            // worker instance when the mode is exactly ALL.
            if (_WorkerInstanceHistoryResumeParameters.WorkerInstanceListingMode == WorkerInstanceListingMode.ALL)
            {
                workerResume.workerInstance = _WorkerInstanceQueryService.ConvertToDataContract(cf_itr.cf_bp_worker_instances);
            }
            return workerResume;
        }
        /// <summary>
        /// Evaluates the field selection once and chains one small assignment action per selected
        /// field. The result is a converter that runs no selector checks per row.
        /// </summary>
        private Func<cf_bp_worker_instnc_to_resume_archive, Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC> CreateDCFunction(IWebApiContext webApiContext)
        {
            // This no-op seed gives += a delegate to append to. The multicast Action then runs the
            // appended steps in the order they were added.
            Action<cf_bp_worker_instnc_to_resume_archive, Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC> actionBuilder
                = (cf_ra, wihResume) => { //do nothing
                };

            // This instance is never filled or returned. It only appears inside the lambdas passed
            // to IsSelected.
            Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC selectorDC = new Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC();
            if (_FieldSelector.IsSelected(() => selectorDC.Id))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.Id = cf_ra.id;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.ResumeId))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.ResumeId = cf_ra.resume_id;
                };
            }
            else
            {
                // An unselected ResumeId still gets a value, "__NA". The same placeholder applies
                // to StepName further down.
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.ResumeId = "__NA";
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.InstanceId))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.InstanceId = cf_ra.worker_instance_id;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.StepId))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.StepId = cf_ra.step_id;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.StepName))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.StepName = cf_ra.step_name;
                };
            }
            else
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.StepName = "__NA";
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.FormId))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.FormId = cf_ra.form_id;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.ResumeCount))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.ResumeCount = cf_ra.resume_count;
                };
            }


            if (_FieldSelector.IsSelected(() => selectorDC.Status))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.Status = ((int)cf_ra.status);
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.ArchivedBy))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.ArchivedBy = cf_ra.archived_by;
                };
            }

            if (_FieldSelector.IsSelected(() => selectorDC.TeamId))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.TeamId = cf_ra.team_id;
                };
            }
            if (_FieldSelector.IsSelected(() => selectorDC.OwnerSnapshotId))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.OwnerSnapshotId = cf_ra.owner_snapshot_id;
                };
            }

            // The team service is created while the delegate is being built, using the inherited
            // _WebApiContext, so it already exists when the row actions run. Rows with no team get
            // a null Team.
            if (_FieldSelector.IsSelected(() => selectorDC.Team))
            {
                if (_TeamQueryService == null)
                {
                    _TeamQueryService = new TeamServices(_WebApiContext, "id,name" ,"none","none","none");
                }
                actionBuilder += (cf_ra, wihResume) =>
                {
                    wihResume.Team = cf_ra.team != null ? _TeamQueryService.ConvertToDataContract(cf_ra.team, -1) : null;
                };
            }

            // The action captures the webApiContext passed to this method. Rows with a null
            // due_date leave DueDate unset.
            if (_FieldSelector.IsSelected(() => selectorDC.DueDate))
            {
                actionBuilder += (cf_ra, wihResume) =>
                {
                    if (cf_ra.due_date.HasValue)
                    {
                        wihResume.DueDate = webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_ra.due_date.Value);
                    }
                };
            }

            // Each call creates a new data contract and runs the whole action chain on it. For
            // example, with only Id selected, the chain is: no-op, then Id, then ResumeId =
            // "__NA", then StepName = "__NA".
            return (wra) => {
                Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC dc = new Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC();
                //call the action builder to prepare the DC to return
                actionBuilder(wra, dc);
                return dc;
            };
        }
        /// <summary>
        /// The delegate is built from the first call's webApiContext and selection. Later calls
        /// reuse it, so a different webApiContext passed later does not reach the captured DueDate
        /// localization.
        /// </summary>
        public Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDC ConvertToDataContract(IWebApiContext webApiContext, cf_bp_worker_instnc_to_resume_archive cf_ra)
        {
            // the conversion function is going to be the same no matter what..only the parameters are supposed to change
            if (_cachedDataContractConverterFunction == null)
            {
                _cachedDataContractConverterFunction = CreateDCFunction(webApiContext);
            }
            return _cachedDataContractConverterFunction(cf_ra);
        }

        protected void InitializePreLoadingMode()
        {

        }
        /// <summary>
        /// Creates the sub-services from the parameters. Nested field lists are joined with commas,
        /// for example InstanceFields {"id","title"} becomes "id,title". Nothing is created when
        /// the parameters are null.
        /// </summary>
        protected void IntializeSubServices()
        {
            if (this._WorkerInstanceHistoryResumeParameters != null)
            {
                if (this._WorkerInstanceHistoryResumeParameters.InstanceListingMode != InstanceListingMode.NONE)
                {
                    // The positional string arguments are passed exactly as InstanceServices
                    // expects them. The caller controls only the instance field list and
                    // InstanceStatus.
                    _InstanceQueryService = new InstanceServices(
                        _WebApiContext
                        , String.Join(",", this._WorkerInstanceHistoryResumeParameters.InstanceFields)
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , this._WorkerInstanceHistoryResumeParameters.InstanceStatus
                        , "none"
                        , ""
                        , ""
                        , ""
                        , "none"
                        , ""
                        , "none"
                        , ""
                        , "none"
                        , ""
                        , ""
                        , "none"
                        , ""
                        , ""
                        , "none"
                        , "");
                }
                if (this._WorkerInstanceHistoryResumeParameters.WorkerInstanceListingMode != WorkerInstanceListingMode.NONE)
                {
                    // Only the worker instance field list comes from the parameters; every other
                    // argument is fixed.
                    _WorkerInstanceQueryService = new WorkerInstanceServices(
                        _WebApiContext
                        , "all"
                        , String.Join(",", this._WorkerInstanceHistoryResumeParameters.WorkerInstanceFields)
                        , "complete"
                        , "submissionId,stepId,finishDate"
                        , "all"
                        , "isReassignEnabled"
                        , "none"
                        , ""
                        , ""
                        , ""
                        , "none"
                        , ""
                        , ""
                        , "none"
                        , ""
                        , ""
                        , "none"
                        , "");
                }
                // The user and team services are created only when a web context exists. The long
                // constructor sets one before this call, so it normally takes this branch.
                if (_WebApiContext != null)
                {
                    _UserService = new UserServices(_WebApiContext,"all","all", "", "", "", "",  "none","", "hide");
                    _TeamQueryService = new TeamServices(_WebApiContext, "id,name", "none", "none", "none");
                }
            }
        }

        /// <summary>
        /// Returns a page of archive rows as WorkerInstanceHistoryResumeDC items, converted through
        /// the cached delegate. The filter, sort and paging values are passed on to
        /// GetFilterCriteria and GetViewListQuery.
        /// </summary>
        public Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDCListResponse Get( IWebApiContext webApiContext
            , int recordQueriedCount
            , int recordSkippedCount
            , string sort
            , string thenby
            , string filterByStepName
            , string filterByBPName
            , string filterByInstanceName
            , string filterByInitiatorName
            , string lastQueryTime
            , bool FilterOr
            , string teamIds
            )
        {
            IEntityContext entityContext = webApiContext.AppContext;
            // This must run before GetFilterCriteria, because the owner filter reads OwnerList.
            // The call is given the literal "self" and the current user's SID.
            StringUtility.ReplaceInArray(_WorkerInstanceHistoryResumeParameters.OwnerList, "self", webApiContext.CurrentLogonUserStub.SID);
            Expression<Func<Forms.EntityModels.cf_bp_worker_instnc_to_resume_archive, bool>> filter = GetFilterCriteria(entityContext
                , filterByStepName
                , filterByBPName
                , filterByInstanceName
                , filterByInitiatorName
                , lastQueryTime
                , FilterOr
                , teamIds);
            Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDCListResponse toReturn = new Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDCListResponse();
            toReturn.WorkerInstanceHistoryResumeDCList = new Forms.SharedServices.DataContracts.WorkerInstanceHistoryResumeDCList();
            // ToList runs the whole query before any row is converted, so the converters work on
            // loaded entities and not on an open enumeration.
            foreach (var cf_itr in GetViewListQuery(filter
                    , entityContext
                    , recordQueriedCount
                    , recordSkippedCount
                    , sort
                    , thenby, lastQueryTime, webApiContext.CurrentLogonUserStub).ToList())
            {
                toReturn.WorkerInstanceHistoryResumeDCList.Add(ConvertToDataContract(webApiContext, cf_itr));
            }
            return toReturn;
        }

        /// <summary>
        /// Runs the same filter and query as the Get method above, but converts each row with
        /// ConvertToWorkerResumeDC, which returns the WorkerResumeDC shape.
        /// </summary>
        public Forms.SharedServices.DataContracts.WorkerResumeDCListResponse GetWorkerResumeDCList(IWebApiContext webApiContext
            , int recordQueriedCount
            , int recordSkippedCount
            , string sort
            , string thenby
            , string filterByStepName
            , string filterByBPName
            , string filterByInstanceName
            , string filterByInitiatorName
            , string lastQueryTime
            , bool FilterOr
            , string teamIds
        )
        {
            IEntityContext entityContext = webApiContext.AppContext;
            StringUtility.ReplaceInArray(_WorkerInstanceHistoryResumeParameters.OwnerList, "self", webApiContext.CurrentLogonUserStub.SID);
            Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> filter = GetFilterCriteria(entityContext
                , filterByStepName
                , filterByBPName
                , filterByInstanceName
                , filterByInitiatorName
                , lastQueryTime
                , FilterOr
                , teamIds);

            Forms.SharedServices.DataContracts.WorkerResumeDCListResponse toReturn = new Forms.SharedServices.DataContracts.WorkerResumeDCListResponse();
            toReturn.WorkerResumeDCList = new Forms.SharedServices.DataContracts.WorkerResumeDCList();
            foreach (var cf_itr in GetViewListQuery(filter
                    , entityContext
                    , recordQueriedCount
                    , recordSkippedCount
                    , sort
                    , thenby, lastQueryTime, webApiContext.CurrentLogonUserStub).ToList())
            {
                toReturn.WorkerResumeDCList.Add(ConvertToWorkerResumeDC(webApiContext, cf_itr));
            }
            return toReturn;
        }

        /// <summary>
        /// Maps a live resume row (cf_bp_worker_instnc_to_resume, not the archive type) to a
        /// WorkerResumeDC. It adds LastSubmissionId, DraftId and Approvers, which the archive
        /// converter lacks.
        /// </summary>
        protected virtual Forms.SharedServices.DataContracts.WorkerResumeDC ConvertToDataContract(IWebApiContext webApiContext, cf_bp_worker_instnc_to_resume cf_itr)
        {
            Forms.SharedServices.DataContracts.WorkerResumeDC workerResume = new Forms.SharedServices.DataContracts.WorkerResumeDC();
            workerResume.ResumeId = _FieldSelector.IsSelected(() => workerResume.ResumeId) ? cf_itr.resume_id : "__NA";

            if (_FieldSelector.IsSelected(() => workerResume.WorkerInstanceId))
            {
                workerResume.WorkerInstanceId = cf_itr.worker_instance_id;
            }
            if (_FieldSelector.IsSelected(() => workerResume.WorkerInstanceId))
            {
                workerResume.WorkerInstanceId = cf_itr.worker_instance_id;
            }

            if (_FieldSelector.IsSelected(() => workerResume.StepId))
            {
                workerResume.StepId = cf_itr.step_id;
            }

            workerResume.StepName = _FieldSelector.IsSelected(() => workerResume.StepName) ? cf_itr.step_name : "__NA";

            if (_FieldSelector.IsSelected(() => workerResume.FormId))
            {
                workerResume.FormId = cf_itr.form_id;
            }

            if (_FieldSelector.IsSelected(() => workerResume.ResumeCount))
            {
                workerResume.ResumeCount = cf_itr.resume_count;
            }

            if (_FieldSelector.IsSelected(() => workerResume.Status))
            {
                workerResume.Status = (int)cf_itr.status;
            }

            if (_FieldSelector.IsSelected(() => workerResume.LastSubmissionId))
            {
                workerResume.LastSubmissionId = cf_itr.last_submission_id;
            }

            if (_FieldSelector.IsSelected(() => workerResume.DraftId))
            {
                workerResume.DraftId = cf_itr.draft_id;
            }

            if (_FieldSelector.IsSelected(() => workerResume.TeamId))
            {
                workerResume.TeamId = cf_itr.team_id;
            }

            if (cf_itr.team != null && _FieldSelector.IsSelected(() => workerResume.Team))
            {
                if (_TeamQueryService == null)
                {
                    _TeamQueryService = new TeamServices(webApiContext, "id,name,avatar","none","none" ,"none");
                }
                workerResume.Team = _TeamQueryService.ConvertToDataContract(cf_itr.team, -1);
            }

            if (_FieldSelector.IsSelected(() => workerResume.Owner) && cf_itr.task_owner_snapshot != null)
            {
                if (_UserService == null)
                {
                    _UserService = new UserServices(webApiContext, "all", "all", "", "", "", "", "none","","hide");
                }
                workerResume.Owner = _UserService.ConvertToDataContract(cf_itr.task_owner_snapshot, null);
            }

            if (_FieldSelector.IsSelected(() => workerResume.Approvers))
            {
                // The list capacity is set to the approver count. The final list can be shorter,
                // because an approver that has neither a user snapshot nor a team is skipped.
                List < Forms.SharedServices.DataContracts.WorkerResumeApproverDC > approversToUpdate 
                        = new List< Forms.SharedServices.DataContracts.WorkerResumeApproverDC >(cf_itr.cf_bp_instance_approvers.Count);
                foreach (var approver in cf_itr.cf_bp_instance_approvers)
                {
                    // A user snapshot takes priority. The team is used only when the approver has
                    // no user snapshot.
                    if(approver.cf_user_snapshot != null)
                    {
                        if (_UserService == null)
                        {
                            _UserService = new UserServices(webApiContext, "all", "all", "", "", "", "", "none", "", "hide");
                        }
                        approversToUpdate.Add(new Forms.SharedServices.DataContracts.WorkerResumeApproverDC (_UserService.ConvertToDataContract(approver.cf_user_snapshot, null)));
                    }
                    else if (approver.team !=null)
                    {
                        if (_TeamQueryService == null)
                        {
                            // This team service passes empty strings where the other creations
                            // pass "none". It applies only when no team service exists yet.
                            _TeamQueryService = new TeamServices(webApiContext, "id,name,avatar", "", "", "");
                        }
                        approversToUpdate.Add(new Forms.SharedServices.DataContracts.WorkerResumeApproverDC(_TeamQueryService.ConvertToDataContract(approver.team, -1)));
                    }
                }
                workerResume.Approvers = approversToUpdate;
            }

            if (_WorkerInstanceHistoryResumeParameters.InstanceListingMode == InstanceListingMode.ALL)
            {
                workerResume.instance =  _InstanceQueryService.ConvertToDataContract(cf_itr.cf_bp_worker_instances.cf_bp_main_instances, webApiContext.CurrentLogonUserStub);
            }

            // This overload fills the nested worker instance for any mode other than NONE. It
            // relies on IntializeSubServices having created the worker instance service.
            if (_WorkerInstanceHistoryResumeParameters.WorkerInstanceListingMode != WorkerInstanceListingMode.NONE)
            {
                workerResume.workerInstance = _WorkerInstanceQueryService.ConvertToDataContract(cf_itr.cf_bp_worker_instances);
            }
            return workerResume;
        }

        /// <summary>
        /// Builds one predicate from several parts. The time cutoff, owner, status, deleted-step
        /// and team parts are each combined with AND. The four text filters are grouped separately,
        /// joined among themselves by AND or by OR depending on FilterOr, and the group is then
        /// ANDed onto the rest.
        /// </summary>
        protected Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> GetFilterCriteria(IEntityContext appContext
            , string filterByStepName
            , string filterByBPName
            , string filterByInstanceName
            , string filterByInitiatorName
            , string lastQueryTime
            , bool FilterOr
            , string teamIds)
        {
            Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> filter
                = wr => true;

            // A lastQueryTime that is empty or cannot be parsed adds no cutoff at all, with no
            // error raised.
            if (!string.IsNullOrEmpty(lastQueryTime))
            {
                DateTime lastQueryDateTime;
                if (DateTime.TryParse(lastQueryTime, out lastQueryDateTime))
                {
                    // Keeps rows whose worker instance was updated strictly before the parsed
                    // time.
                    filter = filter.And(wr => wr.cf_bp_worker_instances.update_date < lastQueryDateTime);
                }
            }

            // An empty OwnerList means no owner filtering at all.
            if (_WorkerInstanceHistoryResumeParameters.OwnerList.Length > 0) // assigned to
            {
                if (_WorkerInstanceHistoryResumeParameters.OwnerList.Contains("none"))
                {
                    // When OwnerList contains "none", unowned rows are included as well. For
                    // example, {"none","S1"} keeps rows with no owner snapshot plus rows owned by
                    // S1.
                    filter = filter.And(wr => ( wr.task_owner_snapshot == null || _WorkerInstanceHistoryResumeParameters.OwnerList.Contains(wr.task_owner_snapshot.sid)));
                }
                else
                {
                    filter = filter.And(wr => (wr.task_owner_snapshot != null && _WorkerInstanceHistoryResumeParameters.OwnerList.Contains(wr.task_owner_snapshot.sid)));
                }
            }

            // An empty status list keeps every status. Otherwise the row's status must appear in
            // the list.
            if (_WorkerInstanceHistoryResumeParameters.WorkerResumeStatus.Length > 0)
            {
                filter = filter.And(wr => _WorkerInstanceHistoryResumeParameters.WorkerResumeStatus.Contains(wr.status));
            }

            // This condition is applied to every query, so resumes belonging to steps marked
            // deleted are always excluded.
            filter = filter.And(wr => wr.cf_bp_worker_instances.cf_bp_steps.is_deleted != 1);

            // teamIds is a comma-separated list, for example "3,7" becomes [3,7]. int.Parse throws
            // FormatException on any non-numeric piece, such as the empty entry in "3,,7".
            if (!string.IsNullOrWhiteSpace(teamIds))
            {
                // The 'cf_bp_worker_instnc_to_resume_archive.team' navigation property contains the team that the resume is assigned to (current version) or worked on.
                List<int> teamIdList = teamIds.Split(',').Select(f => int.Parse(f)).ToList();
                if(teamIdList.Count > 0)
                {
                    // Rows with no team_id are excluded whenever a team list is given.
                    filter = filter.And(wr => wr.team_id!=null && teamIdList.Contains((int)wr.team_id));
                }
            }

            // Returning here is required. With FilterOr set, the text group starts as false, and
            // ANDing that empty group onto the filter would reject every row.
            if (string.IsNullOrEmpty(filterByStepName)
                 && string.IsNullOrEmpty(filterByBPName)
                 && string.IsNullOrEmpty(filterByInstanceName)
                 && string.IsNullOrEmpty(filterByInitiatorName)
                 )
            {
                // we are done filtering..
                return filter;
            }

            Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> additionalFilter
              = f => true;

            // OR needs false as its starting value and AND needs true, so the unused value does
            // not change the result. For example, FilterOr with step "rev" and process "hr" gives
            // (false OR step matches OR process matches).
            if (FilterOr)
            {
                additionalFilter = f => false;
            }

            // The comparison lowercases both sides, so the match ignores case and matches anywhere
            // in the text.
            if (!string.IsNullOrEmpty(filterByStepName))
            {
                Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> filterStepName
                    = wr => wr.step_name.ToLower().Contains(filterByStepName.ToLower());

                if (FilterOr)
                {
                    additionalFilter = additionalFilter.Or(filterStepName);
                }
                else
                {
                    additionalFilter = additionalFilter.And(filterStepName);
                }
            }

            if (!string.IsNullOrEmpty(filterByBPName))
            {
                Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> bpNameFilter
                    = wr => wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name.ToLower().Contains(filterByBPName.ToLower());

                if (FilterOr)
                {
                    additionalFilter = additionalFilter.Or(bpNameFilter);
                }
                else
                {
                    additionalFilter = additionalFilter.And(bpNameFilter);
                }
            }
            if (!string.IsNullOrEmpty(filterByInstanceName))
            {
                Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> instanceNameFilter
                    = wr => wr.cf_bp_worker_instances.cf_bp_main_instances.title.ToLower().Contains(filterByInstanceName.ToLower());

                if (FilterOr)
                {
                    additionalFilter = additionalFilter.Or(instanceNameFilter);
                }
                else
                {
                    additionalFilter = additionalFilter.And(instanceNameFilter);
                }
            }

            if (!string.IsNullOrEmpty(filterByInitiatorName))
            {
                // The initiator filter matches either the display name or the username of the main
                // instance's initiator.
                Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> initiatorNameFilter
                    = wr => wr.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname.ToLower().Contains(filterByInitiatorName.ToLower()) ||
                    wr.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.username.ToLower().Contains(filterByInitiatorName.ToLower());

                if (FilterOr)
                {
                    additionalFilter = additionalFilter.Or(initiatorNameFilter);
                }
                else
                {
                    additionalFilter = additionalFilter.And(initiatorNameFilter);
                }
            }
            // The text group is ANDed onto the base filter, so FilterOr widens only the text
            // filters and never the owner, status or team parts.
            filter = filter.And(additionalFilter);
            return filter;
        }

        /// <summary>
        /// Resolves the sort keys and runs the archive query object. It needs
        /// _WorkerResumeArchiveQueryObject, which only the long constructor creates.
        /// </summary>
        private IEnumerable<Forms.EntityModels.cf_bp_worker_instnc_to_resume_archive> GetViewListQuery(Expression<Func<Forms.EntityModels.cf_bp_worker_instnc_to_resume_archive, bool>> where,
        IEntityContext appContext, int recordQueriedCount, int recordSkippedCount, string sortby, string thenby, string lastQueryTime, CymeTixUser currentLogonUser)
        {

            // The variable is dynamic because each QuerySortParameter has a different key type
            // (DateTime?, String or byte). The call reads SortKey and SortDirection at run time
            // without naming that type.
            dynamic sortingMode = GetSortingMode(sortby, currentLogonUser);
            // When sortby is null or empty, the secondary sort also uses sortby and so falls to
            // the default. For example, sortby "" with thenby "stepName_asc" gives date descending
            // for both.
            dynamic thenByMode = GetSortingMode(String.IsNullOrEmpty(sortby) ? sortby : thenby, currentLogonUser);

            // The paging counts are passed through unchanged. The argument cast to
            // IEnumerable<string> is passed as null.
            return _WorkerResumeArchiveQueryObject.DoQuery(
               where,
               sortingMode.SortKey,
               sortingMode.SortDirection,
               thenByMode.SortKey,
               thenByMode.SortDirection,
               recordQueriedCount,
               recordSkippedCount,
               (IEnumerable<string>)null,
               appContext);
        }
        /// <summary>
        /// Maps a sort token to a key expression and a direction. Any unrecognized token, including
        /// null, empty or "team_des", falls to the default.
        /// </summary>
        private IQuerySortParameter GetSortingMode(string sortingStr, CymeTixUser currentLogonUser)
        {
            switch (sortingStr)
            {
                case "date_des":
                    // The date key is the finish_date of the first history entry for the same step
                    // that has a submission_id. A row with no such entry yields a null key.
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, DateTime?>()
                    {
                        SortKey = wr => wr.cf_bp_worker_instances.cf_bp_worker_instance_history.Where(f => f.step_id == wr.step_id && f.submission_id != null).FirstOrDefault().finish_date,
                        SortDirection = SortDirection.DESC
                    };
                case "date_asc":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, DateTime?>()
                    {
                        SortKey = wr => wr.cf_bp_worker_instances.cf_bp_worker_instance_history.Where(f => f.step_id == wr.step_id && f.submission_id != null).FirstOrDefault().finish_date,
                        SortDirection = SortDirection.ASC
                    };
                case "stepName_des":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, String>()
                    {
                        SortKey = wr => wr.step_name,
                        SortDirection = SortDirection.DESC
                    };
                case "stepName_asc":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, String>()
                    {
                        SortKey = wr => wr.step_name,
                        SortDirection = SortDirection.ASC
                    };
                case "priority_asc":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, byte>()
                    {
                        SortKey = wr => wr.current_priority,
                        SortDirection = SortDirection.ASC
                    };
                case "priority_des":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, byte>()
                    {
                        SortKey = wr => wr.current_priority,
                        SortDirection = SortDirection.DESC
                    };
                case "process_des":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, String>()
                    {
                        SortKey = wr => wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name,
                        SortDirection = SortDirection.DESC
                    };
                case "process_asc":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, String>()
                    {
                        SortKey = wr => wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name,
                        SortDirection = SortDirection.ASC
                    };
                case "initiator_des":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, String>()
                    {
                        SortKey = wr => wr.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname,
                        SortDirection = SortDirection.DESC
                    };
                case "initiator_asc":
                    // The key starts with " " for instances started by the current user and with
                    // "!" for everyone else. Under ordering by character codes a space comes
                    // before "!", so the user's own instances list first, sorted by display name,
                    // or by username when the display name is null.
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, String>()
                    {
                        SortKey = wr => (wr.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.sid ==
                            currentLogonUser.SID ? " " : "!")
                            + (wr.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname != null ?
                            wr.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.displayname
                            : wr.cf_bp_worker_instances.cf_bp_main_instances.cf_user_snapshot.username),
                        SortDirection = SortDirection.ASC
                    };
                case "team_asc":
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, String>()
                    {
                        SortKey = wr => (wr.team!=null? " "+wr.team.name : "!"),
                        SortDirection = SortDirection.ASC
                    };
                // The default sort is the same as "date_des": the finish date of the step's
                // submitted history entry, newest first.
                default:
                    return new QuerySortParameter<cf_bp_worker_instnc_to_resume_archive, DateTime?>()
                    {
                        SortKey = wr => wr.cf_bp_worker_instances.cf_bp_worker_instance_history.Where(f => f.step_id == wr.step_id && f.submission_id != null).FirstOrDefault().finish_date,
                        SortDirection = SortDirection.DESC
                    };
            }
        }
    }
}
