/*
 * Configures and runs a routing service task that saves form data into a document repository, and
 * checks that task's settings when a process is validated. At run time, Execute finds the main
 * process instance and its time zone, picks the form and submission to save, loads that
 * submission's data set and passes it with the configured repository, profile and settings to a
 * shared helper. Validate runs in one of two ways depending on AssignedType, then checks the
 * repository reference. If it can open a session, it lists the repository's volumes, link types,
 * templates and fields so that each saved configuration can be checked against them.
 */
using Forms.Persistence.EntityFramework.Repositories;
using FormsDataObjects.SaveToObnevio;
using FormsModel.RoutingModels;
using FormsModel.RoutingModels.Services;
using FormsResource.Properties;
using Obnevio.Forms.Api.DataContract.Repository;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.Routing.Services;
using Obnevio.RepositoryAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Serializes under the contract name shown with an empty namespace. Because each member sets
    /// EmitDefaultValue to false, null strings, null lists and zero ids are left out of the
    /// serialized form.
    /// </summary>
    [DataContract(Name = "saveToObnevio", Namespace = "")]
    public class SaveToObnevioService : ServiceOperation
    {
        /// <summary>
        /// Fully qualified form id, in the following format:?form_stl=22097212098205%23c8cf0c0c-25ef-4efd-bcad-23ad7d24b606%233
        /// </summary>
        [DataMember(Name = "form_stl", EmitDefaultValue = false)]
        public string STLFormId { get; set; }

        /// <summary>
        /// Zero means no repository is chosen, and Validate reports it as missing or invalid
        /// depending on ProfileType.
        /// </summary>
        [DataMember(Name = "repo_stl", EmitDefaultValue = false)]
        public int STLRepositoryId { get; set; }

        [DataMember(Name = "profileType", EmitDefaultValue = false)]
        public LfProfileType ProfileType { get; set; }

        [DataMember(Name = "stlConfList", EmitDefaultValue = false)]
        public List<STLConfigurationObj> STLConfigList { get; set; }

        /// <summary>
        /// Holds either a numeric step id or a GUID string, and is only checked when AssignedType
        /// is GetByStep.
        /// </summary>
        [DataMember(Name = "assignedStepId", EmitDefaultValue = false)]
        public string AssignedStepId { get; set; }

        [DataMember(Name = "assignedType", EmitDefaultValue = false)]
        public AssignedTypes AssignedType { get; set; }

        private IBusinessProcessRepository _businessRepo;

        /// <summary>
        /// Starts as UTC and is replaced in Execute with the time zone of the running process,
        /// which is then passed to the save helper.
        /// </summary>
        private string Timezone = "UTC";

        /// <summary>
        /// Created on first use from the current app context and reused for the rest of this
        /// object's life.
        /// </summary>
        private IBusinessProcessRepository _BusinessRepo
        {
            get
            {
                if (_businessRepo == null)
                {
                    _businessRepo = new BusinessProcessRepository(this._AppContext);
                }

                return _businessRepo;
            }
        }

        /// <summary>
        /// Returns false so the routing engine does not pause on this service task. historyContext
        /// receives whatever the save helper returns.
        /// </summary>
        protected internal override bool Execute(int instanceId,
            IRoutingContext routingContext, RoutingInstanceStatus OriginalStatus, out FormsHistoryContext historyContext)
        {
            PerformanceCounterService.Current.Increment(FormsPerformanceCounterType.PausedRoutingInstances);
            try
            {
                var mainInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(this._AppContext, routingContext.MainProcessInstanceId, MainInstancePreLoading.NoPreloading);
                // Must run after the main instance is loaded, because the time zone is looked up
                // by the instance's process id.
                this.Timezone = cf_bp_processes.GetTimeZoneByProcessId(this._AppContext, mainInstance.cf_bp_processes.process_id);

                var submissionId = 0;
                // With GetLatest, the current step of this instance becomes the origin step passed
                // to the strategy. Any other assigned type uses 0.
                var originStepId = AssignedType == AssignedTypes.GetLatest ? routingContext.CurrentRoutingStepList[instanceId].StepId : 0;
                int savedFormId = 0;
                // If STLFormId does not parse, savedFormId stays 0. GetFormIdAndSubmissionId takes
                // it by ref, so the form and submission actually used are whatever that call
                // leaves.
                int.TryParse(STLFormId, out savedFormId);
                AssignPreviousStep.GetFormIdAndSubmissionId(routingContext.RoutingProcessInstanceList[instanceId], mainInstance, this.AssignedType, this.AssignedStepId,
                    routingContext.LastSubmissionId, OriginalStatus, ref submissionId, ref savedFormId);

                
                // Loads the data of the chosen submission and form, which the strategy and helper
                // then write to the repository.
                var originalDataset = routingContext.RoutingContextService.GetDataSetInXmlWithSubmissionAndForm(routingContext, submissionId, savedFormId);
                ISaveToObnevioStrategy stlStrategy = new SaveFormToObnevioStrategy(_AppContext, routingContext, savedFormId, instanceId, submissionId, originStepId);

                historyContext = routingContext.RoutingContextService.SaveToObnevioHelper.SaveToObnevio(_AppContext, STLRepositoryId, ProfileType, STLConfigList, originalDataset, stlStrategy, Timezone);

                // No pause events on service task
                return false;
            }
            catch (Exception e)
            {
                // A coded exception is rethrown unchanged unless its code is MapFormServiceFailed.
                // That code, and any other exception type, is wrapped as a new logged
                // SaveToLFServiceFailed exception.
                if (e is CymeTixException)
                {
                    var ex = (CymeTixException)e;
                    if (ex.ErrorCode != FormsErrorCode.MapFormServiceFailed)
                    {
                        throw;
                    }
                }

                throw CymeTixExceptionFactory.Current.NewExceptionToLog(e, FormsErrorCode.SaveToLFServiceFailed);
            }
        }

        internal override string GetServiceType()
        {
            return "saveToLF";
        }

        /// <summary>
        /// Used for every assigned type except GetByStep. It checks that a form is set and that it
        /// belongs to the root process's form list.
        /// </summary>
        private void ValidateProcessData(List<RoutingValidationError> routingErrors, RoutingProcess process, ServiceTask parentTask)
        {
            if (string.IsNullOrEmpty(this.STLFormId) || this.STLFormId == "0")
            {
                SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_NO_FORM, parentTask, process, "STR_VALIDATE_NO_FORM",
                    parentTask.Name, process.Name);
            }
            else
            {
                var rootProcessId = _BusinessRepo.GetRootProcessId(process.ProcessId);
                var formIdList = _BusinessRepo.GetProcessFormList(rootProcessId);
                // FirstOrDefault returns 0 when no id matches. For example, form id 42 against the
                // list {7, 9} gives 0 and adds the invalid-form error.
                if (formIdList.FirstOrDefault(f => f == int.Parse(STLFormId)) == 0)
                {
                    SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_STL_INVALID_FORM, parentTask, process,
                     "STR_VALIDATE_STL_INVALID_FORM", parentTask.Name, process.Name);
                }
            }
        }

        /// <summary>
        /// Used only for GetByStep. The step reference passes if it names a flow object in any of
        /// the given processes.
        /// </summary>
        private void ValidateStepData(List<RoutingValidationError> routingErrors, RoutingProcess process, ServiceTask parentTask, List<RoutingProcess> allProcesses)
        {
            if (string.IsNullOrEmpty(this.AssignedStepId) || this.AssignedStepId == "0")
            {
                SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_STL_NO_STEP, parentTask, process,
                 "STR_VALIDATE_STL_NO_STEP", parentTask.Name, process.Name);
            }
            else
            {
                var stepId = 0;
                var stepGuid = Guid.Empty;

                // A numeric value is matched against StepId, and anything else is tried as a GUID
                // against StepGuid. A value that is neither, such as "abc", leaves stepId at 0 and
                // stepGuid empty, so the invalid-step error is added.
                if (int.TryParse(this.AssignedStepId, out stepId))
                {
                    if (!allProcesses.Any((p) => p.RoutingElements.Where(i => i is FlowObject)
                    .OfType<FlowObject>().Where(o => o.StepId == stepId).FirstOrDefault() != null))
                    {
                        stepId = 0;
                    }
                }
                else if (Guid.TryParse(AssignedStepId, out stepGuid))
                {
                    if (!allProcesses.Any((p) => p.RoutingElements.Where(i => i is FlowObject)
                    .OfType<FlowObject>().Where(o => o.StepGuid == stepGuid).FirstOrDefault() != null))
                    {
                        stepGuid = Guid.Empty;
                    }
                }

                if (stepId == 0 && stepGuid == Guid.Empty)
                {
                    SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_STL_INVALID_STEP, parentTask, process,
                    "STR_VALIDATE_STL_INVALID_STEP", parentTask.Name, process.Name);
                }
            }
        }

        /// <summary>
        /// Adds errors to routingErrors instead of throwing. A session opened here is closed in the
        /// finally block.
        /// </summary>
        internal override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, ServiceTask parentTask, List<RoutingProcess> allProcesses)
        {
            Session ds = null;

            if (this.AssignedType != AssignedTypes.GetByStep)
            {
                this.ValidateProcessData(routingErrors, process, parentTask);
            }
            else
            {
                this.ValidateStepData(routingErrors, process, parentTask, allProcesses);
            }

            // Global profiles get the invalid-global-repository message for a missing id, while
            // other profiles get the no-repository message.
            if (this.STLRepositoryId == 0)
            {
                if (ProfileType == LfProfileType.Global)
                {
                    SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_STL_INVALID_GLOBAL_REPO, parentTask, process, 
                        "STR_VALIDATE_STL_INVALID_GLOBAL_REPO", parentTask.Name, process.Name);
                }
                else
                {
                    SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_STL_NO_REPOSITORY, parentTask, process, 
                            "STR_VALIDATE_STL_NO_REPOSITORY", parentTask.Name, process.Name);
                }
            }
            else
            {
                try
                {
                    // If this throws, ds stays null. The error is recorded, and the listing of
                    // repository contents below is skipped.
                    ds = ObnevioSessionHelper.RetrieveConnectionFromProfileData(STLRepositoryId, (int)ProfileType, _AppContext);
                }
                catch
                {
                    if (ProfileType == LfProfileType.Global)
                    {
                        SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_STL_INVALID_GLOBAL_REPO, parentTask, process,
                          "STR_VALIDATE_STL_INVALID_GLOBAL_REPO", parentTask.Name, process.Name);
                    }
                    else
                    {
                        SaveToObnevioValidationHelper.AddNewRoutingError(routingErrors, Resources.STR_VALIDATE_STL_INVALID_REPO, parentTask, process,
                            "STR_VALIDATE_STL_INVALID_REPO", parentTask.Name, process.Name);
                    }
                }
            }

            List<string> repoVolumeList = new List<string>();
            List<STLConfDocLink> repoLinkTypeList = new List<STLConfDocLink>();
            List<string> repoTemplateList = new List<string>();
            List<FieldInfo> repoFieldList = new List<FieldInfo>();
            // The finally block closes the session even if listing contents or validating a
            // configuration throws.
            try
            {
            if (ds != null)
            {
                foreach (VolumeInfo v in Volume.EnumAll((VolumeReaderOptions)2, ds))
                {
                    repoVolumeList.Add(v.Name);
                }

                // Each link type adds two entries with the same Id: one for its source label and
                // one for its target label.
                foreach (IEntryLinkTypeInfo lt in EntryLinkType.EnumAll(ds))
                {
                    var linkType = (EntryLinkTypeInfo)lt;
                    repoLinkTypeList.Add(new STLConfDocLink() { Id = linkType.Id, RightLink = linkType.SourceLabel });
                    repoLinkTypeList.Add(new STLConfDocLink() { Id = linkType.Id, RightLink = linkType.TargetLabel });
                }

                foreach (ITemplateInfo t in Template.EnumAll(ds))
                {
                    var template = (TemplateInfo)t;
                    repoTemplateList.Add(template.Name);
                }
                foreach (IFieldInfo tf in Field.EnumAll(ds))
                {
                    var field = (FieldInfo)tf;
                    repoFieldList.Add(field);
                }
            }

            // Configurations are only checked when one entry has AttachmentId 0. That entry's
            // ExcludeAttachmentWhenSave setting is applied to every entry, and entries with a
            // nonzero AttachmentId are validated as attachments.
            if (STLConfigList != null)
            {
                var STLMainConf = STLConfigList.FirstOrDefault(s => s.AttachmentId == 0);
                if (STLMainConf != null)
                {
                    foreach (var conf in STLConfigList)
                    {
                        var stlConf = conf.STLConf;
                        var isAttachment = conf.AttachmentId != 0;
                        // ds may be null here when the repository id was 0 or the session failed
                        // to open, in which case the four repository lists are empty.
                        SaveToObnevioValidationHelper.ValidateSTLConf(stlConf, routingErrors, process, parentTask,
                            ds, isAttachment, repoVolumeList, repoLinkTypeList, repoTemplateList, repoFieldList, STLMainConf.STLConf.ExcludeAttachmentWhenSave);
                    }
                }
            }

            }
            finally
            {
                if (ds != null)
                {
                    ds.Close();
                }
            }
        }
    }

    /// <summary>
    /// Event data with two string properties, OperationId and SecretKey.
    /// </summary>
    internal class ServiceOperationEventArgs : EventArgs
    {
        public string OperationId { get; set; }
        public string SecretKey { get; set; }
    }
}
