/*
 * Builds draft data contracts for the logged-on user from a submission id, from a given list of
 * submissions, or from a sorted, paged and optionally filtered query over that user's drafts. The
 * constructors store the query parameters, which supply the draft and worker resume listing modes
 * and, through a cast, the field selector that decides which properties ConvertToDataContract
 * fills. The paged Get builds a filter expression with GetFilterCriteria and counts the matches.
 * It then fetches one page either through a single combined query (AND filter or no filter) or by
 * querying each criterion separately and merging the results (OR filter). Every result is
 * converted with the user's time zone, which is looked up once per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Forms.Persistence.EntityFramework.Repositories;

using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using MoreLinq;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class DraftServices : ApiQueryServices
    {
        private InstanceQueryObject _InstanceQueryObject;
        /// <summary>
        /// Supplies the listing modes and, cast to IFieldsSelector, the field selection; every
        /// public path reads it, so a constructor must set it before use.
        /// </summary>
        private IDraftQueryParameters _InstanceQueryParameters;
        private IFieldsSelector _fieldSelector;
        /// <summary>
        /// Casts the query parameters to IFieldsSelector on first access and caches the result. If
        /// the parameters are null nothing is cached and the cast is retried on the next read. A
        /// parameter object that does not implement IFieldsSelector makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        { 
            get 
            {
                if (_fieldSelector == null)
                {
                    if (_InstanceQueryParameters != null)
                    {
                        _fieldSelector = (IFieldsSelector)_InstanceQueryParameters;
                    }
                }
                return _fieldSelector;
            }
        }
        public DraftServices(IWebApiContext webApiContext, IDraftQueryParameters param)
        {
            // Takes a ready-made parameter object, which also serves as the field selector.
            _InstanceQueryParameters = param;
            _WebApiContext = webApiContext;
        }

        /// <summary>
        /// Constructor that accepts QueryObject parameters
        /// </summary>
        /// <param name="webApiContext">Web Api Context to initiate Web API related variables</param>
        /// <param name="draftMode">Draft listing mode, determines which drafts to include</param>
        /// <param name="draft_fields">Fields to include in DC</param>
        /// <param name="workerResumeMode">Worker resume listing mode</param>
        /// <param name="workerResume_fields">Worker resume fields to include in DC</param>
        /// <param name="team_fields">Team fields to include in DC</param>
        public DraftServices(IWebApiContext webApiContext, string draftMode, string draft_fields, string workerResumeMode, string workerResume_fields
            , string team_fields)
        {
            _InstanceQueryObject = new InstanceQueryObject();
            // Parses the raw listing modes and field lists into a DraftQueryParameters, which
            // later doubles as the field selector.
            _InstanceQueryParameters = new DraftQueryParameters(draftMode, draft_fields, workerResumeMode, workerResume_fields
                , team_fields);
            _WebApiContext = webApiContext;
        }

        #region impletement abstract class: ApiQueryServices
        public override bool IsPopulationNone
        {
            get
            {
                // True only when both the draft mode and the worker resume mode are NONE; either
                // mode being set makes the population non-empty.
                return (_InstanceQueryParameters.DraftPopulationMode == DraftListingMode.NONE 
                    && _InstanceQueryParameters.WorkerResumeListingMode == WorkerResumeListingMode.NONE);
            }
        }
        #endregion

        public DraftDC Get(int sub_id)
        {
            // Throws when no user is logged on, before any lookup runs. A submission that is null
            // or not a form submission comes back as an empty DraftDC from ConvertToDataContract.
            var currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) throw new ArgumentNullException("currentLogonUser");
            string timeZone = cf_user_profile.TryGetTimeZoneBySID(_WebApiContext.AppContext, currentLogonUser.SID);

            var cf_s = cf_submissions.GetSubmissionById(_WebApiContext.AppContext, sub_id);
            return ConvertToDataContract(cf_s, currentLogonUser, timeZone);
        }

        /// <summary>
        /// Convert entity models to data contracts
        /// </summary>
        /// <param name="cf_s">List of form submission which contains entity model objects</param>
        /// <returns>List of form submission data contracts</returns>
        public DraftDCList Get(IEnumerable<cf_submissions> cf_s)
        {
            // A null sequence yields an empty list rather than null. The time zone is resolved
            // once and shared by every conversion.
            var currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) throw new ArgumentNullException("currentLogonUser");
            string timeZone = cf_user_profile.TryGetTimeZoneBySID(_WebApiContext.AppContext, _WebApiContext.CurrentLogonUserStub.SID);

            DraftDCList draftDCList = new DraftDCList();
            if (cf_s != null)
            {
                foreach (var cf in cf_s)
                {
                    draftDCList.Add(ConvertToDataContract(cf, currentLogonUser, timeZone));
                }
            }
            return draftDCList;
        }

        /// <summary>
        /// Gets a list of User Drafts.
        /// </summary>
        /// <param name="recordQueriedCount">Record Queried Count</param>
        /// <param name="recordSkippedCount">Record Skipped Count</param>
        /// <param name="sortColumn">Sort Column</param>
        /// <param name="sortDesending">Sort Descending</param>
        /// <returns>A list of User Drafts</returns>
        public DraftDCListResponse Get(int recordQueriedCount, int recordSkippedCount, string sortColumn,
            bool sortDesending, string filterByStepName, string filterByBPName, string filterByInstanceName, bool filterOr)
        {
            // TotalCount holds all drafts that match the filter, taken before skip and take are
            // applied, so callers can page through it. The page query runs only when that count is
            // above zero.
            var currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null) throw new ArgumentNullException("currentLogonUser");

            DraftDCListResponse response = new DraftDCListResponse();
            response.DraftsDCList = new DraftDCList();

            string timeZone = cf_user_profile.TryGetTimeZoneBySID(_WebApiContext.AppContext, currentLogonUser.SID);

            // The filter, sort, skip and take below are all composed onto this queryable of the
            // user's drafts.
            IQueryable<cf_form_submissions> drafts = _WebApiContext.UserRepository.GetDrafts(currentLogonUser.SID).AsQueryable();

            List<cf_form_submissions> draftsList = new List<cf_form_submissions>();
            // Null and empty filter strings both count as absent; the filtered branch runs when at
            // least one filter is non-empty.
            if (!string.IsNullOrEmpty(filterByStepName) || !string.IsNullOrEmpty(filterByBPName) || !string.IsNullOrEmpty(filterByInstanceName))
            {
                var filteredDrafts = drafts.Where(GetFilterCriteria(filterByStepName, filterByBPName, filterByInstanceName, filterOr));
                // Counts with the fully combined expression, so for OR a draft matching several
                // criteria is counted once.
                response.TotalCount = filteredDrafts.Count();
                if(response.TotalCount > 0)
                {
                    // if filter is "OR", drafts have to be selected seperately for different criterias
                    if (filterOr)
                    {
                        // Get drafts separately
                        draftsList = GetDraftListByQuerySeparately(drafts, recordQueriedCount, recordSkippedCount, sortColumn, sortDesending,
                            filterByStepName, filterByBPName, filterByInstanceName);
                    }
                    else
                    {
                        // Get drafts by combining queries
                        draftsList = GetDraftListByQuery(filteredDrafts, recordQueriedCount, recordSkippedCount, sortColumn, sortDesending);
                    }
                }
            }
            else
            {
                //form records without filter
                response.TotalCount = drafts.Count();
                if (response.TotalCount > 0)
                {
                    // With no filter, the whole draft set is sorted and paged in one query.
                    draftsList = GetDraftListByQuery(drafts, recordQueriedCount, recordSkippedCount, sortColumn, sortDesending);
                }
            }

            // draftsList stays empty when TotalCount is zero, so the response carries an empty
            // list, never a null one.
            foreach (var draft in draftsList)
            {
                response.DraftsDCList.Add(ConvertToDataContract(draft, currentLogonUser, timeZone));
            }
            return response;
        }

        #region *Conversion methods
        /// <summary>
        /// Convert entity model to data contract
        /// </summary>
        /// <param name="cf_s">form submission entity model object</param>
        /// <returns>Form submission data contract</returns>
        protected virtual DraftDC ConvertToDataContract(cf_submissions cf_s, CymeTixUser currentLogonUser, string timeZone)
        {
            DraftDC draft = new DraftDC();

            // A null submission, or one that is not a cf_form_submissions, returns a DraftDC left
            // at its default values.
            if (cf_s == null || !(cf_s is cf_form_submissions))
            {
                return draft;
            }

            cf_form_submissions cf_f = (cf_form_submissions)cf_s;

            // Used only to localize DateCreated into the user's time zone, with the server's local
            // current time as baseline.
            var timeZoneCalc = new DateTimeCalculator
            {
                Baseline = DateTime.Now,
                TimeZone = timeZone
            };

            // Each lambda names the property being asked about. Id, ProcessId, FormId, CreatedBy
            // and DateCreated keep their defaults when not selected.
            if (_FieldSelector.IsSelected(() => draft.Id))
            {
                draft.Id = cf_s.submission_id;
            }
            if (_FieldSelector.IsSelected(() => draft.ProcessId))
            {
                draft.ProcessId = cf_f.process_id;
            }
            if (_FieldSelector.IsSelected(() => draft.FormId))
            {
                draft.FormId = cf_f.cf_bp_step_form_mapping.form_id;
            }

            // Unselected string fields get the "__NA" marker instead of being left unset.
            draft.DraftName = _FieldSelector.IsSelected(() => draft.DraftName) 
                ? cf_f.draft_name : "__NA";

            draft.DraftEmail = _FieldSelector.IsSelected(() => draft.DraftEmail) 
                ? cf_f.draft_email : "__NA";

            if (_FieldSelector.IsSelected(() => draft.CreatedBy))
            {
                // The creating user's snapshot is converted through a UserServices built with
                // fixed listing arguments, independent of this draft query.
                UserServices us = new UserServices(_WebApiContext, "all", "all", "", "", "", "",
                    "none", "", "hide");
                draft.CreatedBy = us.ConvertToDataContract(cf_s.cf_user_snapshot, "");
            }
            if (_FieldSelector.IsSelected(() => draft.DateCreated))
            {
                draft.DateCreated = currentLogonUser.LocalizeDateForDC(cf_s.date_created, timeZoneCalc);
            }

            draft.IpAddress = _FieldSelector.IsSelected(() => draft.IpAddress) 
                ? cf_f.ip_address : "__NA";

            // Worker resume data depends on the listing mode, not on the field selector. Only the
            // first linked resume is converted; with none linked, WorkerResume stays unset.
            if (_InstanceQueryParameters.WorkerResumeListingMode == WorkerResumeListingMode.ALL)
            {
                var wr = cf_f.cf_bp_worker_instnc_to_resume.FirstOrDefault();
                if (wr != null)
                {
                    WorkerResumeServices wrs = new WorkerResumeServices(_WebApiContext, _InstanceQueryParameters.WorkerResumeQueryParameters);
                    draft.WorkerResume = wrs.ConvertToDataContract(_WebApiContext, wr);
                }
            }

            // Set before the selection check so an unselected name still shows "__NA".
            draft.BusinessProcessName = "__NA";

            var isSelectedBPId = _FieldSelector.IsSelected(() => draft.BusinessProcessId);
            var isSelectedBPName = _FieldSelector.IsSelected(() => draft.BusinessProcessName);
            if(isSelectedBPId || isSelectedBPName)
            {
                // Follows mapping, step, process and business process. The chain is walked only
                // when the id or the name is actually requested.
                cf_business_processes cf_bp = cf_f.cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes;

                if (isSelectedBPId)
                {
                    draft.BusinessProcessId = cf_bp.bp_id;
                }
                if (isSelectedBPName)
                {
                    draft.BusinessProcessName = cf_bp.name;
                }
            }

            return draft;
        }
        #endregion


        #region filter/sort method
        /// <summary>
        /// Combine the criteria by using different operators, and put the criteria into a filter condition
        /// </summary>
        /// <param name="filterByStepName">Filter field StepName</param>
        /// <param name="filterByBPName">Filter field BPName</param>
        /// <param name="filterByInstanceName">Filter field InstanceName</param>
        /// <param name="filterOr">FilterOr defines the operator is "and"/"or"</param>
        /// <returns>Filter object</returns>
        protected Expression<Func<cf_form_submissions, bool>> GetFilterCriteria(string filterByStepName, string filterByBPName, string filterByInstanceName, bool filterOr)
        {
            // Seeds with the neutral value for the operator: true for AND, false for OR. For
            // example, with OR and only a BP name given, the result is false OR bpMatch, which
            // equals bpMatch. With no criteria at all, AND matches every draft and OR matches
            // none.
            Expression<Func<cf_form_submissions, bool>> filterFunc = f => true;
            if (filterOr)
            {
                filterFunc = f => false;
            }
       
            if (!string.IsNullOrEmpty(filterByStepName))
            {
                // Both sides are lowercased, so the Contains test is case-insensitive.
                filterByStepName = filterByStepName.ToLower();

                // Drafts without a worker resume are matched on their draft name; drafts with one
                // are matched on the first resume's step name.
                Expression<Func<cf_form_submissions, bool>> ff = f => f.cf_bp_worker_instnc_to_resume.Count == 0
                    ? f.draft_name.ToLower().Contains(filterByStepName)
                    : f.cf_bp_worker_instnc_to_resume.FirstOrDefault().step_name.ToLower().Contains(filterByStepName);

                if (filterOr)
                {
                    filterFunc = filterFunc.Or(ff);
                }
                else
                {
                    filterFunc = filterFunc.And(ff);
                }
            }

            if (!string.IsNullOrEmpty(filterByBPName))
            {
                filterByBPName = filterByBPName.ToLower();
                
                // Collects, in a query that runs right here, the process ids of non-deleted
                // business processes whose name equals the filter, ignoring case. Example:
                // "payroll" owning processes 4 and 9 gives [4, 9]; a draft with process_id 9 then
                // matches.
                BusinessProcessRepository bpRepos = new BusinessProcessRepository(_WebApiContext.AppContext);
                List<int> processIdList = bpRepos.All.Where(bp => bp.is_deleted == 0
                        && bp.name.ToLower() == filterByBPName)
                    .SelectMany(bp => bp.cf_bp_processes.Select(p => p.process_id)).ToList();
                
                // A draft with no process_id never matches the business process filter.
                Expression<Func<cf_form_submissions, bool>> ff = f => f.process_id == null ? false 
                    : processIdList.Contains((int)f.process_id);
                if (filterOr)
                {
                    filterFunc = filterFunc.Or(ff);
                }
                else
                {
                    filterFunc = filterFunc.And(ff);
                }
            }

            if (!string.IsNullOrEmpty(filterByInstanceName))
            {
                filterByInstanceName = filterByInstanceName.ToLower();

                //submission have to be connected to worker resume, and have to be connected to BP Instance.
                Expression<Func<cf_form_submissions, bool>> ff = f => f.cf_bp_worker_instnc_to_resume.Count == 0 ? false
                    : f.cf_bp_worker_instnc_to_resume.FirstOrDefault().cf_bp_worker_instances.cf_bp_main_instances.title.ToLower().Contains(filterByInstanceName);
                if (filterOr)
                {
                    filterFunc = filterFunc.Or(ff);
                }
                else
                {
                    filterFunc = filterFunc.And(ff);
                }
            }

            return filterFunc;
        }

        /// <summary>
        /// When Filter is "OR", each criteria need to be queried separately, then join them togather.
        /// </summary>
        /// <param name="drafts">Drafts list</param>
        /// <param name="recordQueriedCount">Record Queried Count</param>
        /// <param name="recordSkippedCount">Record Skipped Count</param>
        /// <param name="sortColumn">Sort Column</param>
        /// <param name="sortDesending">Sort Descending</param>
        /// <param name="filterByStepName">Filter field StepName</param>
        /// <param name="filterByBPName">Filter field BPName</param>
        /// <param name="filterByInstanceName">Filter field InstanceName</param>
        /// <returns>Form submission list</returns>
        protected List<cf_form_submissions> GetDraftListByQuerySeparately(IQueryable<cf_form_submissions> drafts,
            int recordQueriedCount,int recordSkippedCount, string sortColumn, bool sortDesending, 
            string filterByStepName, string filterByBPName, string filterByInstanceName)
        {
            // OR path. Each non-empty criterion is queried and sorted on its own, and the results
            // are concatenated, deduplicated by submission_id (first copy kept), re-sorted and
            // paged in memory. Example: the step filter matches ids 1 and 2 and the BP filter
            // matches 2 and 3. The merged list 1, 2, 2, 3 becomes 1, 2, 3 before skip and take.
            List<cf_form_submissions> draftsList = new List<cf_form_submissions>();

            var sortDirection = sortDesending ? QueryExtensions.Order.Desc 
                : QueryExtensions.Order.Asc;

            if(!string.IsNullOrEmpty(filterByStepName))
            {
                // With filterOr true and a single criterion, GetFilterCriteria returns false OR
                // criterion, which is just that criterion.
                draftsList = draftsList.Concat(drafts.Where(GetFilterCriteria(filterByStepName, "", "", filterOr: true))
                    .OrderByDynamic(sortColumn, sortDirection)).ToList();
            }
            if (!string.IsNullOrEmpty(filterByBPName))
            {
                draftsList = draftsList.Concat(drafts.Where(GetFilterCriteria("", filterByBPName, "", filterOr: true))
                    .OrderByDynamic(sortColumn, sortDirection)).ToList();
            }

            if (!string.IsNullOrEmpty(filterByInstanceName))
            {
                draftsList = draftsList.Concat(drafts.Where(GetFilterCriteria("", "", filterByInstanceName, filterOr: true))
                    .OrderByDynamic(sortColumn, sortDirection)).ToList();
            }

            // Deduplication makes a draft matching several criteria appear once. The final sort
            // restores one order across the concatenated parts.
            draftsList = draftsList.DistinctBy(d => d.submission_id).AsQueryable().OrderByDynamic(sortColumn, sortDirection).ToList();

            // Paging happens only after every match is loaded. A skip or take of zero or less
            // means no limit, so a take of 0 returns everything after the skip.
            if (recordSkippedCount > 0)
            {
                draftsList = draftsList.Skip(recordSkippedCount).ToList();
            }
            if (recordQueriedCount > 0)
            {
                draftsList = draftsList.Take(recordQueriedCount).ToList();
            }

            return draftsList;
        }

        /// <summary>
        /// Get form submission list by sorting, skipping and take a section of records.
        /// </summary>
        /// <param name="drafts">Drafts list</param>
        /// <param name="recordQueriedCount">Record Queried Count</param>
        /// <param name="recordSkippedCount">Record Skipped Count</param>
        /// <param name="sortColumn">Sort Column</param>
        /// <param name="sortDesending">Sort Descending</param>
        /// <returns>Form submission list</returns>
        protected List<cf_form_submissions> GetDraftListByQuery(IQueryable<cf_form_submissions> drafts, 
            int recordQueriedCount, int recordSkippedCount, string sortColumn, bool sortDesending)
        {
            // AND and no-filter path. Sort, skip and take are composed on the queryable and
            // materialized once. Skip comes before Take, so skip 20 with take 10 returns items 21
            // to 30 of the sorted order.
            var sortDirection = sortDesending ? QueryExtensions.Order.Desc 
                : QueryExtensions.Order.Asc;
            drafts = drafts.OrderByDynamic(sortColumn, sortDirection);

            // Zero or negative counts leave that step out, so a take of 0 returns every remaining
            // draft.
            if (recordSkippedCount > 0)
            {
                drafts = drafts.Skip(recordSkippedCount);
            }
            if (recordQueriedCount > 0)
            {
                drafts = drafts.Take(recordQueriedCount);
            }

            return drafts.ToList();
        }
        #endregion
    }
}
