using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SaveToObnevio;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using WebCommonCtrls;
using System.Web;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using HtmlAgilityPack;
using System.Data.SqlTypes;
using Newtonsoft.Json;
using WebCommonCtrls.XML_Extensions;
using Obnevio.PushNotificationService.SharedContracts.Forms;
using FormsModel.DomainServices;
using FormsModel.RoutingModels;
using Microsoft.IO;

namespace Obnevio.Forms.Routing
{
    #region FlowObject

    /// <summary>
    /// Represent all the object in a process.
    /// </summary>
    [DataContract(Name = "flowObj", Namespace = "")]
    [KnownType(typeof(Activity))]
    [KnownType(typeof(Event))]
    [KnownType(typeof(Gateway))]
    public abstract class FlowObject : RoutingObject
    {
        /// <summary>
        /// Max length of step name
        /// </summary>
        public const int MAX_STEP_NAME_LENGTH = 200;

        /// <summary>
        /// Id of the step
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int StepId { get; set; }

        /// <summary>
        /// Guid Id of step
        /// </summary>
        [DataMember(Name = "gid", EmitDefaultValue = false)]
        public Guid? StepGuid { get; set; }

        /// <summary>
        /// The id of the form which hold this step.
        /// </summary>
        [DataMember(Name = "formId", EmitDefaultValue = false)]
        public int FormId { get; set; }

        /// <summary>
        /// Style option of the flow object.
        /// </summary>
        [DataMember(Name = "style", EmitDefaultValue = false)]
        public string FlowObjectStyleOption { get; set; }

        /// <summary>
        /// Id of the milestone it belongs to.
        /// </summary>
        [DataMember(Name = "milestoneId", EmitDefaultValue = false)]
        public int MilestoneId { get; set; }

        /// <summary>
        /// Id of the swimming lane it belongs to.
        /// </summary>
        [DataMember(Name = "swimmingLaneId", EmitDefaultValue = false)]
        public int SwimmingLaneId { get; set; }

        /// <summary>
        /// Offset X relative to its milestone.
        /// </summary>
        [DataMember(Name = "relMsOffsetX", EmitDefaultValue = false)]
        public int RelMsOffsetX { get; set; }

        /// <summary>
        /// Offset Y relative to its milestone.
        /// </summary>
        [DataMember(Name = "relMsOffsetY", EmitDefaultValue = false)]
        public int RelMsOffsetY { get; set; }

        /// <summary>
        /// The documentation of a flow object
        /// </summary>
        [DataMember(Name = "documentation", EmitDefaultValue = false)]
        public string Documentation { get; set; }


        /// <summary>
        /// If it is the first step of the whole process.
        /// </summary>
        protected bool IsFirstStep { get; set; }

        /// <summary>
        /// It corresponding worker instance history
        /// </summary>
        protected cf_bp_worker_instance_history HistoryOfStep { get; set; }

        /// <summary>
        /// The context stores the extra data when updating the history of one step.
        /// </summary>
        protected FormsHistoryContext HistoryContext { get; set; }

        /// <summary>
        /// Name of flow object
        /// </summary>
        public abstract string ObjectName { get; }
        #region Execute

        /// <summary>
        /// Execute a process step
        /// </summary>
        public abstract void Execute(int instanceId, IRoutingContext routingContext);

        /// <summary>
        /// Skip a process step
        /// </summary>
        /// <param name="instanceId">worker instance id</param>
        /// <param name="routingContext">IRoutingContext</param>
        /// <param name="comment">comment</param>
        public abstract void Skip(int instanceId, IRoutingContext routingContext, string comment);

        /// <summary>
        /// Interrupt a process step
        /// </summary>
        /// <param name="instanceId">worker instance id</param>
        /// <param name="routingContext">IRoutingContext</param>
        /// <param name="comment">comment</param>
        public abstract void Interrupt(int instanceId, IRoutingContext routingContext, string comment);

        /// <summary>
        /// Detailed type of the step, saved as the step type in db
        /// </summary>
        protected abstract string GetDetailedRoutingObjectType();

        /// <summary>
        /// Calculate all the subsequent step of  current step
        /// </summary>
        public void GetAllSubsequentSteps(int instanceId, IRoutingContext routingContext)
        {
            GetAllSubsequentSteps(instanceId, this.ProcessId, this.StepId, routingContext);
        }

        /// <summary>
        /// Calculate all the subsequent step of the given step
        /// </summary>
        internal virtual void GetAllSubsequentSteps(int instanceId, int processId, int sourceStepId, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter(null);

            // get subsequent steps
            var subsequentSeqFlowList = GetAndCheckAllSubsequentSequenceFlow(processId, sourceStepId, routingContext.MainProcessInstanceId, routingContext.BPId);
            if (subsequentSeqFlowList != null && subsequentSeqFlowList.Count == 1)
            {
                GetTheOnlyOneSubsequentStep(instanceId, routingContext, subsequentSeqFlowList[0]);
            }
            else
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(routingContext.MainProcessInstanceId, routingContext.BPId, FormsErrorCode.ERR_PROCESS_MODEL_NOT_COMPLETE_FLOW_EXIST);
            }

            _AppContext.TraceMethodExit("GetAllSubsequentSteps");
        }

        /// <summary>
        /// Get the only subsequent process step if the given step is to be resume.
        /// This function is invoked in GatewayExecutionRule.
        /// In exclusive gateway, the the current step is exclusive gateway and next route step is to be resumed step, so one sequence flow can be found in subsequent sequence flow.
        /// In parallel gateway, the worker instance of next route step is resumed from tasks and call paralleGateway.Execute().
        /// Inclusive gateway cannot appear in bp.
        /// 
        /// NOTE: As this method depends on ExecutionRule, so it will be invoked by Milestone.Execute().
        /// The subsequent steps will be found in order sequence after calculate everything required, but not after finding something.
        /// </summary>
        internal virtual void GetTheOnlyOneSubsequentStep(int instanceId, IRoutingContext routingContext, SequenceFlow seqFlow)
        {
            var workerInstance = routingContext.RoutingProcessInstanceList[instanceId];
            workerInstance.cf_bp_steps = cf_bp_steps.GetStepById(_AppContext, workerInstance.current_process_id, seqFlow.TargetFlowObjectId);

            workerInstance.status = RoutingInstanceStatus.ACTIVE;
            routingContext.GetSingleCurrentRoutingStep(instanceId, workerInstance, false);
            workerInstance.SetDirty();
        }

        /// <summary>
        /// Calculate all the subsequent sequence flow of the given process step
        /// </summary>
        internal List<SequenceFlow> GetAndCheckAllSubsequentSequenceFlow(int processId, int stepId, int mainInstanceId, int bpId)
        {
            var subsequentSeqFlowList = GetAllSubsequentSequenceFlow(processId, stepId);
            CheckSubsequentSequenceFlow(subsequentSeqFlowList, mainInstanceId, bpId);

            return subsequentSeqFlowList;
        }

        /// <summary>
        /// Calculate all the subsequent sequence flow of the given process step
        /// </summary>
        protected List<SequenceFlow> GetAllSubsequentSequenceFlow(int processId, int stepId)
        {
            var sf = new SequenceFlow(_AppContext, processId, stepId, -1);
            return sf.GetSequenceFromSource();
        }

        /// <summary>
        /// Check exception flow suitability for step execution.
        /// Considering that end step could be the only subsequent step .
        /// the existence of one sequence flow must be validated for non end step
        /// witch is generally a user step(xmlProcess job, forms job, stepform, archive doc ... SubProcess etc.)
        /// </summary>
        internal virtual void CheckSubsequentSequenceFlow(List<SequenceFlow> subsequentSeqFlowList, int mainInstanceId, int bpId)
        {
            CheckSubsequentSequenceFlowForNonEndEvent(subsequentSeqFlowList, mainInstanceId, bpId);
        }

