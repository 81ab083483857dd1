/*
 * Holds one routing worker instance: its ids, step position and status, serialized under short
 * names, plus in-memory flags for later database writes. Completion is not read from its own
 * Status. Instead, the database is asked how many worker instances are still running under the
 * instance named by MPInstanceIdBelongedTo.
 */
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;
using Obnevio.Forms.CommonUtils;
using System.Runtime.Serialization.Json;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "routingWorkerInstance", Namespace = "")]
    public class RoutingProcessWorkerInstance : BaseModel
    {
        #region DataMember
        [DataMember(Name = "instanceId")]
        public int InstanceId { get; set; }
        [DataMember(Name = "type")]
        public RoutingInstanceType InstanceType { get; set; }
        [DataMember(Name = "refInstanceId")]
        public int ReferencedInstanceId { get; set; }
        /// <summary>
        /// This property has no DataMember attribute, so the data-contract serializer skips it. It
        /// stays server-side and drives the completion check.
        /// </summary>
        public int MPInstanceIdBelongedTo { get; set; }
        [DataMember(Name = "submissionId")]
        public int SubmissionId { get; set; }
        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }
        [DataMember(Name = "stepId")]
        public int StepId { get; set; }
        [DataMember(Name = "status")]
        public RoutingInstanceStatus Status { get; set; }
        #endregion

        #region db mapping variables
        public bool IsChanged { get; set; }
        public bool ToBeDeleted { get; set; }
        public bool WriteBackToDb { get; set; } // Used for storing temp instances. If set to true, instance will be saved to db later. 
        #endregion

        public bool AllowedToGetSubsequentStep { get; set; }

        
        public RoutingProcessWorkerInstance()
        {
        }

        public RoutingProcessWorkerInstance(IEntityContext appContext) : base(appContext)
        {
        }

        // Check if the process instance has actually completed.
        public bool CheckInstanceCompletion()
        {
            return InstanceIsCompleted();
        }

        private bool InstanceIsCompleted()
        {
            // The instance counts as completed only when the running count under
            // MPInstanceIdBelongedTo is exactly zero. Any positive count returns false.
            if (cf_bp_worker_instances.GetRunningWorkerInstanceCount(_AppContext, MPInstanceIdBelongedTo) == 0)
            {
                return true;
            }
            return false;
        }
    }
}
