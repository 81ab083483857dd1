/*
 * Builds data-contract views of the worker instances that belong to one main process instance,
 * picking which instances to include from the listing mode held in the query parameters. Get
 * filters the instances by status and step type for the chosen mode, and
 * GetCompleteWorkerInstances keeps the finished top-level ones. Each selected instance goes
 * through ConvertToDataContract, which builds a converter delegate once from the selected fields
 * and enabled nested sections, caches it, and reuses it. The constructors create the step,
 * history, resume and completed-resume sub-services, and the converter calls into them for nested
 * data. The parameters object also serves as the field selector, so it must be set before the
 * first conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.SharedServices.CachedDataContractServices;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// Query service for worker instances; the listing mode and field choices all come from
    /// _InstanceQueryParameters.
    /// </summary>
    public class WorkerInstanceServices : ApiQueryServices
    {
        private InstanceQueryObject _InstanceQueryObject;
        /// <summary>
        /// Supplies the listing modes, the nested sub-parameters and, through a cast, the field
        /// selector; every public path reads it without a null check.
        /// </summary>
        private IWorkerInstanceQueryParameters _InstanceQueryParameters;
        /// <summary>
        /// Each of these sub-services is left null unless IntializeSubServices finds its parameters
        /// present and its mode other than NONE.
        /// </summary>
        private WorkerInstanceHistoryServices _WorkerHistoryInstanceServices;
        private WorkerInstanceHistoryResumeService _WorkerInstanceHistoryResumeService;
        private WorkerResumeServices _WorkerResumeServices;
        private StepServices _StepServices;

        /// <summary>
        /// Backing field for the lazily resolved selector; it stays null while no parameters are
        /// set.
        /// </summary>
        private IFieldsSelector _fieldSelector;
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null && _InstanceQueryParameters != null)
                {
                    // A direct cast, so a parameters object that does not implement
                    // IFieldsSelector throws InvalidCastException on first use.
                    _fieldSelector = (IFieldsSelector)_InstanceQueryParameters;
                }
                return _fieldSelector;
            }
        }
        #region util methods
        /// <summary>
        /// allow passing in of parameters object
        /// </summary>
        /// <param name="param"></param>
        public WorkerInstanceServices(IWebApiContext webApiContext, IWorkerInstanceQueryParameters param)
        {
            // The parameters must be assigned before IntializeSubServices runs, because that
            // method decides which sub-services to create from them.
            _InstanceQueryParameters = param;
            _WebApiContext = webApiContext;
            IntializeSubServices();
        }
        public WorkerInstanceServices(IWebApiContext webApiContext, string workerMode, string worker_fields, string workerHistoryMode, string worker_history_fields, string stepMode, string step_fields, string submissionMode, string submission_fields, string submissionfilterBy, string submissionfilterValue, string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string completedWorkerResumeMode, string completedWorkerResume_fields, string workerResumeStatus, string paymentHistoryMode, string paymentHistory_fields)
        {

            _WebApiContext = webApiContext;
            // Wraps the loose mode and field strings in a parameters object, so the rest of the
            // class sees the same interface as with the other constructor.
            _InstanceQueryParameters = new WorkerInstanceQueryParameters(workerMode, worker_fields, workerHistoryMode, worker_history_fields, stepMode, step_fields, submissionMode, submission_fields, workerResumeMode, workerResume_fields, filterByAssignedUsers, completedWorkerResumeMode, completedWorkerResume_fields, workerResumeStatus, paymentHistoryMode, paymentHistory_fields, stepMode, step_fields, false);
            _InstanceQueryObject = new InstanceQueryObject();

            // Runs after both the context and the parameters are set, since the sub-services are
            // built with the context and their own sub-parameters.
            IntializeSubServices();
        }

        public override bool IsPopulationNone
        {
            get
            {
                // True when the caller asked for no worker-instance population at all.
                return _InstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.NONE;
            }
        }
        /// <summary>
        /// Creates a sub-service only when its sub-parameters exist and their mode is not NONE. The
        /// converter attaches history, resume and completed-resume sections on that same not-NONE
        /// test, and steps only in mode ALL, so any sub-service it calls has already been created.
        /// </summary>
        protected void IntializeSubServices()
        {
            if (_InstanceQueryParameters != null)
            {
                if (_InstanceQueryParameters.StepQueryParameters != null && _InstanceQueryParameters.StepQueryParameters.StepPopulationMode != StepListingMode.NONE)
                {
                    _StepServices = new StepServices(_InstanceQueryParameters.StepQueryParameters);
                }
                if (_InstanceQueryParameters.WorkerInstanceHistoryQueryParameters != null && _InstanceQueryParameters.WorkerInstanceHistoryQueryParameters.WorkerInstanceHistoryListingMode != WorkerInstanceHistoryListingMode.NONE)
                {
                    _WorkerHistoryInstanceServices = new WorkerInstanceHistoryServices(_WebApiContext, _InstanceQueryParameters.WorkerInstanceHistoryQueryParameters);
                }
                if (_InstanceQueryParameters.WorkerResumeQueryParameters != null && _InstanceQueryParameters.WorkerResumeQueryParameters.WorkerResumeListingMode != WorkerResumeListingMode.NONE)
                {
                    _WorkerResumeServices = new WorkerResumeServices(_WebApiContext, _InstanceQueryParameters.WorkerResumeQueryParameters);
                }
                if (_InstanceQueryParameters.WorkerInstanceHistoryResumeParameters != null && _InstanceQueryParameters.WorkerInstanceHistoryResumeParameters.WorkerInstanceHistoryResumeListingMode != WorkerInstanceHistoryResumeListingMode.NONE)
                {
                    _WorkerInstanceHistoryResumeService = new WorkerInstanceHistoryResumeService(_WebApiContext, _InstanceQueryParameters.WorkerInstanceHistoryResumeParameters);
                }
            }
        }

        private void TraceStepAccess (ICollection<cf_bp_transitions> transitions, HashSet<int> viewableSteps, int destinationId)
        {
            if (viewableSteps.Contains(destinationId)) return;

            viewableSteps.Add(destinationId);

            foreach (int sourceId in transitions.Where(f => f.target_step_id == destinationId).Select(t => t.source_step_id))
            {
                TraceStepAccess(transitions, viewableSteps, sourceId);
            }
        }
        #endregion

        /// <summary>
        /// Selects instances by the population mode. ALL pages through every instance,
        /// PARTIAL_LISTING_ONLY_ACTIVE returns the single active one, the skip and interrupt modes
        /// share one filter, and USED_FOR_RETRY_ONLY returns retry candidates. Any other mode
        /// returns an empty list.
        /// </summary>
        public WorkerInstanceDCList Get(cf_bp_main_instances maininstance, int workerInstancelimit = 600, int workerInstanceOffset = 0)
        {
            WorkerInstanceDCList resultsDC = new WorkerInstanceDCList();

            if (_InstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.ALL)
            {
                IEnumerable<cf_bp_worker_instances> cf_worker_instances = null;
                // A limit of -1 means no cap, so only the offset applies.
                if (workerInstancelimit == -1)
                {
                    cf_worker_instances = maininstance.cf_bp_worker_instances.OrderByDescending(t => t.instance_id).Skip(workerInstanceOffset);
                }
                else
                {
                    // Newest first by instance_id. With offset 600 and limit 600 this yields the
                    // 601st to 1200th instances in that order.
                    cf_worker_instances = maininstance.cf_bp_worker_instances.OrderByDescending(t => t.instance_id).Skip(workerInstanceOffset).Take(workerInstancelimit);
                }
                foreach (cf_bp_worker_instances wi in cf_worker_instances)
                {
                    resultsDC.Add(ConvertToDataContract(wi));
                }
            }
            else if (_InstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.PARTIAL_LISTING_ONLY_ACTIVE)
            {
                // Statuses that count as active. WaitingForChild counts only when the current step
                // is an inline subprocess, because the parent then waits on its subflow.
                Func<cf_bp_worker_instances, bool> criteria4 = wi =>
                       wi.status == RoutingInstanceStatus.Running
                       ||
                       wi.status == RoutingInstanceStatus.CompletedRunning
                       ||
                       wi.status == RoutingInstanceStatus.StartedFailed
                       ||
                       wi.status == RoutingInstanceStatus.ConsecFailedNotTimedout
                       ||
                       wi.status == RoutingInstanceStatus.ConsecFailedNotificationFailed
                       ||
                       wi.status == RoutingInstanceStatus.Pending
                       ||
                       (wi.status == RoutingInstanceStatus.WaitingForChild
                         && wi.cf_bp_steps.step_type == "inlineSubProcess"); // For subflow
                // An instance is added only when exactly one instance matches; zero or several
                // matches leave the list empty. The predicate is evaluated over the collection
                // again on the next line to fetch that instance.
                if (maininstance.cf_bp_worker_instances.Where(criteria4).Count() == 1)
                {
                    cf_bp_worker_instances wi = maininstance.cf_bp_worker_instances.Where(criteria4).FirstOrDefault();
                    resultsDC.Add(ConvertToDataContract(wi));
                }
            }
            else if (_InstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.USED_FOR_SKIP_ONLY
                || _InstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.USED_FOR_INTERRUPT_ONLY)
            {
                // Candidates for skip or interrupt: live, pending, stopped or failed instances.
                Func<cf_bp_worker_instances, bool> criteria5 = wi =>
                        wi.status != RoutingInstanceStatus.Interrupted
                        && wi.status != RoutingInstanceStatus.ConsecCompletedButTimedOut
                         &&
                        (wi.status == RoutingInstanceStatus.Running
                        || wi.status == RoutingInstanceStatus.Pending
                        || wi.status == RoutingInstanceStatus.CompletedRunning
                        || wi.status == RoutingInstanceStatus.Stopped
                        || wi.status == RoutingInstanceStatus.StartedFailed
                        || wi.status == RoutingInstanceStatus.ConsecFailedNotTimedout);

                IEnumerable<cf_bp_worker_instances> skipWorkerInstance = maininstance.cf_bp_worker_instances.Where(criteria5);

                // Loads into a list the converging-gateway rows of this main instance, so the
                // removals below affect the later loop iterations.
                List<cf_bp_converging_instances> cf_convergingInstances = _WebApiContext.AppContext.GetPersistenceContext().cf_bp_converging_instances.Where(ci => ci.bp_instance_id == maininstance.bp_instance_id).ToList();
                foreach (cf_bp_worker_instances instance in skipWorkerInstance)
                {
                    // Instances that are not stopped are listed unless they sit on an exclusive,
                    // inclusive or parallel divergence step.
                    if (instance.status != RoutingInstanceStatus.Stopped)
                    {
                        if (instance.cf_bp_steps.step_type != "excl-div" && instance.cf_bp_steps.step_type != "incl-div" && instance.cf_bp_steps.step_type != "para-div")
                        {
                            resultsDC.Add(ConvertToDataContract(instance));
                        }
                    }
                    else if (cf_convergingInstances.FirstOrDefault(ci => ci.worker_instance_id == instance.instance_id) != null)
                    {
                        // A stopped instance that has a converging row is waiting at a join, so it
                        // is listed with the status of its last history entry set to "running".
                        WorkerInstanceDC workerInstanceDC = ConvertToDataContract(instance);
                        workerInstanceDC.WorkerInstanceHistories.Last().Status = "running";
                        resultsDC.Add(workerInstanceDC);
                        // Removes every converging row at this instance's current step, so only
                        // the first stopped instance met at each join is listed. Example: stopped
                        // instances 7 and 9 both have rows at step 40; instance 7 adds itself and
                        // clears both rows, so instance 9 finds no row and is skipped.
                        cf_convergingInstances.RemoveAll(ci => ci.step_id == instance.current_step_id);
                    }
                }
            }
            else if (_InstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.USED_FOR_RETRY_ONLY)
            {
                // Statuses that may be retried: live or pending states plus the failure states.
                Func<cf_bp_worker_instances, bool> criteria6 = wi =>
                (
                       wi.status == RoutingInstanceStatus.Running
                    || wi.status == RoutingInstanceStatus.Pending
                    || wi.status == RoutingInstanceStatus.CompletedRunning
                    || wi.status == RoutingInstanceStatus.StartedFailed
                    || wi.status == RoutingInstanceStatus.ConsecFailedNotTimedout
                    || wi.status == RoutingInstanceStatus.ConsecFailedNotificationFailed
                );
                IEnumerable<cf_bp_worker_instances> retryWorkerInstances = maininstance.cf_bp_worker_instances.Where(criteria6);

                _WebApiContext.AppContext.GetPersistenceContext();

                foreach (cf_bp_worker_instances instance in retryWorkerInstances)
                {
                    // Live or pending instances are listed only on a service task, a timer catch
                    // event or a divergence gateway.
                    if (instance.status == RoutingInstanceStatus.Running
                        || instance.status == RoutingInstanceStatus.Pending
                        || instance.status == RoutingInstanceStatus.CompletedRunning)
                    {
                        if (instance.cf_bp_steps.step_type == "serviceTask"
                            || (instance.cf_bp_steps.step_type == "catchEvent" && instance.cf_bp_steps.step_sub_type == "timer")
                            || (instance.cf_bp_steps.step_type == "excl-div" || instance.cf_bp_steps.step_type == "incl-div" || instance.cf_bp_steps.step_type == "para-div"))
                        {
                            resultsDC.Add(ConvertToDataContract(instance));
                        }
                    }
                    else if (!(instance.cf_bp_steps.step_type == "boundaryEvent" && instance.cf_bp_steps.step_sub_type == "timer"))
                    {
                        resultsDC.Add(ConvertToDataContract(instance));
                    }
                }
            }
            return resultsDC;
        }
        /// <summary>
        /// Returns the finished top-level paths: instances with no parent that reached an endEvent
        /// step and were not stopped or interrupted.
        /// </summary>
        public WorkerInstanceDCList GetCompleteWorkerInstances(cf_bp_main_instances maininstance, bool limitBySubmission = false, int workerInstancelimit = 600, int workerInstanceOffset = 0)
        {
            WorkerInstanceDCList resultsDC = new WorkerInstanceDCList();

            Func<cf_bp_worker_instances, bool> criteria2;

            // The parent_instance_id check keeps only top-level instances, so child instances that
            // end inside a subflow are excluded.
            criteria2 = wi =>
             (
             wi.status != RoutingInstanceStatus.Stopped
             && wi.status != RoutingInstanceStatus.PendingInterrupted
             && wi.status != RoutingInstanceStatus.Interrupted
             &&
                (
                  (wi.parent_instance_id == null && wi.cf_bp_steps.step_type == "endEvent")
                )
             );

            IEnumerable<cf_bp_worker_instances> filteredWorkerInstances = maininstance.cf_bp_worker_instances.Where(criteria2);

            // Each match goes through the cached converter, so it gets the same fields and nested
            // sections as in Get.
            resultsDC.AddRange(filteredWorkerInstances.Select(ins => ConvertToDataContract(ins)).ToList());

            return resultsDC;


        }

        /// <summary>
        /// Built on the first conversion and reused for the life of this service, so the field
        /// selection and modes in effect at that time apply to every later instance.
        /// </summary>
        private Func<cf_bp_worker_instances, WorkerInstanceDC> _cachedDataContractFunction;
        Func<cf_bp_worker_instances, WorkerInstanceDC> DataContractFunctionGenerator()
        {
            // Starts as a no-op so that each += adds to a multicast delegate; the added actions
            // run in the order they were added.
            Action<cf_bp_worker_instances, WorkerInstanceDC> dcActionBuilder = (x, s) => { };
            // Serves only as a target for the selector expressions, which name each property; it
            // is never returned.
            WorkerInstanceDC wiDC = new WorkerInstanceDC();

            // Each field adds a copy step only when the selector reports it selected; unselected
            // fields keep their default values on the output.
            if (_FieldSelector.IsSelected(() => wiDC.InstanceId))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.InstanceId = cf_w.instance_id;
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.InstanceType))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.InstanceType = cf_w.instance_type;
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.RefInstanceId))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.RefInstanceId = cf_w.ref_instance_id;
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.BpInstanceId))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.BpInstanceId = cf_w.bp_instance_id;
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.CurrentProcessId))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.CurrentProcessId = cf_w.current_process_id;
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.CurrentStepId))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.CurrentStepId = cf_w.current_step_id;
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.Status))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    // The status is stored on the contract as its integer value.
                    workerInstance.Status = (int)cf_w.status;
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.StartDate))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    // The start date comes from the first history row recorded for the current
                    // step. It stays unset when no such row exists or that row has no start date.
                    var firstRelevantHistory = cf_w.cf_bp_worker_instance_history.FirstOrDefault(h => h.step_id == cf_w.current_step_id);
                    if (firstRelevantHistory != null)
                    {
                        if (firstRelevantHistory.start_date.HasValue)
                        {
                            // Dates go through the logged-on user's localization before they reach
                            // the contract.
                            workerInstance.StartDate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(firstRelevantHistory.start_date.Value);
                        }
                    }
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.UpdateDate))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    if (cf_w.update_date.HasValue)
                    {
                        // The update date is converted the same way and left unset when the entity
                        // has none.
                        workerInstance.UpdateDate = _WebApiContext.CurrentLogonUserStub.LocalizeDateForDC(cf_w.update_date.Value);
                    }
                };
            }
            if (_FieldSelector.IsSelected(() => wiDC.LastUpdatedBy))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    if (cf_w.updated_by_snapshot != null)
                    {
                        // The user snapshot goes through the shared cached converter instead of
                        // being mapped here.
                        workerInstance.LastUpdatedBy = UserContractCachedConverter.Current.GetSnapshotDC(cf_w.updated_by_snapshot);
                    }
                };
            }

            if (_FieldSelector.IsSelected(() => wiDC.ParentInstanceId))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.ParentInstanceId = cf_w.parent_instance_id;
                };
            }

            if (_FieldSelector.IsSelected(() => wiDC.GroupId))
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.GroupId = cf_w.group_id;
                };
            }



            // Nested history is attached when its mode is not NONE: only the latest entry when
            // WorkerInstanceLatestOnly is set, otherwise the full list. The sub-parameters are
            // read here without a null check.
            if (_InstanceQueryParameters.WorkerInstanceHistoryQueryParameters.WorkerInstanceHistoryListingMode != WorkerInstanceHistoryListingMode.NONE)
            {
                if (_InstanceQueryParameters.WorkerInstanceHistoryQueryParameters.WorkerInstanceLatestOnly)
                {
                    dcActionBuilder += (cf_w, workerInstance) =>
                    {
                        workerInstance.WorkerInstanceHistories = _WorkerHistoryInstanceServices.GetLatest(cf_w);
                    };
                }
                else
                {
                    dcActionBuilder += (cf_w, workerInstance) =>
                    {
                        workerInstance.WorkerInstanceHistories = _WorkerHistoryInstanceServices.Get(cf_w);
                    };
                }

            }
            // Step details are attached only in mode ALL, which is a stricter test than the
            // not-NONE test that creates _StepServices.
            if (_InstanceQueryParameters.StepQueryParameters.StepPopulationMode == StepListingMode.ALL)
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.Step = _StepServices.Get(_WebApiContext, cf_w);
                };
            }
            // Resumes and completed resumes use the same not-NONE test that created their
            // sub-services in IntializeSubServices.
            if (_InstanceQueryParameters.WorkerResumeQueryParameters.WorkerResumeListingMode != WorkerResumeListingMode.NONE)
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.WorkerResumes = _WorkerResumeServices.Get(_WebApiContext, cf_w);
                };
            }
            if (_InstanceQueryParameters.WorkerInstanceHistoryResumeParameters.WorkerInstanceHistoryResumeListingMode != WorkerInstanceHistoryResumeListingMode.NONE)
            {
                dcActionBuilder += (cf_w, workerInstance) =>
                {
                    workerInstance.completedWorkerResumes = _WorkerInstanceHistoryResumeService.Get(_WebApiContext, cf_w);
                };
            }

            // Each call creates a fresh contract and runs the whole action chain on it, so no
            // state is shared between converted instances.
            return (s) =>
            {
                WorkerInstanceDC w = new WorkerInstanceDC();
                dcActionBuilder(s, w);
                return w;
            };
        }
        /// <summary>
        /// Builds the converter on first use and then applies it; overrides replace the whole
        /// conversion.
        /// </summary>
        public virtual WorkerInstanceDC ConvertToDataContract(cf_bp_worker_instances cf_w)
        {
            if (_cachedDataContractFunction == null)
            {
                _cachedDataContractFunction = DataContractFunctionGenerator();
            }
            return _cachedDataContractFunction(cf_w);
        }

        public WorkerInstanceDCListResponse Get(IWebApiContext webApiContext, int recordQueriedCount, int recordSkippedCount, string sort, string filterByName, string lastQueryTime)
        {
            return new WorkerInstanceDCListResponse();
        }

        protected Expression<Func<cf_bp_main_instances, bool>> GetFilterCriteria(IEntityContext appContext, string filterByName, CymeTixUser currentLogonUser, string lastQueryTime)
        {
            return null;
        }
    }
}
