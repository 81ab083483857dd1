namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// List of StepDC.
    /// </summary>
    [CollectionDataContract(Name = "steps", ItemName = "step", Namespace = "")]
    public class StepDCList : List<StepDC>
    {
    }

    /// <summary>
    /// Step List response.
    /// </summary>
    [DataContract(Name = "stepResponse", Namespace = "")]
    public class StepDCListResponse
    {
        /// <summary>
        /// Gets or sets the total count of the step.
        /// | Field | Description | Example Values |
        /// |:------|-------------|----------------|
        /// | totalCount | The total count of the steps. | 2 |
        /// .
        /// </summary>
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Gets or sets the detailed information of the step.
        /// | Field | Description | Example Values |
        /// |:------|-------------|----------------|
        /// | id | The unique integer ID of the step within the business proccess. | 2 |
        /// | name | The display name of the step. | New step 2 |
        /// | processId | The unique ID of the business process that contains the step. | 1 |
        /// | description | The description of the step. | Step 2 description |
        /// | position | The position of the step, which is a JSON stringified object containing multiple key/value pairs representing the x and y positions of the step within the Process Board. This can be ignored if not using the Forms Process Board. | "&#x7B;&#x22;x&#x22;&#x3A;0&#x2C;&#x22;y&#x22;&#x3A;34&#x7D;" |
        /// | stepSubType | The step sub type, for method-typed steps. | BeginStep |
        /// | isFirstStep | Indicates that the step is the first step in the business process. | false |
        /// | isReassignEnabled | Indicates if the step is able to be reassigned. (Ignored unless stepType is 'task') | false |
        /// | autoResume | Indicates if the step should automatically resume following the start of the business process. (Ignored unless businessProcess's startMode is 'Self') | true |
        /// | documentation | Common steps for users to see to help instruct what the step is only to be seen by those who have edit rights | This is an example of documentation for the step to help users understand what the step is about. |
        /// | milestone | The unique ID of the milestone that is associated with the step. | 1 |
        /// | associatedForm | The unique ID of the form that is associated with the business process. | 1 |
        /// | customizedTitle | The customized title for the step, or null if the step doesn't have one. | This is an approval step |
        /// | emailNotificationEnabled | Indicates if email notifications of the step is enabled. (Ignored unless stepType is 'task') | true |
        /// | hideHistory | Indicates if a step hides the history. (Ignored unless stepType is 'task') | true |
        /// | autoOffline | Indicates if the step can be seen as offline by admins or moderators of the business process. (Ignored unless stepType is 'task') | false |
        /// | directApproval | Indicates if the 'Claim and Approve', 'Approve' and 'Reject' buttons are enabled or disabled. (Ignored unless stepType is 'task') | false |
        /// | allowSaveDraftBtnForTaskReview | Indicates if 'Save Draft' button is displayed when the user is reviewing a task that has been previously started. (Ignored unless stepType is 'task') | true |
        /// | customizedButtons | jsonb object of five possible customized buttons (attachments button, cc button, comment button, forward button, and delete draft button) which present actions corresponding to their name. If the enabled property is true, the button is shown for the end-user on step tasks. For more details on customized buttons, see [link here]. (Ignored unless stepType is 'task') | "&#x7B;&#x22;attachments&#x22;&#x3A;&#x7B;&#x22;class&#x22;&#x3A;&#x22;change-label&#x22;&#x2C;&#x22;label&#x22;&#x3A;&#x22;Customized attachment button label&#x22;&#x2C;&#x22;enabled&#x22;&#x3A;true&#x7D;&#x2C;&#x22;cc&#x22;&#x3A;&#x7B;&#x22;class&#x22;&#x3A;&#x22;change-label&#x22;&#x2C;&#x22;label&#x22;&#x3A;&#x22;CC&#x22;&#x2C;&#x22;enabled&#x22;&#x3A;false&#x7D;&#x2C;&#x22;comment&#x22;&#x3A;&#x7B;&#x22;class&#x22;&#x3A;&#x22;change-label&#x22;&#x2C;&#x22;label&#x22;&#x3A;&#x22;Add comment&#x22;&#x2C;&#x22;enabled&#x22;&#x3A;true&#x7D;&#x2C;&#x22;forward&#x22;&#x3A;&#x7B;&#x22;class&#x22;&#x3A;&#x22;change-label&#x22;&#x2C;&#x22;label&#x22;&#x3A;&#x22;Forward&#x22;&#x2C;&#x22;enabled&#x22;&#x3A;true&#x7D;&#x2C;&#x22;delete&#x22;&#x3A;&#x7B;&#x22;class&#x22;&#x3A;&#x22;change-label&#x22;&#x2C;&#x22;label&#x22;&#x3A;&#x22;Delete draft&#x22;&#x2C;&#x22;enabled&#x22;&#x3A;false&#x7D;&#x7D;" |
        /// .
        /// </summary>
        [DataMember(Name = "steps")]
        public StepDCList StepDCList { get; set; }
    }

    /// <summary>
    /// Data Container for steps.
    /// </summary>
    [DataContract(Name = "step", Namespace = "")]
    public class StepDC
    {
        /// <summary>
        /// Gets or sets processId.
        /// </summary>
        [DataMember(Name = "processId")]
        public int ProcessId { get; set; }

        /// <summary>
        /// Gets or sets id.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets associatedForm.
        /// </summary>
        [DataMember(Name = "associatedForm")]
        public int AssociatedForm { get; set; }

        /// <summary>
        /// Gets or sets isFirstStep.
        /// </summary>
        [DataMember(Name = "isFirstStep")]
        public bool IsFirstStep { get; set; }

        /// <summary>
        /// Gets or sets definitionJson.
        /// </summary>
        [DataMember(Name = "definitionJson")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string DefinitionJson { get; set; }

        /// <summary>
        /// Gets or sets stepType.
        /// </summary>
        [DataMember(Name = "stepType")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string StepType { get; set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        [DataMember(Name = "name")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets isInactive.
        /// </summary>
        [DataMember(Name = "isInactive")]
        public bool IsInactive { get; set; }

        /// <summary>
        /// Gets or sets isDeleted.
        /// </summary>
        [DataMember(Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets styleJson.
        /// </summary>
        [DataMember(Name = "styleJson")]
        [System.ComponentModel.DefaultValue("__NA")]
        public string StyleJson { get; set; }

        /// <summary>
        /// Gets or sets subProcessId.
        /// </summary>
        [DataMember(Name = "subProcessId")]
        public int? SubProcessId { get; set; }

        /// <summary>
        /// Gets or sets attachedToRef.
        /// </summary>
        [DataMember(Name = "attachedToRef")]
        public int? AttachedToRef { get; set; }

        /// <summary>
        /// Gets or sets stepSubType.
        /// </summary>
        [DataMember(Name = "stepSubType")]
        public string StepSubType { get; set; }

        /// <summary>
        /// Gets or sets isReassignEnabled.
        /// </summary>
        [DataMember(Name = "isReassignEnabled")]
        public bool? IsReassignEnabled { get; set; }

        /// <summary>
        /// Gets or sets hideHistory.
        /// </summary>
        [DataMember(Name = "hideHistory")]
        public bool? HideHistory { get; set; }

        /// <summary>
        /// Gets or sets directApproval.
        /// </summary>
        [DataMember(Name = "directApproval")]
        public bool? DirectApproval { get; set; }

        /// <summary>
        /// Gets or sets autoOffline.
        /// </summary>
        [DataMember(Name = "autoOffline")]
        public bool? AutoOffline { get; set; }

        /// <summary>
        /// Gets or sets submitBtn.
        /// </summary>
        [DataMember(Name = "submitBtn")]
        public string SubmitString { get; set; }

        /// <summary>
        /// Gets or sets approveBtn.
        /// </summary>
        [DataMember(Name = "approveBtn")]
        public string ApprovalString { get; set; }

        /// <summary>
        /// Gets or sets rejectBtn.
        /// </summary>
        [DataMember(Name = "rejectBtn")]
        public string RejectString { get; set; }

        /// <summary>
        /// Gets or sets submitBool.
        /// </summary>
        [DataMember(Name = "submitBool")]
        public bool SubmitBool { get; set; }

        /// <summary>
        /// Gets or sets approvalBool.
        /// </summary>
        [DataMember(Name = "approvalBool")]
        public bool ApprovalBool { get; set; }

        /// <summary>
        /// Gets or sets rejectBool.
        /// </summary>
        [DataMember(Name = "rejectBool")]
        public bool RejectBool { get; set; }

        /// <summary>
        /// Gets or sets documentation.
        /// </summary>
        [DataMember(Name = "documentation")]
        public string Documentation { get; set; }

        /// <summary>
        /// Gets or sets milestone.
        /// </summary>
        [DataMember(Name = "milestone")]
        public int Milestone { get; set; }

        /// <summary>
        /// Gets or sets allowSaveDraftBtnForTaskReview.
        /// </summary>
        [DataMember(Name = "allowSaveDraftBtnForTaskReview")]
        public bool? AllowSaveDraftBtnForTaskReview { get; set; }

        /// <summary>
        /// Gets or sets emailNotificationEnabled.
        /// </summary>
        [DataMember(Name = "emailNotificationEnabled")]
        public bool? EmailNotificationEnabled { get; set; }

        /// <summary>
        /// Gets or sets uniqueId.
        /// </summary>
        [DataMember(Name = "uniqueId")]
        public string UniqueId { get; set; }

        /// <summary>
        /// Gets or sets customizedButtons.
        /// </summary>
        [DataMember(Name = "customizedButtons")]
        public List<ActionButtonDC> CustomizedButtons { get; set; }

        #region Extended properties

        /// <summary>
        /// Gets or sets createdBy.
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets dateCreated.
        /// </summary>
        public DateTime? DateCreated { get; set; }

        #endregion
    }

    /// <summary>
    /// Action button data contract.
    /// </summary>
    [DataContract(Name = "actionButton", Namespace = "")]
    public class ActionButtonDC
    {
        /// <summary>
        /// Gets or sets class.
        /// </summary>
        [DataMember(Name = "class")]
        public string Class { get; set; }

        /// <summary>
        /// Gets or sets label.
        /// </summary>
        [DataMember(Name = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether enabled.
        /// </summary>
        [DataMember(Name = "enabled")]
        public bool IsEnabled { get; set; }
    }
}
