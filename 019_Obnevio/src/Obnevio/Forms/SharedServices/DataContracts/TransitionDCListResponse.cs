namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// List of Transition.
    /// </summary>
    [CollectionDataContract(Name = "transitions", ItemName = "transition", Namespace = "")]
    public class TransitionDCList : List<TransitionDC>
    {
    }

    /// <summary>
    /// Transition List response.
    /// </summary>
    [DataContract(Name = "transitionResponse", Namespace = "")]
    public class TransitionDCListResponse
    {
        /// <summary>
        /// Gets or sets the total count of the transition.
        /// | Field | Description | Example values |
        /// |:------|-------------|----------------|
        /// | totalCount | The total count of the transitions. | 2 |.
        /// </summary>
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Gets or sets details such as processId, source step id, target step id and all information for transitions.
        /// | Field | Description | Example Values |
        /// |-------|-------------|----------------|
        /// | processId | The unique ID of the business process that contains the transition. | 1 |
        /// | sourceStepId | The unique ID of the source step of the transition. | 1 |
        /// | targetStepId | The unique ID of the target step of the transition. | 8 |
        /// | name | The name of the transition. | step1 to step2 |
        /// | definitionJson | The definition of the transition of the transition as a JSON-encoded array containing each of the "way points" of the transition. This can be ignored if not using the Forms Process Board. |  |
        /// | styleJson | The style object of the transition. For details on the style object, see [link here]. | "&#x7b;&#x22;orientation&#x22;&#x3a;&#x22;EW&#x22;&#x2c;&#x22;color&#x22;&#x3a;&#x22;green&#x22;&#x2c;&#x22;fillBackground&#x22;&#x3a;&#x7b;&#x22;startColor&#x22;&#x3a;&#x22;green&#x22;&#x2c;&#x22;stopColor&#x22;&#x3a;&#x22;green&#x22;&#x7d;" |
        /// | isDefault | Indicates if the transition is the default transition. | false |
        /// | priority | The priority of the transition. | 1 |
        /// | createdBy | The name of the user who created the transition. |  |
        /// | dateCreated | The timestamp of when the form is created. | 2023-06-16T15:37:09.615Z |
        /// | isInactive | Indicates if the transition is inactivated. | false |
        /// | isDeleted | Indicates if the transition is deleted. | false |.
        /// </summary>
        [DataMember(Name = "transitions")]
        public TransitionDCList TransitionDCList { get; set; }
    }

    /// <summary>
    /// Data transfer container class used for transitions.
    /// </summary>
    [DataContract(Name = "transition", Namespace = "")]
    public class TransitionDC
    {
        /// <summary>
        /// Gets or sets process Id.
        /// </summary>
        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }

        /// <summary>
        /// Gets or sets sourceStepId.
        /// </summary>
        [DataMember(Name = "sourceStepId")]
        public int SourceStepId { get; set; }

        /// <summary>
        /// Gets or sets targetStepId.
        /// </summary>
        [DataMember(Name = "targetStepId")]
        public int TargetStepId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember(Name = "name")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this transition is default.
        /// </summary>
        [DataMember(Name = "isDefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets definitionJson.
        /// </summary>
        [DataMember(Name = "definitionJson")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string DefinitionJson { get; set; }

        /// <summary>
        /// Gets or sets styleJson.
        /// </summary>
        [DataMember(Name = "styleJson")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string StyleJson { get; set; }

        /// <summary>
        /// Gets or sets formula.
        /// </summary>
        [DataMember(Name = "formulaId")]
        public int? FormulaId { get; set; }

        /// <summary>
        /// Gets or sets priority.
        /// </summary>
        [DataMember(Name = "priority")]
        public int Priority { get; set; }

        #region Extended Data Member

        /// <summary>
        /// Gets or sets a value indicating who created this transition.
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating when this transition was created.
        /// </summary>
        public DateTime? DateCreated { get; set; }

        #endregion
    }
}
