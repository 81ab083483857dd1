/*
 * Moves a routed user task (a worker-instance-to-resume record) through claim, release, reassign,
 * complete, cancel and suspend, and also does bulk edits of priority, due date and draft names.
 * Most transitions follow the same path: close the worker instance's last history entry with the
 * outcome, change the task and instance status, open a new history entry, then sync the
 * task-metrics mapping. Claim, release and reassign commit the shared entity context directly,
 * complete and cancel leave saving to the archiving repository, and the two suspend-in-place
 * methods do not commit. Notifications are serialized FormsTaskParameters wrapped in a
 * NotificationContract and queued after the state change. Draft-offline notifications need both a
 * draft id and a step whose auto_offline flag is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using FormsModel.Factories;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.Routing;
using Obnevio.PushNotificationService.SharedContracts;
using Obnevio.PushNotificationService.SharedContracts.Forms;
using WebCommonCtrls;

namespace FormsModel.DomainServices
{
    /// <summary>
    /// The _AppContext field assigned in the constructor is inherited from BaseModel. Every
    /// repository and service below is built on that one context, so entity changes made here are
    /// persisted by a single Commit on _AppContext.
    /// </summary>
    public class UserTaskService: BaseModel
    {
        #region prvate members
        /// <summary>
        /// The repository fields and _TeamUserService are assigned only by the IEntityContext
        /// constructor. An instance built with the parameterless constructor leaves them null, so
        /// any method that uses them needs the context-taking constructor.
        /// </summary>
        private IWorkerInstanceToResumeRepository _WorkerInstanceToResumeRepository;
        private IWorkerInstanceHistoryRepository _WorkerInstanceHistoryRepository;
        private IUserRepository _UserRepository;
        private ISubmissionRepository _SubmissionRepository;
        /// <summary>
        /// Backing field for the lazily created notification service below; it stays null until the
        /// property is first read.
        /// </summary>
        private NotificationService _notificationService;
        /// <summary>
        /// Creates the NotificationService on first read and returns that same instance on every
        /// later read for the life of this service object.
        /// </summary>
        private NotificationService _NotificationService
        {
            get
            {
                if (this._notificationService == null)
                {
                    this._notificationService = new NotificationService();
                }
                return this._notificationService;
            }
        }
        /// <summary>
        /// Backing field for the lazily created draft notification service; it stays null until
        /// first read.
        /// </summary>
        private DraftNotificationService _draftNotificationService;
        /// <summary>
        /// Creates the DraftNotificationService on first read and reuses it afterwards. It is used
        /// only for draft-offline messages on claim, reassign, complete and cancel.
        /// </summary>
        private DraftNotificationService _DraftNotificationService
        {
            get
            {
                if (this._draftNotificationService == null)
                {
                    this._draftNotificationService = new DraftNotificationService();
                }
                return this._draftNotificationService;
            }
        }
        /// <summary>
        /// Expands a team into its member users. ReassignTask uses it to find notification
        /// recipients and the users behind team approvers.
        /// </summary>
        private TeamUserService _TeamUserService;
        #endregion

        /// <summary>
        /// Leaves the context and repositories unset. Only the lazily created notification services
        /// work on an instance built this way.
        /// </summary>
        public UserTaskService()
        {
        }
        /// <summary>
        /// Chains to the parameterless constructor, stores the context, then builds each repository
        /// and the team-user service on that same context.
        /// </summary>
        public UserTaskService(IEntityContext appContext)
            : this()
        {
            this._AppContext = appContext;
            this._WorkerInstanceToResumeRepository = new WorkerInstanceToResumeRepository(appContext);
            this._WorkerInstanceHistoryRepository = new WorkerInstanceHistoryRepository(appContext);
            this._UserRepository = new UserRepository(appContext);
            this._SubmissionRepository = new SubmissionRepository(appContext);
            _TeamUserService = new TeamUserService(appContext);
        }

        /// <summary>
        /// The user takes ownership of an available task. The open history entry is closed as
        /// Claimed, the task gets an owner, an optional team and a fresh assign date, and a new
        /// Assigned history entry is opened for the new owner. After the commit, a ClaimTask
        /// notification carrying the before and after task views is queued. A draft-offline notice
        /// follows if the step is auto-offline.
        /// </summary>
        public void ClaimTask(cf_bp_worker_instnc_to_resume wr, cf_users user, team teamClaim = null, string comment = null)
        {
            // This one snapshot is used as the history actor, the new task owner, the owner on the
            // new history entry and the notification actor.
            cf_user_snapshot userSnapshot = user.GetLatestSnapshot();

            cf_bp_worker_instances wi = wr.cf_bp_worker_instances;
            NotificationFactory notFac = NotificationFactory.Instance;

            // Closes the currently open history entry with Claimed and ties it to this resume
            // record. The returned entry then gets the actor and the comment.
            cf_bp_worker_instance_history h = wi.CompleteLastHistory(
                RoutingHistoryStatus.Claimed, 
                witr: wr
                );

            h.actor_snapshot = userSnapshot;
            h.assigned_comment = comment;

            // Captured before any field changes, so the notification can report the task as it was
            // before the claim.
            FormsTask prevTask = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name);

            wr.status = WorkerInstanceToResumeStatus.ClaimTask;
            wr.task_owner_snapshot = userSnapshot;
            // A null teamClaim clears the task's team rather than keeping the old one.
            wr.team = teamClaim;
            wr.assign_date = DateTime.UtcNow;

            // Opens the next history entry as Assigned to the claiming user, with the task's team
            // and an empty comment.
            cf_bp_worker_instance_history newh = wi.AddNewHistory(RoutingHistoryStatus.Assigned, wr.team, userSnapshot, "", wr, 0);

            wi.status = RoutingInstanceStatus.Assigned;

            wi.update_date = DateTime.UtcNow;
            wi.updated_by_snapshot = user.GetLatestSnapshot();

            // The closed Claimed entry is passed as the last-assigned record and the new entry as
            // the last history, which keeps the metrics mapping in step with the history rows.
            wi.UpdateTaskMetricsMappingLastAssigned(new List<cf_bp_worker_instance_history> { h }); // sync the two history tables
            wi.UpdateTaskMetricsMappingLastHistory(newh);
            // The state is committed before the notification is built, so the task view sent out
            // matches what is stored.
            _AppContext.Commit();

            // Task is generated again after the changes, so Task shows the claimed state and
            // PreviousTask shows the state captured earlier.
            FormsTaskParameters formsTaskParam = new FormsTaskParameters()
            {
                Event = FormsTopic.Task.ClaimTask,
                Task = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name),
                PreviousTask = prevTask,
                Actor = userSnapshot == null ? null : notFac.GenerateFormsUser(userSnapshot),
                Comment = comment
            };
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string notificationMessageString = serializer.Serialize(formsTaskParam);

            NotificationContract notificationContract = new NotificationContract()
            {
                Topic = FormsTopic.Task.ClaimTask,
                Message = notificationMessageString,
                Application = RegisteredApplication.FormsServerAppName.ToString()
            };
            
            // This call is not wrapped in IgnoreExceptions. A failure here reaches the caller
            // after the claim has already been committed.
            _NotificationService.QueueSendTaskNotifications(notificationContract, Factories.NotificationFactory.Instance.GenerateSidsFromWorkerResume(_AppContext, wr));

            // send draft offline notification
            bool autoOfflineStep = wr.cf_bp_worker_instances.cf_bp_steps.auto_offline == 1;
            // The draft notice needs a draft id and an auto_offline value of exactly 1. For
            // example, draft_id 42 on an auto-offline step with no form id sends ClaimDraft for
            // draft 42 with form id 0.
            if (wr.draft_id != null && autoOfflineStep)
            {
                _DraftNotificationService.SendTaskDraftNotification(wr.draft_id!.Value, wr.resume_id, wr.form_id ?? 0, FormsTopic.Task.ClaimDraft, userSnapshot, prevTask);
            }
        }

        /// <summary>
        /// Undoes a claim. The open history entry is closed as Released, the owner is cleared so
        /// the task is available to its team again, and a new unowned Assigned history entry is
        /// opened. After the commit a ReleaseTask notification is queued. No draft notice is sent
        /// on release.
        /// </summary>
        public void ReleaseTask(cf_bp_worker_instnc_to_resume wr, cf_users user, string comment = null)
        {
            cf_user_snapshot ownerSnapshot = wr.task_owner_snapshot;
            cf_user_snapshot userSnapshot = user.GetLatestSnapshot();

            cf_bp_worker_instances wi = wr.cf_bp_worker_instances;
            NotificationFactory notFac = NotificationFactory.Instance;

            // Closes the open history entry with Released and ties it to this resume record.
            cf_bp_worker_instance_history h = wi.CompleteLastHistory(RoutingHistoryStatus.Released, witr: wr);
            h.actor_snapshot = userSnapshot;
            h.assigned_comment = comment;

            // Captured before the owner is cleared, so PreviousTask in the notification still
            // shows the releasing owner.
            FormsTask prevTask = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name);

            wr.status = WorkerInstanceToResumeStatus.Available;
            // With no owner and status Available, the task returns to the team pool. The team set
            // by an earlier claim is left in place.
            wr.task_owner_snapshot = null;
            wr.assign_date = DateTime.UtcNow;

            // The new Assigned entry has a null actor snapshot, which marks it as assigned to the
            // team and not to a person.
            cf_bp_worker_instance_history newh = wi.AddNewHistory(RoutingHistoryStatus.Assigned, wr.team, null, "", wr, 0);

            wi.status = RoutingInstanceStatus.Assigned;
            wi.update_date = DateTime.UtcNow;
            wi.updated_by_snapshot = userSnapshot;

            wi.UpdateTaskMetricsMappingLastAssigned(new List<cf_bp_worker_instance_history> { h }); // sync the two history tables
            wi.UpdateTaskMetricsMappingLastHistory(newh);
            // Committed before the notification for the same reason as in ClaimTask: the generated
            // task view must match the stored state.
            _AppContext.Commit();

            //send notification 
            FormsTaskParameters formsTaskParam = new FormsTaskParameters()
            {
                Event = FormsTopic.Task.ReleaseTask,
                Task = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name),
                PreviousTask = prevTask,
                Actor = userSnapshot == null ? null : notFac.GenerateFormsUser(userSnapshot),
                Comment = comment
            };
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string notificationMessageString = serializer.Serialize(formsTaskParam);

            NotificationContract notificationContract = new NotificationContract()
            {
                Topic = FormsTopic.Task.ReleaseTask,
                Message = notificationMessageString,
                Application = RegisteredApplication.FormsServerAppName.ToString()
            };
            // Like ClaimTask, this send is not wrapped, so a notification failure surfaces after
            // the commit.
            _NotificationService.QueueSendTaskNotifications(notificationContract, Factories.NotificationFactory.Instance.GenerateSidsFromWorkerResume(_AppContext, wr));
        }

        /// <summary>
        /// reassign the task
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="approvers"></param>
        /// <param name="user"></param>
        /// <param name="keepDraft"></param>
        /// <param name="comment"></param>
        public void ReassignTask(cf_bp_worker_instnc_to_resume wr, IEnumerable<cf_bp_instance_approvers> approvers, cf_users user, bool keepDraft, string comment = null)
        {
            // The set gathers sids of both the old and the new approvers, and a user who is in
            // both groups is notified only once.
            NotificationFactory notFac = NotificationFactory.Instance;
            var notificationSids = new HashSet<string>();

            cf_user_snapshot currentUserSnapshot = user.GetLatestSnapshot();

            cf_bp_worker_instances wi = wr.cf_bp_worker_instances;
            FormsTask prevTask = notFac.GenerateFormsTask(
                wr,
                wi.cf_bp_main_instances.title,
                wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name
                );

            // Old recipients are collected here, before the approver rows are removed below. Any
            // exception only loses the old-approver part of the recipient set.
            CommonUtility.IgnoreExceptions(() =>
            {
                // Notify the old approvers (if the task is assigned to a team, the approvers are the team)
                if (wr.team != null)
                {
                    notificationSids.UnionWith(_TeamUserService.GetAllTeamUsers(wr.team).Select(m => m.Sid));
                }
                notificationSids.UnionWith(wr.cf_bp_instance_approvers
                    .Where(a => a.cf_user_snapshot != null)
                    .Select(s => s.cf_user_snapshot.sid));
            });
            // Approvers that have no user snapshot, or whose snapshot has no user, stand for a
            // team and expand to all its members. The sequence is deferred, so each later Count,
            // Any or FirstOrDefault runs the expansion again.
            IEnumerable<cf_users> approverUsers = approvers.SelectMany(a =>
            {
                if (a.cf_user_snapshot == null || a.cf_user_snapshot.cf_users == null)
                {
                    return _TeamUserService.GetAllTeamUsers(a.team).Select(t => t.cf_users).ToArray();
                }
                return new cf_users[] { a.cf_user_snapshot.cf_users };
            });
            // This is false only when the task is unowned, has a team, resolves to exactly one
            // approver user, and that user is the current user. Example: an unowned team task
            // reassigned to a single user who is the caller gives false, so no reassign email is
            // sent. Two target users, or one user other than the caller, give true.
            bool isAssignedToMultipleUsers = !(wr.task_owner_snapshot == null && wr.team_id != null && approverUsers.Count() == 1) || !approverUsers.Any(a => a.user_id == user.user_id);

            // archive resume
            cf_bp_worker_instnc_to_resume_archive archiveResumeToAdd = _WorkerInstanceToResumeRepository.ArchiveWorkerResume(wr, WorkerResumeArchiveReason.Reassign, user: currentUserSnapshot);

            // release task
            cf_bp_worker_instance_history h = wi.CompleteLastHistory(RoutingHistoryStatus.Reassigned, archiveResumeToAdd, wr);

            h.actor_snapshot = currentUserSnapshot;
            // Records which resume the closed entry belonged to, alongside the actor and the
            // comment.
            h.assigned_resume_id = wr.resume_id;
            h.assigned_comment = comment;

            wr.status = WorkerInstanceToResumeStatus.Available;
            wr.task_owner_snapshot = null;
            wr.assign_date = DateTime.UtcNow;
            // Counts reassignments of this resume record; each reassign adds one.
            wr.resume_count++;

            // remove old task approvers first, then add approvers
            cf_bp_instance_approvers.RemoveRange(_AppContext, wr.cf_bp_instance_approvers);
            wr.cf_bp_instance_approvers = new HashSet<cf_bp_instance_approvers>();

            //add or update the owner team|| reset owner team
            wr.team = approvers.First().team;

            //save worker instance to resume approvers
            var approversList = wr.AddApproversAndHistory(h, approvers, RoutingHistoryStatus.Reassigned);

            //add history
            // first form step outcome is submit, do not record it. drafts will have a form id
            RoutingHistoryStatus status = wr.form_id == null || wr.form_id == 0 ? RoutingHistoryStatus.AutoReassigned : RoutingHistoryStatus.Assigned;
            // Numbers the new entry one past the last approver history entry. For example, if the
            // last approver entry has history_id 12, the new entry gets 13 and sorts after it.
            cf_bp_worker_instance_history hNew = wi.AddNewHistory(status, wr.team, currentUserSnapshot, "", wr, approversList.Last().history_id + 1);

            //update worker instance summary
            wi.status = status == RoutingHistoryStatus.AutoReassigned ? RoutingInstanceStatus.Suspended : RoutingInstanceStatus.Assigned;
            wi.update_date = DateTime.UtcNow;
            wi.updated_by_snapshot = currentUserSnapshot;

            // May pick an owner automatically and change wr.status, which is why the suspended
            // status is applied again on the next step.
            wr.TryAutoAssignTask();

            // need to save the status after TryAutoAssignTask as it could be overwritten
            wr.status = status == RoutingHistoryStatus.AutoReassigned ? WorkerInstanceToResumeStatus.Suspended : wr.status;

            // sync the two history tables
            wi.UpdateTaskMetricsMappingLastAssigned(approversList);
            wi.UpdateTaskMetricsMappingLastHistory(hNew);

            // All reassign changes are saved in this one commit: the archive, the closed and new
            // history, the approver rows and the task fields.
            _AppContext.Commit();

            // An AutoReassigned task is suspended, so it gets no draft notice, no email and no
            // notification.
            if (status != RoutingHistoryStatus.AutoReassigned)
            {
                bool autoOfflineStep = wr.cf_bp_worker_instances.cf_bp_steps.auto_offline == 1;
                // send draft offline notification
                if (wr.draft_id != null && keepDraft && autoOfflineStep)
                {
                    // reassign to user draft
                    string taskOwnerSid = approverUsers.Count() == 1 && approverUsers.FirstOrDefault().sid != user.sid && wr.owner_snapshot_id != null
                        ? approverUsers.FirstOrDefault().sid
                        : null;

                    _DraftNotificationService.SendTaskDraftNotification(wr.draft_id!.Value, wr.resume_id, wr.form_id ?? 0, FormsTopic.Task.ReassignDraft, currentUserSnapshot, prevTask, taskOwnerSid);
                }

                // An email failure is logged through the exception factory and swallowed, so the
                // reassign, which is already committed, still returns normally.
                if (isAssignedToMultipleUsers)
                {
                    try
                    {
                        EmailSendService emailService = new EmailSendService(this._AppContext);
                        emailService.SendEmailForReassign(wi, wr, currentUserSnapshot.GetDisplayName(), comment);
                    }
                    catch (Exception ex)
                    {
                        CymeTixExceptionFactory.Current.NewExceptionToLog(ex);
                    }
                }

                //send notification for reassign task
                CommonUtility.IgnoreExceptions(() =>
                {
                    // PreviousTask still holds the view captured before the reassign, while Task
                    // shows the new assignment.
                    FormsTaskParameters formsTaskParam = new FormsTaskParameters()
                    {
                        Event = FormsTopic.Task.ReassignTask,
                        Task = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name),
                        PreviousTask = prevTask,
                        Actor = currentUserSnapshot == null ? null : notFac.GenerateFormsUser(currentUserSnapshot),
                        Comment = comment
                    };
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    string notificationMessageString = serializer.Serialize(formsTaskParam);

                    var notificationContract = new NotificationContract()
                    {
                        Topic = FormsTopic.Task.ReassignTask,
                        Message = notificationMessageString,
                        Application = RegisteredApplication.FormsServerAppName.ToString()
                    };

                    // Notify the new approvers (if the task is assigned to a team, the approvers are the team)
                    if (wr.team != null)
                    {
                        // wr.team is now the new team, so its members join the old recipients
                        // already in the set.
                        notificationSids.UnionWith(_TeamUserService.GetAllTeamUsers(wr.team).Select(m => m.Sid));
                    }
                    notificationSids.UnionWith(approvers
                            .Where(a => a.cf_user_snapshot != null)
                            .Select(s => s.cf_user_snapshot.sid));
                    // Sent after the commit. Any failure, including failures in the team lookups
                    // above, is swallowed by IgnoreExceptions.
                    _NotificationService.QueueSendTaskNotifications(notificationContract, notificationSids);
                });
            }
        }

        /// <summary>
        /// Finishes a task. The open history entry is closed as Completed, any draft is deleted,
        /// and the resume is archived and removed. The new archive row is linked to the closed
        /// history entry and returned. With a submission, a draft-offline notice and a CompleteTask
        /// notification are also produced. A null submission completes the task silently and
        /// archives it with no actor.
        /// </summary>
        public cf_bp_worker_instnc_to_resume_archive CompleteTask(cf_bp_worker_instnc_to_resume wr, cf_submissions submission)
        {
            NotificationFactory notFac = NotificationFactory.Instance;
            NotificationContract notificationTemplate = null;
            IEnumerable<string> recipientSids = null;
            cf_bp_worker_instnc_to_resume_archive archiveResrumeAdded = null;

            cf_bp_worker_instances wi = wr.cf_bp_worker_instances;

            // Closed first, with no archive yet; the archive is attached further down, after
            // ArchiveAndDeleteWorkerResume creates it.
            cf_bp_worker_instance_history currentHistory = wi.CompleteLastHistory(RoutingHistoryStatus.Completed, null, wr);
            wi.UpdateTaskMetricsMappingLastHistory(currentHistory);

            // Only a completion that comes with a submission triggers the draft notice, and the
            // submitting user's snapshot is its actor.
            if (submission != null) // when the task has been completed by submission
            {
                bool autoOfflineStep = wr.cf_bp_worker_instances.cf_bp_steps.auto_offline == 1;
                // send draft offline notification
                if (wr.draft_id != null && autoOfflineStep)
                {
                    _DraftNotificationService.SendTaskDraftNotification(wr.draft_id!.Value, wr.resume_id, wr.form_id ?? 0, FormsTopic.Task.CompleteDraft, submission.cf_user_snapshot);
                }
            }

            // delete the draft
            if (wr.draft_id != null)
            {
                // The draft is deleted whether or not a submission was given.
                _SubmissionRepository.Delete(wr.draft_id);
            }

            if (submission != null)
            {
                // generate notification template
                CommonUtility.IgnoreExceptions(() =>
                {
                    FormsTaskParameters formsTaskParam = new FormsTaskParameters()
                    {
                        Event = FormsTopic.Task.CompleteTask,
                        Task = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name, submission.submission_id == 0 ? (int?)null : submission.submission_id),
                        PreviousTask = null,
                        Actor = notFac.GenerateFormsUser(submission.cf_user_snapshot),
                        Comment = submission.comment
                    };

                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    string notificationMessageString = serializer.Serialize(formsTaskParam);

                    notificationTemplate = new NotificationContract()
                    {
                        Topic = FormsTopic.Task.CompleteTask,
                        Message = notificationMessageString,
                        Application = RegisteredApplication.FormsServerAppName.ToString()
                    };

                    recipientSids = notFac.GenerateSidsFromWorkerResume(_AppContext, wr);
                });
            }

            // archive resume
            archiveResrumeAdded = _WorkerInstanceToResumeRepository.ArchiveAndDeleteWorkerResume(wr, WorkerResumeArchiveReason.InstanceCompleted,
                    user: submission == null ? null : submission.cf_user_snapshot,
                    submission: submission);

            // assign archive to history which will be saved when ArchiveAndDeleteWorkerResume commits
            currentHistory.cf_bp_worker_instnc_to_resume_archive = archiveResrumeAdded;

            // Queued only when the template was built, which needs a submission and no exception
            // during the build step.
            CommonUtility.IgnoreExceptions(() =>
            {
                if (notificationTemplate != null)
                {
                    // Send the notification after we commit changes, make sure the source resume is deleted before we query the receipt sids (Use receipt because resume may have been deleted)
                    _NotificationService.QueueSendTaskNotifications(notificationTemplate, recipientSids);
                }
            });

            // Returns the archive row created by ArchiveAndDeleteWorkerResume.
            return archiveResrumeAdded;
        }

        /// <summary>
        /// cancel the task
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="workerResumeArchiveReason"></param>
        /// <param name="userId"></param>
        /// <param name="comment"></param>
        /// <param name="bulkUpdate"></param>
        public cf_bp_worker_instnc_to_resume_archive CancelTask(
            cf_bp_worker_instnc_to_resume wr,
            WorkerResumeArchiveReason workerResumeArchiveReason,
            int userId = -1,
            string comment = null,
            bool bulkUpdate = false
            )
        {
            // The reason picks how history is closed. InstanceTerminated closes it as Canceled and
            // sets the task status to Canceled; Skipped and Interrupted use the skip and interrupt
            // helpers with the actor looked up from userId. A CancelTask notification is then
            // built, a draft notice goes to the owner if there is one, and the resume is archived
            // and deleted. Only the InstanceTerminated branch keeps a history entry to link the
            // archive to.
            NotificationFactory notFac = NotificationFactory.Instance;
            NotificationContract notificationTemplate = null;
            IEnumerable<string> recipientSids = null;
            cf_bp_worker_instnc_to_resume_archive archiveResrumeAdded = null;
            cf_bp_worker_instance_history h = null;
            cf_bp_worker_instances wi = null;

            // Any reason other than the three handled here leaves wi and h null, so no history is
            // closed and the archive is not linked to a history entry below.
            if (workerResumeArchiveReason == WorkerResumeArchiveReason.InstanceTerminated)
            {
                // cancel default user 
                wi = wr.cf_bp_worker_instances;

                // update history for canceled worker instance
                h = wi.CompleteLastHistory(RoutingHistoryStatus.Canceled, null, wr);

                // The metrics mapping is only touched when an entry came back.
                if (h != null)
                {
                    // need to update the last updated time for the work settings to load the latest values
                    wi.UpdateTaskMetricsMappingLastHistory(h);
                }

                // Only instance termination marks the task Canceled before it is archived; skip
                // and interrupt leave wr.status as it is.
                wr.status = WorkerInstanceToResumeStatus.Canceled;
            }
            else if (workerResumeArchiveReason == WorkerResumeArchiveReason.Skipped)
            {
                //for skipped task
                wi = wr.cf_bp_worker_instances;

                // userId defaults to -1 when the caller gives none, and the snapshot found for it
                // is passed to the skip helper as it is.
                cf_user_snapshot actorUserSnapshot = _UserRepository.GetSnapshotByUserId(userId);

                // The helper closes the history for a skip with the comment and the actor. The
                // trailing true is passed unchanged.
                wi.CompleteHistoryForSkip(comment, actorUserSnapshot, wr, true);

            }
            else if (workerResumeArchiveReason == WorkerResumeArchiveReason.Interrupted)
            {
                //for interrupted task
                wi = wr.cf_bp_worker_instances;

                cf_user_snapshot actorUserSnapshot = _UserRepository.GetSnapshotByUserId(userId);

                // This is the interrupt version of the skip call above, with the same arguments.
                wi.CompleteHistoryForInterrupt(comment, actorUserSnapshot, wr, true);

            }

            // generate notification template
            CommonUtility.IgnoreExceptions(() =>
            {
                // The cancel notification has no actor, comment or previous task; only the task
                // view is sent.
                FormsTaskParameters formsTaskParam = new FormsTaskParameters()
                {
                    Event = FormsTopic.Task.CancelTask,
                    Task = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name),
                    PreviousTask = null,
                    Actor = null,
                    Comment = null
                };


                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string notificationMessageString = serializer.Serialize(formsTaskParam);

                notificationTemplate = new NotificationContract()
                {
                    Topic = FormsTopic.Task.CancelTask,
                    Message = notificationMessageString,
                    Application = RegisteredApplication.FormsServerAppName.ToString()
                };


                // Notify all the task approvers
                recipientSids = notFac.GenerateSidsFromWorkerResume(_AppContext, wr);
            });

            // The draft notice uses the task owner as its actor, so it needs an owner, a draft and
            // an auto-offline step. An unclaimed task gets no cancel draft notice.
            bool autoOfflineStep = wr.cf_bp_worker_instances.cf_bp_steps.auto_offline == 1;
            // send draft offline notification
            if (wr.draft_id != null && autoOfflineStep && wr.task_owner_snapshot != null)
            {
                _DraftNotificationService.SendTaskDraftNotification(wr.draft_id!.Value, wr.resume_id, wr.form_id ?? 0, FormsTopic.Task.CancelDraft, wr.task_owner_snapshot);
            }

            // With bulkUpdate true, the repository is told not to commit, so a caller cancelling
            // many tasks can save them together.
            archiveResrumeAdded = _WorkerInstanceToResumeRepository.ArchiveAndDeleteWorkerResume(wr, workerResumeArchiveReason, commitChanges: !bulkUpdate);

            // Links the archive to the Canceled entry. This happens only on the InstanceTerminated
            // path, the only path that sets h.
            if (h != null)
            {
                // add worker instance to resume archive to history for future use
                h.cf_bp_worker_instnc_to_resume_archive = archiveResrumeAdded;
            }

            // Recipients were computed above, before the resume was deleted. Queuing failures are
            // swallowed.
            CommonUtility.IgnoreExceptions(() =>
            {
                if (notificationTemplate != null)
                {
                    // Send the notification after we commit the changes, make sure the source resume is deleted before we query the receipt sids (Use receipt because resume may have been deleted)
                    _NotificationService.QueueSendTaskNotifications(notificationTemplate, recipientSids);
                }
            });

            // Returns the archive row so callers can keep working with the removed task.
            return archiveResrumeAdded;
        }

        /// <summary>
        /// to be concise - supspend task will change task status to suspended, and task instance status to suspend as well. add a new history item for suspended
        /// </summary>
        /// <param name="wr"></param>
        public void SuspendTask(cf_bp_worker_instnc_to_resume wr, FormsErrorCode errorCode, bool doNotification)
        {
            // Suspends in place. Both statuses become Suspended, the open history entry is closed
            // as Suspended (or SuspendedToRouteSubTasks), and a new AutoReassigned entry is
            // opened. Nothing is committed here.
            cf_bp_worker_instances wi = wr.cf_bp_worker_instances;

            wr.status = WorkerInstanceToResumeStatus.Suspended;
            wi.status = RoutingInstanceStatus.Suspended;

            // Only UnableToRouteSubTasks maps to the specific sub-task status; every other error
            // code gives the plain Suspended status.
            var suspendedHistoryStatus = errorCode == FormsErrorCode.UnableToRouteSubTasks ? RoutingHistoryStatus.SuspendedToRouteSubTasks : RoutingHistoryStatus.Suspended;
            wi.CompleteLastHistory(suspendedHistoryStatus, null, wr);

            // The new entry has no actor and keeps the task's current team, with history id
            // argument 0 as in ClaimTask and ReleaseTask.
            cf_bp_worker_instance_history h = wi.AddNewHistory(RoutingHistoryStatus.AutoReassigned, wr.team, null, "", wr, 0);

            // need to update the last updated time for the work settings to load the latest values
            wi.UpdateTaskMetricsMappingLastHistory(h);

            // When notifications are requested, a suspension is announced with the CancelTask
            // event and topic. The build and the send are each wrapped in IgnoreExceptions.
            if (doNotification)
            {
                NotificationFactory notFac = NotificationFactory.Instance;
                NotificationContract notificationTemplate = null;
                IEnumerable<string> recipientSids = null;
                CommonUtility.IgnoreExceptions(() =>
                {
                    // generate notification template
                    FormsTaskParameters formsTaskParam = new FormsTaskParameters()
                    {
                        Event = FormsTopic.Task.CancelTask,
                        Task = notFac.GenerateFormsTask(wr, wi.cf_bp_main_instances.title, wi.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name),
                        PreviousTask = null,
                        Actor = null,
                        Comment = null
                    };

                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    string notificationMessageString = serializer.Serialize(formsTaskParam);

                    notificationTemplate = new NotificationContract()
                    {
                        Topic = FormsTopic.Task.CancelTask,
                        Message = notificationMessageString,
                        Application = RegisteredApplication.FormsServerAppName.ToString()
                    };

                    // Notify all the task approvers
                    recipientSids = notFac.GenerateSidsFromWorkerResume(_AppContext, wr);
                });

                CommonUtility.IgnoreExceptions(() =>
                {
                    if (notificationTemplate != null)
                    {
                        // Send the notification after we commit the changes, make sure the source resume is deleted before we query the receipt sids (Use receipt because resume may have been deleted)
                        _NotificationService.QueueSendTaskNotifications(notificationTemplate, recipientSids);
                    }
                });
            }
        }

        /// <summary>
        /// When the step has auto-retry, it suspends directly without creating job history
        /// </summary>
        /// <param name="wr"></param>
        public void SuspendTaskInAutoRetry(cf_bp_worker_instnc_to_resume wr)
        {
            // For auto-retry steps: sets both statuses to Suspended and rewrites the status of the
            // last history entry to AutoReassigned. No entry is closed or added, and nothing is
            // committed.
            cf_bp_worker_instances wi = wr.cf_bp_worker_instances;

            wr.status = WorkerInstanceToResumeStatus.Suspended;
            wi.status = RoutingInstanceStatus.Suspended;
            var history = wi.GetLastHistory();
            // The status is stored as the string form of the enum value, produced by StatusString.
            history.status = RoutingHistoryStatusExtension.StatusString(RoutingHistoryStatus.AutoReassigned);
        }

        public void SuspendTaskAfterSubmission(cf_bp_worker_instances wi, cf_submissions submission)
        {
            // Also blocks the instance from getting its next step until this flag is set back.
            wi.status = RoutingInstanceStatus.SubmittedSuspended;
            wi.AllowedToGetSubsequentStep = false;

            // Last throws if the instance has no history entries, so at least one entry must exist
            // before this call.
            cf_bp_worker_instance_history lastH = wi.cf_bp_worker_instance_history.Last();
            // The last entry is relabelled in place, not closed through CompleteLastHistory.
            lastH.status = RoutingHistoryStatusExtension.StatusString(RoutingHistoryStatus.SubmittedSuspended);

            // Opens a new SubmittedSuspended entry with no team, actor or resume.
            cf_bp_worker_instance_history h = wi.AddNewHistory(RoutingHistoryStatus.SubmittedSuspended, null, null, "", null, 0);
            // The archive link is copied so the new entry still points at the archived resume of
            // the previous step.
            if (lastH.archived_worker_instnc_to_resume.HasValue)
            {
                h.archived_worker_instnc_to_resume = lastH.archived_worker_instnc_to_resume;
                h.cf_bp_worker_instnc_to_resume_archive = lastH.cf_bp_worker_instnc_to_resume_archive;
            }


            // need to update the last updated time for the work settings to load the latest values
            wi.UpdateTaskMetricsMappingLastHistory(h);

            // A submission with id 0 is not linked to the new history entry.
            if (submission != null && submission.submission_id != 0)
            {
                h.submission_id = submission.submission_id;
                submission.submission_worker_instance_history = h;
            }
            // TryCommit saves the status changes, the relabelled entry and the new entry together.
            _AppContext.TryCommit();
        }

        /// <summary>
        /// Edits priority or due date for a single resume through the EditTaskProperty database
        /// call, then reloads the entity and notifies its approvers. actionParams must not be null,
        /// because dueDate and priority are read from it for either action.
        /// </summary>
        public void DEPRICATED_ChangeTaskAttr(
            cf_bp_worker_instnc_to_resume wr,
            cf_users currentUser,
            TaskActionType actionType,
            TaskActionParams actionParams = null)
        {
            NotificationFactory notFac = NotificationFactory.Instance;
            NotificationContract notificationTemplate = null;
            IEnumerable<string> recipientSids = null;
            cf_user_snapshot userSnapshot = currentUser.GetLatestSnapshot();

            string notificationEventString;
            EditTaskProperty action;
            // Maps the action type to the database edit action and the notification topic. Any
            // other action type throws NotImplementedException before the database is touched.
            switch (actionType)
            {
                case TaskActionType.EditPriority:
                    action = EditTaskProperty.EditPriority;
                    notificationEventString = FormsTopic.Task.EditPriority;
                    break;
                case TaskActionType.EditDueDate:
                    action = EditTaskProperty.EditDueDate;
                    notificationEventString = FormsTopic.Task.EditDueDate;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // Both dueDate and priority are always sent, with priority cast to int. The database
            // call gets a one-element id list, and the first row of its result is taken.
            var result = _AppContext.GetPersistenceContext().EditTaskProperty(currentUser.GetLatestSnapshot().id, null, action, actionParams.dueDate, (int)actionParams.priority, new List<string> { wr.resume_id }).ToList().FirstOrDefault();
            // A non-null result field means the edit failed for this resume, and the method throws
            // MidflightEditError.
            if (result.result != null)
            {
                var failedItem = result.result;
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.MidflightEditError);
            }
            _AppContext.GetPersistenceContext().Entry(wr).Reload(); // Reload from DB to reflect changes made by SP

            // send notifications to all the task approvers
            CommonUtility.IgnoreExceptions(() =>
            {
                FormsTaskParameters formsTaskParam = new FormsTaskParameters()
                {
                    Event = notificationEventString,
                    Task = notFac.GenerateFormsTask(wr, wr.cf_bp_worker_instances.cf_bp_main_instances.title, wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name),
                    PreviousTask = null,
                    Actor = null,
                    Comment = null
                };
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string notificationMessageString = serializer.Serialize(formsTaskParam);

                notificationTemplate = new NotificationContract()
                {
                    Topic = notificationEventString,
                    Message = notificationMessageString,
                    Application = RegisteredApplication.FormsServerAppName.ToString()
                };

                recipientSids = notFac.GenerateSidsFromWorkerResume(_AppContext, wr);

                _NotificationService.QueueSendTaskNotifications(notificationTemplate, recipientSids);
            });
        }


        /// <summary>
        /// Bulk version of the priority or due-date edit. It returns one pair per result row, where
        /// a null exception means success and a MidflightEditError exception means failure. Changed
        /// tasks are reloaded in a separate entity context to build notifications, and due-date
        /// edits also reset reminder timers.
        /// </summary>
        public IEnumerable<KeyValuePair<string, Exception>> ChangeTaskAttribute(IEnumerable<string> resumeIds, cf_users currentUser, TaskActionType actionType, TaskActionParams actionParams, bool doNotification)
        {
            List<KeyValuePair<string, Exception>> exceptionList = new List<KeyValuePair<string, Exception>>();
            // An empty id list returns an empty result without calling the database.
            if (resumeIds.Count() == 0)
            {
                return exceptionList;
            }
            NotificationContract notificationTemplate = null;
            IEnumerable<string> recipientSids = null;
            cf_user_snapshot userSnapshot = currentUser.GetLatestSnapshot();

            string notificationEventString;
            EditTaskProperty action;
            switch (actionType)
            {
                case TaskActionType.EditPriority:
                    action = EditTaskProperty.EditPriority;
                    notificationEventString = FormsTopic.Task.EditPriority;
                    break;
                case TaskActionType.EditDueDate:
                    action = EditTaskProperty.EditDueDate;
                    notificationEventString = FormsTopic.Task.EditDueDate;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // A single database call edits every resume and returns one row per resume.
            var results = _AppContext.GetPersistenceContext().EditTaskProperty(currentUser.GetLatestSnapshot().id, null, action, actionParams.dueDate, (int)actionParams.priority, resumeIds).ToList();
            List<NotificationArguments> notifications = new List<NotificationArguments>();
            var updatedResumeEntities = new List<cf_bp_worker_instnc_to_resume>();
            // Tasks are loaded in a new, separate context, with the main instance and business
            // process included, because the notification task view needs those related entities.
            using (CymeTixEntities context = new CymeTixEntities())
            {
                var resumeIdsList = resumeIds.ToList();
                var wrQuery = context.cf_bp_worker_instnc_to_resume
                    .Include("cf_bp_worker_instances.cf_bp_main_instances")
                    .Include("cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes")
                    .Where(Utility.FastContains<cf_bp_worker_instnc_to_resume, string>(resumeIdsList, "resume_id")); // convert to a simple where for EF to generate a SQL contains

                // Maps resume_id to the loaded task for lookup by result row; a repeated id keeps
                // the last entity loaded.
                var wrMap = new Dictionary<string, cf_bp_worker_instnc_to_resume>();
                foreach (var wr in wrQuery)
                {
                    wrMap[wr.resume_id] = wr;
                }

                foreach (var result in results)
                {
                    var resumeId = result.resume_id;
                    // A row counts as a success only if the database reported no error and the
                    // task was loaded. For example, a row with a null result whose resume was not
                    // loaded is still reported as a failure.
                    if (result.result == null && wrMap.ContainsKey(resumeId))
                    {
                        exceptionList.Add(new KeyValuePair<string, Exception>(resumeId, null));
                        updatedResumeEntities.Add(wrMap[resumeId]);

                        if (doNotification)
                        {
                            // Each notification is recorded as its own NotificationArguments with
                            // its own template and recipients. A failure for one task skips only
                            // that task's entry.
                            CommonUtility.IgnoreExceptions(() =>
                            {
                                var wr = wrMap[resumeId];
                                NotificationFactory notFac = NotificationFactory.Instance;
                                FormsTaskParameters formsTaskParam = new()
                                {
                                    Event = notificationEventString,
                                    Task = notFac.GenerateFormsTask(wr, wr.cf_bp_worker_instances.cf_bp_main_instances.title, wr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name),
                                    PreviousTask = null,
                                    Actor = null,
                                    Comment = null
                                };
                                JavaScriptSerializer serializer = new JavaScriptSerializer();
                                string notificationMessageString = serializer.Serialize(formsTaskParam);

                                notificationTemplate = new NotificationContract()
                                {
                                    Topic = notificationEventString,
                                    Message = notificationMessageString,
                                    Application = RegisteredApplication.FormsServerAppName.ToString()
                                };

                                recipientSids = notFac.GenerateSidsFromWorkerResume(_AppContext, wr);

                                // record notification arguments
                                notifications.Add(new NotificationArguments() { Contract = notificationTemplate, Recipients = recipientSids });
                            });
                        }
                    }
                    else
                    {
                        var failedItem = result.result;

                        Exception exceptionToLog = CymeTixExceptionFactory.Current.NewException(FormsErrorCode.MidflightEditError);

                        exceptionList.Add(new KeyValuePair<string, Exception>(resumeId, exceptionToLog));
                    }
                }
                // Only due-date edits reset timers. Auto change tracking is turned off for the
                // reset, and the finally block turns it back on even if the reset throws.
                if (actionType == TaskActionType.EditDueDate)
                {
                    var entityContext = this._AppContext.GetPersistenceContext();
                    entityContext.DisableAutoChangeTrack();
                    try
                    {
                        this.ResetDuedateTimer(updatedResumeEntities);
                    }
                    finally
                    {
                        entityContext.EnableAutoChangeTrack();
                    }
                }
            }

            if (doNotification)
            {
                // All recorded notifications are queued in one call. Unlike the per-task builds,
                // this call is not wrapped, so a failure reaches the caller after the edits are
                // stored.
                _NotificationService.QueueSendTaskNotifications(notifications);
            }
            return exceptionList;
        }

        /// <summary>
        /// Renames drafts with one database call, then reports one pair per result row, where a
        /// null exception means success and a MidflightEditError exception means failure. No
        /// notifications are sent.
        /// </summary>
        public IEnumerable<KeyValuePair<int, Exception>> ChangeDraftName(IEnumerable<int> submissionIds, string draftName)
        {
            var results = _AppContext.GetPersistenceContext().RenameDraft(draftName, submissionIds).ToList();
            List<KeyValuePair<int, Exception>> exceptionList = new List<KeyValuePair<int, Exception>>();
            using (CymeTixEntities context = new CymeTixEntities())
            {
                var resumeIdsList = submissionIds.ToList();
                // Loads the submissions by id in a new, separate context, only to confirm that
                // each reported id exists.
                var submissionsQuery = context.cf_submissions.Where(Utility.FastContains<cf_submissions, int>(resumeIdsList, "submission_id")); // convert to a simple where for EF to generate a SQL contains

                var submissionsMap = new Dictionary<int, cf_submissions>();
                foreach (var submission in submissionsQuery)
                {
                    submissionsMap[submission.submission_id] = submission;
                }

                foreach (var result in results)
                {
                    var submissionId = result.submission_id;
                    // A row is a success only if the database reported no error and the submission
                    // exists. A missing submission is reported as a failure even when the database
                    // row says success.
                    if (result.result == null && submissionsMap.ContainsKey(submissionId))
                    {
                        exceptionList.Add(new KeyValuePair<int, Exception>(submissionId, null));
                    }
                    else
                    {
                        var failedItem = result.result;

                        Exception exceptionToLog = CymeTixExceptionFactory.Current.NewException(FormsErrorCode.MidflightEditError);

                        exceptionList.Add(new KeyValuePair<int, Exception>(submissionId, exceptionToLog));
                    }
                }
                // Returned inside the using block. The context is disposed on the way out, and the
                // list does not depend on it.
                return exceptionList;
            }
        }


        /// <summary>
        /// Reset the duetime timer for the “After/Before/On due date” trigger for a node of the task after its due date is set/refreshed, manually or programmatically.
        /// Only support set/refresh due date manually as of now.
        /// </summary>
        /// <param name="userTaskList">the tasks whose due date changed</param>
        private void ResetDuedateTimer(List<cf_bp_worker_instnc_to_resume> userTaskList)
        {
            // Collects one trigger request for every timer it resets. The requests are sent to the
            // trigger service only after the timers are committed.
            List<AutoTriggerParameter> triggerParaList = new List<AutoTriggerParameter>();

            // Groups tasks by step and process, so the reminder lookup runs once for each pair.
            // For example, three tasks on the same step and process cause one reminder query, and
            // each matching reminder yields three timers.
            var grouped = userTaskList.GroupBy(u => new { u.step_id, u.cf_bp_worker_instances.current_process_id });
            foreach (var group in grouped)
            {
                var key = group.Key;
                var instances = group.Select(x => x.cf_bp_worker_instances);
                // Loads the reminders on that step of that process that are not marked deleted.
                var reminders = cf_bp_task_reminders.GetNotDeletedByStep(this._AppContext, key.current_process_id, key.step_id);
                foreach (var reminder in reminders)
                {
                    // The reminder's JSON timer definition decides whether the reminder depends on
                    // the due date.
                    var timerDef = (ReminderTimerDefinition)new WebCommonCtrls.DataContractJsonSerialization().DeserializeObject(typeof(ReminderTimerDefinition), reminder.timer_definition);
                    // Reminders of any other timer option are skipped, so only before-due-date and
                    // after-due-date reminders are reset.
                    if (!(timerDef.TimerOpt == "waitBeforeDuedate" || timerDef.TimerOpt == "waitAfterDuedate"))
                        continue;

                    foreach (var instance in instances)
                    {
                        // generate triggerList from buckets of workerInstances
                        triggerParaList.Add(new AutoTriggerParameter()
                        {
                            TriggerType = "ReminderTimer",
                            ProcessId = reminder.process_id,
                            MainInstanceId = instance.bp_instance_id,
                            WorkerInstanceId = instance.instance_id,
                            CurrentStepId = reminder.reminder_id,
                            AttachedToStepId = reminder.step_id
                        });
                        // reset the duetime trigger
                        var timer = new task_reminder_timers()
                        {
                            reminder_id = reminder.reminder_id,
                            main_instance_id = instance.bp_instance_id,
                            worker_instance_id = instance.instance_id,
                            process_id = reminder.process_id,
                            triggered_by = ReminderTriggeredBy.TaskDueDateChanged
                        };
                        // Adds the timer row for this reminder and instance, or updates the
                        // existing one, marked as triggered by a due-date change.
                        timer.AddOrUpdate(_AppContext);
                    }
                }
            }

            // put triggerList on to the queue if triggerList is not empty
            if (triggerParaList.Count() > 0)
            {
                // Triggers and timers are added in pairs, so this commit runs exactly when at
                // least one timer was added. It saves the timers before the trigger service is
                // told about them.
                this._AppContext.Commit();
                // Failures in the trigger service are swallowed. The timers are already committed
                // at this point.
                CommonUtility.IgnoreExceptions(() =>
                {
                    var triggerService = new AutoTriggerServiceProxy();
                    triggerService.UpdateTriggerList(triggerParaList);
                });
            }
        }
    }
}
