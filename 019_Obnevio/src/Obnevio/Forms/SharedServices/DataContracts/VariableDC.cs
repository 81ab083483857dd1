namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data transfer container used for variables.
    /// </summary>
    [DataContract(Name = "variable", Namespace = "")]
    public class VariableDC
    {
        /// <summary>
        /// Gets or sets the ID of the variable.
        /// </summary>
        [DataMember(Name = "variableId")] 
        public int? MemberId { get; set; }

        /// <summary>
        /// Gets or sets name of the variable.
        /// </summary>
        [DataMember(Name = "variableName")]
        [DefaultValue("__NA")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets attribute ID of the variable.
        /// </summary>
        [DataMember(Name = "attributeId")]
        public int? AttributeId { get; set; }

        /// <summary>
        /// Gets or sets type of the variable.
        /// </summary>
        [DataMember(Name = "type")]
        [DefaultValue("__NA")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets multiplicity of the variable.
        /// </summary>
        [DataMember(Name = "multiplicity")]
        public int? Multiplicity { get; set; }

        /// <summary>
        /// Gets or sets entity ID of the variable.
        /// </summary>
        [DataMember(Name = "entityId")]
        public int? EntityId { get; set; }

        /// <summary>
        /// Gets or sets entity name of the variable.
        /// </summary>
        [DataMember(Name = "entityName")]
        [DefaultValue("__NA")]
        public string EntityName { get; set; }

        /// <summary>
        /// Gets or sets entity type of the variable.
        /// </summary>
        [DataMember(Name = "entityType")]
        [DefaultValue("__NA")]
        public string EntityType { get; set; }

        /// <summary>
        /// Gets or sets process ID of the variable.
        /// </summary>
        [DataMember(Name = "processId")]
        public int? ProcessId { get; set; }

        /// <summary>
        /// Gets or sets display name of the variable.
        /// </summary>
        [DataMember(Name = "displayName")]
        [DefaultValue("__NA")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets member path of the variable.
        /// </summary>
        [DataMember(Name = "memberPath")]
        [DefaultValue("__NA")]
        public string MemberPath { get; set; }

        /// <summary>
        /// Gets or sets members of the variable.
        /// </summary>
        [DataMember(Name = "members")]
        public VariableDCList Members { get; set; }

        /// <summary>
        /// Gets or sets parent entity ID of the variable.
        /// </summary>
        [DataMember(Name = "parentEntityId")]
        public int ParentEntityId { get; set; }

        /// <summary>
        /// Gets or sets indexed order of the variable in summary.
        /// </summary>
        [DataMember(Name = "indexedOrderInSummary")]
        public short? IndexedOrderInSummary { get; set; }

        /// <summary>
        /// Gets or sets uniqueId of the variable.
        /// </summary>
        [DataMember(Name = "uniqueId")]
        public string UniqueId { get; set; }

        /// <summary>
        /// Gets or sets agkGuid of the variable.
        /// </summary>
        [DataMember(Name = "guid")]
        public string agkGuid { get; set; }

        /// <summary>
        /// Gets or sets retention status of the variable.
        /// </summary>
        [DataMember(Name = "retentionEnabled")]
        public bool RetentionEnabled { get; set; }

        /// <summary>
        /// Gets or sets retention days of the variable.
        /// </summary>
        [DataMember(Name = "retentionDays")]
        public int? RetentionDays { get; set; }
    }

    /// <summary>
    /// List of VariableDC.
    /// </summary>
    [CollectionDataContract(Name = "variables", ItemName = "variable", Namespace = "")]
    public class VariableDCList : List<VariableDC>
    {
    }

    /// <summary>
    /// DC for updating process variables.
    /// </summary>
    [DataContract(Name = "updateVariableInfo", Namespace = "")]
    public class UpdateVariableInfoDC
    {
        /// <summary>
        /// Gets or sets the IDs of the variables to delete.
        /// </summary>
        [DataMember(Name = "variablesToDelete")]
        public List<int> VariablesToDelete { get; set; }

        /// <summary>
        /// Gets or sets the new VariableDC for variables we are updating.
        /// </summary>
        [DataMember(Name = "variablesToUpdate")]
        public List<VariableDC> VariablesToUpdate { get; set; }
    }
}
