using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;
using FormsModel.RoutingModels;
using FormsModel.SharedContracts.Base;
using Obnevio.Forms.DataObjects;
using WebCommonCtrls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Represents a service task in a Forms process.
    /// </summary>
    [DataContract(Name = "serviceTask", Namespace = "")]
    public class ServiceTask : Activity
    {
        private RoutingInstanceStatus _OriginalStatus;

        /// <summary>
        /// The workflow service that the service task start.
        /// </summary>
        [DataMember(Name = "service", EmitDefaultValue = false)]
        public ServiceOperation Service;

        #region Execute & Interrupt
        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        public override string ObjectName
        {
            get { return FormsResource.Properties.Resources.STR_SERVICE_TASK; }
        }

        /// <summary>
        /// Gets the status of the process when the workflow loads.
        /// </summary>
        /// <returns>The status of the process when the workflow loads.</returns>
        public RoutingInstanceStatus GetOriginalStatus()
        {
            return _OriginalStatus;
        }

        /// <summary>
        /// Executes the service task with specified parameters.
        /// </summary>
        /// <param name="instanceId">The routing instance id for service task.</param>
        /// <param name="routingContext">The routing context including global parameters.</param>
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            _OriginalStatus = processInstance.status;

            if (_OriginalStatus == RoutingInstanceStatus.Started || _OriginalStatus == RoutingInstanceStatus.TriggeredToExecute || _OriginalStatus == RoutingInstanceStatus.Executing)
            {
                bool isTriggered;
                bool shouldContinueExecute = ShouldContinueExecute(processInstance, routingContext, out isTriggered);
                if (!isTriggered)
                {
                    processInstance.status = RoutingInstanceStatus.Executing;
                    if (_OriginalStatus == RoutingInstanceStatus.Started)
                    {
                        routingContext.IsTerminated = !UpdateStartStatus(processInstance, routingContext);
                    }
                    else
                    {
                        routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "running");
                    }

                    if (routingContext.IsTerminated) return;
                }

                Service._AppContext = this._AppContext;
                try
                {
                    if (isTriggered)
                    {
                        if (!shouldContinueExecute)
                        {
                            return;
                        }

                        if (routingContext.ContinuationEvent.HasErrors)
                            throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ToR_Trigger_FailedToCall_MoreInfo, routingContext.ContinuationEvent.ErrorMessage);

                        if (routingContext.InputData.HeaderData != null)
                        {
                            try
                            {
                                int[] updatedInstanceIds;
                                CurrentSubmission = UpdateDataForMainProcessInstance(processInstance, routingContext, out updatedInstanceIds);
                            }
                            catch (Exception ex)
                            {
                                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ToR_Trigger_FailedToUpdateData);
                            }
                        }
                    }
                    else
                    {
                        ServiceOperatonEventHandler eventHandler = new ServiceOperatonEventHandler(this, processInstance, routingContext);
                        Service.OperationStarted += eventHandler.Service_OperationStarted;

                        if (Service.Execute(instanceId, routingContext, _OriginalStatus, out FormsHistoryContext formsHistoryContext))
                        {
                            routingContext.RoutingResponse = new RoutingResponseParameters()
                            {
                                ResumeId = "-1" //we don't know which worker instance to resume, because service completed asynchronously 
                            };
                            routingContext.ReturnValueForManualTrigger = true;
                            return;
                        }

                        HistoryContext = formsHistoryContext;
                    }

                    int currentHistoryId = processInstance.GetLastHistory().history_id;
                    if (CheckIfStepIsOutDated(processInstance, currentHistoryId))
                    {
                        return;
                    }

                    SetEndStatusForActivity(processInstance, routingContext);
                    ArchiveServiceTaskWorkerInstanceToResume(processInstance, WorkerResumeArchiveReason.Completed);
                    processInstance.MarkAsToGetSubsequentStep();

                    routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "complete");
                    routingContext.LastException = null;
                }
                catch (Exception e)
                {
                    // Even though we've committed the objects to db when we collected them in routingContext,
                    // somehow the info stored in memory doesn't reflect their current state in db.
                    // Therefore, we need to get them from db.
                    cf_bp_worker_instances processInstanceFromDb = null;
                    if (processInstance != null)
                    {
                        processInstanceFromDb = cf_bp_worker_instances.GetProcessWorkerInstanceById(_AppContext, processInstance.instance_id);

                        int lastHistoryId = processInstanceFromDb != null ? processInstanceFromDb.GetLastHistory().history_id : 0;
                        if (processInstanceFromDb != null && CheckIfStepIsOutDated(processInstance, lastHistoryId))
                        {
                            // The step is old and outdated. We cannot set it to suspended.
                            return;
                        }

                        if (processInstanceFromDb != null)
                        {
                            // Not having the original instance will block us from filtering on bp process and instance because they require an attached step
                            e.SetInstanceId(processInstanceFromDb.bp_instance_id);
                            e.SetBpId(processInstanceFromDb.cf_bp_steps.cf_bp_processes.bp_id.GetValueOrDefault());

                            processInstanceFromDb.status = RoutingInstanceStatus.TriggeredToExecute;
                            CreateRoutingInstanceToTrigger(processInstanceFromDb, routingContext);
                            processInstanceFromDb.MarkAsDeleted();
                        }

                        _AppContext.Commit();
                    }

                    if (routingContext.AutoRetrying == true)
                    {
                        FormsLoggingService.Current.HandleInfoError(_AppContext, e);
                    }
                    else
                    {
                        FormsLoggingService.Current.HandleError(_AppContext, e);
                    }

                    if (processInstanceFromDb != null)
                    {
                        routingContext.IsTerminated = !UpdateEndStatus(processInstanceFromDb, routingContext, "suspended");
                    }

                    routingContext.LastException = e;
                }
            }
        }

        internal bool CheckIfStepIsOutDated(cf_bp_worker_instances processInstance, int historyId)
        {
            try
            {
                _AppContext.RefreshUsingStoreData(processInstance);
                cf_bp_worker_instance_history lastHistory = processInstance.cf_bp_worker_instance_history.FirstOrDefault(h => h.history_id == historyId);
                if (lastHistory != null)
                {
                    _AppContext.RefreshUsingStoreData(lastHistory);
                }

                if ((lastHistory != null && lastHistory.status == "retrying") ||
                    processInstance.current_step_id != this.StepId ||
                    processInstance.status != RoutingInstanceStatus.Executing)
                {
                    processInstance.AllowedToGetSubsequentStep = false;
                    return true;
                }
            }
            catch (Exception updateEx)
            {
                FormsLoggingService.Current.HandleError(_AppContext, updateEx);
            }
            return false;
        }

        private void ArchiveServiceTaskWorkerInstanceToResume(cf_bp_worker_instances processInstance, WorkerResumeArchiveReason archieveReason)
        {
            cf_bp_worker_instnc_to_resume workerInstanceToResume = processInstance.cf_bp_worker_instnc_to_resume.FirstOrDefault(ir =>
                ir.status != WorkerInstanceToResumeStatus.Timeout &&
                ir.status != WorkerInstanceToResumeStatus.Complete &&
                ir.status != WorkerInstanceToResumeStatus.Archived);

            if (workerInstanceToResume != null)
            {
                var repo = new WorkerInstanceToResumeRepository(_AppContext);
                repo.ArchiveAndDeleteWorkerResume(workerInstanceToResume, archieveReason);
            }
        }

        /// <summary>
        /// Completes the service task as is with the specified comments.
        /// </summary>
        /// <param name="instanceId">The routing instance id for service task.</param>
        /// <param name="routingContext">The routing context including global parameters.</param>
        /// <param name="comment">The comment.</param>
        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            processInstance.MarkAsToGetSubsequentStep();

            processInstance.status = RoutingInstanceStatus.Completed;
            ArchiveServiceTaskWorkerInstanceToResume(processInstance, WorkerResumeArchiveReason.Skipped);

            cf_bp_worker_instance_history historyOfStep = processInstance.CompleteHistoryForSkip(comment,
                cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot(),
                null);
            this.HistoryOfStep = historyOfStep;

            routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "skipped", routingContext.CurrentLogonFormUser);
        }

        /// <summary>
        /// Interrupts the workflow from running activity with specified comments.
        /// </summary>
        /// <param name="instanceId">The routing instance id.</param>
        /// <param name="routingContext">The routing context including global parameters.</param>
        /// <param name="comment">The comment.</param>
        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            cf_bp_worker_instances processInstance = routingContext.RoutingProcessInstanceList[instanceId];
            processInstance.AllowedToGetSubsequentStep = false;

            // set the instance status "interrupted" as a flag -- to get the ongoing chain of flow to simply stop
            processInstance.status = RoutingInstanceStatus.Interrupted;

            cf_bp_worker_instance_history historyOfStep = processInstance.CompleteHistoryForInterrupt(comment,
                cf_users.GetSingleUserById(_AppContext, routingContext.CurrentLogonFormUser).GetLatestSnapshot(),
                null);
            this.HistoryOfStep = historyOfStep;

            // complete the instance router for service task
            routingContext.IsTerminated = !UpdateEndStatus(processInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
            // end the process instance if the instance was the last active instance
            TryCompleteInstance(processInstance, routingContext, "interrupte", routingContext.CurrentLogonFormUser);
        }

        private void CreateRoutingInstanceToTrigger(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            if (processInstance.cf_bp_worker_instnc_to_resume.Any() == false)
            {
                CreateNewRoutingInstanceToTrigger(processInstance.instance_id, routingContext);
            }
            else
            {
                processInstance.status = RoutingInstanceStatus.TriggeredToExecute;
                ReuseWorkerInstanceToResume(processInstance);
            }
        }

        /// <summary>
        /// Suspends the worker in the specified routing instance.
        /// </summary>
        /// <param name="instanceId">The routing instance id.</param>
        /// <param name="routingContext">The routing context including global parameters.</param>
        public override void SuspendWorkerInstance(int instanceId, IRoutingContext routingContext)
        {
            base.SuspendWorkerInstance(instanceId, routingContext);
            CreateRoutingInstanceToTrigger(routingContext.RoutingProcessInstanceList[instanceId], routingContext);
        }
        #endregion // Execute & Interrupt

        #region CRUD
        private void UpdateWorkflowMapping(cf_bp_steps newStep)
        {
            LFWorkflowService workflowSvr = this.Service as LFWorkflowService;
            if (workflowSvr != null)
            {
                workflow_server workflowSvrInDb = workflow_server.GetWorkflowServerById(_AppContext, workflowSvr.WorkflowHostId);
                if (workflowSvrInDb != null)
                {
                    if (newStep.cf_bp_step_workflow_mapping == null)
                    {
                        newStep.cf_bp_step_workflow_mapping = new cf_bp_step_workflow_mapping()
                        {
                            process_id = this.ProcessId,
                            step_id = this.StepId,
                            workflow_server_id = workflowSvrInDb.id,
                        };
                    }
                    else
                    {
                        newStep.cf_bp_step_workflow_mapping.workflow_server_id = workflowSvrInDb.id;
                    }
                }
            }
        }

        /// <summary>
        /// Updates repository profile mapping
        /// </summary>
        public void UpdateRepositoryProfileMapping(cf_bp_steps newStep)
        {
            SaveToObnevioService exportService = this.Service as SaveToObnevioService;
            if (exportService != null)
            {
                if (exportService.ProfileType == Obnevio.Forms.Api.DataContract.Repository.LfProfileType.Global
                    && exportService.STLRepositoryId > 0)
                {
                    var profile = new GlobalLfProfileRepository(_AppContext).Find(exportService.STLRepositoryId);
                    newStep.global_lfrepo_profiles = profile;
                }
                else
                {
                    newStep.global_lfrepo_profiles = null;
                }
            }
        }

        /// <summary>
        /// When service task's service type is email service, checks to see if approver select info needs to be saved in the database.
        /// The approver select info needs to be saved when the selector property value is something recorded in the database: 
        /// either the approver already exists in the database or the selector type is a static value.
        /// </summary>
        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            UpdateWorkflowMapping(newStep);
            UpdateRepositoryProfileMapping(newStep);

            CheckApproverToSave();
            GetDetailedSubType(newStep);
        }

        /// <summary>
        /// Updates the task in database.
        /// </summary>
        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            cf_bp_steps bpStep = bpStepToUpdate;
            if (bpStep.cf_bp_step_form_mapping != null)
            {
                bpStep.cf_bp_step_form_mapping.form_id = null;
            }

            UpdateWorkflowMapping(bpStepToUpdate);
            UpdateRepositoryProfileMapping(bpStepToUpdate);

            CheckApproverToSave();
            GetDetailedSubType(bpStep);
        }

        /// <summary>
        /// Gets the detailed routing object type.
        /// </summary>
        protected override string GetDetailedRoutingObjectType()
        {
            return "serviceTask";
        }
        #endregion // CRUD

        #region Validation

        /// <summary>
        /// Validates the task
        /// </summary>
        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            base.Validate(routingErrors, process, ref seqFlowList, allProcesses);
            Service._AppContext = this._AppContext;
            Service.Validate(routingErrors, process, ref seqFlowList, this, allProcesses);
        }
        #endregion // Validation

        #region Routing service operation helper
        
        private class ServiceOperatonEventHandler
        {
            private ServiceTask service;
            private cf_bp_worker_instances processInstance;
            private IRoutingContext routingContext;

            public ServiceOperatonEventHandler(ServiceTask service, cf_bp_worker_instances processInstance, IRoutingContext routingContext)
            {
                this.service = service;
                this.processInstance = processInstance;
                this.routingContext = routingContext;
            }

            public void Service_OperationStarted(object sender, ServiceOperationEventArgs e)
            {
                this.service.UpdateWaitingStatus(e, processInstance, routingContext);
            }
        }
        #endregion

        #region Submission

        /// <summary>
        /// Creates a new submission in database.
        /// </summary>
        /// <param name="submissionHeaderData">The submission header data.</param>
        /// <param name="mainInstanceId">The instance id of the main routing instance.</param>
        /// <param name="priority">The submission priority.</param>
        /// <returns>cf_data_submissions.</returns>
        protected override cf_submissions CreateNewSubmission(SubmissionHeaderData submissionHeaderData, int mainInstanceId, byte priority)
        {
            int? prevId = (submissionHeaderData.PrevSubmissionId == 0) ? null : (int?)submissionHeaderData.PrevSubmissionId;
            string comment = submissionHeaderData.Comment;
            string action = submissionHeaderData.Action;
            int lfUserId = submissionHeaderData.UserId;
            string ipAddress = submissionHeaderData.IpAddress;
            cf_user_snapshot snapshot = cf_users.GetSingleUserById(_AppContext, lfUserId).GetLatestSnapshot();

            cf_data_submissions newSubmission = new cf_data_submissions()
            {
                bp_instance_id = mainInstanceId,
                process_id = ProcessId,
                step_id = StepId,
                date_created = submissionHeaderData.CreationDate ?? DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified),
                user_snapshot_id = lfUserId,
                cf_user_snapshot = snapshot,
                comment = comment,
                action = action,
                status = SubmissionStatus.Pending,
                priority = priority,
                prev_submission_id = prevId,
                ip_address = ipAddress
            };

            if (!string.IsNullOrEmpty(submissionHeaderData.SubmissionUniqueId))
            {
                newSubmission.unique_id = Guid.Parse(submissionHeaderData.SubmissionUniqueId);
            }

            newSubmission.Add(_AppContext);
            return newSubmission;
        }
        #endregion

        internal override bool TryUpdateWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            if (_OriginalStatus == RoutingInstanceStatus.Started)
            {
                // Update start and suspend should use the base method
                // When the service task is not actually executed (i.e. the instance status is still 'started' but it cannot be set to 'running' by the base method,
                // we should NOT return false because there's no running instances and the routing event will be dropped.
                // Instead we should return true and continue to do the normal processing, updating the instance status to 'suspended'.
                // If we return false, the routing will fail and the instance states are messed up resulting in a service task stuck in 'running' status.
                return base.TryUpdateWorkerInstance(processInstance, routingContext);
            }
            else
            {
                bool returnValue = true;

                if (this.HistoryOfStep.IsStatus("terminate"))
                {
                    returnValue = false;
                }
                else
                {
                    if (processInstance.status == RoutingInstanceStatus.Completed)
                    {
                        DateTime utcNow = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                        this.HistoryOfStep.finish_date = utcNow;

                        if (HistoryOfStep.status != "skipped")
                        {
                            this.HistoryOfStep.status = "complete";
                        }
                    }
                    else if (processInstance.status == RoutingInstanceStatus.TriggeredToExecute)
                    {
                        HistoryOfStep.finish_date = null;
                        HistoryOfStep.status = "suspended";
                    }
                    else if (this._OriginalStatus == RoutingInstanceStatus.TriggeredToExecute)
                    {
                        if (HistoryOfStep.status != RoutingHistoryStatus.Suspended.StatusString())
                        {
                            HistoryOfStep.finish_date = null;
                            // Only clear status if it is not in a validate-out-only retry status
                            if (!HistoryOfStep.IsStatus("waiting"))
                            {
                                HistoryOfStep.status = "running";
                            }
                        }
                    }

                    if (this.CurrentSubmission != null && this.CurrentSubmission.submission_id != 0)
                    {
                        HistoryOfStep.submission_id = this.CurrentSubmission.submission_id;
                        this.CurrentSubmission.submission_worker_instance_history = HistoryOfStep;
                    }

                    returnValue = _AppContext.TryCommit(processInstance);
                }

                if (returnValue == false)
                {
                    if (processInstance.status == RoutingInstanceStatus.TriggeredToExecute)
                    {
                        // The task was retried and prior retry failed on calling TryUpdateStartStatus.
                        // Set it to terminated and retry updating again
                        HistoryOfStep.Add(_AppContext);
                        DateTime utcNow = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                        this.HistoryOfStep.status = "terminate";
                        this.HistoryOfStep.finish_date = utcNow;
                        processInstance.status = RoutingInstanceStatus.Terminated;
                        processInstance.update_date = utcNow;
                        processInstance.updated_by_snapshot = cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();
                        ResetWorkerInstanceToResume(processInstance);
                        _AppContext.Commit();
                    }
                }

                return returnValue;
            }
        }

        internal override bool UpdateWorkerInstanceTerminated(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            if (processInstance.status == RoutingInstanceStatus.Started)
            {
                // The task was retried and the first instance are updating the status to terminated.
                ResetWorkerInstanceToResume(processInstance);
                base.UpdateWorkerInstanceTerminated(processInstance, routingContext);
            }

            return false;
        }

        private string CreateNewRoutingInstanceToTrigger(int instanceId, IRoutingContext routingContext)
        {
            // Create a record to indicate this service task is still waiting for results
            string resumeId = Guid.NewGuid().ToString();
            cf_bp_worker_instnc_to_resume instanceToResume = new cf_bp_worker_instnc_to_resume()
            {
                resume_id = resumeId,
                status = WorkerInstanceToResumeStatus.Waiting,
                step_id = this.StepId,
                step_name = this.Name,
                worker_instance_id = instanceId,
                last_submission_id = routingContext.LastSubmissionId,
                date_created = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified)
            };

            // Save the resume id for asynchronous call use
            WorkerInstanceToResumeRepository repo = new WorkerInstanceToResumeRepository(_AppContext);
            repo.InsertGraph(instanceToResume);
            _AppContext.Commit();

            return resumeId;
        }

        private void ReuseWorkerInstanceToResume(cf_bp_worker_instances processInstance)
        {
            cf_bp_worker_instnc_to_resume instanceToResume = processInstance.cf_bp_worker_instnc_to_resume.FirstOrDefault(ir => ir.status == WorkerInstanceToResumeStatus.Canceled);
            if (instanceToResume != null)
            {
                instanceToResume.status = WorkerInstanceToResumeStatus.Waiting;
                _AppContext.Commit();
            }
        }

        #region Additional Info Save

        /// <summary>
        /// Check user account approvers within the approverProperty, delete it from database if user account approver doesn't exist
        /// </summary>
        protected void CheckApproverToSave()
        {
            if (this.Service is EmailService)
            {
                CheckUserAccountTypedApproverToSave(((EmailService)this.Service).RecipientList);
                CheckUserAccountTypedApproverToSave(((EmailService)this.Service).CCRecipientList);
                CheckUserAccountTypedApproverToSave(((EmailService)this.Service).BCCRecipientList);
            }
        }

        private void GetDetailedSubType(cf_bp_steps step)
        {
            step.step_sub_type = Service.GetServiceType();
        }
        #endregion

    }
}
