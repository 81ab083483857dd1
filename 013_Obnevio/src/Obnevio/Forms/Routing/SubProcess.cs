using System;
using System.Collections.Generic;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// The class for subProcess object
    /// </summary>
    [DataContract(Name = "subProcess", Namespace = "", IsReference = false)]
    public class SubProcess : Activity
    {
        /// <summary>
        /// the id of the process that is to be called
        /// </summary>
        [DataMember(Name = "spid", EmitDefaultValue = false)]
        public int SubProcessId { get; set; }

        /// <summary>
        /// the guid of the process that is to be called
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "gspid", EmitDefaultValue = false)]
        public Guid? SubProcessGuid { get; set; }

        /// <summary>
        /// whether the subprocess is triggered by the event in eventGateway
        /// if TRUE-the subprocess is stored in database, and can be called via AddWorker command
        /// if FALSE-the subprocess is not saved in the database (just in memory, owned by its super-process); it will be executed once, and it cannot be called
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "triggeredByEvent")]
        public bool IsTriggeredByEvent { get; set; }

        /// <summary>
        /// Elements inside the subprocess
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "content", EmitDefaultValue = false)]
        public List<RoutingObject> RoutingElements { get; set; }

        public override string ObjectName
        {
            get
            {
                return FormsResource.Properties.Resources.STR_SUBPROCESS;
            }
        }

        public SubProcess()
        {
        }

        public SubProcess(IEntityContext appContext) : this()
        {
            this._AppContext = appContext;
        }

        /// <summary>
        /// Executes the subprocess
        /// </summary>
        /// <param name="instanceId">the id of the process instance</param>
        /// <param name="routingContext">the current routing context</param>
        public override void Execute(int instanceId, IRoutingContext routingContext)
        {
            new CallActivity(this._AppContext) { SubProcessId = this.SubProcessId, StepId = this.StepId }.Execute(instanceId, routingContext);
        }

        public override void Skip(int instanceId, IRoutingContext routingContext, string comment)
        {
            new CallActivity(this._AppContext) { SubProcessId = this.SubProcessId, StepId = this.StepId }.Skip(instanceId, routingContext, comment);
        }

        public override void Interrupt(int instanceId, IRoutingContext routingContext, string comment)
        {
            new CallActivity(this._AppContext) { SubProcessId = this.SubProcessId, StepId = this.StepId }.Interrupt(instanceId, routingContext, comment);
        }

        protected override cf_submissions CreateNewSubmission(SubmissionHeaderData submissionHeaderData, int mainInstanceId, byte priority)
        {
            return null;
        }

        protected override string GetDetailedRoutingObjectType()
        {
            // Return the exact subprocess type
            if (IsTriggeredByEvent)
            {
                return "eventSubProcess";
            }
            else
            {
                return "inlineSubProcess";
            }
        }

        /// <summary>
        /// A method to save route action data in addtion to all other routing action,
        /// including subprocess's sProcessId
        /// </summary>
        /// <param name="newStep">the step recored in the database</param>
        protected override void CustomCreateDataInDb(cf_bp_steps newStep)
        {
            ProcessSubProcessData(newStep);
        }


        /// <summary>
        /// A method to update route action data in addtion to all other routing action,
        /// including subprocess's sProcessId
        /// </summary>
        /// <param name="bpStepToUpdate">the step recored in the database</param>
        protected override void CustomUpdateDataInDb(cf_bp_steps bpStepToUpdate)
        {
            ProcessSubProcessData(bpStepToUpdate);
        }

        private void ProcessSubProcessData(cf_bp_steps bpStep)
        {
            if (this.SubProcessId != 0)
            {
                bpStep.subprocess_id = this.SubProcessId;
                this.SubProcessId = 0; //set the processId=0 after it is saved
            }
        }
    }
}
