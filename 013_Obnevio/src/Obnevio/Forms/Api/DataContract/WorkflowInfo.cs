/*
 * Nested workflow contracts. A WorkflowSettingList holds settings, and each setting has server
 * names and a string-keyed dictionary of WorkflowInfo. Each WorkflowInfo holds a list of
 * WorkflowTaskInfo. All types use an empty namespace.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.DataContract;
using System.Collections.Generic;
using FormsModel.SharedContracts;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "workflowSetting", ItemName = "workflowSetting", Namespace = "")]
    [KnownType(typeof(WorkflowSetting))]
    public class WorkflowSettingList : List<WorkflowSetting>
    {
        public WorkflowSettingList() : base() { }
    }

    [DataContract(Name = "workflowSetting", Namespace = "")]
    public class WorkflowSetting : BaseModel
    {
        /// <summary>
        /// A flag on the whole setting, stored separately from the IsMatched value on each
        /// WorkflowInfo. Nothing here computes one from the other.
        /// </summary>
        [DataMember(Name = "IsAllWFMatched")]
        public bool IsAllWFMatched { get; set; }

        [DataMember(Name = "ServerName")]
        public string ServerName { get; set; }

        [DataMember(Name = "NewServerName")]
        public string NewServerName { get; set; }

        /// <summary>
        /// The data contract serializer writes a dictionary as a sequence of key and value pairs.
        /// Keys must be unique and non-null.
        /// </summary>
        [DataMember(Name = "WorkflowDic")]
        public Dictionary<string, WorkflowInfo> WorkflowDic { get; set; }
    }

    [DataContract(Name = "WorkflowInfo", Namespace = "")]
    public class WorkflowInfo : BaseModel
    {
        [DataMember(Name = "NewWorkflow")]
        public string NewWorkflow { get; set; }

        [DataMember(Name = "IsMatched")]
        public bool IsMatched { get; set; }

        /// <summary>
        /// The property has the same name as its element type.
        /// </summary>
        [DataMember(Name = "WorkflowTaskInfo")]
        public List<WorkflowTaskInfo> WorkflowTaskInfo { get; set; }
    }

    [DataContract(Name = "WorkflowTaskInfo", Namespace = "")]
    public class WorkflowTaskInfo : BaseModel
    {
        [DataMember(Name = "Url")]
        public string Url { get; set; }
        [DataMember(Name = "TaskId")]
        public string TaskId { get; set; }
        /// <summary>
        /// A single string here, whereas WebhookSetting uses a list of strings for TaskNames.
        /// </summary>
        [DataMember(Name = "TaskNames")]
        public string TaskNames { get; set; }
    }
}
