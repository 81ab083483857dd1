/*
 * Turns a worker instance's history rows into data contracts for an API query. Get and GetLatest
 * filter the instance's history collection with the predicate built by
 * GetWhereForHistoryListingMode and pass each kept row to ConvertToDataContract. The query
 * parameters given to the constructor serve three roles: they set the listing mode, they act as
 * the field selector, and they carry the step and submission parameters. Those nested parameters
 * decide whether full step and submission contracts are built, using sub-services created at
 * construction. CheckExists and CheckAuthority look up a single history row by id and throw when
 * it is absent.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using FormsResource;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class WorkerInstanceHistoryServices : ApiQueryServices
    {
        /// <summary>
        /// The step and submission sub-services and the field selector are set up only when this is
        /// non-null.
        /// </summary>
        IWorkerInstanceHistoryQueryParameters _InstanceQueryParameters;
        StepServices _StepServices;
        SubmissionServices _SubmissionServices;
        private WorkerInstanceToResumeArchiveRepository _WorkerInstanceToResumeArchiveRepository;
        private WorkerInstanceToResumeRepository _WorkerInstanceToResumeRepository;
        IFieldsSelector _fieldSelector;
        /// <summary>
        /// Reads the query parameters as an IFieldsSelector on first use and caches the result. The
        /// getter returns null while the parameters are null. The cast throws InvalidCastException
        /// if the parameters object does not implement IFieldsSelector.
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
        /// The parameters must be stored before IntializeSubServices runs, because that method
        /// reads them to build the sub-services. Both resume repositories are bound to the
        /// context's AppContext.
        /// </summary>
        public WorkerInstanceHistoryServices(IWebApiContext webApiContext, IWorkerInstanceHistoryQueryParameters param)
        {
            this._WebApiContext = webApiContext;
            this._InstanceQueryParameters = param;

            this._WorkerInstanceToResumeArchiveRepository = new WorkerInstanceToResumeArchiveRepository(webApiContext.AppContext);
            this._WorkerInstanceToResumeRepository = new WorkerInstanceToResumeRepository(webApiContext.AppContext);
            this.IntializeSubServices();
        }

        /// <summary>
        /// Only an exact NONE counts as no population. Any combination of other flags makes this
        /// false.
        /// </summary>
        public override bool IsPopulationNone
        {
            get
            {
                return _InstanceQueryParameters.WorkerInstanceHistoryListingMode == WorkerInstanceHistoryListingMode.NONE;
            }
        }

        /// <summary>
        /// When the parameters are null, this is skipped and _StepServices and _SubmissionServices
        /// stay null.
        /// </summary>
        protected void IntializeSubServices()
        {
            if (_InstanceQueryParameters != null)
            {
                this._StepServices = new StepServices(_InstanceQueryParameters.StepQueryParameters);
                this._SubmissionServices = new SubmissionServices(_InstanceQueryParameters.SubmissionQueryParameters);
            }
        }

        /// <summary>
        /// The filter is a plain Func, so it runs as LINQ to Objects over the loaded navigation
        /// collection. ToList materialises the kept rows before conversion. Output follows the
        /// collection's order, and an empty or fully filtered collection yields an empty list.
        /// </summary>
        public WorkerInstanceHistoryDCList Get(cf_bp_worker_instances wi)
        {
            WorkerInstanceHistoryListingMode listingMode = _InstanceQueryParameters.WorkerInstanceHistoryListingMode;

            WorkerInstanceHistoryDCList workerInstanceHistories = new WorkerInstanceHistoryDCList();
            foreach (cf_bp_worker_instance_history history in wi.cf_bp_worker_instance_history.Where(GetWhereForHistoryListingMode(listingMode)).ToList())
            {
                WorkerInstanceHistoryDC wihDC = this.ConvertToDataContract(history);
                workerInstanceHistories.Add(wihDC);
            }

            return workerInstanceHistories;
        }

        /// <summary>
        /// Returns a list with zero or one element: the kept row with the highest history_id. For
        /// example, with ids 4, 7 and 9 where row 9 fails the filter, row 7 is converted.
        /// </summary>
        public WorkerInstanceHistoryDCList GetLatest(cf_bp_worker_instances wi)
        {
            WorkerInstanceHistoryListingMode listingMode = _InstanceQueryParameters.WorkerInstanceHistoryListingMode;

            WorkerInstanceHistoryDCList workerInstanceHistories = new WorkerInstanceHistoryDCList();
            cf_bp_worker_instance_history history = wi.cf_bp_worker_instance_history.Where(GetWhereForHistoryListingMode(listingMode)).OrderByDescending(x => x.history_id).FirstOrDefault();

            if (history != null)
            {              
                WorkerInstanceHistoryDC wihDC = this.ConvertToDataContract(history);
                workerInstanceHistories.Add(wihDC);
            }

            return workerInstanceHistories;
        }

        /// <summary>
        /// Returns an in-memory predicate that captures the mode. Each flag admits one or more
        /// status strings, and a row is kept if any flag in the mode admits its status.
        /// </summary>
        private Func<cf_bp_worker_instance_history, bool> GetWhereForHistoryListingMode(WorkerInstanceHistoryListingMode mode)
        {
            if (mode == WorkerInstanceHistoryListingMode.ALL)
            {
                // Since the ALL enum is set as all the flags ORed together, an actual comparison of mode with the flag does not work when 
                // it is ALL. Instead, this will do nothing.
                return wih => true;
            }
            else
            {
                // Several flags admit more than one status. RUNNING, SUSPENDED, INTERRUPTED and
                // SKIPPED also admit their PARENT variants, CLAIMED also admits GENERATED and
                // COPIED, and REMINDER also admits REMINDER_ESCALATED. For example,
                // RUNNING|COMPLETE keeps running, running-parent and complete rows and drops all
                // others. A status matching none of these strings is dropped.
                return wih =>
                    ((mode.HasFlag(WorkerInstanceHistoryListingMode.RUNNING)
                        && (wih.status == RoutingHistoryStatus.RUNNING.StatusString() || wih.status == RoutingHistoryStatus.RUNNING_PARENT.StatusString()))
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.COMPLETE) && wih.status == RoutingHistoryStatus.COMPLETE.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.SUSPENDED)
                        && (wih.status == RoutingHistoryStatus.SUSPENDED.StatusString() || wih.status == RoutingHistoryStatus.SUSPENDED_PARENT.StatusString()))
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.TERMINATED) && wih.status == RoutingHistoryStatus.TERMINATED.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.INTERRUPTED)
                        && (wih.status == RoutingHistoryStatus.INTERRUPTED.StatusString() || wih.status == RoutingHistoryStatus.INTERRUPTED_PARENT.StatusString()))
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.REASSIGNED) && wih.status == RoutingHistoryStatus.REASSIGNED.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.RELEASED) && wih.status == RoutingHistoryStatus.RELEASED.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.CLAIMED)
                        && (wih.status == RoutingHistoryStatus.CLAIMED.StatusString() || wih.status == RoutingHistoryStatus.GENERATED.StatusString() || wih.status == RoutingHistoryStatus.COPIED.StatusString()))
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.ERROR) && wih.status == RoutingHistoryStatus.ERROR.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.DUEDATEEDITED) && wih.status == RoutingHistoryStatus.DUEDATEEDITED.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.PRIORITYEDITED) && wih.status == RoutingHistoryStatus.PRIORITYEDITED.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.SKIPPED)
                        && (wih.status == RoutingHistoryStatus.SKIPPED.StatusString() || wih.status == RoutingHistoryStatus.SKIPPED_PARENT.StatusString()))
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.RETRYING) && wih.status == RoutingHistoryStatus.RETRYING.StatusString())
                    || (mode.HasFlag(WorkerInstanceHistoryListingMode.REMINDER)
                        && (wih.status == RoutingHistoryStatus.REMINDER.StatusString() || wih.status == RoutingHistoryStatus.REMINDER_ESCALATED.StatusString())));
            }
        }

        /// <summary>
        /// Builds one contract, copying most fields only when the field selector names them.
        /// Unselected Status, ExternalOp and ExternalOpData1 get the "__NA" marker instead. Dates
        /// are localised for the current logged-on user, and nested step, submission, team and user
        /// contracts come from other services.
        /// </summary>
        public virtual WorkerInstanceHistoryDC ConvertToDataContract(cf_bp_worker_instance_history cf_wih)
        {
            WorkerInstanceHistoryDC workerInstanceHistory = new WorkerInstanceHistoryDC();

            // FormsHistoryContext is copied whenever extended data exists, whatever the field
            // selection.
            if (cf_wih.worker_instance_history_extended_data != null)
            {
                workerInstanceHistory.FormsHistoryContext = cf_wih.worker_instance_history_extended_data.history_context;
            }

            // IsSelected receives an expression naming the contract property. _FieldSelector must
            // be non-null from here on.
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.HistoryId))
            {
                workerInstanceHistory.HistoryId = cf_wih.history_id;
            }

            if (_FieldSelector.IsSelected(() => workerInstanceHistory.InstanceId))
            {
                workerInstanceHistory.InstanceId = cf_wih.instance_id;
            }

            // ProcessId never blank
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.ProcessId))
            {
                workerInstanceHistory.ProcessId = cf_wih.process_id;
            }
            // StepId can be blank
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.StepId))
            {
                workerInstanceHistory.StepId = cf_wih.step_id;
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.StartDate))
            {
                if (cf_wih.start_date != null)
                {
                    // The null check ahead keeps the cast away from null. An absent date stays
                    // null instead of being localised.
                    workerInstanceHistory.StartDate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC((DateTime)cf_wih.start_date);
                }
                else
                {
                    workerInstanceHistory.StartDate = null;
                }
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.Finishdate))
            {
                if (cf_wih.finish_date != null)
                {
                    workerInstanceHistory.Finishdate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC((DateTime)cf_wih.finish_date);
                }
                else
                {
                    workerInstanceHistory.Finishdate = null;
                }
            }
            // Status is never blank
            workerInstanceHistory.Status = _FieldSelector.IsSelected(() => workerInstanceHistory.Status) ? cf_wih.status : "__NA";
            // SubmissionId can be blank
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.SubmissionId))
            {
                workerInstanceHistory.SubmissionId = cf_wih.submission_id;
            }
            // These fields use the same "__NA" marker as Status when unselected.
            workerInstanceHistory.ExternalOp = _FieldSelector.IsSelected(() => workerInstanceHistory.ExternalOp) ? cf_wih.external_op : "__NA";
            workerInstanceHistory.ExternalOpData1 = _FieldSelector.IsSelected(() => workerInstanceHistory.ExternalOpData1) ? cf_wih.external_op_data1 : "__NA";
            // With full step population, a step contract is built and its name is then overridden
            // from the first source that applies. The order is: the row's own archive record
            // (matching step and a non-empty built name), then the assigned resume found by id,
            // then the instance's last archive record (matching step, status not "running"), then
            // the instance's last active resume record (matching step).
            if (_InstanceQueryParameters.StepQueryParameters.StepPopulationMode == StepListingMode.ALL)
            {
                // Reaching here means the parameters are non-null, so IntializeSubServices has
                // created _StepServices.
                workerInstanceHistory.Step = this._StepServices.Get(this._WebApiContext, cf_wih);
                if (cf_wih.cf_bp_worker_instnc_to_resume_archive != null && !string.IsNullOrEmpty(workerInstanceHistory.Step.Name)
                    && cf_wih.cf_bp_worker_instnc_to_resume_archive.step_id == cf_wih.step_id)
                {
                    workerInstanceHistory.Step.Name = cf_wih.cf_bp_worker_instnc_to_resume_archive.step_name;
                    workerInstanceHistory.StepName = cf_wih.cf_bp_worker_instnc_to_resume_archive.step_name;
                }
                else if (!string.IsNullOrEmpty(cf_wih.assigned_resume_id))
                {
                    // This is a repository lookup made per converted row. A missing resume leaves
                    // both names as they came from the step service.
                    var resume = this._WorkerInstanceToResumeRepository.Find(cf_wih.assigned_resume_id);
                    if (resume != null)
                    {
                        workerInstanceHistory.Step.Name = resume.step_name;
                        workerInstanceHistory.StepName = resume.step_name;
                    }
                }
                else
                {
                    // LastOrDefault takes whatever order the navigation collection has. No
                    // explicit ordering is applied.
                    var archive = cf_wih.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume_archive.LastOrDefault();
                    if (archive != null && archive.step_id == cf_wih.step_id && workerInstanceHistory.Status != "running")
                    {
                        workerInstanceHistory.Step.Name = archive.step_name;
                        workerInstanceHistory.StepName = archive.step_name;
                    }
                    else
                    {
                        var active = cf_wih.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.LastOrDefault();
                        if (active != null && active.step_id == cf_wih.step_id)
                        {
                            workerInstanceHistory.Step.Name = active.step_name;
                            workerInstanceHistory.StepName = active.step_name;
                        }
                    }
                }
                // End of conversion of step
            }
            else if (_FieldSelector.IsSelected(() => workerInstanceHistory.StepName))
            {
                // Without full step population, only StepName is filled, from the same sources but
                // in a different order. The instance's active resume is checked before its
                // archive, and the row's own archive needs no non-empty name. For example, when
                // both the active and archived records match the step, this branch takes the
                // active name, while the full-step branch takes the archived name unless Status is
                // "running".
                if (cf_wih.cf_bp_worker_instnc_to_resume_archive != null
                    && cf_wih.cf_bp_worker_instnc_to_resume_archive.step_id == cf_wih.step_id)
                {
                    workerInstanceHistory.StepName = cf_wih.cf_bp_worker_instnc_to_resume_archive.step_name;
                }
                else if (!string.IsNullOrEmpty(cf_wih.assigned_resume_id))
                {
                    var resume = this._WorkerInstanceToResumeRepository.Find(cf_wih.assigned_resume_id);
                    if (resume != null)
                    {
                        workerInstanceHistory.StepName = resume.step_name;
                    }
                }
                else
                {
                    var active = cf_wih.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume.LastOrDefault();
                    if (active != null && active.step_id == cf_wih.step_id)
                    {
                        workerInstanceHistory.StepName = active.step_name;
                    }
                    else
                    {
                        var archive = cf_wih.cf_bp_worker_instances.cf_bp_worker_instnc_to_resume_archive.LastOrDefault();
                        if (archive != null && archive.step_id == cf_wih.step_id && workerInstanceHistory.Status != "running")
                        {
                            workerInstanceHistory.StepName = archive.step_name;
                        }
                    }
                }
            }

            // A submission contract is built only under full submission population, when the row
            // has a submission and the sub-service exists.
            if (_InstanceQueryParameters.SubmissionQueryParameters.SubmissionPopulationMode == SubmissionListingMode.ALL)
            {
                if (cf_wih.submission != null && _SubmissionServices != null)
                {
                    workerInstanceHistory.Submission = this._SubmissionServices.ConvertToDataContract(_WebApiContext, cf_wih.submission);
                }
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.TeamAssignedId))
            {
                workerInstanceHistory.TeamAssignedId = cf_wih.team_id;
            }
            // Each row with a team gets a new TeamServices. Its field list is fixed to id, name,
            // both rights and settings, and its other populations are "none".
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.Team) && cf_wih.team != null)
            {
                TeamServices teamServices = new TeamServices(this._WebApiContext, "id,name,yourAdminRights,yourMemberRights,settings", "none", "none", "none");
                workerInstanceHistory.Team = teamServices.ConvertToDataContract(cf_wih.team, -1, 0, "");
            }
            // OwnerClaimed is explicitly null when there is no actor snapshot.
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.OwnerClaimed))
            {
                if (cf_wih.actor_snapshot != null)
                {
                    // A new UserServices is created per row with a fixed argument set. The same
                    // set is used for HistoryTarget below.
                    UserServices userServices = new UserServices(_WebApiContext, "all", "all", "", "", "", "", "none", "", "hide");
                    workerInstanceHistory.OwnerClaimed = userServices.ConvertToDataContract(cf_wih.actor_snapshot, "");
                }
                else
                {
                    workerInstanceHistory.OwnerClaimed = null;
                }
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.ResumeIdGroup))
            {
                workerInstanceHistory.ResumeIdGroup = cf_wih.assigned_resume_id;
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.ArchievedResumeId))
            {
                workerInstanceHistory.ArchievedResumeId = cf_wih.archived_worker_instnc_to_resume;
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.Comment))
            {
                workerInstanceHistory.Comment = cf_wih.assigned_comment;
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.HistoryTarget))
            {
                // HistoryTarget is left untouched when no target snapshot exists.
                if (cf_wih.task_target_snapshot != null)
                {
                    UserServices userServices = new UserServices(_WebApiContext, "all", "all", "", "", "", "", "none", "", "hide");
                    workerInstanceHistory.HistoryTarget = userServices.ConvertToDataContract(cf_wih.task_target_snapshot, "");
                }
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.DueDate))
            {
                // DueDate is set only when present. It is localised in the same way as the start
                // and finish dates.
                if (cf_wih.due_date != null)
                {
                    workerInstanceHistory.DueDate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC((DateTime)cf_wih.due_date);
                }
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.Priority))
            {
                workerInstanceHistory.Priority = cf_wih.current_priority;
            }
            if (_FieldSelector.IsSelected(() => workerInstanceHistory.ReminderName))
            {
                // The reminder is looked up by the row's process id and reminder id. A deleted
                // reminder's name is wrapped in the resource format string, and a reminder that is
                // not found leaves ReminderName unset.
                if (cf_wih.reminder_id != null)
                {
                    var reminder = cf_bp_task_reminders.Get(this._WebApiContext.AppContext, (int)cf_wih.process_id, (int)cf_wih.reminder_id);
                    if (reminder != null)
                    {
                        workerInstanceHistory.ReminderName = !reminder.is_deleted ? reminder.name : string.Format(FormsResource.Properties.Resources.STR_DELETED_STEP_NAME_FORMAT, reminder.name);
                    }
                }
            }
            return workerInstanceHistory;
        }

        /// <summary>
        /// Throws the factory exception with WORKERINSTANCE_HISTORY_MISSING and the id when the
        /// repository finds no row.
        /// </summary>
        protected cf_bp_worker_instance_history CheckExists(int id)
        {
            cf_bp_worker_instance_history result = this._WebApiContext.WorkerInstanceHistoryRepository.Find(id);
            if (result == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.WORKERINSTANCE_HISTORY_MISSING, id);
            }
            return result;
        }

        /// <summary>
        /// Requires a logged-on user stub and then defers to CheckExists. This method performs no
        /// other permission check.
        /// </summary>
        protected cf_bp_worker_instance_history CheckAuthority(int id)
        {
            if (this._WebApiContext.CurrentLogonUserStub == null)
                throw new ArgumentNullException("currentLogonUser");
            return this.CheckExists(id);
        } 
    }
}
