/*
 * Carries one pending routing action as a data contract named "rule". Only the four attributed
 * members (triggerId, action, comments, from) are serialized, and each is left out when null. The
 * form, submission, instance, step and user properties have no DataMember attribute, so
 * data-contract serialization skips them.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    
    [DataContract(Name = "rule", Namespace = "")]
    public class PendingRoutingInstance : BaseModel
    {
        public PendingRoutingInstance() { }
        public PendingRoutingInstance(IEntityContext appContext) : base (appContext) { }

        #region Properties
        /// <summary>
        /// Serialized under the key "triggerId", not the property name, so payloads must use that
        /// key to fill this value.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = false, Name = "triggerId")]
        public string RoutingResumeId { get; set; }
        [DataMemberAttribute(EmitDefaultValue = false, Name = "action")]
        public string Action { get; set; }
        [DataMemberAttribute(EmitDefaultValue = false, Name = "comments")]
        public string Comments { get; set; }
        [DataMemberAttribute(EmitDefaultValue = false, Name = "from")]
        public string FromEmailAddress { get; set; }
        public int FormId { get; set; }
        public int SubmissionId { get; set; }
        public int RoutingInstanceId { get; set; }
        public int RoutingStepId { get; set; }
        public string RoutingStepName { get; set; }
        public string ActionUser { get; set; }
        #endregion
    }
}
