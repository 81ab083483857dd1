namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obnevio.Forms.EntityModels;

    /// <summary>
    /// DraftDCList.
    /// </summary>
    [CollectionDataContract(Name = "drafts", ItemName = "draft", Namespace = "")]
    public class DraftDCList : List<DraftDC>
    {
    }

    /// <summary>
    /// Draft List response.
    /// </summary>
    [DataContract(Name = "draftsResponse", Namespace = "")]
    public class DraftDCListResponse
    {
        /// <summary>
        /// Gets or sets TotalCount.
        /// </summary>
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Gets or sets DraftDCList.
        /// </summary>
        [DataMember(Name = "drafts")]
        public DraftDCList DraftsDCList { get; set; }
    }

    /// <summary>
    /// DraftDC class.
    /// </summary>
    [DataContract(Name = "draft", Namespace = "")]
    public class DraftDC
    {
        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets processId.
        /// </summary>
        [DataMember(Name = "processId")]
        public int? ProcessId { get; set; }

        /// <summary>
        /// Gets or sets businessProcessId.
        /// </summary>
        [DataMember(Name = "businessProcessId")]
        public int BusinessProcessId { get; set; }

        /// <summary>
        /// Gets or sets businessProcessName.
        /// </summary>
        [DataMember(Name = "businessProcessName")]
        public string BusinessProcessName { get; set; }

        /// <summary>
        /// Gets or sets formId.
        /// </summary>
        [DataMember(Name = "formId")]
        public int? FormId { get; set; }

        /// <summary>
        /// Gets or sets DateCreated.
        /// </summary>
        [DataMember(Name = "dateCreated")]
        public DateTime? DateCreated { get; set; }

        /// <summary>
        /// Gets or sets CreatedBy.
        /// </summary>
        [DataMember(Name = "createdBy")]
        public UserDC CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        [DataMember(Name = "status")]
        public SubmissionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets DraftName.
        /// </summary>
        [DataMember(Name = "draftName")]
        public string DraftName { get; set; }

        /// <summary>
        /// Gets or sets DraftEmail.
        /// </summary>
        [DataMember(Name = "draftEmail")]
        [DefaultValue("__NA")]
        public string DraftEmail { get; set; }

        /// <summary>
        /// Gets or sets IpAddress.
        /// </summary>
        [DataMember(Name = "ipAddress")]
        [DefaultValue("__NA")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets WorkerResume.
        /// </summary>
        [DataMember(Name = "workerResume")]
        public WorkerResumeDC WorkerResume { get; set; }
    }
}
