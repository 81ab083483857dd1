/*
 * Builds paged, sorted lists of saved form-submission drafts in three categories, public, private
 * and task, each with a total count for the caller. Each public method picks a base predicate,
 * passes it through UpdateFilterCriteria to add the common process, search, date and saved-by
 * conditions, then hands the same predicate to GetDraftMetrics and to GetDraftMetricsCount. That
 * way the page and its TotalCount are filtered alike. The field selector, built from the requested
 * draft fields, decides both which columns the free-text search looks in and which properties
 * ConvertToDC fills on each returned item.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using FormsEntityModels = Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.CommonUtils;
using FormsResource.Properties;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class DraftMetricService : ApiQueryServices
    {
        /// <summary>
        /// Captured once in the constructor only to reject a missing logon user. The date filter
        /// and ConvertToDC read the time zone from _WebApiContext.CurrentLogonUserStub again
        /// instead of from this field.
        /// </summary>
        private CymeTixUser _CurrentUser;
        private IDraftMetricQueryParameters _DraftMetricQueryParameters;
        private IFieldsSelector _fieldSelector;
        /// <summary>
        /// Resolved lazily from the query parameters, which also act as the field selector. Because
        /// the constructor always sets _DraftMetricQueryParameters, this is non-null once
        /// construction succeeds.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null)
                {
                    if (_DraftMetricQueryParameters != null)
                    {
                        _fieldSelector = _DraftMetricQueryParameters;
                    }
                }

                return _fieldSelector;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException before any query state is built when the context has no
        /// logon user. draftFields is handed to DraftMetricQueryParameters, and from then on it
        /// controls search scope and output fields.
        /// </summary>
        public DraftMetricService(IWebApiContext webApiContext, string draftFields)
        {
            _WebApiContext = webApiContext;
            _CurrentUser = _WebApiContext.CurrentLogonUserStub;
            if (_CurrentUser == null)
            {
                throw new ArgumentNullException("currentLogonUser");
            }

            _DraftMetricQueryParameters = new DraftMetricQueryParameters(draftFields);
        }

        /// <summary>
        /// Public drafts ignore any saved-by filter, because savedByFilter is passed as null and
        /// UpdateFilterCriteria skips null. The unpaged predicate feeds both the page and
        /// TotalCount, so TotalCount counts every match, not only the returned slice.
        /// </summary>
        public DraftMetricDCListResponse GetPublicDraft(int? bpid, string sortBy = "dateSaved_desc", string thenSortBy = "dateSaved_desc", string alterThenSortBy = "", string searchBy = "", int limit = 20, int offset = 0,
            string dateSavedFilter = "", string dateSavedFilterFrom = "", string dateSavedFilterTo = "")
        {
            var response = new DraftMetricDCListResponse
            {
                IsProcessAdmin = true
            };

            var where = GetPublicDraftFilterCriteria();
            where = UpdateFilterCriteria(where, searchBy: searchBy, dateSavedFilter: dateSavedFilter, dateSavedFilterFrom: dateSavedFilterFrom, dateSavedFilterTo: dateSavedFilterTo, savedByFilter: null, bp_id: bpid);
            response.DraftMetricDCList = GetDraftMetrics(where, sortBy, thenSortBy, alterThenSortBy, limit, offset);
            response.TotalCount = GetDraftMetricsCount(where);

            return response;
        }

        /// <summary>
        /// Same pipeline as GetPublicDraft, but it starts from the private-draft predicate and
        /// honours savedByFilter.
        /// </summary>
        public DraftMetricDCListResponse GetPrivateDraft(int? bpid, string sortBy = "dateSaved_desc", string thenSortBy = "dateSaved_desc", string alterThenSortBy = "", string searchBy = "", int limit = 20, int offset = 0,
            string dateSavedFilter = "", string dateSavedFilterFrom = "", string dateSavedFilterTo = "", string savedByFilter = "")
        {
            var response = new DraftMetricDCListResponse
            {
                IsProcessAdmin = true
            };

            var where = GetPrivateDraftFilterCriteria();
            where = UpdateFilterCriteria(where, searchBy: searchBy, dateSavedFilter: dateSavedFilter, dateSavedFilterFrom: dateSavedFilterFrom, dateSavedFilterTo: dateSavedFilterTo, savedByFilter: savedByFilter, bp_id: bpid);
            response.DraftMetricDCList = GetDraftMetrics(where, sortBy, thenSortBy, alterThenSortBy, limit, offset);
            response.TotalCount = GetDraftMetricsCount(where);

            return response;
        }

        /// <summary>
        /// Same pipeline as GetPrivateDraft; only the base predicate differs, matching drafts saved
        /// at a "userTask" step instead of a "startEvent" step.
        /// </summary>
        public DraftMetricDCListResponse GetTaskDraft(int? bpid, string sortBy = "dateSaved_desc", string thenSortBy = "dateSaved_desc", string alterThenSortBy = "", string searchBy = "", int limit = 20, int offset = 0,
            string dateSavedFilter = "", string dateSavedFilterFrom = "", string dateSavedFilterTo = "", string savedByFilter = "")
        {
            var response = new DraftMetricDCListResponse
            {
                IsProcessAdmin = true
            };

            var where = GetTaskDraftFilterCriteria();
            where = UpdateFilterCriteria(where, searchBy: searchBy, dateSavedFilter: dateSavedFilter, dateSavedFilterFrom: dateSavedFilterFrom, dateSavedFilterTo: dateSavedFilterTo, savedByFilter: savedByFilter, bp_id: bpid);
            response.DraftMetricDCList = GetDraftMetrics(where, sortBy, thenSortBy, alterThenSortBy, limit, offset);
            response.TotalCount = GetDraftMetricsCount(where);

            return response;
        }

        /// <summary>
        /// Public drafts are those that have a draft password and whose action is either of the two
        /// save actions, regardless of status. The always-true seed simply gives Utility.And a
        /// starting expression.
        /// </summary>
        private Expression<Func<cf_form_submissions, bool>> GetPublicDraftFilterCriteria()
        {
            return Utility.And<cf_form_submissions>(
                                where: (fs) => true,
                                expr: (fs) => fs.draft_pwd != null
                                && (fs.action == NoTranslate.STR_XPATH_ACTION_SAVE_DRAFT || fs.action == NoTranslate.STR_XPATH_ACTION_SAVE)
                            );
        }

        /// <summary>
        /// Private drafts have no draft password, status Draft, and a form mapping whose step type
        /// is "startEvent". The nested Utility.And calls chain the status test and then the
        /// step-type test onto the always-true seed.
        /// </summary>
        private Expression<Func<cf_form_submissions, bool>> GetPrivateDraftFilterCriteria()
        {
            return Utility.And<cf_form_submissions>(
                    Utility.And<cf_form_submissions>(
                        where: (fs) => true,
                        expr: (fs) => fs.draft_pwd == null && fs.status == SubmissionStatus.Draft
                    ),
                    expr: (fs) => fs.cf_bp_step_form_mapping.cf_bp_steps.step_type == "startEvent"
                );
        }

        /// <summary>
        /// Identical to the private predicate except that the step type must be "userTask".
        /// </summary>
        private Expression<Func<cf_form_submissions, bool>> GetTaskDraftFilterCriteria()
        {
            return Utility.And<cf_form_submissions>(
                    Utility.And<cf_form_submissions>(
                        where: (fs) => true,
                        expr: (fs) => fs.draft_pwd == null && fs.status == SubmissionStatus.Draft
                    ),
                    expr: (fs) => fs.cf_bp_step_form_mapping.cf_bp_steps.step_type == "userTask"
                );
        }

        /// <summary>
        /// Every category always excludes submissions whose business process has is_deleted set,
        /// even when no other filter is given. Each optional filter is added only when it carries a
        /// value.
        /// </summary>
        private Expression<Func<cf_form_submissions, bool>> UpdateFilterCriteria(Expression<Func<cf_form_submissions, bool>> where,
            string searchBy, string dateSavedFilter, string dateSavedFilterFrom, string dateSavedFilterTo, string savedByFilter, int? bp_id)
        {
            where = Utility.And(where, (fs) => fs.cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes.is_deleted == 0);

            // bp_id.Value is captured inside the expression, so the comparison runs in the query
            // against the chosen process id.
            if (bp_id.HasValue)
            {
                where = Utility.And(where, (fs) => fs.cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes.bp_id == bp_id.Value);
            }

            // A search string that is empty or only whitespace adds no condition.
            if (!string.IsNullOrWhiteSpace(searchBy))
            {
                where = Utility.And(where, GetSearchFilter(searchBy));
            }

            // The literal "all" is compared case-insensitively, so "All" or "ALL" also mean no
            // date restriction.
            if (!string.IsNullOrEmpty(dateSavedFilter) && dateSavedFilter.ToLower() != "all")
            {
                where = Utility.And(where, GetDateSavedFilter(dateSavedFilter, dateSavedFilterFrom, dateSavedFilterTo));
            }

            // As with the date filter, a value of "all" in any casing disables the saved-by
            // restriction.
            if (!string.IsNullOrEmpty(savedByFilter) && savedByFilter.ToLower() != "all")
            {
                where = Utility.And(where, GetSavedByFilter(savedByFilter));
            }

            return where;
        }

        /// <summary>
        /// Starts from an always-false seed and adds one alternative for each searchable field the
        /// caller selected. If none of those fields is selected, the filter stays false and the
        /// search matches no drafts.
        /// </summary>
        private Expression<Func<cf_form_submissions, bool>> GetSearchFilter(string searchBy)
        {
                Expression<Func<cf_form_submissions, bool>> searchFilter = (fs) => false;

                var obj = new DraftMetricDC();
                if (_FieldSelector.IsSelected(() => obj.DraftName))
                {
                    searchFilter = Utility.Or(searchFilter, (fs) => fs.draft_name.Contains(searchBy));
                }

                if (_FieldSelector.IsSelected(() => obj.InstanceName) || _FieldSelector.IsSelected(() => obj.TaskName))
                {
                    // Instance and task names live on the resume records, not on the submission.
                    // They are searched separately and then tied back to submissions by draft id.
                    var _context = _WebApiContext.AppContext.GetPersistenceContext();
                    var workerResumeQuery = _context.cf_bp_worker_instnc_to_resume
                        .Where(r => r.draft_id != null && (r.step_name.Contains(searchBy) || r.cf_bp_worker_instances.cf_bp_main_instances.title.Contains(searchBy)));

                    // The count runs as its own query before the ids are read. It decides which of
                    // the two join strategies below is used.
                    int resumeQueryCount = workerResumeQuery.Count();

                    const int maxParameterLimit = 100;
                    // Above 100 matches the filter keeps workerResumeQuery as a correlated
                    // subquery. This avoids embedding every id as a separate value in the
                    // submission query. For example, 250 matches take this branch and 40 take the
                    // list branch.
                    if (resumeQueryCount > maxParameterLimit)
                    {
                        searchFilter = Utility.Or(searchFilter, (fs) => workerResumeQuery.Any(wr => wr.draft_id == fs.submission_id));
                    }
                    else if (resumeQueryCount > 0)
                    {
                        // At or below the limit the draft ids are loaded into memory, and the
                        // submission query tests membership in that small list. With zero matches
                        // neither branch runs, so instance and task names contribute nothing to
                        // the search.
                        var draftList = workerResumeQuery.Select(r => r.draft_id).ToList();
                        searchFilter = Utility.Or(searchFilter, (fs) => draftList.Contains(fs.submission_id));
                    }
                }

                if (_FieldSelector.IsSelected(() => obj.ProcessName))
                {
                    searchFilter = Utility.Or(searchFilter, (fs) => fs.cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes.name.Contains(searchBy));
                }
                if (_FieldSelector.IsSelected(() => obj.SavedBy))
                {
                    // Searches the display name, or the username when the display name is null or
                    // empty. The same fallback rule is used when sorting and when filling SavedBy.
                    searchFilter = Utility.Or(searchFilter, (fs) => string.IsNullOrEmpty(fs.cf_user_snapshot.displayname) ? fs.cf_user_snapshot.username.Contains(searchBy) : fs.cf_user_snapshot.displayname.Contains(searchBy));
                }
                if (_FieldSelector.IsSelected(() => obj.Email))
                {
                    searchFilter = Utility.Or(searchFilter, (fs) => fs.draft_email.Contains(searchBy));
                }
                return searchFilter;
        }

        /// <summary>
        /// DateFilter turns the named period plus optional from/to dates into a range, using the
        /// current user's time zone. The resulting Start and End are fixed when the method runs and
        /// are embedded in the predicate.
        /// </summary>
        private Expression<Func<cf_form_submissions, bool>> GetDateSavedFilter(string dateSavedFilter, string dateSavedFilterFrom, string dateSavedFilterTo)
        {
            DateFilter dateFilter = new DateFilter();

            string tzId = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;
            dateFilter.SetSourceTimeZone(tzId);
            // TryParse's result is ignored. An empty or unparsable string leaves the date at
            // DateTime.MinValue, which is what GetDateRange then receives.
            DateTime.TryParse(dateSavedFilterFrom, out DateTime fromDate);
            DateTime.TryParse(dateSavedFilterTo, out DateTime toDate);
            DateRange dateRange = dateFilter.GetDateRange(dateSavedFilter.ToString(), fromDate, toDate);

            // A null Start or End leaves that side of the range open. Both bounds are inclusive
            // against date_created.
            return fs => (dateRange.Start == null || fs.date_created >= dateRange.Start) && (dateRange.End == null || fs.date_created <= dateRange.End);
        }

        private Expression<Func<cf_form_submissions, bool>> GetSavedByFilter(string savedByFilter)
        {
            // The filter is a comma-separated list of user sids, and each piece is compared
            // exactly as it stands. For example, "s1,s2" matches drafts whose user snapshot sid is
            // "s1" or "s2".
            List<string> userSidList = savedByFilter.Split(',').ToList();
            Expression<Func<cf_form_submissions, bool>> filter = (fs) => false;

            foreach (string userSid in userSidList)
            {
                // Each iteration's userSid is captured separately, so every sid becomes its own OR
                // alternative.
                filter = Utility.Or(filter, (fs) => fs.cf_user_snapshot.sid == userSid);
            }

            return filter;
        }

        /// <summary>
        /// Ordering uses a primary key and a secondary key. When the primary key is date saved, IP
        /// address or unknown, the secondary key comes from alterThenSortBy if that is non-empty,
        /// and otherwise from thenSortBy. For example, sortBy "ipAddress_asc" with alterThenSortBy
        /// "email_desc" gives IP ascending then email descending. The results are typed dynamic
        /// because the sort keys have different value types, and GetList's generic arguments are
        /// resolved at run time from them.
        /// </summary>
        private DraftMetricDCList GetDraftMetrics(Expression<Func<cf_form_submissions, bool>> where, string sortBy, string thenSortBy, string alterThenSortBy, int limit, int offset)
        {
            bool useAlternativeThenSortBy;
            dynamic sort = GetSortingMode(sortBy, out useAlternativeThenSortBy);
            // The out value written by this second call is not used afterwards; only the first
            // call's flag chooses the secondary sort string.
            dynamic sortThen = GetSortingMode(useAlternativeThenSortBy && !string.IsNullOrEmpty(alterThenSortBy) ? alterThenSortBy : thenSortBy, out useAlternativeThenSortBy);

            List<cf_form_submissions> submissions = GetList(where, sort.SortKey, sort.SortDirection, sortThen.SortKey, sortThen.SortDirection, limit, offset);
            var list = new DraftMetricDCList();

            submissions.ForEach(entity => { list.Add(ConvertToDC(entity)); });

            return list;
        }

        /// <summary>
        /// Parses "key_direction" in lower case. With exactly two parts, only "asc" is ascending
        /// and any other suffix is descending. With no underscore, or more than one, the direction
        /// defaults to ascending. For example, "draftName" gives draftname ascending and
        /// "email_DESC" gives email descending.
        /// </summary>
        private IQuerySortParameter GetSortingMode(string sortingStr, out bool useAlternativeThenSortBy)
        {
            const string defaultSorting = "dateSaved_desc";
            if (string.IsNullOrEmpty(sortingStr))
            {
                sortingStr = defaultSorting;
            }
            sortingStr = sortingStr.ToLower();
            var sortBy = sortingStr.Split('_')[0].ToLower();
            SortDirection direction = ((sortingStr.Split('_').Length == 2 ? sortingStr.Split('_')[1] : "asc").ToLower() == "asc" ? SortDirection.Ascending : SortDirection.Descending);
            useAlternativeThenSortBy = false;
            // Keys match after lowercasing, so "savedBy" and "SAVEDBY" both select the saved-by
            // sort. Any unrecognised key falls through to date saved.
            switch (sortBy)
            {
                case "savedby":
                    return new QuerySortParameter<cf_form_submissions, string> { SortKey = (fs) => string.IsNullOrEmpty(fs.cf_user_snapshot.displayname) ? fs.cf_user_snapshot.username : fs.cf_user_snapshot.displayname, SortDirection = direction };
                case "draftname":
                    return new QuerySortParameter<cf_form_submissions, string> { SortKey = (fs) => fs.draft_name, SortDirection = direction };
                case "instancename":
                    // Sorts by the first resume record linked to the draft. The instance-name and
                    // task-name sorts both depend on that single record.
                    return new QuerySortParameter<cf_form_submissions, string> { SortKey = (fs) => fs.cf_bp_worker_instnc_to_resume.FirstOrDefault().cf_bp_worker_instances.cf_bp_main_instances.title, SortDirection = direction };
                case "taskname":
                    return new QuerySortParameter<cf_form_submissions, string> { SortKey = (fs) => fs.cf_bp_worker_instnc_to_resume.FirstOrDefault().step_name, SortDirection = direction };
                case "processname":
                    return new QuerySortParameter<cf_form_submissions, string> { SortKey = (fs) => fs.cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes.name, SortDirection = direction };
                case "email":
                    return new QuerySortParameter<cf_form_submissions, string> { SortKey = (fs) => fs.draft_email, SortDirection = direction };
                case "ipaddress":
                    // Only the IP address and date-saved sorts, including the unknown-key
                    // fallback, set the flag that lets GetDraftMetrics use alterThenSortBy.
                    useAlternativeThenSortBy = true;
                    return new QuerySortParameter<cf_form_submissions, string> { SortKey = (fs) => fs.ip_address_internal, SortDirection = direction };
                case "datesaved":
                default:
                    useAlternativeThenSortBy = true;
                    return new QuerySortParameter<cf_form_submissions, DateTime?> { SortKey = (fs) => fs.date_created, SortDirection = direction };
            }
        }

        /// <summary>
        /// Eager-loads the step, process and business-process chain because ConvertToDC reads the
        /// process name from it. It then filters, orders, and applies offset and limit in the query
        /// before loading. The secondary ordering is skipped when it is null or prints the same as
        /// the primary, as with the default dateSaved_desc for both, so the same key is never
        /// applied twice.
        /// </summary>
        private List<cf_form_submissions> GetList<TSort, TThenSort>(Expression<Func<cf_form_submissions, bool>> where,
    Expression<Func<cf_form_submissions, TSort>> sortExpression, SortDirection sortDirection,
    Expression<Func<cf_form_submissions, TThenSort>> sortThenExpression, SortDirection? sortThenDirection,
    int limit, int offset)
        {
            var _context = _WebApiContext.AppContext.GetPersistenceContext();

            System.Linq.IQueryable<cf_form_submissions> q = _context.cf_submissions.OfType<cf_form_submissions>().Include("cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes");
            q = q.Where<cf_form_submissions>(where);

            //sorts the list with the property defined in the input
            IOrderedQueryable<cf_form_submissions> resultList;
            if (sortDirection == SortDirection.Ascending)
            {
                resultList = q.OrderBy<cf_form_submissions, TSort>(sortExpression);
            }
            else
            {
                resultList = q.OrderByDescending<cf_form_submissions, TSort>(sortExpression);
            }

            //if theres a sortThenBy attribute, do the second sort
            if (sortThenExpression != null && sortExpression.ToString() != sortThenExpression.ToString())
            {
                // A null sortThenDirection falls to the descending branch.
                if (sortThenDirection == SortDirection.Ascending)
                {
                    resultList = resultList.ThenBy<cf_form_submissions, TThenSort>(sortThenExpression);
                }
                else
                {
                    resultList = resultList.ThenByDescending<cf_form_submissions, TThenSort>(sortThenExpression); ;
                }
            }

            //pagination of input
            return resultList.Skip(offset).Take(limit).ToList();
        }

        /// <summary>
        /// Copies only the selected fields onto the result; unselected properties keep their
        /// defaults. Navigation properties outside the included chain, such as the user snapshot
        /// and resume records, are read from the entity here.
        /// </summary>
        private DraftMetricDC ConvertToDC(cf_form_submissions submission)
        {
            var obj = new DraftMetricDC();
            // Read once per item for the date conversion below.
            string tzId = _WebApiContext.CurrentLogonUserStub.GetTimeZone().Id;

            if (_FieldSelector.IsSelected(() => obj.DraftId))
            {
                obj.DraftId = submission.submission_id;
            }

            if (_FieldSelector.IsSelected(() => obj.DraftName))
            {
                obj.DraftName = submission.draft_name;
            }

            if (_FieldSelector.IsSelected(() => obj.InstanceName))
            {
                // Null-conditional access yields a null name when the draft has no resume record
                // or the chain is incomplete.
                obj.InstanceName = submission.cf_bp_worker_instnc_to_resume.FirstOrDefault()?.cf_bp_worker_instances?.cf_bp_main_instances?.title;
            }

            if (_FieldSelector.IsSelected(() => obj.TaskName))
            {
                obj.TaskName = submission.cf_bp_worker_instnc_to_resume.FirstOrDefault()?.step_name;
            }

            if (_FieldSelector.IsSelected(() => obj.ProcessName))
            {
                obj.ProcessName = submission.cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes.name;
            }

            if (_FieldSelector.IsSelected(() => obj.SavedBy))
            {
                // SavedBy follows the display name with username fallback, while SavedByUserName
                // always carries the raw username.
                obj.SavedBy = string.IsNullOrEmpty(submission.cf_user_snapshot.displayname) ? submission.cf_user_snapshot.username : submission.cf_user_snapshot.displayname;
                obj.SavedByUserName = submission.cf_user_snapshot.username;
            }

            if (_FieldSelector.IsSelected(() => obj.Email))
            {
                obj.Email = submission.draft_email;
            }

            if (_FieldSelector.IsSelected(() => obj.DateSaved))
            {
                // date_created is converted from UTC into the user's zone, and its kind is then
                // marked Unspecified, so it carries no UTC or local tag.
                obj.DateSaved = DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeBySystemTimeZoneId(submission.date_created, "UTC", tzId), DateTimeKind.Unspecified);
            }

            if (_FieldSelector.IsSelected(() => obj.IpAddress))
            {
                obj.IpAddress = submission.ip_address;
            }

            return obj;
        }

        /// <summary>
        /// Counts with the same predicate as the page query but without Include, ordering or
        /// paging, so the result is the full match count.
        /// </summary>
        private int GetDraftMetricsCount(Expression<Func<cf_form_submissions, bool>> where)
        {
            var _context = _WebApiContext.AppContext.GetPersistenceContext();

            System.Linq.IQueryable<cf_form_submissions> q = _context.cf_submissions.OfType<cf_form_submissions>();
            q = q.Where<cf_form_submissions>(where);
            return q.Count();
        }
    }
}
