namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Signal DC list response.
    /// </summary>
    [DataContract(Name = "signalsResponse", Namespace = "")]
    public class SignalDCListResponse
    {
        /// <summary>
        /// Gets or sets Signal Detail for signal inquiry.
        /// | Field | Description | Example Values |
        /// |-------|-------------|----------------|
        /// | id | The id of the signal. | 1 |
        /// | name | The name of the signal. | DefaultStart |
        /// | isDeleted | Indicates if the signal is soft-deleted. | true |
        /// .
        /// </summary>
        [DataMember(Name = "signals")]
        public SignalDCList SignalDCList { get; set; }

        /// <summary>
        /// Gets or sets Indicates the next available signal id in the business process, used to pass to other signal operations.
        /// - Example values: 1.
        /// </summary>
        [DataMember(Name = "nextId")]
        public int NextAvailableId { get; set; }
    }
}
