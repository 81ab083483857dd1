/*
 * Turns a database step row, or a process and step id pair, into a FlowObject. It deserializes the
 * stored definition JSON, then overlays columns such as process id, style, form, milestone and
 * lane. DeserializeFlowObject is the shared parse point, and it can reuse a cached FlowObject
 * keyed by the JSON text when a last-updated time is given. A static query joins worker instances
 * to their current step rows and their waiting resume records.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "step", Namespace = "")]
    public class RoutingStep : BaseModel
    {
        /// <summary>
        /// EmitDefaultValue = false drops zero, false and null values from output, so a StepId of 0
        /// or an IsFirstStep of false produces no key at all.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int ProcessId { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int StepId { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsFirstStep { get; set; }
        [DataMember(Name = "stepDef", EmitDefaultValue = false)]
        public FlowObject FlowObject { get; set; }

        public RoutingStep()
        {

        }

        public RoutingStep(IEntityContext appContext) : base(appContext)
        {

        }

        public void GetDataFromDb(cf_bp_steps bpStep)
        {
            // A null row leaves the object untouched rather than throwing. GetObjectFromDb below
            // has no such guard.
            if (bpStep == null)
            {
                return;
            }
            StepDataAssignment(bpStep);
        }

        private void StepDataAssignment(cf_bp_steps stepDataFromDb)
        {
            // Step Definition is Stored in json format.
            string definitionStr = stepDataFromDb.definition_json;

            // If the definition json string is corrupted, or cannot be deserialized into 
            // FlowObject (which is RoutingProcessModel), an exception will be thrown. Throwing
            // exception so that we could catch it and rollback.
            DeserializeFlowObject(definitionStr);

            // Row columns are applied after parsing, so they override any matching values that
            // came from the JSON.
            FlowObject.ProcessId = stepDataFromDb.process_id;
            FlowObject.FlowObjectStyleOption = stepDataFromDb.style_json;

            // Only user tasks and start events whose SubType is "message" or "messageEvent" get a
            // form id from the mapping row. Other start events keep whatever FormId the JSON gave.
            if (FlowObject is UserTask || (FlowObject is StartEvent && (((StartEvent)FlowObject).SubType == "message" || ((StartEvent)FlowObject).SubType == "messageEvent")))
            {
                cf_bp_step_form_mapping stepFormMap = stepDataFromDb.cf_bp_step_form_mapping;
                if (stepFormMap != null)
                {
                    if (stepFormMap.form_id != null)
                    {
                        FlowObject.FormId = (int)stepFormMap.form_id;
                    }
                }
            }
            else if (FlowObject is SubProcess)
            {
                ((SubProcess)FlowObject).SubProcessId = (int)stepDataFromDb.subprocess_id;
            }

            FlowObject.MilestoneId = stepDataFromDb.milestone;
            FlowObject.SwimmingLaneId = stepDataFromDb.swimming_lane;
            FlowObject.RelMsOffsetX = stepDataFromDb.rel_ms_offset_x;
            FlowObject.RelMsOffsetY = stepDataFromDb.rel_ms_offset_y;
            FlowObject.Documentation = stepDataFromDb.doc;
            // Shares this step's context with the FlowObject so both use the same entity context.
            FlowObject._AppContext = _AppContext;
        }

        public static RoutingStep GetObjectFromDb(cf_bp_steps stepDataFromDb)
        {
            // The object is built with the parameterless constructor, so no context reaches
            // BaseModel's constructor. Whatever _AppContext holds then is what StepDataAssignment
            // copies to the FlowObject.
            RoutingStep obj = new RoutingStep();
            obj.StepDataAssignment(stepDataFromDb);
            return obj;
        }

        /// <summary>
        /// Deserializes the step definition JSON into the FlowObject with the built-in JSON serializer.
        /// When a last-updated time is given, the result is cached and reused while it is not older than the cached one.
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <param name="lu"></param>
        public void DeserializeFlowObject(string jsonStr, DateTime? lu = null)
        {
            try
            {
                // isDirty is true when the JSON text has no cache entry; otherwise it is true only
                // if lu is later than the cached time. Example: if the entry was cached at T2, a
                // call with T2 or an earlier T1 gives false and the cached object is reused, while
                // a call with a later T3 gives true and the JSON is parsed again. With lu null the
                // comparison is false, but the next line still forces a parse.
                bool isDirty = SubmissionCache.Cached("_foCache", jsonStr) ? lu > SubmissionCache.Get<DateTime>("_foCache", jsonStr, "lu") : true;
                if (lu != null && !isDirty)
                {
                    FlowObject = SubmissionCache.Get<FlowObject>("_foCache", jsonStr, "FlowObject");
                }
                else
                {
                    MemoryStream stream1 = new MemoryStream();
                    StreamWriter writer = new StreamWriter(stream1);
                    writer.Write(jsonStr);
                    writer.Flush();
                    // Rewinds the stream after writing; without this, ReadObject would start at
                    // the end and find no data.
                    stream1.Position = 0;
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(FlowObject));
                    FlowObject = (FlowObject)ser.ReadObject(stream1);

                    // Only calls with a timestamp refresh the cache. Both entries are written
                    // under the shared lock, so the object and its time are stored together.
                    if (lu != null)
                    {
                        lock (SubmissionCache._lock)
                        {
                            SubmissionCache.Set("_foCache", jsonStr, "FlowObject", FlowObject);
                            SubmissionCache.Set("_foCache", jsonStr, "lu", lu);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Every failure in the block, including cache access, surfaces as a
                // DeserializeException that carries only the original message.
                throw new DeserializeException("FlowObject", e.Message);
            }
        }

        /// <summary>
        /// Relies on ProcessId already being set, not on FlowObject.
        /// </summary>
        public int GetFirstStepId()
        {
            return cf_bp_steps.GetFirstStepId(_AppContext, ProcessId);
        }

        /// <summary>
        /// Each result pairs a worker instance, the step row matching its current process and step,
        /// and one resume record in waiting status. An instance with two waiting records yields two
        /// entries, and one with none yields no entry.
        /// </summary>
        public static List<RoutingStepView> GetWaitingForTriggerStepView(IQueryable<cf_bp_worker_instances> processInstance, FormsEntities _db)
        {
            // Returns null, not an empty list, when no database context is given.
            if (_db == null)
            {
                return null;
            }

            // Join worker instances with steps that meet their condition
            return processInstance
                // Select ( BP_ID, STEP_ID ) from worker instance
                .Select(bpi => new { bp_id = bpi.current_process_id, step_id = bpi.current_step_id, instance_id = bpi.instance_id })
                // Join all steps on step (ProcessId, StepId) with (bp_id, step_id)
                .Join(_db.cf_bp_steps, bpi => new { bp_id = bpi.bp_id, step_id = bpi.step_id }, bps => new { bp_id = bps.process_id, step_id = bps.step_id },
                    // Map query results to anonymous type { instance_id, cf_bp_steps(all) }
                    (bpi, bps) => new { instance_id = bpi.instance_id, bp_step = bps })
                .Join(
                    // We're only interested in waiting resume triggers
                    _db.cf_bp_worker_instnc_to_resume
                        .Where(bpit => bpit.status == (WorkerInstanceToResumeStatus)RoutingResponseType.RoutingTriggerWaitingForResume),
                    bpi => bpi.instance_id, bpit => bpit.worker_instance_id,
                    (bpi, bpit) => new RoutingStepView()
                    {
                        InstanceId = bpi.instance_id,
                        RoutingResumeId = bpit.resume_id,
                        BpStep = bpi.bp_step
                    })
                // Materialize all results into list
                .ToList();
        }

        public void GetFlowObjectFromDb()
        {
            // Reads only the definition string for ProcessId and StepId, so unlike
            // StepDataAssignment it applies no form, milestone, lane, style or offset columns.
            string stepDefinition = cf_bp_steps.GetDefinitionStringOfStep(_AppContext, ProcessId, StepId);
            if (stepDefinition == null)
            {
                return;
            }
            DeserializeFlowObject(stepDefinition);
            FlowObject.ProcessId = ProcessId;
            FlowObject._AppContext = _AppContext;
        }
    }

    /// <summary>
    /// A flat result row from GetWaitingForTriggerStepView, holding the raw step entity rather than
    /// a parsed FlowObject.
    /// </summary>
    public class RoutingStepView
    {
        public int InstanceId { get; set; }
        public string RoutingResumeId { get; set; }
        public cf_bp_steps BpStep { get; set; }

        public RoutingStepView()
        {
        }
    }
}
