/*
 * Models one branch of a business process instance as an Entity Framework entity, together with
 * the queries and history bookkeeping that the routing engine runs against it. Static finders load
 * branches by id, by reference id or by main instance. Status checks look at sibling branches and
 * open converging gateways to decide whether a process or parent branch still has live work. The
 * history methods keep at most one open entry (null finish date) per branch: each transition
 * closes that entry and may open a new one, and user tasks mirror the result into task metrics. A
 * separate walk climbs the process hierarchy to find the step and branch that catch a raised
 * error.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using System.Linq;

    using Obnevio.Forms.CommonUtils.Exceptions;

    public class cf_bp_worker_instances : IAggregateRoot
    {
        /// <summary>
        /// In-memory flags that are not mapped by any shown code; the Mark methods only ever set
        /// them to true, and only the property setters clear them.
        /// </summary>
        private bool _IsChanged;
        private bool _ToBeDeleted;
        private bool _WriteBackToDb;
        private bool _AllowedToGetSubsequentStep;
        private bool _ExecuteCurrentStep;
        /// <summary>
        /// Starts true, so a branch counts as attached unless MarkAsNotAttachToPersistentLayer or
        /// the setter clears it.
        /// </summary>
        private bool _AttachToPersistentLayer = true;

        /// <summary>
        /// Creates every collection up front, so a new branch can take history or metrics entries
        /// before it is saved. A HashSet has no order, so no method may rely on insertion order.
        /// </summary>
        public cf_bp_worker_instances()
        {
            this.cf_bp_worker_instance_history = new HashSet<cf_bp_worker_instance_history>();
            this.cf_bp_worker_instances_children = new HashSet<cf_bp_worker_instances>();
            this.cf_bp_worker_instances_next = new HashSet<cf_bp_worker_instances>();
            this.cf_bp_worker_instnc_to_resume = new HashSet<cf_bp_worker_instnc_to_resume>();
            this.cf_bp_worker_instnc_to_resume_archive = new HashSet<cf_bp_worker_instnc_to_resume_archive>();
            this.task_metrics_mapping = new HashSet<task_metrics_mapping>();
        }

        public int instance_id { get; set; }

        public int instance_type { get; set; }

        public int? ref_instance_id { get; set; }

        public int bp_instance_id { get; set; }

        public int current_process_id { get; set; }

        public int current_step_id { get; set; }

        public RoutingInstanceStatus status { get; set; }

        public DateTime? update_date { get; set; }

        public int? updated_by_snapshotid { get; set; }

        public int? parent_instance_id { get; set; }

        /// <summary>
        /// Stored as a short and exposed as a bool through IsToBeTerminated.
        /// </summary>
        public short is_tobeterminated { get; set; }

        public int? group_id { get; set; }

        public byte deprecated_current_priority { get; set; }

        public virtual ICollection<cf_bp_worker_instance_history> cf_bp_worker_instance_history { get; set; }

        public virtual cf_bp_steps cf_bp_steps { get; set; }

        public virtual cf_bp_main_instances cf_bp_main_instances { get; set; }

        public virtual ICollection<cf_bp_worker_instances> cf_bp_worker_instances_children { get; set; }

        public virtual cf_bp_worker_instances cf_bp_worker_instances_parent { get; set; }

        public virtual ICollection<cf_bp_worker_instances> cf_bp_worker_instances_next { get; set; }

        public virtual cf_bp_worker_instances cf_bp_worker_instances_prev { get; set; }

        public virtual ICollection<cf_bp_worker_instnc_to_resume> cf_bp_worker_instnc_to_resume { get; set; }

        public virtual ICollection<cf_bp_worker_instnc_to_resume_archive> cf_bp_worker_instnc_to_resume_archive { get; set; }

        public virtual ICollection<task_metrics_mapping> task_metrics_mapping { get; set; }

        public virtual cf_user_snapshot updated_by_snapshot { get; set; }

        /// <summary>
        /// Convert.ToBoolean treats any nonzero short as true, and the setter writes back only 1 or
        /// 0. A stored 2 therefore reads as true and is saved as 1 after a set.
        /// </summary>
        public virtual bool IsToBeTerminated
        {
            get
            {
                return Convert.ToBoolean(this.is_tobeterminated);
            }

            set
            {
                this.is_tobeterminated = Convert.ToInt16(value);
            }
        }

        public bool IsChanged
        {
            get
            {
                return this._IsChanged;
            }

            set
            {
                this._IsChanged = value;
            }
        }

        public bool WriteBackToDb
        {
            get
            {
                return this._WriteBackToDb;
            }

            set
            {
                this._WriteBackToDb = value;
            }
        }

        public bool ToBeDeleted
        {
            get
            {
                return this._ToBeDeleted;
            }

            set
            {
                this._ToBeDeleted = value;
            }
        }

        public bool AllowedToGetSubsequentStep
        {
            get
            {
                return this._AllowedToGetSubsequentStep;
            }

            set
            {
                this._AllowedToGetSubsequentStep = value;
            }
        }

        public bool ExecuteCurrentStep
        {
            get
            {
                return this._ExecuteCurrentStep;
            }

            set
            {
                this._ExecuteCurrentStep = value;
            }
        }

        public bool AttachToPersistentLayer
        {
            get
            {
                return this._AttachToPersistentLayer;
            }

            set
            {
                this._AttachToPersistentLayer = value;
            }
        }

        /// <summary>
        /// Lists as integers the same seven statuses that IsSuspendedOrActive checks, so the two
        /// lists must change together.
        /// </summary>
        public static List<int> SuspendedOrActiveQuery()
        {
            return new List<int> { (int)RoutingInstanceStatus.WaitForTrigger, (int)RoutingInstanceStatus.Sleep, (int)RoutingInstanceStatus.SuspendedDueToError, (int)RoutingInstanceStatus.Running, (int)RoutingInstanceStatus.Ready, (int)RoutingInstanceStatus.SuspendedDueToTaskError, (int)RoutingInstanceStatus.SuspendedDueToTaskPostSubmissionError };
        }

        public bool IsSuspendedOrActive
        {
            get
            {
                return this.status == RoutingInstanceStatus.WaitForTrigger
                    || this.status == RoutingInstanceStatus.Sleep
                    || this.status == RoutingInstanceStatus.SuspendedDueToError
                    || this.status == RoutingInstanceStatus.Running
                    || this.status == RoutingInstanceStatus.Ready
                    || this.status == RoutingInstanceStatus.SuspendedDueToTaskError
                    || this.status == RoutingInstanceStatus.SuspendedDueToTaskPostSubmissionError;
            }
        }

        /// <summary>
        /// Explicitly loads the step reference before returning it, so the result is filled even
        /// when lazy loading does not run.
        /// </summary>
        public cf_bp_steps GetSteps(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).LoadReference(this, wi => wi.cf_bp_steps);
            return this.cf_bp_steps;
        }

        public void Add(IEntityContext appContext)
        {
            IFormsEntities dbContext = EntityModelHelper.GetEntityContext(appContext);
            this._Add(dbContext);
        }

        internal void _Add(IFormsEntities db)
        {
            db.cf_bp_worker_instances.Add(this);
        }

        /// <summary>
        /// Returns null when no branch has the id.
        /// </summary>
        public static cf_bp_worker_instances GetProcessWorkerInstanceById(IEntityContext appContext, int processWorkerInstanceId)
        {
            return _GetProcessWorkerInstanceById(EntityModelHelper.GetEntityContext(appContext), processWorkerInstanceId).FirstOrDefault();
        }

        internal static IQueryable<cf_bp_worker_instances> _GetProcessWorkerInstanceById(IFormsEntities db, int processWorkerInstanceId)
        {
            return db.cf_bp_worker_instances.Where(bpwi => bpwi.instance_id == processWorkerInstanceId);
        }

        /// <summary>
        /// Several branches may share a reference id; without an ordering, FirstOrDefault returns
        /// any one of them.
        /// </summary>
        public static cf_bp_worker_instances GetProcessWorkerInstanceByRefId(IEntityContext appContext, int processWorkerInstanceRefId)
        {
            return (_GetProcessWorkerInstanceByRefId(EntityModelHelper.GetEntityContext(appContext), processWorkerInstanceRefId).FirstOrDefault());
        }

        internal static IQueryable<cf_bp_worker_instances> _GetProcessWorkerInstanceByRefId(IFormsEntities db, int processWorkerInstanceRefId)
        {
            return db.cf_bp_worker_instances.Where(bpwi => bpwi.ref_instance_id == processWorkerInstanceRefId);
        }

        /// <summary>
        /// ObjectContext.GetObjectByKey returns the tracked object when the context already holds
        /// it and otherwise queries the store. It throws when no row has the key, so this method
        /// does not return null for a missing id.
        /// </summary>
        public static cf_bp_worker_instances GetProcessWorkerInstanceByIdFromCache(IEntityContext appContext, int processWorkerInstanceId)
        {
            IFormsEntities dbContext = EntityModelHelper.GetEntityContext(appContext);
            ObjectContext objectContext = dbContext.ConvertToObjectContext();
            EntityKey key = new EntityKey(objectContext.DefaultContainerName + ".cf_bp_worker_instances", "instance_id", processWorkerInstanceId);
            return objectContext.GetObjectByKey(key) as cf_bp_worker_instances;
        }

        public static IEnumerable<cf_bp_worker_instances> GetProcessWorkerInstanceList(IEntityContext appContext, int processInstanceId)
        {
            // Materialised at once with ToList, so later changes to the context do not change the
            // returned list.
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instances.Where(bpwi => bpwi.bp_instance_id == processInstanceId).ToList();
        }

        /// <summary>
        /// Returns a delegate rather than an expression. Passing it to Where or Any on an
        /// IQueryable therefore filters in memory after the id conditions run in the database.
        /// Unlike IsSuspendedOrActive, this set also includes StepExecuted.
        /// </summary>
        public Func<cf_bp_worker_instances, bool> RunningWorkerInstances()
        {
            return wi =>
                wi.status == RoutingInstanceStatus.Ready
                || wi.status == RoutingInstanceStatus.Running
                || wi.status == RoutingInstanceStatus.Sleep
                || wi.status == RoutingInstanceStatus.StepExecuted
                || wi.status == RoutingInstanceStatus.WaitForTrigger
                || wi.status == RoutingInstanceStatus.SuspendedDueToError
                || wi.status == RoutingInstanceStatus.SuspendedDueToTaskError
                || wi.status == RoutingInstanceStatus.SuspendedDueToTaskPostSubmissionError;
        }

        /// <summary>
        /// Looks for other live branches of the same main instance, or for any open converging
        /// gateway in it.
        /// </summary>
        public bool ExistRunningWorkerInstanceOfMainInstance(IEntityContext appContext)
        {
            IFormsEntities dbContext = appContext.GetPersistenceContext();
            // Deferred query; each enumeration below runs it against the store again.
            var wis = dbContext.cf_bp_worker_instances.Where(wi => wi.instance_id != this.instance_id && wi.bp_instance_id == this.bp_instance_id);
            // Every other live branch is passed to UpdateEntity before the check. The reference
            // test against this guards the case where the context returns this same object.
            foreach (var wi in wis.Where(this.RunningWorkerInstances()))
            {
                if (wi != this)
                {
                    dbContext.UpdateEntity(wi);
                }
            }

            // The Any re-runs the query, so it sees the state after the UpdateEntity calls. Any
            // converging instance row for the main instance makes the result true even when no
            // sibling is live.
            return wis.Any(this.RunningWorkerInstances()) || this.IsActiveGatewayExists(appContext);
        }

        public bool IsActiveGatewayExists(IEntityContext appContext)
        {
            // Reads bp_instance_id through cf_bp_main_instances, so that navigation must be loaded
            // or loadable. One converging row for the main instance is enough to return true.
            var convergingInstances = appContext.GetPersistenceContext().cf_bp_converging_instances.Where(ci => ci.bp_instance_id == this.cf_bp_main_instances.bp_instance_id);
            return convergingInstances.Count() > 0;
        }

        public IEnumerable<cf_bp_worker_instances> GetRunningWorkerInstancesofMainInstance()
        {
            // Works on the main instance's loaded worker collection, not on a database query, and
            // leaves out this branch.
            return this.cf_bp_main_instances.cf_bp_worker_instances.Where(wi => wi.instance_id != this.instance_id)
                .Where(this.RunningWorkerInstances());
        }

        /// <summary>
        /// Same as the main-instance check, but limited to siblings under the given parent branch.
        /// The gateway test is limited to those siblings as well.
        /// </summary>
        public bool ExistRunningWokerInstanceOfParentWorkerInstance(int parentWorkerInstanceId, IEntityContext appContext)
        {
            IFormsEntities dbContext = appContext.GetPersistenceContext();
            var wis = dbContext.cf_bp_worker_instances.Where(wi => wi.parent_instance_id == parentWorkerInstanceId && wi.instance_id != this.instance_id && wi.bp_instance_id == this.bp_instance_id);
            foreach (var wi in wis.Where(this.RunningWorkerInstances()))
            {
                if (wi != this)
                {
                    dbContext.UpdateEntity(wi);
                }
            }

            return wis.Any(this.RunningWorkerInstances()) || this.IsActiveGatewayExists(appContext, wis);
        }

        public bool IsActiveGatewayExists(IEntityContext appContext, IEnumerable<cf_bp_worker_instances> workerInstances)
        {
            // Gets the worker ids that hold converging rows for the main instance. The branch set
            // passes only if one of its branches owns such a row.
            var convergeWorkerInstanceId = appContext.GetPersistenceContext().cf_bp_converging_instances.Where(ci => ci.bp_instance_id == this.cf_bp_main_instances.bp_instance_id).Select(cwi => cwi.worker_instance_id);
            return workerInstances.Any(wi => convergeWorkerInstanceId.Contains(wi.instance_id));
        }

        /// <summary>
        /// Determine whether this worker instance is valid for auto retry
        /// </summary>
        /// <param name="excludeWorkFlowRetry">whether to exclude work flow retry or not</param>
        /// <returns>whether this worker instance is valid for auto retry</returns>
        public bool IsValidForAutoRetry(bool excludeWorkFlowRetry)
        {
            // Example: SuspendedDueToError on a workflow step with excludeWorkFlowRetry true gives
            // false, and with it false gives true. A timer step in that status always gives false.
            // SuspendedDueToTaskError gives true whatever the step. The step navigation is read
            // only in the SuspendedDueToError case.
            return (this.status == RoutingInstanceStatus.SuspendedDueToError && (this.cf_bp_steps.step_sub_type != AutomationStepSubType.workflow.ToString() || !excludeWorkFlowRetry) && this.cf_bp_steps.step_sub_type != AutomationStepSubType.timer.ToString()) ||
                this.status == RoutingInstanceStatus.SuspendedDueToTaskError;
        }

        /// <summary>
        /// Create Process Worker Instance.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="processId">The process id.</param>
        public void Create(IEntityContext appContext, int processId)
        {
            IFormsEntities dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Loads the process with its steps preloaded, so GetFirstStep can search them without
            // further queries.
            cf_bp_processes process = cf_bp_processes._GetProcessByProcessId(dbContext, processId, ProcessPreLoading.Steps);

            if (process == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ProcessNotFound, processId);
            }

            cf_bp_steps startStep = cf_bp_steps.GetFirstStep(process);

            if (startStep == null)
            {
                // A process without a business process id reports 0 here through
                // GetValueOrDefault.
                throw CymeTixExceptionFactory.Current.NewException(process.bp_id.GetValueOrDefault(), FormsErrorCode.StartStepNotFound);
            }

            // Sets only the step navigation; this method does not change status or the history.
            this.cf_bp_steps = startStep;
        }

        /// <summary>
        /// Update Process Worker Instance
        /// </summary>
        /// <param name="appContext">The app context.</param>
        /// <param name="isMainInstanceTerminated">Ture to indicate the process instance is terminated.</param>
        public void Update(IEntityContext appContext, bool isMainInstanceTerminated)
        {
            // Every update is stamped with the latest snapshot of the built-in system user,
            // whoever triggered it.
            this.updated_by_snapshot = cf_users.GetSingleUserById(appContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();
            // The value is UTC time but carries the Unspecified kind. AddNewHistory stores its
            // start date the same way.
            this.update_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
        }

        public static int GetRunningWorkerInstanceCount(IEntityContext appContext, int mainInstanceId)
        {
            // Counts branches in WaitForTrigger, Ready, Sleep or one of the three suspended
            // states; a branch in Running or StepExecuted is not counted.
            return EntityModelHelper.GetEntityContext(appContext)
                .cf_bp_worker_instances.Where(bpi => bpi.bp_instance_id == mainInstanceId &&
                (bpi.status == RoutingInstanceStatus.WaitForTrigger || bpi.status == RoutingInstanceStatus.Ready || bpi.status == RoutingInstanceStatus.Sleep || bpi.status == RoutingInstanceStatus.SuspendedDueToError || bpi.status == RoutingInstanceStatus.SuspendedDueToTaskError || bpi.status == RoutingInstanceStatus.SuspendedDueToTaskPostSubmissionError))
                .Count();
        }

        /// <summary>
        /// For repeatable boundary timer, rather than getting the last history finish date of previous step using the step per instance
        /// This method get the last history finish date of the latest past through one repeatable boundary timer when there is chain of repeatable boundary timers
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="instance">The worker instance.</param>
        /// <returns>The last history finish date of the latest past through one repeatable boundary timer</returns>
        public static DateTime? GetLatestFinishTimeForRepeatableBoundaryTimer(IEntityContext appContext, cf_bp_worker_instances instance)
        {
            // Matches history of the same main instance and the same step whose branch was started
            // by the same previous branch, then takes the entry with the latest finish date. The
            // instance's step and previous branch are read to build the filter.
            var history = EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instance_history
                .Where(wih =>
                    wih.cf_bp_worker_instances.bp_instance_id == instance.bp_instance_id &&
                    wih.cf_bp_steps.step_id == instance.cf_bp_steps.step_id &&
                    // whether the worker instance is started by the same boundary timer
                    wih.cf_bp_worker_instances.cf_bp_worker_instances_prev.instance_id == instance.cf_bp_worker_instances_prev.instance_id)
                    .OrderByDescending(wih => wih.finish_date)
                    .FirstOrDefault();

            if (history != null)
            {
                return history.finish_date;
            }

            return null;
        }

        /// <summary>
        /// Get the first start time of the step in the worker instance.
        /// </summary>
        /// <param name="instanceId">The worker instance id.</param>
        /// <param name="stepId">The step id.</param>
        /// <returns>The first start time, or null if the step has no history.</returns>
        public static DateTime? GetFirstStartTimeForStep(IEntityContext appContext, int instanceId, int stepId)
        {
            // Takes the earliest start date among all history entries of that branch and step.
            var history = EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instance_history
                .Where(wih => wih.instance_id == instanceId && wih.step_id == stepId)
                .OrderBy(wih => wih.start_date)
                .FirstOrDefault();

            if (history != null)
            {
                return history.start_date;
            }
            return null;
        }

        public void SetDirty()
        {
            this._IsChanged = true;
        }

        public void MarkAsDeleted()
        {
            this._ToBeDeleted = true;
        }

        public void MarkAsToGetSubsequentStep()
        {
            this._AllowedToGetSubsequentStep = true;
        }

        public void MarkAsExecuteCurrentStep()
        {
            this._ExecuteCurrentStep = true;
        }

        /// <summary>
        /// Mark the Process worker instance as to be saved to database
        /// </summary>
        public void MarkAsWriteBack()
        {
            this._WriteBackToDb = true;
        }

        public void MarkAsNotAttachToPersistentLayer()
        {
            this._AttachToPersistentLayer = false;
        }

        /// <summary>
        /// Closes the open entry as Skipping and records who skipped it and why. It then adds a
        /// Skipped entry and closes it at once, so no entry stays open. The close must come before
        /// the add: GetLastHistory picks an open entry in no fixed order, so two open entries would
        /// make the pick ambiguous.
        /// </summary>
        public cf_bp_worker_instance_history CompleteHistoryForSkip(string comment, cf_user_snapshot user, cf_bp_worker_instnc_to_resume wr = null, bool isUserTask = false)
        {
            var lastHistory = this.CompleteLastHistory(RoutingHistoryStatus.Skipping, witr: wr);

            if (lastHistory != null)
            {
                lastHistory.actor_snapshot = user;
                lastHistory.assigned_comment = comment;
            }

            // New entry takes the default empty comment; the caller's comment stays only on the
            // closed Skipping entry.
            var history = this.AddNewHistory(RoutingHistoryStatus.Skipped, null, user, witr: wr);
            this.CompleteLastHistory(RoutingHistoryStatus.Skipped, witr: wr);

            if (isUserTask)
            {
                // For user tasks the closed Skipped entry is mirrored into task metrics, creating
                // a mapping if the step has none.
                UpdateTaskMetricsMappingLastHistory(history);
            }

            return history;
        }

        /// <summary>
        /// Same order as the skip path: close the open entry as Interrupting, add an Interrupted
        /// entry, then close that one too.
        /// </summary>
        public cf_bp_worker_instance_history CompleteHistoryForInterrupt(string comment, cf_user_snapshot user, cf_bp_worker_instnc_to_resume wr = null, bool isUserTask = false)
        {
            var lastHistory = this.CompleteLastHistory(RoutingHistoryStatus.Interrupting, witr: wr);
            if (lastHistory != null)
            {
                lastHistory.actor_snapshot = user;
                lastHistory.assigned_comment = comment;
            }

            var history = this.AddNewHistory(RoutingHistoryStatus.Interrupted, null, user, witr: wr);
            this.CompleteLastHistory(RoutingHistoryStatus.Interrupted, witr: wr);

            if (isUserTask)
            {
                UpdateTaskMetricsMappingLastHistory(history);
            }

            return history;
        }

        /// <summary>
        /// Unlike skip and interrupt, the new Suspended entry is left open and has no owner, so it
        /// becomes the entry that the next transition closes. No task metrics are written.
        /// </summary>
        public cf_bp_worker_instance_history CompleteHistoryForRetry(string comment, cf_user_snapshot user, cf_bp_worker_instnc_to_resume wr = null, bool isUserTask = false)
        {
            var lastHistory = this.CompleteLastHistory(RoutingHistoryStatus.Retrying, witr: wr);
            if (lastHistory != null)
            {
                lastHistory.actor_snapshot = user;
                lastHistory.assigned_comment = comment;
            }

            return this.AddNewHistory(RoutingHistoryStatus.Suspended, null, null, witr: wr);
        }

        /// <summary>
        /// Copies the open entry into a new open entry first, so the copy keeps the original
        /// status. The original is then closed as ReminderInProgress with the reminder id. The
        /// closed original is returned, not the copy, and null is returned when nothing is open.
        /// </summary>
        public cf_bp_worker_instance_history PreCreateHistoryForReminder(int reminderId)
        {
            cf_bp_worker_instance_history history = this.GetLastHistory();
            if (history != null)
            {
                this.AddCopiedNewHistory(history);
                history.finish_date = DateTime.UtcNow;
                history.status = RoutingHistoryStatus.ReminderInProgress.StatusString();
                history.reminder_id = reminderId;
            }

            return history;
        }

        /// <summary>
        /// Closes the single open entry, if any, and returns it; it returns null without changes
        /// when every entry is closed.
        /// </summary>
        public cf_bp_worker_instance_history CompleteLastHistory(RoutingHistoryStatus status = RoutingHistoryStatus.Complete, cf_bp_worker_instnc_to_resume_archive archive = null, cf_bp_worker_instnc_to_resume witr = null)
        {
            var history = this.GetLastHistory();
            if (history != null)
            {
                history.finish_date = DateTime.UtcNow;
                // Computed before the status changes; GetApproverId reads only the snapshot and
                // submission fields.
                history.approver_id = GetApproverId(history);
                history.status = status.StatusString();
                // Always assigned, so a call without an archive clears any archive link already on
                // the entry.
                history.cf_bp_worker_instnc_to_resume_archive = archive;
                // Due date and priority are copied only when a resume record is given; otherwise
                // the entry keeps its own values.
                if (witr != null)
                {
                    history.due_date = witr.due_date;
                    history.current_priority = witr.current_priority;
                }
            }

            return history;
        }

        /// <summary>
        /// Get approver id from history approver_id column
        /// </summary>
        /// <param name="history">History</param>
        /// <returns>Approver Id</returns>
        private int? GetApproverId(cf_bp_worker_instance_history history)
        {
            if (history.actor_snapshot_id != null)
            {
                return history.actor_snapshot.user_id;
            }
            else if (history.submission_id != null)
            {
                return history.submission.cf_user_snapshot.user_id;
            }
            else if (history.target_snapshot_id != null)
            {
                return history.task_target_snapshot.user_id;
            }
            else
            {
                return null;
            }
        }

        public cf_bp_worker_instance_history GetLastHistory()
        {
            // An open entry is one with no finish date. The collection is not ordered, so the
            // result is only well defined while at most one entry is open.
            return this.cf_bp_worker_instance_history.FirstOrDefault(f => f.finish_date == null);
        }

        public cf_bp_worker_instance_history GetLastCompletedHistory()
        {
            // Among closed entries, the one that finished last.
            return this.cf_bp_worker_instance_history.Where(wih => wih.finish_date != null).OrderByDescending(wih => wih.finish_date).FirstOrDefault();
        }

        /// <summary>
        /// Get last submission id from history, if there are no submission history, return 0.
        /// </summary>
        /// <returns>Last submission id, if there is no submission history, return 0.</returns>
        public int GetLastSubmimissionId()
        {
            var workerInstances = this;
            // Walks back through previous branches while the current one has no history with a
            // submission. Example: for A then B then C, where C has none and B has some, the walk
            // stops at B. If no branch has one, it stops at the first branch.
            while (workerInstances.cf_bp_worker_instances_prev != null && workerInstances.cf_bp_worker_instance_history.All(wih => wih.submission_id == null))
            {
                workerInstances = workerInstances.cf_bp_worker_instances_prev;
            }

            // Only closed entries count here, so a branch whose only submission is on an open
            // entry still yields 0.
            return workerInstances.cf_bp_worker_instance_history.Where(wih => wih.finish_date != null && wih.submission_id != null).OrderByDescending(wih => wih.finish_date).FirstOrDefault()?.submission_id ?? 0;
        }

        public cf_bp_worker_instance_history UpdateAssignedStatusHistory(cf_bp_worker_instnc_to_resume_archive archive = null)
        {
            // Takes the last assigned entry not yet linked to an archived resume record, in
            // collection order.
            var history = this.cf_bp_worker_instance_history.LastOrDefault(f => f.status == "assigned" && f.archived_worker_instnc_to_resume == null);

            if (history != null)
            {
                history.cf_bp_worker_instnc_to_resume_archive = archive;
            }

            return history;
        }

        public cf_bp_worker_instance_history AddNewHistory(RoutingHistoryStatus status, team team = null, cf_user_snapshot owner = null, string comment = "", cf_bp_worker_instnc_to_resume witr = null, int tempHisId = 0)
        {
            var history = new cf_bp_worker_instance_history
            {
                history_id = tempHisId,
                instance_id = this.instance_id,
                step_id = this.current_step_id,
                process_id = this.current_process_id,
                start_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                status = status.StatusString(),
                team = team,
                actor_snapshot = owner,
                assigned_comment = comment == null ? comment : (comment.Length > 500 ? comment.Substring(0, 500) : comment),
            };

            if (witr != null)
            {
                history.due_date = witr.due_date;
                history.current_priority = witr.current_priority;
            }

            this.AddNewHistory(history);
            return history;
        }

        public cf_bp_worker_instance_history AddCopiedNewHistory(cf_bp_worker_instance_history oldHistory)
        {
            // The copy gets a fresh start date and no finish date, so it is open. Reminder id,
            // comment and submission are not copied.
            var history = new cf_bp_worker_instance_history
            {
                instance_id = oldHistory.instance_id,
                step_id = oldHistory.step_id,
                process_id = oldHistory.process_id,
                start_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                status = oldHistory.status,
                team_id = oldHistory.team_id,
                actor_snapshot_id = oldHistory.actor_snapshot_id,
                task_first_assigned_date = oldHistory.task_first_assigned_date,
                due_date = oldHistory.due_date,
                current_priority = oldHistory.current_priority,
            };
            this.AddNewHistory(history);
            return history;
        }

        public static IQueryable<cf_bp_worker_instances> GetRunningInstancesInBP(IEntityContext appContext, int bpid)
        {
            // Deferred query: only branches in one of the seven SuspendedOrActiveQuery statuses,
            // under main instances that are Running, in the given business process.
            var workerInstances = EntityModelHelper.GetEntityContext(appContext).cf_bp_worker_instances.Where(
                i => i.cf_bp_main_instances.cf_bp_processes.cf_business_processes.bp_id == bpid
                && i.cf_bp_main_instances.status == (int)InstanceStatus.Running
                && (i.status == RoutingInstanceStatus.WaitForTrigger || i.status == RoutingInstanceStatus.Sleep || i.status == RoutingInstanceStatus.SuspendedDueToError || i.status == RoutingInstanceStatus.Running || i.status == RoutingInstanceStatus.Ready || i.status == RoutingInstanceStatus.SuspendedDueToTaskError || i.status == RoutingInstanceStatus.SuspendedDueToTaskPostSubmissionError));

            return workerInstances;
        }

        public void AddNewHistory(cf_bp_worker_instance_history history)
        {
            this.cf_bp_worker_instance_history.Add(history);
        }

        /// <summary>
        /// Updates the metrics mapping for the entry's step and branch if one exists. Otherwise it
        /// creates one from the entry.
        /// </summary>
        public void UpdateTaskMetricsMappingLastHistory(cf_bp_worker_instance_history history)
        {
            var step = this.task_metrics_mapping.FirstOrDefault(t => t.cf_bp_steps?.step_id == history.step_id && t.instance_id == history.instance_id);
            if (step != null)
            {
                step.UpdateTaskMetricsMappingLastHistory(history);
                return;
            }

            var createdMetrics = new task_metrics_mapping()
            {
                history_id = history.history_id,
                instance_id = history.instance_id,
                bp_id = history.cf_bp_steps?.cf_bp_processes?.bp_id ?? 0,
                process_id = history.process_id,
                step_id = history.step_id,
                origin_step_name = history.cf_bp_steps?.name,
                creation_date = history.start_date.Value,
                status = history.status,
                due_date = history.due_date,
                finish_date = history.finish_date,
            };
            this.task_metrics_mapping.Add(createdMetrics);
        }

        /// <summary>
        /// Unlike the single-entry version, entries with no matching mapping are skipped, not
        /// created.
        /// </summary>
        public void UpdateTaskMetricsMappingLastAssigned(List<cf_bp_worker_instance_history> lastHistory)
        {
            foreach (var his in lastHistory)
            {
                var step = this.task_metrics_mapping.FirstOrDefault(t => t.instance_id == his.instance_id && t.cf_bp_steps.step_id == his.step_id);
                if (step != null)
                {
                    step.UpdateTaskMetricByWorkerInstanceHistoryLastAssigned(his);
                }
            }
        }

        // find ref instance that enter the ErrorBoundaryEvent/BoundaryEvent, can only find in parent process ref instances
        public static Tuple<cf_bp_worker_instances, cf_bp_steps> findRefInstanceAndCatchErrorStepInAncestorProcess(cf_bp_worker_instances current_wi, int errorId)
        {
            // A branch with no step returns null straight away.
            if (current_wi != null && current_wi.cf_bp_steps != null)
            {
                // On the first pass the step tested is the branch's own step within its own
                // process. Later passes use the step in each ancestor that calls the process just
                // left.
                var subprocess_step = current_wi.cf_bp_steps;
                var curr_process_id = subprocess_step.process_id;
                var current_process = subprocess_step.cf_bp_processes;
                var current_instance = current_wi;
                while (current_process != null)
                {
                    if (subprocess_step != null)
                    {
                        // DoesStepCatchError decides which steps of this process catch errorId
                        // raised at the tested step.
                        var steps = current_process.cf_bp_steps.Where(s => s.DoesStepCatchError(subprocess_step.step_id, errorId));
                        if (steps.Count() > 0)
                        {
                            // Steps that are not catch events are preferred. Among them a step
                            // whose first error mapping names errorId wins over any other, and
                            // catch events are only chosen when no other catcher exists.
                            var step_1 = steps.Where(s => s.step_type != StepType.catchEvent.ToString());
                            var step_2 = step_1.Where(e => e.cf_bp_step_error_mapping.FirstOrDefault().custom_error_id == errorId).FirstOrDefault() ??
                                step_1.FirstOrDefault() ??
                                steps.Where(e => e.cf_bp_step_error_mapping.FirstOrDefault().custom_error_id == errorId).FirstOrDefault() ??
                                steps.FirstOrDefault();
                            // When the catcher is not a catch event, the current branch is
                            // returned. When only catch events catch, the parent branch is
                            // returned, and it may be null.
                            return Tuple.Create(step_1.FirstOrDefault() != null ? current_instance : current_instance?.cf_bp_worker_instances_parent, step_2);
                        }
                        else
                        {
                            // try to looking for boundary step in ancestral process
                            curr_process_id = current_process.process_id;
                            // Climbs one level: the parent process, the step there whose
                            // subprocess is the process just searched, and the parent branch.
                            current_process = current_process.cf_bp_processes_parent;
                            subprocess_step = current_process?.cf_bp_steps.Where(s => s.subprocess_id == curr_process_id).FirstOrDefault();
                            current_instance = current_instance?.cf_bp_worker_instances_parent;
                        }
                    }
                    else
                    {
                        // No step in the parent calls the child process, so the walk ends without
                        // a catcher.
                        return null;
                    }
                }
            }

            // Also reached when the walk climbs past the top process without finding a catcher.
            return null;
        }
    }
}
