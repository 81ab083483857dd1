namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obnevio.Forms.EntityModels;

    /// <summary>
    /// User Data container.
    /// </summary>
    [DataContract(Name = "user", Namespace = "")]
    public class UserDC : Api.DataContract.BaseModel
    {
        /// <summary>
        /// Gets or sets the ID of the user.
        /// </summary>
        [DataMember(Name = "id")]
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets full name of the user.
        /// </summary>
        [DataMember(Name = "fullName")]
        [DefaultValue("__NA")]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the name displayed for the user.
        /// </summary>
        [DataMember(Name = "displayName")]
        [DefaultValue("__NA")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the SID of the user.
        /// </summary>
        [DataMember(Name = "sid")]
        [DefaultValue("__NA")]
        public string Sid { get; set; }

        /// <summary>
        /// Gets or sets the Email address of the user.
        /// </summary>
        [DataMember(Name = "email")]
        [DefaultValue("__NA")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the drafts of the user.
        /// </summary>
        [DataMember(Name = "drafts")]
        public DraftDCList Drafts { get; set; }

        /// <summary>
        /// Gets or sets the Teams of the user.
        /// </summary>
        [DataMember(Name = "teams")]
        public TeamDCList Teams { get; set; }

        /// <summary>
        /// Gets or sets the avatar of the user.
        /// </summary>
        [DataMember(Name = "avatar")]
        [DefaultValue("__NA")]
        public string Avatar { get; set; }

        /// <summary>
        /// Gets or sets the avatar of the user, resized to 64x64).
        /// </summary>
        [DataMember(Name = "avatarCompressed1")]
        [DefaultValue("__NA")]
        public string AvatarCompressed1 { get; set; }

        /// <summary>
        /// Gets or sets the avatar of the user, resized to 32x32).
        /// </summary>
        [DataMember(Name = "avatarCompressed2")]
        [DefaultValue("__NA")]
        public string AvatarCompressed2 { get; set; }

        /// <summary>
        /// Gets or sets the value indicating user type.
        /// </summary>
        [DataMember(Name = "userType")]
        public UserType? UserType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Email is activated.
        /// </summary>
        [DataMember(Name = "isActivated")]
        public bool? IsActivated { get; set; }

        /// <summary>
        /// Gets or sets the total volume of owned tasks for the user.
        /// </summary>
        [DataMember(Name = "myTaskOwnedCount")]
        public int? MyTaskOwnedCount { get; set; }

        /// <summary>
        /// Gets or sets the total volume of available tasks for the user.
        /// </summary>
        [DataMember(Name = "myTaskAvailableCount")]
        public int? MyTaskAvailableCount { get; set; }

        /// <summary>
        /// Gets or sets the total volume of instances started by the user.
        /// </summary>
        [DataMember(Name = "myInstanceStartedCount")]
        public int? MyInstanceStartedCount { get; set; }
    }

    /// <summary>
    /// UserDC list.
    /// </summary>
    [CollectionDataContract(Name = "users", ItemName = "user", Namespace = "")]
    public class UserDCList : List<UserDC>
    {
    }

    /// <summary>
    /// User List Response.
    /// </summary>
    [DataContract(Name = "userResponse", Namespace = "")]
    public class UserDCListResponse
    {
        /// <summary>
        /// Gets or sets the totalCount of the users.
        /// </summary>
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Gets or sets the detailed information of Users.
        /// </summary>
        [DataMember(Name = "users")]
        public UserDCList UserDCList { get; set; }
    }
}