        /// <summary>
        /// Check exception flow suitability for  non end step.
        /// </summary>
        internal void CheckSubsequentSequenceFlowForNonEndEvent(List<SequenceFlow> subsequentSeqFlowList, int mainInstanceId, int bpId)
        {
            if (subsequentSeqFlowList == null || subsequentSeqFlowList.Count == 0)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(mainInstanceId, bpId, FormsErrorCode.ERR_NO_SUBSEQUENT_ROUTE_CAN_BE_FOUND);
            }
        }
        #endregion

        #region GetPreviousSequenceFlow

        /// <summary>
        /// Get the number of previous sequence flow of the given process step
        /// </summary>
        /// <param name="processId">the process ID of the given step to check</param>
        /// <param name="targetStepId">flow target step id</param>
        /// <returns>the number of previous sequence flow</returns>
        public int GetPreviousSequenceFlowCount(int processId, int targetStepId)
        {
            var sf = new SequenceFlow(_AppContext, processId, -1, targetStepId);
            return sf.GetCountOfTransitionToTarget();
        }
        #endregion

        #region Create step in DB

        /// <summary>
        /// Create a step in db and add route to routingstep
        /// </summary>
        protected override void CreateDataInDb()
        {
            CheckNameLength();

            // Get new object model to save in DB
            var newStep = CreateDBObject() as cf_bp_steps;
            newStep.EnsureNotNull();

            // Add StepMaster into database first
            newStep.Add(_AppContext);

            // Handling step type
            CustomCreateDataInDb(newStep);

            // Set lfpd to null before serilization.
            FlowObjectStyleOption = null;
            // Serialize process step
            newStep.definition_json = SerializeRoutingObject();
        }

        /// <summary>
        /// Create flow object DB entity model
        /// </summary>
        /// <returns></returns>
        public override object CreateDBObject()
        {
            return new cf_bp_steps()
            {
                process_id = ProcessId,
                step_id = StepId,
                name = Name,
                step_type = GetDetailedRoutingObjectType(),
                style_json = FlowObjectStyleOption,
                milestone = MilestoneId,
                swimming_lane = SwimmingLaneId,
                rel_ms_offset_x = RelMsOffsetX,
                rel_ms_offset_y = RelMsOffsetY,
                doc = Documentation,
                unique_id = Guid.NewGuid(),
            };
        }

        /// <summary>
        /// Custom handling step type when create a step
        /// </summary>
        protected virtual void CustomCreateDataInDb(cf_bp_steps newStep)
        {
        }
        #endregion Create step in DB

        #region Update step in DB

        /// <summary>
        /// Update a step in db and add route to routingstep
        /// </summary>
        protected override void UpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            CheckNameLength();

            // Update name if needed
            bool nameNeedsUpdate = bpStepToUpdate.name != Name;
            if (nameNeedsUpdate)
            {

                bpStepToUpdate.name = Name;

                var workerInstanceResumeList = bpStepToUpdate.cf_bp_worker_instances.SelectMany(s => s.cf_bp_worker_instnc_to_resume);
                var bpProcess = bpStepToUpdate.cf_bp_processes;
                foreach (var ctr in workerInstanceResumeList)
                {
                    // Step name is auto generated, if the step name has token, it should be updated.
                    var xmlTokenData = new RoutingXMLGenerator(_AppContext).PrepareRoutingXMLString(ctr.cf_bp_worker_instances.bp_instance_id, XMLListingMode.ALL);
                    var xmlDoc = xmlTokenData.ToXmlDocument();
                    ctr.step_name = AttributeToken.Current.ParseTokensDecoded(xmlDoc, Name, null, false, bpProcess.tz_setting);
                    if (ctr.step_name.Length > FlowObject.MAX_STEP_NAME_LENGTH)
                    {
                        FormsLoggingService.Current.LogWarning(string.Format(FormsResource.Properties.Resources.ERR_STEP_NAME_TOO_LONG, ctr.step_name.Substring(0, 10), ctr.step_name.Substring(ctr.step_name.Length - 10, 10), ObjectName.ToLower(), StepId, ctr.cf_bp_worker_instances.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name), "UpdateDataInDb");
                        ctr.step_name = ctr.step_name.Substring(0, FlowObject.MAX_STEP_NAME_LENGTH);
                    }
                    if (string.IsNullOrEmpty(ctr.step_name))
                    {
                        ctr.step_name = FormsResource.Properties.Resources.STR_DEF_USER_TASK;
                    }
                }
            }

            // Update other properties
            bpStepToUpdate.step_type = GetDetailedRoutingObjectType();
            bpStepToUpdate.style_json = FlowObjectStyleOption;
            bpStepToUpdate.milestone = MilestoneId;
            bpStepToUpdate.swimming_lane = SwimmingLaneId;
            bpStepToUpdate.rel_ms_offset_x = RelMsOffsetX;
            bpStepToUpdate.rel_ms_offset_y = RelMsOffsetY;
            bpStepToUpdate.doc = Documentation;

            // Set page property back to default value
            MilestoneId = 0;
            SwimmingLaneId = 0;
            RelMsOffsetX = 0;
            RelMsOffsetY = 0;

            // Custom updating property for updated FlowObject
            CustomUpdateDataInDb(bpStepToUpdate);

            // Set lfpd to null before serilization.
            FlowObjectStyleOption = null;
            bpStepToUpdate.definition_json = SerializeRoutingObject();
        }

        protected virtual void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
        }
        #endregion Update step in DB

        #region Delete step from DB

        /// <summary>
        /// Delete a step from db
        /// </summary>
        /// <param name="bpStep">process step cf_bp_steps object</param>
        public static void DeleteRoutingObjectFromDb(IEntityContext appContext, cf_bp_steps bpStep)
        {
            bpStep.IsDeleted = true;

            if (bpStep.step_type == "startEvent" && bpStep.step_sub_type == "message")
            {
                //cancel draft associated with this bp
                if (bpStep.cf_bp_step_form_mapping?.cf_form_submissions != null)
                {
                    foreach (var s in bpStep.cf_bp_step_form_mapping.cf_form_submissions)
                    {
                        if (s.IsDraft && bpStep.auto_offline == 1)
                        {
                            var draftNotificationService = new DraftNotificationService();
                            draftNotificationService.SendTaskDraftNotification(s.submission_id, string.Empty, bpStep.cf_bp_step_form_mapping.form_id, FormsTopic.Task.CancelDraft, s.cf_user_snapshot);
                        }
                    }
                }
            }

            if (bpStep.global_lfrepo_profiles != null)
            {
                bpStep.global_lfrepo_profiles = null;
            }

            if (bpStep.cf_bp_step_form_mapping != null)
            {
                bpStep.cf_bp_step_form_mapping.MarkAsDelete();
            }

            if (bpStep.step_type == "eventSubProcess")
            {
                var sub_bpstep = new RoutingStep(appContext);
                sub_bpstep.DeserializeFlowObject(bpStep.definition_json);
                var sub_process_id = ((SubProcess)sub_bpstep.FlowObject).SubProcessId;
                var sub_process = cf_bp_processes.GetProcessByProcessId(appContext, sub_process_id, ProcessPreLoading.LoadRoutingElements);
                if (sub_process != null)
                {
                    var sub_rp = new RoutingProcess(appContext);
                    sub_rp.Delete(sub_process, true);
                }
            }

            if (bpStep.step_type == "boundaryEvent" && bpStep.step_sub_type == "timer")
            {
                // remove timer from TaskScheduler
                var wis = bpStep.GetWorkerInsPendingOnBoundaryTimer(appContext);
                if (wis != null)
                {
                    using (var formsEntities = new CymeTixEntities())
                    {
                        using (var appContext_deleteFlow = new GeneralEntityContext(formsEntities))
                        {
                            try
                            {
                                var jsonSerializer = new DataContractJsonSerialization();
                                var boundaryEvent = (BoundaryEvent)jsonSerializer.DeserializeObject(typeof(BoundaryEvent), bpStep.definition_json);
                                boundaryEvent._AppContext = appContext_deleteFlow;
                                foreach (var wi in wis)
                                {
                                    boundaryEvent.UnregisterTimer(wi);
                                }
                            }
                            catch (Exception e)
                            {
                                FormsLoggingService.Current.HandleWarning(appContext, e);
                            }
                        }
                    }  
                }  
            }

            // Cancel all running instances
            var wokrInstanceInStep = bpStep.cf_bp_worker_instances.AsEnumerable().Where(wi => wi.IsSuspendedOrActive);
            var instances = wokrInstanceInStep.Select(s => s.cf_bp_main_instances).Distinct();
            foreach (var instance in instances)
            {
                try
                {
                    var instanceToCancel = new RoutingMainProcessInstance()
                    {
                        _AppContext = appContext,
                        MainProcessInstanceId = instance.bp_instance_id
                    };

                    instanceToCancel.CancelProcessInstance(cf_users.GetSingleUserById(appContext, BuiltInUsers.SYSTEM), BPInstanceCancelMode.ByException);

                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(instance.bp_instance_id, instance.cf_bp_processes.bp_id.Value, FormsErrorCode.ERR_PROCESS_INSTNACE_CANCELED_BECAUSE_STEP_DELETED);
                }
                catch (Exception e)
                {
                    if (e is CymeTixException && (e as CymeTixException).GetErrorCode() == FormsErrorCode.ERR_PROCESS_INSTNACE_CANCELED_BECAUSE_STEP_DELETED)
                    {
                        FormsLoggingService.Current.HandleError(appContext, e);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }
        #endregion Delete step from DB

        /// <summary>
        /// Check name length to see if it is longer than MAX_STEP_NAME_LENGTH.
        /// </summary>
        private void CheckNameLength()
        {
            if (!string.IsNullOrEmpty(Name) && (Name.Length > MAX_STEP_NAME_LENGTH))
            {
                throw CymeTixExceptionFactory.Current.NewException(
                    FormsErrorCode.ERR_STEP_NAME_TOO_LONG,
                    Name.Substring(0, 10),
                    Name.Substring(Name.Length - 10, 10),
                    ObjectName.ToLower(),
                    StepId,
                    ProcessName);
            }
        }

        /// <summary>
        /// Called by saving submission action to remove old submission data entries
        /// </summary>
        /// <param name="appContext">application context</param>
        /// <param name="submission">submission that have new data entries</param>
        /// <param name="attributeDataSet">attriutes with new values</param>
        public static void RemoveOldReportEntries(IEntityContext appContext, cf_submissions submission, SubmissionAttributeData[] attributeDataSet)
        {
            // First remove old one
            // To avoid a memory overflow
            // -- select all old cf_bp_data entries instead of select per attribute
            var allOldListVarTypeEntries = new List<list_variable_entries>();
            var allOldListFmtTypeEntries = new List<formatted_variables>();
            var listVar_AttrIdMap = new Dictionary<int, int>();
            var listFmt_AttrIdMap = new Dictionary<int, int>();
            var formsContext = EntityModelHelper.GetEntityContext(appContext); ;
            var oldListVarTypeEntries = formsContext.list_variable_entries.Where(e => e.bp_instance_id == submission.bp_instance_id).ToList();
            var oldListFmtTypeEntries = formsContext.formatted_variables.Where(e => e.bp_instance_id == submission.bp_instance_id).ToList();
            foreach (var submissionAttribute in attributeDataSet)
            {
                var dataEntry = new cf_bp_data()
                {
                    attribute_id = submissionAttribute.AttributeId,
                    repeat_id = 0, // Avoid clash with PK
                    value = "",
                    member_path = submissionAttribute.MemberPath,
                };

                var attributeType = EnumUtility.GetValueFromDescription<AttributeType>(submissionAttribute.Type.ToLower());
                if (attributeType == AttributeType.ATTACHMENT)
                {
                    if (submissionAttribute.Value != null)
                    {
                        bool submissionFound = false;
                        List<int> currAttachments;
                        if (!string.IsNullOrEmpty(submissionAttribute.Value))
                        {
                            currAttachments = submissionAttribute.Value.ToString().Split(',').Select(int.Parse).ToList();
                        }
                        else
                        {
                            currAttachments = new List<int>();
                        }
                        var lastAttachments = GetLatestAttachments(formsContext, dataEntry, submission.bp_instance_id, ref submissionFound);
                        if (currAttachments.SequenceEqual(lastAttachments) && ((currAttachments.Count != 0) || (lastAttachments.Count != 0)))
                        {
                            // No need to update backend for unchanged attachment list.
                            continue;
                        }
                    }
                }

                // For attribute with no value selection like checkbox. Remove all old list entries
                if (attributeType == AttributeType.CHECKBOX)
                {
                    var listAttrId = dataEntry.attribute_id;
                    if (!listVar_AttrIdMap.ContainsKey(listAttrId))
                    {
                        var delListVarEntries = oldListVarTypeEntries.Where(e => e.attribute_id == listAttrId);
                        allOldListVarTypeEntries.AddRange(delListVarEntries);
                        listVar_AttrIdMap[listAttrId] = listAttrId;
                    }
                }
                else if (!listFmt_AttrIdMap.ContainsKey(dataEntry.attribute_id))
                {
                    var delCfDataEntries = oldListFmtTypeEntries.Where(e => e.attribute_id == dataEntry.attribute_id);
                    allOldListFmtTypeEntries.AddRange(delCfDataEntries);
                    listFmt_AttrIdMap[dataEntry.attribute_id] = dataEntry.attribute_id;
                }
            }
            formsContext.list_variable_entries.RemoveRange(allOldListVarTypeEntries);
            formsContext.formatted_variables.RemoveRange(allOldListFmtTypeEntries);
        }
        /// <summary>
        /// Called by saving submission action to save choice labels
        /// </summary>
        /// <param name="submission">submission that currently saving</param>
        /// <param name="submissionChoices">attriutes with choices</param>
        public void SaveSubmissionChoices(cf_submissions submission, Dictionary<string, SubmissionChoiceData> submissionChoices)
        {
            _AppContext.TraceMethodEnter(null);

            // Only update submsubionchoice when it is empty or not null
            if (submissionChoices == null || submissionChoices.Count == 0)
            {
                if (string.IsNullOrEmpty(submission.submission_extended_data?.choice))
                {
                    return;
                }
            }

            if (submission.submission_extended_data == null)
            {
                submission.submission_extended_data = new submission_extended_data();
            }

            submission.submission_extended_data.choice = JsonConvert.SerializeObject(submissionChoices);

            _AppContext.TraceMethodExit("SaveSubmissionChoices");
        }

        /// <summary>
        /// Called by saving submission action to save new submission data entries
        /// </summary>
        /// <param name="appContext">application context</param>
        /// <param name="submission">submission that currently saving</param>
        /// <param name="attributeDataSet">attriutes with new values</param>
        /// <param name="submissionHeaderData">header data that current saving</param>
        public static void AddSubmissionData(IEntityContext appContext, cf_submissions submission, SubmissionAttributeData[] attributeDataSet, SubmissionHeaderData submissionHeaderData)
        {
            RemoveOldReportEntries(appContext, submission, attributeDataSet);
            var formsContext = EntityModelHelper.GetEntityContext(appContext);
            var formDatasetAttributes = new HashSet<int>(cf_bp_dataset.GetDatasetByProcess(appContext, submission.cf_bp_main_instances.process_id).Select(i => i.attribute_id));
            // Choose the existing attachments to remove, if not updated by this save.
            var attachmentsToRemove = new List<int>();
            attachmentsToRemove.AddRange(submissionHeaderData.AttachmentToRemove ?? new int[0]);
            foreach (var submissionAttribute in attributeDataSet)
            {
                // If saving attribute is in form's dataset
                if (formDatasetAttributes.Contains(submissionAttribute.AttributeId))
                {
                    // Attachments saved into this data entry, their file names become the entry value
                    var movedOutAttachments = new List<int>();
                    var dataEntry = new cf_bp_data()
                    {
                        attribute_id = submissionAttribute.AttributeId,
                        repeat_id = 0, // Avoid clash with PK
                        value = "",
                        member_path = submissionAttribute.MemberPath,
                    };

                    // Check special attribute type
                    var attributeType = EnumUtility.GetValueFromDescription<AttributeType>(submissionAttribute.Type.ToLower());

                    if (attributeType != AttributeType.ATTACHMENT)
                    {
                        dataEntry.value = submissionAttribute.Value;
                    }
                    else
                    {
                        if (submissionAttribute.Value == null)
                        {
                            dataEntry.value = null;
                        }
                        else
                        {
                            var submissionFound = false;
                            var currAttachments = string.IsNullOrEmpty(submissionAttribute.Value) ? new List<int>() : submissionAttribute.Value.ToString().Split(',').Select(d => int.Parse(d)).Distinct().ToList();
                            var lastAttachments = GetLatestAttachments(formsContext, dataEntry, submission.bp_instance_id, ref submissionFound);
                            if (currAttachments.SequenceEqual(lastAttachments) && ((currAttachments.Count != 0) || (lastAttachments.Count != 0)))
                            {
                                // If submitted attachments were the same with latest saved one, skip this attachment. And no attachment will be cleared.
                                // If last submission is empty and last saved one is also an empty array, run the below code because we need to handled the deleted attachments .
                                continue;
                            }
                            if (currAttachments.Count == 1 && currAttachments[0] == -1)
                            {
                                // If "-1" is in the attachment attribute value, treat it as no attachment.
                                dataEntry.value = string.Empty;
                            }
                            else
                            {
                                foreach (var attachmentId in currAttachments)
                                {
                                    var attachment = new cf_bp_attachment_data { attachment_id = attachmentId };
                                    // Attach saving attachment to db, if it is not provided, get it from db.
                                    cf_bp_attachment_data.AttachToOrGet(appContext, ref attachment);
                                    // Add the attachment to data entry
                                    dataEntry.cf_bp_attachment_data.Add(attachment);
                                    movedOutAttachments.Add(attachmentId);
                                }
                            }
                        }
                    }

                    // Save submitted attachments. Replace old ones.
                    if (dataEntry != null)
                    {
                        if (attributeType == AttributeType.CHECKBOX)
                        {
                            dataEntry.list_variable_entries = GetCheckboxData(submission, dataEntry);
                        }
                        else
                        {
                            if (attributeType == AttributeType.ATTACHMENT && movedOutAttachments.Any())
                            {
                                // Get fine names
                                var atmFineNames = new List<string>(cf_bp_attachment_data.GetAttachmentFileNameListById(appContext, movedOutAttachments.ToArray()));
                                dataEntry.value = string.Join(",", atmFineNames);
                            }
                            dataEntry.formatted_variables = GetFormattedData(submission, dataEntry, attributeType);
                        }

                        submission.cf_bp_data.Add(dataEntry);
                    }
                }
            }

            if (attachmentsToRemove.Count > 0)
            {
                submissionHeaderData.AttachmentToRemove = attachmentsToRemove.Distinct().ToArray();
            }
            else
            {
                submissionHeaderData.AttachmentToRemove = null;
            }
        }

        #region GetData
        /// <summary>
        /// Get the checkbox type data to compatible with old report data.
        /// </summary>
        private static List<list_variable_entries> GetCheckboxData(cf_submissions submission, cf_bp_data dataEntry)
        {
            var checkedList = ConvertTagToListVariableEntries(submission, dataEntry, "<checked>");
            var uncheckedList = ConvertTagToListVariableEntries(submission, dataEntry, "<unchecked>");
            var otherList = ConvertTagToListVariableEntries(submission, dataEntry, "<other>");

            return checkedList.Concat(uncheckedList).Concat(otherList).ToList();
        }

        /// <summary>
        /// Convert data to list_variable_entries
        /// </summary>
        private static List<list_variable_entries> ConvertTagToListVariableEntries(cf_submissions submission, cf_bp_data dataEntry, string tag)
        {
            var result = new List<list_variable_entries>();

            bool isChecked = tag != "<unchecked>";
            bool isOther = tag == "<other>";

            var xmlText = StringUtility.GetXMLTagData(dataEntry.value, tag);

            if (xmlText != null)
            {
                var names = xmlText.Split(',').Where(d => (isOther || !string.IsNullOrWhiteSpace(d)));
                foreach (var optionName in names)
                {
                    var le = new list_variable_entries()
                    {
                        bp_instance_id = submission.bp_instance_id.Value,
                        attribute_id = dataEntry.attribute_id,
                        name = optionName,
                        is_checked = isChecked,
                        is_other = isOther
                    };

                    result.Add(le);
                }

            }

            return result;
        }

        /// <summary>
        /// Get the other type data to compatible with old report data.
        /// </summary>
        private static formatted_variables GetFormattedData(cf_submissions submission, cf_bp_data dataEntry, AttributeType attributeType)
        {
            var te = new formatted_variables()
            {
                bp_instance_id = submission.bp_instance_id.Value,
                attribute_id = dataEntry.attribute_id
            };

            switch (attributeType)
            {
                case AttributeType.DATE:
                    DateTime dateValue;
                    if (DateTime.TryParse(dataEntry.value, out dateValue))
                    {
                        te.value_datetime = dateValue;
                    }
                    break;

                case AttributeType.TIME:
                    TimeSpan timeValue;
                    if (TimeSpan.TryParse(dataEntry.value, out timeValue))
                    {
                        te.value_time = timeValue;
                    }
                    break;

                case AttributeType.ATTACHMENT:
                    te.value_string = dataEntry.value;
                    break;

                case AttributeType.NUMBER:
                case AttributeType.CURRENCY:
                    decimal decimalValue;
                    if (decimal.TryParse(dataEntry.value, out decimalValue))
                    {
                        te.value_decimal = decimalValue;
                    }
                    break;

                case AttributeType.LISTVAR:
                case AttributeType.RADIOBUTTON:
                    int intValue;

                    string valueString = dataEntry.value;
                    if (valueString.IndexOf(',') != -1)
                    {
                        valueString = valueString.Substring(0, valueString.IndexOf(','));
                    }

                    if (int.TryParse(valueString, out intValue))
                    {
                        te.value_repeat = intValue;
                    }

                    break;

                default:
                    te.value_string = dataEntry.value;
                    break;
            }

            return te;
        }

        public static List<int> GetLatestAttachments(IFormsEntities formsEntity, cf_bp_data bpDataEntry, int? InstanceID, ref bool SubmissionFound)
        {
            var currAttachments = new List<int>();
            SubmissionFound = false;
            //get latest qualified bp_date for given instance_id, attribute_id and member_path
            var lastSaved = formsEntity.cf_bp_data.Where(i => i
                .attribute_id == bpDataEntry.attribute_id
                && bpDataEntry.member_path == i.member_path && i.cf_submissions.bp_instance_id == InstanceID)
                .OrderByDescending(bd => bd.submission_id)
                .Select(bd => new
                {
                    bpData = bd,
                    aidList = bd.cf_bp_attachment_data.Where(a => a.deleted_on == null).Select(a => a.attachment_id),
                }
                )
                 .FirstOrDefault();

            if (lastSaved != null && lastSaved.bpData != null)
            {
                currAttachments = lastSaved.aidList.ToList();
                SubmissionFound = true;
            }

            // Sort the list for later comparation.
            currAttachments.Sort();
            return currAttachments;

        }
        #endregion


        /// <summary>
        /// Serialize flow object which is derived class of routing object of routing step
        /// </summary>
        /// <returns>serialized string</returns>
        public override string SerializeRoutingObject()
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(FlowObject));
            MemoryStream stream = new MemoryStream();
            jsonSerializer.WriteObject(stream, this);
            stream.Position = 0;

            string serialized = new StreamReader(stream).ReadToEnd();

            return serialized;
        }

        /// <summary>
        /// Set this step as the first step of the whole process
        /// </summary>
        public void SetAsFirstStep()
        {
            this.IsFirstStep = true;
        }

        /// <summary>
        /// Tries to get all sequence flow out of all elements
        /// </summary>
        /// <param name="routingElements">the flow objects before filtering</param>
        /// <param name="seqFlowList">the sequence flow after filtering</param>
        internal void TryGetSequenceFlowOutOfAllElements(List<RoutingObject> routingElements, ref List<SequenceFlow> seqFlowList)
        {
            if (seqFlowList == null)
            {
                seqFlowList = this.GetSequenceFlowOutOfAllElements(routingElements);
            }
        }

        /// <summary>
        /// Gets all sequence flow out of all elements
        /// </summary>
        /// <param name="routingElements">the flow objects before filtering</param>
        /// <returns>the sequence flow after filtering</returns>
        internal List<SequenceFlow> GetSequenceFlowOutOfAllElements(List<RoutingObject> routingElements)
        {
            return SequenceFlow.GetSequence(routingElements);
        }

        /// <summary>
        /// Gets the outgoing flows of this step
        /// </summary>
        /// <param name="seqFlowList">all sequence flows in the bp</param>
        internal IEnumerable<SequenceFlow> GetOutgoingFlow(List<SequenceFlow> seqFlowList)
        {
            return seqFlowList.Where(sfl => this.StepId == 0 ? sfl.SourceFlowObjectGuid == this.StepGuid : sfl.SourceFlowObjectId == this.StepId);
        }

        /// <summary>
        /// Gets the incoming flows of this step
        /// </summary>
        /// <param name="seqFlowList">all sequence flows in the bp</param>
        internal IEnumerable<SequenceFlow> GetIncomingFlow(List<SequenceFlow> seqFlowList)
        {
            return seqFlowList.Where(sfl => this.StepId == 0 ? sfl.TargetFlowObjectGuid == this.StepGuid : sfl.TargetFlowObjectId == this.StepId);
        }

        #region Update cf_bp_worker_instances

        /// <summary>
        /// Update process instance start status according to step type.
        /// </summary>
        internal virtual bool UpdateStartStatus(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // if the terminated has ever been set on last execution time, the status of the instance will be terminate this time.
            var isTerminated = routingContext.IsTerminated;

            // To avoid second-level precision lose, especially in BpInstance.EndDate.
            // IEntityContext.Timestamp is DateTime.UtcNow of client-time. There's chances that Sql-Server cost more than 1 second to execute the codes including EntityContext.Timestamp.
            var currentDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);

            //start step execute, status start
            processInstance.update_date = currentDate;
            // Update cf_bp_worker_instances status
            processInstance.updated_by_snapshot = routingContext.RoutingContextService.GetSingleUserSnapshotById(BuiltInUsers.SYSTEM);

            // Create off line task histoy entry
            HistoryOfStep = processInstance.AddNewHistory(RoutingHistoryStatus.start);


            // since setting WorkerInstance to Terminated status doesnt throw exception we cant rely on 
            // TryUpdateWorkerInstance to tell us if the instance is terminated, by checking for log of completion
            // the WorkerInstance is not checked in LoadAndExecuteWorkerInstance   

            if (!isTerminated)
            {
                var nextStepTask = TryUpdateWorkerInstance(processInstance, routingContext);

                // if the process is cancled by one of its nextstep tasks, the status of processInstance will be terminated
                if (!processInstance.IsToBeTerminated)
                {
                    return nextStepTask;
                }
            }

            return UpdateWorkerInstanceTerminated(processInstance, routingContext);
        }

        /// <summary>
        /// So qouting whether a step should continue execution based on whether it has an instance
        /// on a offline | waiting step and the offline data dissagrees with what the user is feeding in
        /// </summary>
        /// <param name="routingContext"></param>
        /// <returns></returns>
        internal bool ShouldContinueExecute(cf_bp_worker_instances processInstance, IRoutingContext routingContext, out bool isWaiting)
        {
            isWaiting = false; // false since a single  worker instance will atm only have one human task

            if (HistoryOfStep == null)
            {
                HistoryOfStep = cf_bp_worker_instance_history.GetHistoryByWorkerInstance(_AppContext, processInstance);
            }

            if (HistoryOfStep != null)
                isWaiting = HistoryOfStep.IsStatus("waiting");


            // there isnt any offline task involved, just continue with as usual
            if (routingContext.ContinuationEvent == null)
                return false;

            if (HistoryOfStep != null)
            {
                isWaiting = true;
                return string.Compare(routingContext.ContinuationEvent.SecretKey, HistoryOfStep.external_op_data1) == 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Update process instance waiting status according to step type.
        /// </summary>
        internal bool UpdateWaitingStatus(ServiceOperationEventArgs e, cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            // if the terminated has ever been set on last execution time, the status of the instance will be terminate this time.
            var isTerminated = routingContext.IsTerminated;

            // update history status to waiting
            if (HistoryOfStep == null)
            {
                HistoryOfStep = cf_bp_worker_instance_history.GetHistoryByWorkerInstance(_AppContext, processInstance);
                if (HistoryOfStep == null)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.ERR_WORKERINSTNACE_HISTORY_NOT_FOUND, processInstance);
                }
            }

            if (!isTerminated)
            {
                if (!HistoryOfStep.IsStatus("terminate"))
                {
                    HistoryOfStep.status = RoutingHistoryStatus.waiting.StatusString();
                    HistoryOfStep.external_op = e.OperationId;
                    HistoryOfStep.external_op_data1 = e.SecretKey;
                }

                // Reset status only when task is not terminated.
                return TryUpdateWorkerInstance(processInstance, routingContext);
            }

            return UpdateWorkerInstanceTerminated(processInstance, routingContext);
        }

        /// <summary>
        /// Update cf_bp_worker_instances end
        /// </summary>
        public bool UpdateEndStatus(cf_bp_worker_instances processInstance, IRoutingContext routingContext, string endingStatus = "complete", int? userId = null, bool isAllCompleted = false)
        {
            _AppContext.TraceMethodEnter();
            // If routing has ever been terminated.

            if (endingStatus == "suspended" && routingContext.ShouldSendSuspendedEmail)
            {
                var instance = processInstance.cf_bp_main_instances;
                NotificationEmailService.Current.SendNotificationEmail(_AppContext, routingContext, instance, routingContext.SuspendNotificationStr, NotificationEmailType.ProcessSuspendedNotification);
            }

            if (HistoryOfStep == null)
            {
                HistoryOfStep = cf_bp_worker_instance_history.GetHistoryByWorkerInstance(_AppContext, processInstance);

                if (HistoryOfStep == null)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.ERR_WORKERINSTNACE_HISTORY_NOT_FOUND, processInstance);
                }
            }
            // To avoid second-level precision lose, especially in BpInstance.EndDate
            // IEntityContext.TimeStamp is DateTime.UtcNow of client-time. There's chances that Sql-Server cost more than 1 second to execute the codes including EntityContext.Timestamp.
            var currentDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
            processInstance.updated_by_snapshot = cf_users.GetSingleUserById(_AppContext, userId ?? BuiltInUsers.SYSTEM).GetLatestSnapshot();
            processInstance.update_date = currentDate;

            // Update cf_bp_worker_instances status
            bool nextStepTask;

            if (!routingContext.IsTerminated)
            {
                if (!HistoryOfStep.IsStatus("terminate"))
                {
                    HistoryOfStep.status = endingStatus;

                    if (endingStatus == "complete" || endingStatus == "skipped" || endingStatus == "interrupte" || endingStatus == "failed")
                    {
                        HistoryOfStep.finish_date = currentDate;
                    }
                    routingContext.UpdateHistoryContext(HistoryOfStep, HistoryContext);
                }

                if (isAllCompleted)
                {
                    routingContext.IsAllCompleted = true;
                    nextStepTask = TryCompleteWorkerInstance(processInstance, routingContext);
                }
                else
                {
                    nextStepTask = TryUpdateWorkerInstance(processInstance, routingContext);
                }
            }
            else
            {
                nextStepTask = UpdateWorkerInstanceTerminated(processInstance, routingContext);
            }
            _AppContext.TraceMethodExit();
            return nextStepTask;
        }

        /// <summary>
        /// Update process instance for activity.
        /// </summary>
        internal virtual bool TryUpdateWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter();
            // Save data and check EntityState.Modified
            if (_AppContext.TryCommit(processInstance))
            {
                _AppContext.TraceMethodExit();
                // true means there're another active human step, to be processed
                return true;
            }

            // if the instance was terminated and preloaded as not terminated, EF ChangeTrackedWatcher tried to update status of cf_worker_instnace from [Running] to [Succeed]
            // EF cant update data of a cf_worker_instnace that has been terminated and give us only a EntityState.UNCHANGE
            // store updated_by and update_date, so that it knew when it was terminated and by who 
            // because TRY CATCH is expensive we will check before and after, this is only for extreme case

            // The current process instance has been terminated
            var currentDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
            HistoryOfStep.status = "terminate";
            HistoryOfStep.finish_date = currentDate;

            processInstance.status = RoutingInstanceStatus.TERMINATED;
            processInstance.update_date = currentDate;
            processInstance.updated_by_snapshot = routingContext.RoutingContextService.GetSingleUserSnapshotById(BuiltInUsers.SYSTEM);

            _AppContext.Commit(); // force update, needed for a lonely activity that is last  
            _AppContext.TraceMethodExit();
            return false;
        }

        /// <summary>
        /// set unchanged cf_main_worker_instance completed. In EF, save won't make unchanged contexts status updated.
        /// it is done in method UpdateEndStatus()
        /// </summary>
        internal virtual bool TryCompleteWorkerInstance(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter();

            var nextStepTask = true;

            //recheck again after commit of the previous action
            if (HistoryOfStep.IsStatus("terminate"))
            {
                nextStepTask = false;
            }
            else
            {
                // We Commit changes because this gives us the opportunity for an optimistic concurrency save, because the last CHANGE is of a status
                // and not a History of a child
                nextStepTask = _AppContext.TryCommit(processInstance);
            }

            if (!nextStepTask)
            {
                var currentDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
                // End event is always the last step of an bp, except some merged flow running concurrently at the very end.
                // in which case the end event flow step history is status of "complete"
                // In non-merge model, the history status of End event will always be set to "complete"
                // only after setting the status of WorkerInstance to terminated will cause the instance to have a status of "terminated"
                var completionStatus = HistoryOfStep.cf_bp_steps.step_type == "endEvent" && HistoryOfStep.cf_bp_steps.step_sub_type == "terminate"
                    ? "complete"  // terminate end event is compleated
                    : "terminate"; // landed here in like the merge model, other end event types are terminated

                HistoryOfStep.status = completionStatus;

                HistoryOfStep.finish_date = currentDate;
                processInstance.status = RoutingInstanceStatus.TERMINATED;

                processInstance.update_date = currentDate;
                processInstance.updated_by_snapshot = routingContext.RoutingContextService.GetSingleUserSnapshotById(BuiltInUsers.SYSTEM);
                processInstance.cf_bp_main_instances.Detach(_AppContext);  // Detach the parent MainInstance to avoid concurrency issue

                _AppContext.Commit(); // force save, for a timeout end event
            }

            _AppContext.TraceMethodExit();
            return nextStepTask;
        }
        internal virtual bool UpdateWorkerInstanceTerminated(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter();

            _AppContext.RefreshUsingClientData(processInstance);

            // To avoid second-level precision lose, especially in BpInstance.EndDate
            // IEntityContext.TimeStamp is DateTime.UtcNow of client-time. There's chances that Sql-Server cost more than 1 second to execute the codes including EntityContext.Timestamp.
            var currentDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
            HistoryOfStep.status = "terminate";
            HistoryOfStep.finish_date = currentDate;

            processInstance.status = RoutingInstanceStatus.TERMINATED; ;
            processInstance.update_date = currentDate;
            processInstance.updated_by_snapshot = cf_users.GetSingleUserById(_AppContext, BuiltInUsers.SYSTEM).GetLatestSnapshot();

            _AppContext.Commit();

            _AppContext.TraceMethodExit();
            return false;
        }

        #endregion

        /// <summary>
        /// Invoke form service to save one submission to LF directly
        /// </summary>
        /// <param name="currentSubmission">the submission saved</param>
        /// <param name="processWorkerInstance">instance on which save to LF action triggered</param>
        internal void CallSaveToLFService(cf_submissions currentSubmission, cf_bp_worker_instances processWorkerInstance, IRoutingContext routingContext)
        {
            var bpHead = cf_business_processes.GetBusinessProcessByProcessId(_AppContext as IEntityContext, ProcessId);

            // Check if savetolf is required
            if (bpHead != null && bpHead.is_savetolf == 1)
            {
                var mainInstance = processWorkerInstance.cf_bp_main_instances;
                var mappedStep = processWorkerInstance.cf_bp_steps.cf_bp_step_form_mapping;

                if (mappedStep == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SAVETOLF_BP_HAS_NO_FORM, bpHead.bp_id, processWorkerInstance.current_step_id);
                }

                var mappedForm = mappedStep.cf_forms;

                if (mappedForm == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_SAVETOLF_BP_HAS_NO_FORM, bpHead.bp_id, mappedStep.step_id);
                }

                // Grab all attachments of current process instance.
                var atmList = mainInstance.cf_submissions
                    .Where(s => s.submission_id <= routingContext.LastSubmissionId)
                    .SelectMany(ss => ss.cf_bp_attachment_data)
                    .Where(a => !a.deleted_on.HasValue || a.deleted_on.Value > routingContext.LastSubmissionId)
                    .Distinct()
                    .ToList();

                var service = new LFSaveToLfService(routingContext.LastSubmissionId, bpHead, mainInstance, mappedForm, currentSubmission, atmList)
                {
                    ProcessId = ProcessId,
                    FormsHost = routingContext.FormsHost,
                    IsBpDataSaved = (bpHead.is_savetolf_xml_included == 1),
                    PrintFormat = (int)bpHead.savetolf_format,
                    DefaultDateFormat = FormsResource.Properties.Localization.RetrieveCurrentDateFormat(System.Configuration.ConfigurationManager.AppSettings)
                };

                // Save bp data if needed
                if (service.IsBpDataSaved)
                {
                    service.BpDataStr = new VariableXMLGenerator(_AppContext).GetLatestDataBySubmission(routingContext.MainProcessInstanceId, mappedForm.form_id, routingContext.LastSubmissionId).ToXmlDocument().OuterXml;
                }

                service.Execute();
            }
        }

        /// <summary>
        /// Creates routing validation error objects.
        /// errorMsg is translated FlorMsg and will construct validate error list on UI.
        /// rawErrorMsg is raw string, like "STR_INCORRECT_FIELD", will be the unique error key for LFK's localization on error list on UI.
        /// </summary>
        public RoutingValidationError CreateRoutingError(RoutingProcess process, string errorMsg, string rawErrorMsg)
        {
            return new RoutingValidationError(process.ProcessGuid, process.ProcessId, this.StepGuid, this.StepId, errorMsg, rawErrorMsg);
        }

        public override void Validate(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            string validateResult = null;
            RoutingValidationError routingError = null;
            if (string.IsNullOrEmpty(this.Name))
            {
                validateResult = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_STEP_NAME_NOT_PROVIDED, this.ObjectName, this.StepId, process.Name);
                routingError = CreateRoutingError(process, validateResult, "STR_VALIDATE_STEP_NAME_NOT_PROVIDED");
                routingErrors.Add(routingError);
            }
            else if (this.Name.Length > MAX_STEP_NAME_LENGTH)
            {
                validateResult = string.Format(FormsResource.Properties.Resources.ERR_STEP_NAME_TOO_LONG, this.Name.Substring(0, 10), this.Name.Substring(this.Name.Length - 10, 10), this.ObjectName.ToLower(), this.StepId, process.Name);
                routingError = CreateRoutingError(process, validateResult, "ERR_STEP_NAME_TOO_LONG");
                routingErrors.Add(routingError);
            }

            this.CheckOutflowWithCondition(routingErrors, process, ref seqFlowList);
        }

        /// <summary>
        /// Check the conditions of outflows.
        /// </summary>
        internal void CheckOutflowWithCondition(List<RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList)
        {
            this.TryGetSequenceFlowOutOfAllElements(process.RoutingElements, ref seqFlowList);
            var outFlow = this.GetOutgoingFlow(seqFlowList);
            var outFlowCount = outFlow.Count();

            if (outFlow == null || outFlowCount == 0)
            {
                // End event is allowed to have 0 output
                // Boundary event is allowed to have 0 output
                if (!(this is EndEvent) && !(this is BoundaryEvent))
                {
                    // Non-ending step that has no outflow
                    var validateResult = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_NO_CONNECT_TO_END, this.ObjectName.ToLower(), this.Name, process.Name);
                    var routingError = CreateRoutingError(process, validateResult, "STR_VALIDATE_NO_CONNECT_TO_END");
                    routingErrors.Add(routingError);
                }

                return;
            }

            if (outFlowCount == 1)
            {
                // Single output flow is not allowed to have condition expression
                // including operation type, e.g.  [a] > 1 
                SequenceFlow sf = outFlow.First();

                bool hasConditionExpression = !string.IsNullOrEmpty(sf.ConditionExpression);

                if (hasConditionExpression)
                {
                    var validateResult = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_SINGLE_OUTFLOW_SHALL_HAVE_NO_CONDITION, sf.Name, this.ObjectName.ToLower(), this.Name, this.StepId, process.Name);
                    var routingError = CreateRoutingError(process, validateResult, "STR_VALIDATE_SINGLE_OUTFLOW_SHALL_HAVE_NO_CONDITION");
                    routingErrors.Add(routingError);
                }
            }

            // multi outflows but this step is not an Inclusive or Exclusive Gateway
            else if (!(this is InclusiveGateway) && !(this is ExclusiveGateway) && !(this is Activity))
            {
                var outflowsWithCondition = outFlow.Where(o => !string.IsNullOrEmpty(o.ConditionExpression));
                // Multi-output flows are only allowed to have condition on inclusive gateway and exclusive gateway
                bool hasConditionExceptInclusiveGateway = outflowsWithCondition.Any();
                if (hasConditionExceptInclusiveGateway)
                {
                    var validateResult = string.Format(FormsResource.Properties.Resources.STR_MULTI_OUTFLOW_SHALL_NOT_HAVE_CONDITION_EXCEPT_ORIGINATING_FROM_INEXCLUSIVE_GATEWAY, this.ObjectName.ToLower(), this.Name, this.StepId, process.Name);
                    var routingError = CreateRoutingError(process, validateResult, "STR_MULTI_OUTFLOW_SHALL_NOT_HAVE_CONDITION_EXCEPT_ORIGINATING_FROM_INEXCLUSIVE_GATEWAY");

                    //  routing error here but allow users to publish 
                }
            }

            // Sequence flow between current step and connecting step is not allowed to have condition expression
            // operator is not allowed either, e.g [current step] > [connecting step]
            if (outFlow != null)
            {
                foreach (SequenceFlow sf in outFlow)
                {
                    bool isExistOutflowWithIdenticalSourceAndTarget;
                    if ((sf.SourceFlowObjectId != 0 && sf.SourceFlowObjectId == sf.TargetFlowObjectId)
                        || (sf.SourceFlowObjectGuid.HasValue && sf.SourceFlowObjectGuid == sf.TargetFlowObjectGuid))
                    {
                        isExistOutflowWithIdenticalSourceAndTarget = true;
                    }
                    else
                    {
                        continue;
                    }
                    if (isExistOutflowWithIdenticalSourceAndTarget)
                    {
                        string validateResult = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_OUTFLOW_IDENTICAL_SOURCE_TARGET, this.ObjectName.ToLower(), this.Name, process.Name);
                        RoutingValidationError routingError = CreateRoutingError(process, validateResult, "STR_VALIDATE_OUTFLOW_IDENTICAL_SOURCE_TARGET");
                        routingErrors.Add(routingError);
                    }
                }
            }
        }

        /// <summary>
        /// try to merge the instances on its incoming inclusive gateways
        /// </summary>
        internal void UpdateInclusiveMergeSteps(cf_bp_worker_instances instanceInMergeContext, IEnumerable<cf_bp_steps> inclMergeSteps, IRoutingContext routingContext)
        {
            if (!(this is BoundaryEvent) && !(this is Gateway))
            {
                return;
            }

            var serializer = new DataContractJsonSerialization();
            var formsEntity = this._AppContext.GetPersistenceContext();

            foreach (cf_bp_steps bpStep in inclMergeSteps)
            {
                var gatewayFlowObject = (FlowObject)serializer.DeserializeObject(typeof(FlowObject), bpStep.definition_json);

                if (gatewayFlowObject is InclusiveGateway)
                {
                    // check if there are any worker instances at this step
                    int waitingInstanceId = formsEntity.cf_bp_converging_instances
                        .Where(ci => ci.bp_instance_id == instanceInMergeContext.bp_instance_id &&
                            ci.process_id == instanceInMergeContext.current_process_id &&
                            ci.step_id == gatewayFlowObject.StepId)
                        .OrderByDescending(ci => ci.converging_starttime)
                        .Select(ci => ci.worker_instance_id)
                        .FirstOrDefault();

                    cf_bp_worker_instances waitingWorkerInstance = formsEntity.cf_bp_worker_instances.Find(waitingInstanceId);

                    if (waitingWorkerInstance != null)
                    {
                        ((InclusiveGateway)gatewayFlowObject)._AppContext = _AppContext;

                        ((InclusiveGateway)gatewayFlowObject).TryMerge(waitingWorkerInstance, routingContext, formsEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Validate if the step execution status of single history is suitable for calling run step and retry step. 
        /// </summary>
        public virtual void RunOrRetry(cf_bp_worker_instances processInstance, IRoutingContext routingContext)
        {
            _AppContext.TraceMethodEnter();
            // process instance status is new or active, run it
            if (processInstance.status == RoutingInstanceStatus.NEW || processInstance.status == RoutingInstanceStatus.ACTIVE)
            {
                // Skip logic took over this step execution after workerInstance.status set to Active.
                // Set IsTerminated to false before step execution.
                routingContext.IsTerminated = !UpdateStartStatus(processInstance, routingContext);
            }
            // Retry
            else if (processInstance.status == RoutingInstanceStatus.SUSPENDED)
            {
                // Set a suspended step back to active so that it can be executed again.
                processInstance.status = RoutingInstanceStatus.ACTIVE;
            }
            _AppContext.TraceMethodExit();
        }
        protected virtual void MarkWorkerInstanceToResumeAsCompleted(cf_bp_worker_instances wi, cf_submissions submission = null)
        {
            _AppContext.TraceMethodEnter();
            WorkerInstanceService service = new WorkerInstanceService(_AppContext);
            var toCommit = service.TryCompleteWorkerResume(wi, submission);
            if (toCommit)
            {
                _AppContext.Commit();
            }
            _AppContext.TraceMethodExit();
        }
        public virtual void SuspendWorkerInstance(int instanceId, IRoutingContext routingContext)
        {
            var workerInstance = routingContext.RoutingProcessInstanceList[instanceId];

            routingContext.IsTerminated = !UpdateStartStatus(workerInstance, routingContext);
            workerInstance.status = RoutingInstanceStatus.SUSPENDED;

            // if worker instance is terminated, this worker instance will not be suspended as suspend flag set to user opearation
            routingContext.IsTerminated = !UpdateEndStatus(workerInstance, routingContext, "suspended");
        }

        protected virtual void MarkWorkerInstanceToResumeAsSkipped(cf_bp_worker_instances wi, int userId, string comment)
        {
            WorkerInstanceService service = new WorkerInstanceService(_AppContext);
            var toCommit = service.TrySkipWorkerResume(wi, userId, comment);
            if (toCommit)
            {
                _AppContext.Commit();
            }
        }
        protected virtual void MarkWorkerInstanceToResumeAsInterrupted(cf_bp_worker_instances wi, int userId, string comment)
        {
            WorkerInstanceService service = new WorkerInstanceService(_AppContext);
            var toCommit = service.TryInterruptWorkerResume(wi, userId, comment);
            if (toCommit)
            {
                _AppContext.Commit();
            }
        }

        protected virtual void ResetWorkerInstanceToResume(cf_bp_worker_instances processInstance)
        {
            var currentResume = processInstance.cf_bp_worker_instnc_to_resume.FirstOrDefault(ir =>
               ir.status != WorkerInstanceToResumeStatus.COMPLETED
            && ir.status != WorkerInstanceToResumeStatus.INTERRUPTED
            && ir.status != WorkerInstanceToResumeStatus.SKIPPED);
            if (currentResume != null)
            {
                new UserTaskService(_AppContext).CancelTask(currentResume, WorkerResumeArchiveReason.RETRY);
                _AppContext.Commit();
            }
        }

        public virtual void UpdateWorkerInstanceForRetry(int processWorkerInstanceId, string comment, IRoutingContext routingContext)
        {
            var instance = routingContext.RoutingProcessInstanceList[processWorkerInstanceId];

            var currentUserSnapshot = routingContext.RoutingContextService.GetSingleUserSnapshotById(routingContext.CurrentLogonFormUser);
            if (instance.CompleteHistoryForRetry(comment, currentUserSnapshot) != null)
            {
                if (instance.status != RoutingInstanceStatus.TERMINATING &&
                    instance.status != RoutingInstanceStatus.RETRYING)
                {
                    instance.status = RoutingInstanceStatus.SUSPENDED;
                }
                _AppContext.Commit();
            }
        }                  
        #region Routing done (RoutingInstanceStatus == RoutingInstanceStatus.COMPLETED)
        internal bool IsAllCompleted(cf_bp_worker_instances procInst, IEntityContext appContext)
        {
            return !(procInst.ExistRunningWorkerInstanceOfMainInstance(appContext));
        }

        internal bool IsInlineSubProcessCompleted(cf_bp_worker_instances procInst, IEntityContext appContext)
        {
            int parentInstId = (int)procInst.parent_instance_id;
            if (parentInstId == 0)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_MULTILEVEL_WORKERINSTNACE_BROKEN_RELATIONSHIP, procInst.instance_id);
            }
            return !(procInst.ExistRunningWokerInstanceOfParentWorkerInstance(parentInstId, appContext));
        }

        /// <summary>
        /// Is the given main instance ended
        /// </summary>
        public virtual void TryCompleteInstance(cf_bp_worker_instances procInst, IRoutingContext routingContext, string endingStatus = "complete", int? userId = null)
        {
            var isAllCompleted = false;
            // For ivoked process
            if (procInst.parent_instance_id.HasValue)
            {
                if (IsInlineSubProcessCompleted(procInst, _AppContext))
                {
                    if (IsAllCompleted(procInst, _AppContext))
                    {
                        // main process instance complete
                        var instance = procInst.cf_bp_main_instances;

                        if (instance.status == (int)RoutingMainInstanceStatus.Running)
                        {
                            instance.status = (int)RoutingMainInstanceStatus.Completed;
                        }

                        instance.end_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);

                        isAllCompleted = true;
                    }

                    routingContext.IsTerminated = !UpdateEndStatus(procInst, routingContext, endingStatus, userId, isAllCompleted);

                    //Inline subprocess support: As soon as we see that this sub process is done, we'll exit.                    
                    int parentInstId = (int)procInst.parent_instance_id;

                    CallActivity call = new CallActivity(_AppContext);
                    //no need to check outflows anymore, since parent will walk though the outflow tree
                    // for sub bp, parent worker instance might be in a middle of gateway , so continue its downflow,bp of parent step is not changed.
                    call.Return(parentInstId, routingContext, true);
                }
                else
                {
                    routingContext.IsTerminated = !UpdateEndStatus(procInst, routingContext, endingStatus, userId, isAllCompleted);
                }
            }
            else
            {
                if (IsAllCompleted(procInst, _AppContext))
                {
                    var instance = procInst.cf_bp_main_instances;

                    if (instance.status == (int)RoutingMainInstanceStatus.Running)
                    {
                        instance.status = (int)RoutingMainInstanceStatus.Completed;
                    }

                    instance.end_date = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);

                    isAllCompleted = true;
                }

                routingContext.IsTerminated = !UpdateEndStatus(procInst, routingContext, endingStatus, userId, isAllCompleted);
            }
        }

        /// <summary>
        /// TraceStepEnter
        /// </summary>
        /// <param name="workerIntanceId">worker instance id</param>
        /// <param name="mainInstanceId">main instance id</param>
        public virtual void TraceStepEnter(int workerIntanceId, int mainInstanceId)
        {
            CommonUtility.IgnoreExceptions(
               () => {
                   string msg = $"Entering step {this.ObjectName}, stepId={this.StepId}, workerIntanceId={workerIntanceId}, mainInstanceId={mainInstanceId}";
                   _AppContext.TraceInfo(msg);
               });
        }

        /// <summary>
        /// TraceStepExit
        /// </summary>
        /// <param name="workerIntanceId">current worker instance id</param>
        /// <param name="mainInstanceId">current main instance id</param>
        public virtual void TraceStepExit(int workerIntanceId, int mainInstanceId)
        {
            CommonUtility.IgnoreExceptions(
                () => {
                    string msg = $"Exiting step {this.ObjectName}, stepId={this.StepId}, workerIntanceId={workerIntanceId}, mainInstanceId={mainInstanceId}";
                    _AppContext.TraceInfo(msg);
                });
        }
        #endregion
    }
    #endregion
}
