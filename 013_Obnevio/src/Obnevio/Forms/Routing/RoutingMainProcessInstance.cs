using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.AuditTrail.Models;
using FormsModel;
using FormsModel.DomainServices;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// RoutingProcessInstance includes the information of the main process instance of a process
    /// </summary>
    [DataContract(Name = "routingMainProcessInstance", Namespace = "")]
    public class RoutingMainProcessInstance : BaseModel, IRoutingMainProcessInstance
    {
        #region Properties
        [DataMember(Name = "mainInstanceId")]
        public int MainProcessInstanceId { get; set; }

        [DataMember(Name = "refMainInstanceId")]
        public int RefMainProcessInstanceId { get; set; }

        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }

        [DataMember(Name = "initiator")]
        public string ProcessInitiator { get; set; }

        #endregion

        #region cf_bp_main_instance CRUD

        /// <summary>
        /// Terminate	
        /// a business process instance associated with a specific FormId and SubmissionId
        /// This method is currently used when canceling submission.
        /// It will be reused in case routing canceling, terminate button
        /// </summary>
        private void CancelProcessInstanceAction(cf_users usersCancelling, BPInstanceCancelMode cancelMode = BPInstanceCancelMode.ByUser, 
            IRoutingContext routingContext = null, string userComment = null)
        {
            // Step 0 = load the main instance, check whether we indeed need to cancel it
            // load the associated worker instances
            cf_bp_main_instances mainInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(_AppContext, this.MainProcessInstanceId, MainInstancePreLoading.WithWorkerInstances);

            //Permissions Checking at the beginning.
            if (mainInstance.status != (int)RoutingMainInstanceStatus.Running)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.RoutingPIIdDoesNotExist, new object[] { MainProcessInstanceId });
            }

            // Step 1 notification email
            if (cancelMode != BPInstanceCancelMode.ByUser && mainInstance.cf_bp_processes.cf_business_processes.is_terminal_notification_enabled == (int)YesNo.Yes)
            {
                NotificationEmailService.Current.SendNotificationEmail(_AppContext, routingContext, mainInstance, 
                    mainInstance.cf_bp_processes.cf_business_processes.terminal_email_template, NotificationEmailType.ProcessTerminatedNotification);
            }

            // Step 2 
            TerminateWorkerInstance(usersCancelling, mainInstance);

            // Step 3: update routing main instance in db
            UpdateMainInstanceCancelAuditInfo(mainInstance, cancelMode, userComment);

            _AppContext.GetPersistenceContext().DetectChange();
            _AppContext.TryCommit(mainInstance);
        }

        /// <summary>
        /// Terminate all the Active worker instances given a mainInstance.
        /// includes both split multiple tasks(ongoing) and the rest
        /// </summary>
        /// <param name="usersCancelling"></param>
        /// <param name="mainInstance"></param>
        public void TerminateWorkerInstance(cf_users usersCancelling, cf_bp_main_instances mainInstance)
        {
            WorkerInstanceService wiService = new WorkerInstanceService(_AppContext);
            var activeWorkerInstnances = _AppContext.GetPersistenceContext().cf_bp_worker_instances
                    .Where(wi => wi.bp_instance_id == mainInstance.bp_instance_id)
                    .Where(wi => wi.status == RoutingInstanceStatus.Running
                        || wi.status == RoutingInstanceStatus.Ongoing
                        || wi.status == RoutingInstanceStatus.ChildBlocking
                        || wi.status == RoutingInstanceStatus.Waiting
                        || wi.status == RoutingInstanceStatus.Sleeping
                        || wi.status == RoutingInstanceStatus.Resumable
                        || wi.status == RoutingInstanceStatus.WaitBlocking
                        || wi.status == RoutingInstanceStatus.Blocking
                        || wi.status == RoutingInstanceStatus.ParentBlocking)
                    .Include(wi => wi.cf_bp_worker_instnc_to_resume)
                    .Include(wi => wi.cf_bp_worker_instnc_to_resume.Select(wir => wir.cf_bp_instance_approvers))
                    .Include(wi => wi.cf_bp_worker_instances_children)
                    .Include(wi => wi.cf_bp_worker_instance_history);

            foreach (cf_bp_worker_instances wiInstance in activeWorkerInstnances.ToArray())
            {
                wiService.TerminateWorkerInstance(wiInstance, usersCancelling, 
                    RoutingHistoryStatus.Cancel, null, true);
            }

            // doing this update with a sql command in case anything changed
            // there will be a lost update problem, where a worker instance will leak out because active_main_worker_instance is still TerminateValue
            _AppContext.GetPersistenceContext().Database.ExecuteSqlCommand(String.Format(@"
				update [cf_bp_worker_instances] 
				set update_date = GETUTCDATE(), status = {0}, updated_by_snapshotid = {1}
				where bp_instance_id = {2} and status in (1,2,3,5,11,12,13,15)
			", (int)RoutingInstanceStatus.Terminated, usersCancelling.GetLatestSnapshot().id,
               mainInstance.bp_instance_id));
        }

        /// <summary>
        /// Update audit info in db for table cf_bp_main_instances, when a mainInstance is terminated
        /// </summary>
        /// <param name="mainInstance"></param>
        public void UpdateMainInstanceCancelAuditInfo(cf_bp_main_instances mainInstance, BPInstanceCancelMode cancelMode, string userComment)
        {
            mainInstance.status = (int)GetMainInstanceStatusByCancelMode(cancelMode);
            mainInstance.end_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
            if (cancelMode == BPInstanceCancelMode.ByUser)
            {
                mainInstance.lastacted_comment = userComment;
            }
        }

        /// <summary>
        /// Termninate worker instances and other objects given main instance id(routing instance id)
        /// Update routing main instances audit info
        /// </summary>
        /// <param name="usersCancelling"></param>
        /// <param name="cancelMode"></param>
        /// <param name="retryCount"></param>
        public void CancelProcessInstance(cf_users usersCancelling, BPInstanceCancelMode cancelMode = BPInstanceCancelMode.ByUser, 
            int retryCount = 0, IRoutingContext routingContext = null, string userComment = null)
        {
            CleanUpTimer();

            bool previousSuspendExecutionStrategyValue = EntityModelHelper.SuspendExecutionStrategy;

            try
            {
                EntityModelHelper.SuspendExecutionStrategy = true;

                bool retry = false;

                try
                {
                    if (EntityModelHelper.InATransaction)
                    {
                        CancelProcessInstanceAction(usersCancelling, cancelMode, routingContext, userComment);
                    }
                    else
                    {
                        try
                        {
                            EntityModelHelper.InATransaction = true;
                            using (var pt = _AppContext.GetPersistenceContext().BeginTransaction(false, false, false, null))
                            {
                                CancelProcessInstanceAction(usersCancelling, cancelMode, routingContext, userComment);
                                pt.Commit();
                            }
                        }
                        finally
                        {
                            EntityModelHelper.InATransaction = false;
                        }
                    }

                }
                catch (Exception e)
                {
                    if (retryCount != 30 && e is System.Data.Entity.Infrastructure.DbUpdateConcurrencyException)
                    {
                        // Update the values of the entity that failed to save from the store 
                        ((System.Data.Entity.Infrastructure.DbUpdateConcurrencyException)e).Entries.Single().Reload();
                        retry = true;
                    }
                    else
                    {
                        // case 83012, when getting unknown execptions, we need to trial and error to know their type
                        SqlException sqlEx = EntityModelHelper.GetSQLException(e);
                        if (retryCount != 30 &&
                            sqlEx != null && SQLErrors.RetrySqlErrors(sqlEx))
                        {
                            retry = true;
                        }
                        // Constraint failed, SQL error 2627 with severity 14
                        // too many retry for deadlock: log exception
                        // not sql error, this is some other error, log this error and throw original error

                        else
                        {
                            throw;
                        }
                    }
                }

                if (retry)
                {
                    System.Threading.Thread.Sleep((new Random()).Next(100, 300));
                    CancelProcessInstance(usersCancelling, cancelMode, ++retryCount, routingContext, userComment);
                }
            }
            finally
            {
                EntityModelHelper.SuspendExecutionStrategy = previousSuspendExecutionStrategyValue;
            }
        }

        /// <summary>
        /// clean up nonstart timer for this instance
        /// </summary>
        public void CleanUpTimer()
        {
            // clean up nonstart timer for this instance
            cf_timers.DeleteNonStartTriggerByMainInstanceId(_AppContext, new List<int> { MainProcessInstanceId });
            task_reminder_timers.DeleteTriggerByMainInstanceId(_AppContext, new List<int> { MainProcessInstanceId });
            _AppContext.Commit();

            // remove trigger in sql timer table if the routing instance is canceled
            try
            {
                IAutoTriggerServiceProxy autoTrigger = new AutoTriggerServiceProxy();
                autoTrigger.RemoveTriggerByInstanceId(new List<int>() { MainProcessInstanceId });
            }
            catch (CymeTixException e)
            {
                //if exception error code is routing not working, we can ignore this error, as nothing have been created
                // in the timer trigger table
                if ((int)e.GetErrorCode() == (int)FormsErrorCode.AutoTriggerServiceIsNotRunning)
                {
                    FormsLoggingService.Current.LogDebugInfo("Routing is not running, no need to remove timer triggers.", "CleanUpTimer");
                }
                else
                {
                    throw;
                }
            }
        }

        #endregion
        public RoutingMainInstanceStatus GetMainInstanceStatusByCancelMode(BPInstanceCancelMode cancelMode)
        {
            switch (cancelMode)
            {
                case BPInstanceCancelMode.ByUser:
                    return RoutingMainInstanceStatus.TerminateByUser;
                case BPInstanceCancelMode.ByException:
                    return RoutingMainInstanceStatus.TerminateByException;
                case BPInstanceCancelMode.ByTerminateEndEvent:
                    return RoutingMainInstanceStatus.TerminateByEndEvent;
                default:
                    throw new Exception();
            }
        }
    }
}
