namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// The DataContract used for WorkerResume.
    /// </summary>
    [DataContract(Name = "approver", Namespace = "")]
    public class ApproverDC
    {
        /// <summary>
        /// Gets or sets the sid.
        /// </summary>
        [DataMember(Order = 0, Name = "sid")]
        public string sid { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        [DataMember(Order = 1, Name = "username")]
        public string username { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember(Order = 2, Name = "name")]
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the user Id.
        /// </summary>
        [DataMember(Order = 3, Name = "userId")]
        public int? user_id { get; set; }

        /// <summary>
        /// Gets or sets the team id.
        /// </summary>
        [DataMember(Order = 4, Name = "teamId")]
        public int? team_id { get; set; }
    }

    /// <summary>
    /// List of <see cref="ApproverDC"/>.
    /// </summary>
    [KnownType(typeof(List<ApproverDC>))]
    [CollectionDataContract(Name = "approvers", ItemName = "approver", Namespace = "")]
    public class ApproverDCList : List<ApproverDC>
    {
    }

    /// <summary>
    /// Worker <see cref="ApproverDC"/>.
    /// </summary>
    [DataContract(Name = "approver")]
    public class WorkerResumeApproverDC
    {
        public WorkerResumeApproverDC(UserDC user)
        {
            this.Type = "user";
            this.Sid = user.Sid;
            this.DisplayName = user.DisplayName;
            this.FullName = user.FullName;
            this.Id = user.ID;
        }

        public WorkerResumeApproverDC(TeamDC team)
        {
            this.Type = "team";
            this.Id = team.Id;
            this.TeamName = team.Name;
            this.YourMemberRights = team.YourMemberRights;
            this.YourAdminRights = team.YourAdminRights;
        }

        /// <summary>
        /// Gets or sets the type of the worker resume.
        /// </summary>
        [DataMember(Name = "$type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the Sid.
        /// </summary>
        [DataMember(Name = "sid")]
        public string Sid { get; set; }

        /// <summary>
        /// Gets or sets the Full name.
        /// </summary>
        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember(Name = "name")]
        public string TeamName { get; set; }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        ///  Gets or sets the yourMemberRights.
        /// </summary>
        [DataMember(Name = "yourMemberRights")]
        public long? YourMemberRights { get; set; }

        /// <summary>
        /// Gets or sets the yourAdminRights.
        /// </summary>
        [DataMember(Name = "yourAdminRights")]
        public long? YourAdminRights { get; set; }
    }
}
