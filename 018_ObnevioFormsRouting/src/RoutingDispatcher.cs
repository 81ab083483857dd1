using Forms.Auditing.Event;
using Forms.Auditing.Model;
using Forms.Auditing.Service;
using Obnevio.AuditTrail.Models.V1.Forms;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.Resources;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.Routing.Distributed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    partial class RoutingDispatcher : IRoutingDispatcher
    {
        #region variables
        private bool dangerousLoop = false;
        private IRoutingContext RoutingContext { get; set; }
        private static Lazy<IInstanceExecutor> executor = new Lazy<IInstanceExecutor>(() =>
        {
            // Defer to run time to determine the engine behavior.
            if (RoutingEngineRuntime.Current.IsInCluser) return new DistributedExecutor();
            return new InProcessExecutor();
        });
        private static IInstanceExecutor Executor { get => executor.Value; }
        private IRoutingContextService RoutingContextService;
        private RoutingEngineAppContext AppContext;
        private IUserRepository UserRepository;
        private IMainInstanceRepository MainInstanceRepository;
        private static ConcurrentDictionary<string, int> WorkingStep = new ConcurrentDictionary<string, int>();
        #endregion

        #region Constructuors
        /// <summary>
        /// Initialize Routing Dispatcher.
        /// </summary>
        /// <param name="appContext">Routing engine application context.</param>
        public RoutingDispatcher(RoutingEngineAppContext appContext)
        {
            AppContext = appContext;
            RoutingContextService = new RoutingContextService(appContext);
            UserRepository = new global::Forms.Persistence.EntityFramework.Repositories.UserRepository(appContext);
            MainInstanceRepository = new global::Forms.Persistence.EntityFramework.Repositories.MainInstanceRepository(appContext);
        }

        /// <summary>
        /// Initialize Routing Dispatcher with the given services and repositories.
        /// </summary>
        /// <param name="appContext">Routing engine application context.</param>
        /// <param name="routingContextService">Service creating the routing contexts.</param>
        /// <param name="userRepository">Repository of the users.</param>
        /// <param name="mainInstanceRepository">Repository of the main process instances.</param>
        public RoutingDispatcher(RoutingEngineAppContext appContext, IRoutingContextService routingContextService, IUserRepository userRepository, IMainInstanceRepository mainInstanceRepository)
        {
            AppContext = appContext;
            RoutingContextService = routingContextService;
            UserRepository = userRepository;
            MainInstanceRepository = mainInstanceRepository;
        }
        #endregion

        #region Public Methods

        /// <summary>The answer the steps of the last run left for a waiting caller (a task's resume id).</summary>
        public RoutingResponseParameters RoutingResponse => RoutingContext?.RoutingResponse;

        /// <summary>
        /// Create and start a new process.
        /// </summary>
        /// <param name="currentStepId">Id of the start event where the creation starts from.</param>
        /// <param name="processId">Specify process id if the creation need to start not from boundary event. Null value is excepted for this parameter
        /// if the creation starts from boundary event.</param>
        /// <param name="boundaryEventStepId">The boundary event used to start the current process.</param>
        /// <param name="refMainProcessInstanceId">Reference main process instance id.</param>
        /// <param name="inputData">Input data passing to boundary event variable. Its decoded bytes is expected to have the input data.</param>
        /// <param name="lastSubmissionId">Submission ID of the previous entry</param>
        public void RunProcess(int currentStepId, int processId, int boundaryEventStepId, SubmissionDataSet inputData = null, int refMainProcessInstanceId = 0, int lastSubmissionId = 0, PaymentParams paymentParams = null,
            System.Threading.CancellationToken cancellationToken = default, DataObjects.AuditEventInfo auditEventInfo = null)
        {
            AppContext.TraceMethodEnter<RoutingDispatcher>();
            int processWorkerInstanceId = 0;
            bool canWorkOnItem = false;
            try
            {
                /* NOTE: since this is for a new process instance we are not using any lock, but we do need to add this to working step so that it is harder
                 * to reproduce a concurrent execution on the same instance... we do however skip the lock when we are in process running since the risk is low for us"*/
                canWorkOnItem = TestCanWorkOnItem(processWorkerInstanceId, currentStepId == 0 ? boundaryEventStepId : currentStepId, false);
                RoutingContext = RoutingContextService.CreateRoutingContextForNewInstance(processId, inputData);

                if (canWorkOnItem)
                {
                    RoutingContext.PrepareInstanceForNew(refMainProcessInstanceId, currentStepId, AppContext.CurrentLogonFormUser, AppContext.ExternalSubmitter);
                    RoutingContext.paymentParams = paymentParams;
                    RoutingContext.LastSubmissionId = lastSubmissionId;
                    if (RoutingEngineRuntime.Current.IsInCluser)
                    {
                        Executor.ExecuteWithinLock(this.RoutingContext.MainProcessInstanceId, () =>
                        {
                            RoutingContext.AuditEventInfo = auditEventInfo;
                            ExecuteSteps(processWorkerInstanceId, cancellationToken: cancellationToken);
                        }, cancellationToken: cancellationToken);
                    }
                    else
                    {
                        RoutingContext.AuditEventInfo = auditEventInfo;
                        ExecuteSteps(processWorkerInstanceId, cancellationToken: cancellationToken);
                    }
                }
            }
            finally
            {
                if (canWorkOnItem)
                {
                    ClearCurrentlyWorkingOnItem(processWorkerInstanceId, currentStepId == 0 ? boundaryEventStepId : currentStepId);
                }
            }
            AppContext.TraceMethodExit<RoutingDispatcher>();
        }

        /// <summary>
        /// Resume a running process.
        /// </summary>
        /// <param name="currentStepId">Stop the resume process on the specified step if the value not equal to 0.</param>
        /// <param name="processWorkerInstanceId">Process worker instance id to resume with.</param>
        /// <param name="boundaryEventStepId">Boundary event to resume with. Resume from all boundary event's following steps if
        /// there is no specified step to resume. Use null if there is no boundary event to resume with.</param>
        /// <param name="mainProcessInstanceId">Main process instance where the process is running</param>
        /// <param name="inputData">Input data passing to boundary event variable. Its decoded bytes is expected to have the input data.</param>
        /// <param name="lastSubmissionId">Submission ID of the previous entry</param>
        public void RunProcess(int currentStepId, int processWorkerInstanceId, int boundaryEventStepId, SubmissionDataSet inputData, int mainProcessInstanceId,
            int lastSubmissionId, bool autoRetrying, PaymentParams paymentParams, RoutingContinuationEvent continuationEvent = null, ActionType action = ActionType.None, string comment = null,
            System.Threading.CancellationToken cancellationToken = default, DataObjects.AuditEventInfo auditEventInfo = null)
        {

            Executor.ExecuteWithinLock(mainProcessInstanceId, () =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                bool canWorkOnItem = false;
                try
                {
                    canWorkOnItem = TestCanWorkOnItem(processWorkerInstanceId, currentStepId, autoRetrying);
                    RoutingContext = RoutingContextService.CreateRoutingContextForResumeInstance(processWorkerInstanceId, mainProcessInstanceId, inputData);

                    if (canWorkOnItem)
                    {
                        RoutingContext.PrepareInstanceForResume(currentStepId, ref processWorkerInstanceId, boundaryEventStepId, action);
                        RoutingContext.AutoRetrying = autoRetrying;
                        RoutingContext.paymentParams = paymentParams;
                        RoutingContext.ContinuationEvent = continuationEvent;
                        RoutingContext.LastSubmissionId = lastSubmissionId;
                        RoutingContext.AuditEventInfo = auditEventInfo;
                        ExecuteSteps(processWorkerInstanceId, action, currentStepId, comment, cancellationToken: cancellationToken);
                    }
                }
                finally
                {
                    if (canWorkOnItem)
                    {
                        ClearCurrentlyWorkingOnItem(processWorkerInstanceId, currentStepId);
                    }
                }
            }, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Restart a running process.
        /// </summary>
        public void RestartProcess(int currentStepId, int processId, int processWorkerInstanceId, int mainProcessInstanceId, string comment, System.Threading.CancellationToken cancellationToken = default, DataObjects.AuditEventInfo auditEventInfo = null)
        {
            Executor.ExecuteWithinLock(mainProcessInstanceId, () =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                bool canWorkOnItem = false;
                try
                {
                    RoutingContext = RoutingContextService.CreateRoutingContextForResumeInstance(processWorkerInstanceId, mainProcessInstanceId, null, true);
                    RoutingContext.AuditEventInfo = auditEventInfo;
                    var restartedWorkerInstanceId = RoutingContext.PrepareInstanceForRestart(currentStepId, processId, comment);
                    ExecuteSteps(restartedWorkerInstanceId, ActionType.RestartStep, currentStepId, comment, cancellationToken: cancellationToken);

                    //current step could be a gateway if we restart from there, in that case, restart the subsequent steps as well.
                    if (CheckIfCurrentWorkerInstanceNeedInterrupt(currentStepId, processId, processWorkerInstanceId))
                    {
                        ExecuteSteps(processWorkerInstanceId, ActionType.InterruptStep, currentStepId, comment, cancellationToken: cancellationToken);
                    }
                }
                finally
                {
                    if (canWorkOnItem)
                    {
                        ClearCurrentlyWorkingOnItem(processWorkerInstanceId, currentStepId);
                    }
                }
            }, cancellationToken: cancellationToken);
        }

        private bool CheckIfCurrentWorkerInstanceNeedInterrupt(int currentStepId, int processId, int processWorkerInstanceId)
        {
            var processWorkInstance = cf_bp_worker_instances.GetProcessWorkerInstanceById(AppContext, processWorkerInstanceId);
            if (processWorkInstance.current_step_id == currentStepId && processWorkInstance.current_process_id == processId)
            {
                this.RoutingContext.RoutingProcessInstanceList.Add(processWorkerInstanceId, processWorkInstance);
                this.RoutingContext.GetSingleCurrentRoutingStep(processWorkerInstanceId, processWorkInstance);
            }
            return this.RoutingContext.CurrentRoutingStepList.Count > 0;
        }
        #endregion
        private string GetWorkingStepIndex(int workerInstance, int stepId)
        {
            if (workerInstance != 0)
            {
                return "W" + workerInstance + "S" + stepId;
            }
            else
            {
                return null;
            }
        }

        private bool TestCanWorkOnItem(int workerInstance, int stepId, bool autoRetrying)
        {
            var index = GetWorkingStepIndex(workerInstance, stepId);
            if (index != null)
            {
                var currentWorking = WorkingStep.AddOrUpdate(index, 1, (k, v) => v = v + 1);
                if (currentWorking != 1)
                {
                    //possible concurrent execution
                    var exception = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.Concurrency_LogStepContention);
                    if (!autoRetrying)
                    { //Some designers turn on the AutoRetrying by default, we need to log it as error
                        FormsLoggingService.Current.HandleError(AppContext, exception);
                    }
                    else
                    { //Some designers turn on the AutoRetrying by default, only when it is cancelled will we log it as error
                        FormsLoggingService.Current.HandleInfoError(AppContext, exception);
                    }
                }
                return currentWorking == 1;
            }
            else
            {
                return true;
            }
        }

        private void ClearCurrentlyWorkingOnItem(int workerInstance, int stepId)
        {
            var index = GetWorkingStepIndex(workerInstance, stepId);
            if (index != null)
            {
                WorkingStep.TryRemove(index, out var ret);
            }
        }

        #region Execution
        private void ExecuteSteps(int processWorkerInstanceId, ActionType action = ActionType.None, int stepIdToAct = -1, string comment = null, System.Threading.CancellationToken cancellationToken = default)
        {
            AppContext.TraceMethodEnter<RoutingDispatcher>();

            if (StepHasBeenProcessedAlready()) return;

            bool skipped = false;
            Exception executionException = null;
            do
            {
                List<FlowObject> currentSteps = new List<FlowObject>();
                foreach (KeyValuePair<int, FlowObject> currentStep in RoutingContext.CurrentRoutingStepList.OrderBy(step => step.Value, new FlowObjComparer()))
                {
                    if (action == ActionType.SkipStep && !skipped && currentStep.Key == processWorkerInstanceId && currentStep.Value.StepId == stepIdToAct)
                    {
                        skipped = true;
                        SkipStep(currentStep, ref executionException, comment, currentSteps);
                    }
                    else if (action == ActionType.InterruptStep && !skipped && currentStep.Key == processWorkerInstanceId && currentStep.Value.StepId == stepIdToAct)
                    {
                        skipped = true;
                        InterruptStep(currentStep, ref executionException, comment, currentSteps);
                    }
                    else
                    {
                        if (action == ActionType.RetryStep && !skipped && currentStep.Key == processWorkerInstanceId && currentStep.Value.StepId == stepIdToAct)
                        {
                            // This is not the processId this worker is processing on, it is the worker instance id
                            skipped = true;

                            if (CheckIfStepCanBeRetried(currentStep))
                            {
                                PrepareForRetryStep(currentStep, ref executionException, comment);
                                currentSteps.Add(currentStep.Value);
                            }
                            else return; // cannot retry, could be submitted already...
                        }
                        else if (action == ActionType.RestartStep && !skipped)
                        {
                            skipped = true;
                            currentSteps.Add(currentStep.Value);
                        }
                        ExecuteStep(currentStep, ref executionException);
                    }
                }

                AuditInstanceStepAction(currentSteps, action, comment);

                // Only retry currrent step once
                RoutingContext.AutoRetrying = false;
                RoutingContext.ShouldSendSuspendedEmail = RoutingContext.SendSuspendedEmailEnabled;

            } while (GetSubsequentRoutingStepList());

            if (executionException != null) throw executionException;
            AppContext.TraceMethodExit<RoutingDispatcher>();

        }

        private bool CheckIfStepCanBeSkipped(KeyValuePair<int, FlowObject> currentStep)
        {
            var step = currentStep.Value;
            if (step is BoundaryEvent || step is IntermediateThrowEvent || step is IntermediateCatchEvent || step is ServiceTask || step is Gateway)
            {
                return true;
            }
            if (step is UserTask)
            {
                var processInstance = RoutingContext.RoutingProcessInstanceList[currentStep.Key];
                if (processInstance == null) return true;
                return processInstance.status != RoutingInstanceStatus.Retrying;
            }
            return false;
        }

        private bool CheckIfStepCanBeInterrupt(KeyValuePair<int, FlowObject> currentStep)
        {
            var step = currentStep.Value;
            if (step is BoundaryEvent || step is IntermediateThrowEvent || step is IntermediateCatchEvent || step is ServiceTask || step is Gateway)
            {
                return true;
            }
            if (step is UserTask)
            {
                var processInstance = RoutingContext.RoutingProcessInstanceList[currentStep.Key];
                if (processInstance == null) return true;
                return processInstance.status != RoutingInstanceStatus.Retrying;
            }
            return false;
        }

        /// <summary>
        /// Skip a step by the specified process id.
        /// </summary>
        private void SkipStep(KeyValuePair<int, FlowObject> currentStep, ref Exception executionException, string comment, List<FlowObject> currentSteps)
        {
            try
            {
                if (CheckIfStepCanBeSkipped(currentStep))
                {
                    currentStep.Value.Skip(currentStep.Key, this.RoutingContext, comment);
                    currentSteps.Add(currentStep.Value);
                }
            }
            catch (Exception ex)
            {
                HandleExecutionException(ex, currentStep, ref executionException);
            }
        }

        private void InterruptStep(KeyValuePair<int, FlowObject> currentStep, ref Exception executionException, string comment, List<FlowObject> currentSteps)
        {
            try
            {
                if (CheckIfStepCanBeInterrupt(currentStep))
                {
                    currentStep.Value.Interrupt(currentStep.Key, this.RoutingContext, comment);
                    currentSteps.Add(currentStep.Value);
                }
            }
            catch (Exception ex)
            {
                HandleExecutionException(ex, currentStep, ref executionException);
            }
        }

        private bool CheckIfStepCanBeRetried(KeyValuePair<int, FlowObject> currentStep)
        {
            var processInstance = RoutingContext.RoutingProcessInstanceList[currentStep.Key];
            if (processInstance == null) return false;
            return CheckIfStepCanBeRetried(currentStep.Value, processInstance);
        }

        /// <summary>
        /// This method only check for retry = 1 RoutingInstanceStatus is: ManualRestarting or Retrying
        /// </summary>
        private bool CheckIfStepCanBeRetried(FlowObject step, cf_bp_worker_instances processInstance)
        {
            if (!(step is UserTask) || (processInstance.status != RoutingInstanceStatus.ManualRestarting && processInstance.status != RoutingInstanceStatus.Retrying))
            {
                if (!(step is IntermediateThrowEvent) && !(step is IntermediateCatchEvent) && !(step is ServiceTask) && !(step is Gateway))
                {
                    var endEvent = step as EndEvent;
                    if (endEvent != null && endEvent.SubType == "error")
                    {
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        private void AuditInstanceStepAction(List<FlowObject> currentSteps, ActionType action, string comment)
        {
            if (!FormsAuditingService.Current.AuditEventLoggerEnabled || !currentSteps.Any())
            {
                return;
            }
            var user = UserRepository.GetSingleUserById(RoutingContext.CurrentLogonFormUser);
            var mainInst = MainInstanceRepository.Find(RoutingContext.MainProcessInstanceId);
            var auditStepModels = currentSteps.Select(step => new AuditInstanceStepModel
            {
                InstanceId = this.RoutingContext.MainProcessInstanceId,
                InstanceName = mainInst.title,
                StepId = step.StepId,
                StepName = step.Name
            }).ToList();
            if (action == ActionType.SkipStep)
            {
                FormsAuditEventFactory.InstanceSkipStepBulk(this.RoutingContext.AuditEventInfo?.UserAgent, user.sid, user.username, auditStepModels, comment, this.RoutingContext.AuditEventInfo?.ActionId).Record<InstanceSkipStep>();
            }              
            else if (action == ActionType.InterruptStep)
            {
                FormsAuditEventFactory.InstanceInterruptStepBulk(this.RoutingContext.AuditEventInfo?.UserAgent, user.sid, user.username, auditStepModels, comment, this.RoutingContext.AuditEventInfo?.ActionId).Record<InstanceInterruptStep>();
            }
            else if (action == ActionType.RetryStep)
            {
                FormsAuditEventFactory.InstanceRetryStepBulk(this.RoutingContext.AuditEventInfo?.UserAgent, user.sid, user.username, auditStepModels, comment, this.RoutingContext.AuditEventInfo?.ActionId).Record<InstanceRetryStep>();
            }
            else if(action == ActionType.RestartStep)
            {
                FormsAuditEventFactory.InstanceRestartStepBulk(this.RoutingContext.AuditEventInfo?.UserAgent, user.sid, user.username, auditStepModels, comment, this.RoutingContext.AuditEventInfo?.ActionId).Record<InstanceRestartStep>();
            }
        }

        private void PrepareForRetryStep(KeyValuePair<int, FlowObject> currentStep, ref Exception executionException, string comment)
        {
            try
            {
                currentStep.Value.UpdateWorkerInstanceForRetry(currentStep.Key, comment, this.RoutingContext);
            }
            catch (Exception ex)
            {
                HandleExecutionException(ex, currentStep, ref executionException);
            }
        }

        private void ExecuteStep(KeyValuePair<int, FlowObject> currentStep, ref Exception executionException)
        {
            try
            {
                currentStep.Value.TraceStepEnter(currentStep.Key, this.RoutingContext.MainProcessInstanceId);

                if (checkIfLoopStepCountIsExceeded(currentStep.Key, currentStep.Value.StepId))
                {
                    dangerousLoop = true;
                    currentStep.Value.SuspendWorkerInstance(currentStep.Key, this.RoutingContext);
                    var ctxStepWorkerInstance = this.RoutingContext.RoutingProcessInstanceList[currentStep.Key];
                    FormsLoggingService.Current.HandleError(currentStep.Value._AppContext, CymeTixExceptionFactory.Current.NewExceptionToLog(ctxStepWorkerInstance.bp_instance_id, ctxStepWorkerInstance.cf_bp_main_instances.cf_bp_processes.bp_id.GetValueOrDefault(), FormsErrorCode.RW_TerminatedDueToLoopingThreshold));
                }
                else
                {
                    if (currentStep.Value.GetType() != typeof(UserTask))
                    {
                        incrementLoopStepCountByOne(currentStep.Key, currentStep.Value.StepId);
                    }
                    currentStep.Value.Execute(currentStep.Key, this.RoutingContext);
                }
                HandleAutoRetry(currentStep);
                currentStep.Value.TraceStepExit(currentStep.Key, this.RoutingContext.MainProcessInstanceId);
            }
            catch (Exception ex)
            {
                HandleExecutionException(ex, currentStep, ref executionException);
            }
        }

        private void HandleExecutionException(Exception ex, KeyValuePair<int, FlowObject> currentStep, ref Exception executionException)
        {
            cf_bp_worker_instances processInstance = null;
            if (currentStep.Value._AppContext != null)
            {
                processInstance = RoutingContext.RoutingProcessInstanceList[currentStep.Key];
            }
            else
            {
                currentStep.Value._AppContext = new RoutingEngineAppContext(new CymeTixEntities());
                processInstance = cf_bp_worker_instances.GetProcessWorkerInstanceById(currentStep.Value._AppContext, currentStep.Key);
            }
            if (processInstance != null)
            {
                ex.SetInstanceId(processInstance.bp_instance_id);
                if (processInstance.cf_bp_main_instances != null && processInstance.cf_bp_main_instances.cf_bp_processes != null)
                    ex.SetBpId(processInstance.cf_bp_main_instances.cf_bp_processes.bp_id.GetValueOrDefault());
            }
            FormsLoggingService.Current.HandleError(currentStep.Value._AppContext, ex);
            if (currentStep.Value.GetType() != typeof(UpdateVariableValue))
            {
                this.RoutingContext.TerminateByException();
            }
            executionException = ex;
            this.RoutingContext.IsTerminated = true;
            currentStep.Value.UpdateEndStatus(processInstance, this.RoutingContext, "complete", null, false);
        }

        /// <summary>
        /// Make sure the current step has not been processed before:
        /// if the stepId of current worker instance is not equals to the StartWIStepId from context, allows this step to proceed
        /// </summary>
        private bool StepHasBeenProcessedAlready()
        {
            if (RoutingContext.StartWIStepId > 0) //means there is a step woken up
            {
                if (RoutingContext.CurrentRoutingStepList.Count == 0)
                {
                    HandleTaskError(FormsErrorCode.Concurrency_StepWorkingOn);
                }
                else
                {
                    foreach (KeyValuePair<int, FlowObject> currentStep in RoutingContext.CurrentRoutingStepList.OrderBy(step => step.Value, new FlowObjComparer()))
                    {
                        if (currentStep.Value.StepId != RoutingContext.StartWIStepId)
                        {
                            HandleTaskError(FormsErrorCode.Concurrency_StepHasCompleted);
                            return true;
                        }
                    }

                }
            }
            return false;
        }

        private void HandleTaskError(FormsErrorCode errorCode)
        {
            var exception = CymeTixExceptionFactory.Current.NewExceptionToLog(RoutingContext.MainProcessInstanceId, RoutingContext.BPId, errorCode);
            if (!RoutingContext.AutoRetrying.GetValueOrDefault())
            { //Some designers turn on the AutoRetrying by default, we need to log it as error
                FormsLoggingService.Current.HandleError(AppContext, exception);
            }
            else
            { //Some designers turn on the AutoRetrying by default, only when it is cancelled will we log it as error
                FormsLoggingService.Current.HandleInfoError(AppContext, exception);
            }
        }

        /// <summary>
        /// Get a routing context and sync it with other new changes in the database, and get all the subsequent routing steps
        /// based on the new updated context:
        /// 
        /// 1.Update context: this will updated the worker instances in local context to have the most updated information 
        /// on details, process instance, main process instance.
        /// 2.Update processInstance and stepcollections: since the context has been updated with the newest worker instances,
        /// we want to update this information to get the newest status of each worker instance, and re-organize the step 
        /// collections to make sure it has the most updated status, who's done, who's about to do .
        /// 3.Get all subsequent steps: based on the current step's status and the links', get all the subsequent steps. 
        /// (For gateway to have the correct link returned, this function should be executed AFTER the gateway Dosomething()
        /// functionality has been invoked; In this method, the gateway current step will already changed status to have
        /// extension properies asscoiated with the correct link, which is needed to get the right link from the database)
        /// </summary>
        private bool GetSubsequentRoutingStepList()
        {
            try
            {
                if (this.RoutingContext.IsAllCompleted || this.RoutingContext.IsTerminated)
                {
                    // ReleaseLock before we return: all subsequent steps are completed, no need to lock, or terminated/unexpected exception occurs, also no need to lock
                    Executor.RemoveFromRotatingLocks(RoutingContext.MainProcessInstanceId);
                }
                if (this.RoutingContext.IsTerminated)
                {
                    return false;
                }
                try
                {
                    this.RoutingContext.GetAllSubsequentRoutingSteps();
                }
                catch (CymeTixException ex)
                {
                    if (ex.GetInstanceId() == 0 && RoutingContext.MainProcessInstanceId != 0)
                        ex.SetInstanceId(RoutingContext.MainProcessInstanceId);
                    if (ex.GetBpId() == 0 && RoutingContext.BPId != 0)
                        ex.SetBpId(RoutingContext.BPId);
                    throw;
                }
                SyncRoutingContext();
                return HasSubsequentSteps();
            }
            catch (Exception ex)
            {
                FormsLoggingService.Current.HandleError(AppContext, ex);
                this.RoutingContext.TerminateByException();
                throw ex;
            }
        }

        private void SyncRoutingContext()
        {
            this.RoutingContext.Update();
            this.RoutingContext.UpdateProcessInstanceAndStepCollection();
        }

        private bool HasSubsequentSteps()
        {
            return this.RoutingContext.CurrentRoutingStepList.Count > 0;
        }

        /// <summary>
        /// Get the process loop threshold option.
        /// </summary>
        private int GetMaxProcessLoopIterations()
        {
            using (IOptionRepository optionRepository = new global::Forms.Persistence.EntityFramework.Repositories.OptionRepository(AppContext))
                return optionRepository.GetProcessLoopThreshold();
        }

        private bool checkIfLoopStepCountIsExceeded(int instanceId, int stepId)
        {
            Dictionary<int, Dictionary<int, int>> stepOccurCount = RoutingContext.stepOccurCount;
            return stepOccurCount.ContainsKey(instanceId) && stepOccurCount[instanceId].ContainsKey(stepId) && stepOccurCount[instanceId][stepId] >= GetMaxProcessLoopIterations();
        }

        private void incrementLoopStepCountByOne(int instanceId, int stepId)
        {
            Dictionary<int, Dictionary<int, int>> stepOccurCount = RoutingContext.stepOccurCount;
            if (!stepOccurCount.ContainsKey(instanceId)) stepOccurCount[instanceId] = new Dictionary<int, int>();
            if (stepOccurCount.ContainsKey(instanceId) && stepOccurCount[instanceId].ContainsKey(stepId))
            {
                stepOccurCount[instanceId][stepId]++;
            }
            else
            {
                stepOccurCount[instanceId][stepId] = 1;
            }
        }
        #endregion

    }
}
