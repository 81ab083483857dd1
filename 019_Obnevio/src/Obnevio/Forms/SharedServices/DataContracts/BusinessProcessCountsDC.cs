namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Data transfer container for data counts.
    /// </summary>
    [DataContract(Name = "businessProcessCount", Namespace = "")]
    public class BusinessProcessCountsDC
    {
        /// <summary>
        /// Gets or sets count of all user-specific business processes.
        /// </summary>
        [DataMember(Name = "allBPCount")]
        public int? CountOfAllBP { get; set; }

        /// <summary>
        /// Gets or sets count of all user-specific published business processes.
        /// </summary>
        [DataMember(Name = "publishedBPCount")]
        public int? CountOfPublishedBP { get; set; }

        /// <summary>
        /// Gets or sets count of all user-specific favorite business processes.
        /// </summary>
        [DataMember(Name = "favoriteBPCount")]
        public int? CountOfFavoriteBP { get; set; }

        /// <summary>
        /// Gets or sets count of all user-specific published and favorite business processes.
        /// </summary>
        [DataMember(Name = "favoritePublishedBPCount")]
        public int? CountOfFavoritePublishedBP { get; set; }
    }
}
