/*
 * Answers task-list queries over the worker-instance-to-resume rows of the entity context and
 * turns each row into a WorkerResumeDC. One query parameters object drives both halves: it is
 * passed in directly or built from strings by the second constructor. Its filters shape the LINQ
 * query in the paged Get, and, as an IFieldsSelector, it decides which fields
 * ConvertToDataContract fills. The paged Get rewrites "self" in those parameters to the caller's
 * SID first, then filters, sorts, pages and counts. The other Get converts the rows already
 * attached to one worker instance, without filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// The task inbox: the worker-instance-to-resume rows (open tasks) as WorkerResumeDC, filtered by the
    /// query parameters (task status, approver, task owner, instance status).
    /// </summary>
    public class WorkerResumeServices : ApiQueryServices
    {
        /// <summary>
        /// Shared by filtering and conversion; the paged Get calls ReplaceSelfWithSID on it before
        /// reading any filter.
        /// </summary>
        private IWorkerResumeQueryParameters _WorkerResumeQueryParameters;

        /// <summary>
        /// Casts the same parameters object. The cast throws InvalidCastException on first use if
        /// that object does not also implement IFieldsSelector.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get { return (IFieldsSelector)_WorkerResumeQueryParameters; }
        }

        public WorkerResumeServices(IWebApiContext webApiContext, IWorkerResumeQueryParameters param)
        {
            _WebApiContext = webApiContext;
            _WorkerResumeQueryParameters = param;
        }

        /// <summary>
        /// Passes every string straight to WorkerResumeQueryParameters; nothing is checked here.
        /// </summary>
        public WorkerResumeServices(IWebApiContext webApiContext, string workerResumeMode, string workerResume_fields
            , string filterByAssignedUsers, string workerMode, string worker_fields, string instanceMode, string instance_fields
            , string instanceStatus, string workerStatus, string filterByTaskOwner, string offline)
        {
            _WebApiContext = webApiContext;
            _WorkerResumeQueryParameters = new WorkerResumeQueryParameters(workerResumeMode, workerResume_fields, filterByAssignedUsers
                , workerMode, worker_fields, instanceMode, instance_fields, instanceStatus, workerStatus, filterByTaskOwner, offline);
        }

        /// <summary>
        /// True when the listing mode is NONE, reported to ApiQueryServices through this override.
        /// </summary>
        public override bool IsPopulationNone
        {
            get { return _WorkerResumeQueryParameters.WorkerResumeListingMode == WorkerResumeListingMode.NONE; }
        }

        /// <summary>
        /// Converts the rows navigable from one worker instance, in collection order, with no
        /// status, owner or paging filters; an instance with no such rows gives an empty list.
        /// </summary>
        public WorkerResumeDCList Get(IWebApiContext webApiContext, cf_bp_worker_instances wi)
        {
            WorkerResumeDCList list = new WorkerResumeDCList();
            foreach (var resume in wi.cf_bp_worker_instnc_to_resume)
            {
                list.Add(ConvertToDataContract(webApiContext, resume));
            }
            return list;
        }

        public WorkerResumeDCListResponse Get(IWebApiContext webApiContext, int top, int skip, string sortByCreateDate, string sortByPriority
            , string querySearchString, string querySearchColumn, string searchFields, string searchOptions, string parameters
            , string searchValues, string searchLocales, string filterOnUntil, bool parseDates, string formsVersion, bool quick)
        {
            // Checked before any parameter is touched, because the SID below comes from this stub.
            if (webApiContext.CurrentLogonUserStub == null)
            {
                throw new ArgumentNullException("currentLogonUser");
            }
            // Must run before Approval and Owner are read, so that a "self" filter compares
            // against the signed-in user's SID rather than the literal word.
            _WorkerResumeQueryParameters.ReplaceSelfWithSID(webApiContext.CurrentLogonUserStub.SID);
            IQueryable<cf_bp_worker_instnc_to_resume> query = EntityModelHelper.GetEntityContext(webApiContext.AppContext).cf_bp_worker_instnc_to_resume;

            WorkerInstanceToResumeStatus[] statuses = _WorkerResumeQueryParameters.WorkerResumeStatus;
            // A null or empty status array adds no filter, so every status is listed.
            if (statuses != null && statuses.Length > 0)
            {
                query = query.Where(r => statuses.Contains(r.status));
            }
            string approver = _WorkerResumeQueryParameters.Approval;
            // An empty approver means no approver filter. Otherwise a row matches when any of its
            // approvers' user snapshots has this SID.
            if (approver != string.Empty)
            {
                query = query.Where(r => r.cf_bp_instance_approvers.Any(a => a.cf_user_snapshot.sid == approver));
            }
            string owner = _WorkerResumeQueryParameters.Owner;
            if (owner == "none") // 018's available tasks: no one has claimed them yet
            {
                query = query.Where(r => r.task_owner_snapshot == null);
            }
            else if (owner != string.Empty)
            {
                // Any other non-empty value is taken as an owner SID; rows whose task owner
                // snapshot is null do not match it.
                query = query.Where(r => r.task_owner_snapshot.sid == owner);
            }
            List<int> instanceStatuses = new List<int>();
            // InstanceStatus is a comma list parsed case-insensitively, and Enum.TryParse also
            // accepts numeric text. For example, "A,b,x", where only A and B name
            // RoutingMainInstanceStatus members, gives two statuses and drops x silently. Null,
            // empty or wholly unparsable input adds no filter.
            foreach (string item in (_WorkerResumeQueryParameters.InstanceStatus ?? string.Empty).Split(','))
            {
                RoutingMainInstanceStatus status;
                if (Enum.TryParse(item, true, out status))
                {
                    instanceStatuses.Add((int)status);
                }
            }
            if (instanceStatuses.Count > 0)
            {
                // Compared as ints, matching the list built above.
                query = query.Where(r => instanceStatuses.Contains(r.cf_bp_worker_instances.cf_bp_main_instances.status));
            }

            // Sort keys come from text. sortByCreateDate "duedate_asc" sorts by due date
            // ascending, while "created_desc" or null sorts by creation date descending. A
            // sortByPriority ending in "_des" puts larger current_priority first among equal
            // dates; anything else puts smaller first.
            bool dueDateFirst = (sortByCreateDate ?? string.Empty).StartsWith("duedate", StringComparison.OrdinalIgnoreCase);
            bool ascending = (sortByCreateDate ?? string.Empty).EndsWith("_asc", StringComparison.OrdinalIgnoreCase);
            bool priorityDescending = (sortByPriority ?? string.Empty).EndsWith("_des", StringComparison.OrdinalIgnoreCase);
            IOrderedQueryable<cf_bp_worker_instnc_to_resume> ordered = dueDateFirst
                ? (ascending ? query.OrderBy(r => r.due_date) : query.OrderByDescending(r => r.due_date))
                : (ascending ? query.OrderBy(r => r.date_created) : query.OrderByDescending(r => r.date_created));
            ordered = priorityDescending ? ordered.ThenByDescending(r => r.current_priority) : ordered.ThenBy(r => r.current_priority);

            // Using resume_id as the last key gives equal rows a fixed order, so consecutive
            // Skip/Take pages neither repeat nor drop rows.
            IQueryable<cf_bp_worker_instnc_to_resume> page = ordered.ThenBy(r => r.resume_id).Skip(skip);
            // A negative top means no limit; zero returns an empty page but still reports the
            // total count.
            if (top >= 0)
            {
                page = page.Take(top);
            }
            WorkerResumeDCList list = new WorkerResumeDCList();
            foreach (var resume in page.ToList())
            {
                list.Add(ConvertToDataContract(webApiContext, resume));
            }
            // TotalCount counts the filtered query before sorting and paging, as a second database
            // query. For example, 45 matches with skip 40 and top 20 give 5 rows and TotalCount
            // 45.
            return new WorkerResumeDCListResponse { TotalCount = query.Count(), WorkerResumeDCList = list };
        }

        /// <summary>
        /// Copies only the fields the selector picks. An unselected ResumeId or StepName becomes
        /// the marker "__NA"; other unselected fields keep their defaults.
        /// </summary>
        public WorkerResumeDC ConvertToDataContract(IWebApiContext webApiContext, cf_bp_worker_instnc_to_resume cf_itr)
        {
            WorkerResumeDC workerResume = new WorkerResumeDC();
            workerResume.ResumeId = _FieldSelector.IsSelected(() => workerResume.ResumeId) ? cf_itr.resume_id : "__NA";
            workerResume.StepName = _FieldSelector.IsSelected(() => workerResume.StepName) ? cf_itr.step_name : "__NA";
            if (_FieldSelector.IsSelected(() => workerResume.WorkerInstanceId))
            {
                workerResume.WorkerInstanceId = cf_itr.worker_instance_id;
            }
            if (_FieldSelector.IsSelected(() => workerResume.StepId))
            {
                workerResume.StepId = cf_itr.step_id;
            }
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
            if (_FieldSelector.IsSelected(() => workerResume.Priority))
            {
                workerResume.Priority = cf_itr.current_priority;
            }
            if (_FieldSelector.IsSelected(() => workerResume.DueDate))
            {
                // Dates go through the signed-in user's LocalizeDateForDC, so CurrentLogonUserStub
                // must be set even on the instance-level Get; null dates stay null.
                workerResume.DueDate = cf_itr.due_date.HasValue ? webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_itr.due_date.Value) : cf_itr.due_date;
            }
            if (_FieldSelector.IsSelected(() => workerResume.DateCreated))
            {
                workerResume.DateCreated = cf_itr.date_created.HasValue ? webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_itr.date_created.Value) : cf_itr.date_created;
            }
            if (_FieldSelector.IsSelected(() => workerResume.AssignDate))
            {
                workerResume.AssignDate = cf_itr.assign_date.HasValue ? webApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_itr.assign_date.Value) : cf_itr.assign_date;
            }
            // The nested instance is filled only when the instance listing mode is not NONE and
            // the field is selected; it reads through the worker instance to its main instance.
            if (_WorkerResumeQueryParameters.InstanceListingMode != InstanceListingMode.NONE && _FieldSelector.IsSelected(() => workerResume.instance))
            {
                cf_bp_main_instances mainInstance = cf_itr.cf_bp_worker_instances.cf_bp_main_instances;
                workerResume.instance = new MainInstanceDC { Title = mainInstance.title, BPName = mainInstance.bp_name, Status = mainInstance.status };
            }
            return workerResume;
        }
    }
}
