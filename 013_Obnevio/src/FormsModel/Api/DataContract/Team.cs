/*
 * Maps a team, its members and its roles between entity-model rows and serializable data-contract
 * objects, in both directions. Reading goes through GetDataFromDb: the team copies its own
 * columns, then builds one TeamMember and one TeamRole per related row by calling their
 * GetDataFromDb. An optional array of selected element names makes every field it does not name
 * fall back to its default. Writing goes through WriteDataToDb: when cascading, the team first
 * matches or creates roles by name, so members can then be linked to those rows by the incoming
 * role ids. Groups that have never been synced are collected during the member pass and sent to
 * the routing engine in one call at the end.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.Api.InternalObject;
using EntityModels = Obnevio.Forms.EntityModels;
using FormsModel.SharedContracts;
using Obnevio.Forms.CommonUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace FormsModel.Api.DataContract
{
    [DataContract(Name = "team", Namespace = "")]
    public class Team : BaseModel
    {
        [DataMember(Order = 0, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 1, Name = "tenantId")]
        public int TenantId { get; set; }

        [DataMember(Order = 2, Name = "name")]
        public string Name { get; set; }

        [DataMember(Order = 3, Name = "description")]
        public string Description { get; set; }

        [DataMember(Order = 4, Name = "dateCreated")]
        public DateTime? DateCreated { get; set; }

        [DataMember(Order = 5, Name = "createdBy")]
        public int CreatedBy { get; set; }

        [DataMember(Order = 6, Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        [DataMember(Order = 7, Name = "avatarId")]
        public int? AvatarId { get; set; }

        [DataMember(Order = 8, Name = "teamMembers")]
        public TeamMemberList TeamMembers { get; set; }

        [DataMember(Order = 9, Name = "teamRoles")]
        public TeamRoleList TeamRoles { get; set; }

        /// <summary>
        /// Carried as a nullable long here; on write it is cast to the entity's TeamSettings, with
        /// null stored as 0.
        /// </summary>
        [DataMember(Order = 10, Name = "settings")]
        public long? Settings { get; set; }

        [DataMember(Order = 11, Name = "taskName")]
        public List<string> TaskNames { get; set; }

        public Team()
        {
        }

        /// <summary>
        /// Loads the team with this id that is not flagged deleted, copying every field because the
        /// selection is null; returns false when no such team exists.
        /// </summary>
        public bool GetDataFromDb(int teamId)
        {
            using (_DB = new EntityModels.CymeTixEntities())
            {
                return GetDataFromDb(_DB.team.FirstOrDefault(t => t.id == teamId && !t.is_deleted), null);
            }
        }

        /// <summary>
        /// With a null selection every field is copied; otherwise each field is copied only when
        /// IsSelected matches it, and set to 0, null or false when it does not. For example, a
        /// selection matching only Name leaves Id 0 and Name set to team.name. Unselected
        /// collections are not reset and keep whatever they held before.
        /// </summary>
        public bool GetDataFromDb(EntityModels.team team, string[] elementsSelected)
        {
            using (_DB = new EntityModels.CymeTixEntities())
            {
                // Returns before any field is touched, so a missing team leaves this object
                // unchanged.
                if (team == null)
                {
                    return false;
                }

                Id = elementsSelected != null ? (this.IsSelected(f => f.Id, elementsSelected) ? team.id : 0) : team.id;
                TenantId = elementsSelected != null ? (this.IsSelected(f => f.TenantId, elementsSelected) ? team.tenant_id : 0) : team.tenant_id;
                Name = elementsSelected != null ? (this.IsSelected(f => f.Name, elementsSelected) ? team.name : null) : team.name;
                Description = elementsSelected != null ? (this.IsSelected(f => f.Description, elementsSelected) ? team.description : null) : team.description;
                Settings = elementsSelected != null ? (this.IsSelected(f => f.Settings, elementsSelected) ? (long?)team.settings : null) : (long?)team.settings;
                DateCreated = elementsSelected != null ? (this.IsSelected(f => f.DateCreated, elementsSelected) ? (DateTime?)team.date_created : null) : (DateTime?)team.date_created;
                // CreatedBy holds the creator's snapshot id, not a user id.
                CreatedBy = elementsSelected != null ? (this.IsSelected(f => f.CreatedBy, elementsSelected) ? team.created_by_snapshot_id : 0) : team.created_by_snapshot_id;
                IsDeleted = elementsSelected != null ? (this.IsSelected(f => f.IsDeleted, elementsSelected) ? team.is_deleted : false) : team.is_deleted;
                AvatarId = elementsSelected != null ? (this.IsSelected(f => f.AvatarId, elementsSelected) ? team.avatar_id : null) : team.avatar_id;

                // A selected collection is rebuilt from scratch. Members come only from
                // GetActiveTeamMembers, but roles below take every team_role row with no deleted
                // filter.
                if (elementsSelected == null || this.IsSelected(f => f.TeamMembers, elementsSelected))
                {
                    this.TeamMembers = new TeamMemberList();
                    foreach (EntityModels.team_member teamMember in team.GetActiveTeamMembers())
                    {
                        TeamMember cfTeamMember = new TeamMember();
                        // Each member and role is loaded with a null selection, so all of its
                        // fields are filled whatever the team's own selection was.
                        cfTeamMember.GetDataFromDb(teamMember, null);
                        this.TeamMembers.Add(cfTeamMember);
                    }
                }

                if (elementsSelected == null || this.IsSelected(f => f.TeamRoles, elementsSelected))
                {
                    this.TeamRoles = new TeamRoleList();
                    foreach (EntityModels.team_role teamRole in team.team_role)
                    {
                        TeamRole cfTeamRole = new TeamRole();
                        cfTeamRole.GetDataFromDb(teamRole, null);
                        this.TeamRoles.Add(cfTeamRole);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Only changes cf_t and its related rows in memory; nothing here saves them. Both the
        /// created and updated dates, and both the creator and updater snapshots, are overwritten
        /// on every call.
        /// </summary>
        public void WriteDataToDb(EntityModels.team cf_t, bool cascade, EntityModels.cf_users curUser)
        {
            cf_t.tenant_id = this.TenantId;
            cf_t.name = this.Name;
            cf_t.description = this.Description;
            cf_t.settings = (EntityModels.TeamSettings)(this.Settings ?? 0);
            // Created and updated dates get the same value: DateCreated when supplied, otherwise
            // the current local time.
            cf_t.date_updated = cf_t.date_created = this.DateCreated ?? DateTime.Now;
            cf_t.cf_updated_by_usersnapshot = cf_t.creator_snapshot = curUser.GetLatestSnapshot();
            cf_t.is_deleted = this.IsDeleted;
            cf_t.avatar_id = this.AvatarId;

            // Roles are handled before members because members are linked to roles through
            // RoleDict, which maps each incoming TeamRole.Id to its entity row.
            if (cascade)
            {
                Dictionary<int, EntityModels.team_role> RoleDict = new Dictionary<int, EntityModels.team_role>();

                foreach (TeamRole tr in this.TeamRoles ?? new TeamRoleList())
                {
                    // Roles match case-insensitively by name among non-deleted rows. For example,
                    // an incoming "Reviewer" matches an existing "reviewer", and the existing
                    // row's description is kept. Only unmatched names create a new row.
                    EntityModels.team_role cfTr = cf_t.team_role.FirstOrDefault(t => t.name.Equals(tr.Name, StringComparison.OrdinalIgnoreCase) && !t.is_deleted);
                    if (cfTr == null)
                    {
                        cfTr = new EntityModels.team_role();
                        tr._AppContext = this._AppContext;
                        tr.WriteDataToDb(cfTr);
                        cf_t.team_role.Add(cfTr);
                    }

                    // Matched and new roles both get the team's update time and updater.
                    cfTr.date_updated = cf_t.date_updated;
                    cfTr.cf_updated_by_usersnapshot = cf_t.cf_updated_by_usersnapshot;
                    // If two incoming roles share an Id (for example, both 0), the later one
                    // replaces the earlier entry. Member role ids then resolve to the later row.
                    RoleDict[tr.Id] = cfTr;
                }

                // Receives the sids of groups that have never been synced, filled in by
                // TeamMember.WriteDataToDb.
                List<string> groupSidList = new List<string>();
                // Members are de-duplicated by Sid, keeping the first entry, so two entries with
                // the same Sid are processed once. A null list is treated as empty.
                foreach (TeamMember tm in (this.TeamMembers ?? new TeamMemberList()).GroupBy(f => f.Sid).Select(g => g.First()).ToList())
                {
                    // An existing active member is looked up by both sid and type.
                    EntityModels.team_member cfTm = cf_t.FindActiveTeamMemberBySid(_AppContext, tm.Sid, tm.Type);
                    if (cfTm == null)
                    {
                        cfTm = new EntityModels.team_member();
                        tm._AppContext = this._AppContext;
                        // Id is reset so the new entity row does not take a client-supplied id.
                        tm.Id = 0;
                        // The new row joins the team only when the sid resolves to a user or
                        // group. Otherwise it is left unattached, although the timestamps below
                        // are still set on it.
                        if(tm.WriteDataToDb(cfTm, RoleDict, groupSidList))
                        {
                            cf_t.team_member.Add(cfTm);
                        }

                        cfTm.date_updated = cf_t.date_updated;
                        cfTm.cf_updated_by_usersnapshot = cf_t.cf_updated_by_usersnapshot;
                    }
                    else
                    {
                        // For an existing member only missing role links are added. Rights, dates
                        // and existing links stay as they are, and no link is ever removed.
                        foreach (int roleId in tm.Roles ?? new List<int>())
                        {
                            // Role ids with no RoleDict entry are ignored, and the Contains check
                            // prevents linking the same role twice.
                            if (RoleDict.ContainsKey(roleId) && !cfTm.team_role.Contains(RoleDict[roleId]))
                            {
                                cfTm.team_role.Add(RoleDict[roleId]);
                            }
                        }
                    }
                }

                // Runs once after every member has been processed. An empty list sends nothing.
                TriggerGroupSync(groupSidList);
            }
        }

        /// <summary>
        /// Sends the distinct sids to the routing engine. Any exception is passed to the logging
        /// service and not rethrown, so a failed sync does not fail the team write.
        /// </summary>
        private void TriggerGroupSync(List<string> groupSidList)
        {
            try
            {
                if (groupSidList.Count() > 0)
                {
                    ((IRoutingEngineServiceProxy)new RoutingEngineServiceProxy()).SyncGroupMembers(groupSidList.Distinct().ToArray());
                }
            }
            catch (Exception exception)
            {
                FormsLoggingService.Current.HandleError(null, exception);
            }

        }
    }

    /// <summary>
    /// Serializes as a "teamMembers" element containing "teamMember" items, with no namespace.
    /// </summary>
    [CollectionDataContract(Name = "teamMembers", ItemName = "teamMember", Namespace = "")]
    [KnownType(typeof(Api.DataContract.TeamMember))]
    public class TeamMemberList : List<Api.DataContract.TeamMember>
    {
        public TeamMemberList()
        {
        }
    }

    [DataContract(Name = "teamMember", Namespace = "")]
    public class TeamMember : BaseModel
    {
        [DataMember(Order = 0, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 1, Name = "teamId")]
        public int TeamId { get; set; }

        [DataMember(Order = 2, Name = "memberRights")]
        public long MemberRights { get; set; }

        [DataMember(Order = 3, Name = "adminRights")]
        public long AdminRights { get; set; }

        [DataMember(Order = 4, Name = "joinDate")]
        public DateTime? JoinDate { get; set; }

        [DataMember(Order = 5, Name = "leaveDate")]
        public DateTime? LeaveDate { get; set; }

        [DataMember(Order = 6, Name = "sid")]
        public string Sid { get; set; }

        /// <summary>
        /// On read this holds the ids of the member's linked team_role rows. On write each value is
        /// looked up as a key of PossibleRoles, which Team.WriteDataToDb fills with incoming
        /// TeamRole.Id values.
        /// </summary>
        [DataMember(Order = 7, Name = "memberRoles")]
        public List<int> Roles { get; set; }

        [DataMember(Order = 8, Name = "memberName")]
        public string MemberName { get; set; }

        /// <summary>
        /// Compared with MembershipType.user; any other value is treated as a group.
        /// </summary>
        [DataMember(Order = 9, Name = "type")]
        public byte Type { get; set; }

        /// <summary>
        /// Loads the non-deleted member with this id; a missing member leaves the object unchanged.
        /// </summary>
        public void GetDataFromDb(int teamMemberId)
        {
            using (_DB = new EntityModels.CymeTixEntities())
            {
                GetDataFromDb(_DB.team_member.FirstOrDefault(t => t.id == teamMemberId && !t.is_deleted), null);
            }
        }

        /// <summary>
        /// Uses the same selection rule as Team. Sid and MemberName are not stored on the member
        /// row; they are read from the user or group row whose id is user_group_id.
        /// </summary>
        public void GetDataFromDb(EntityModels.team_member teamMember, string[] elementsSelected)
        {
            using (_DB = new EntityModels.CymeTixEntities())
            {
                if (teamMember == null)
                {
                    return;
                }

                Id = elementsSelected != null ? (this.IsSelected(f => f.Id, elementsSelected) ? teamMember.id : 0) : teamMember.id;
                Type = elementsSelected != null ? (this.IsSelected(f => f.Type, elementsSelected) ? teamMember.type : (byte)0) : teamMember.type;
                if (teamMember.type == (int)EntityModels.MembershipType.user)
                {
                    EntityModels.cf_users cfUser = this._DB.cf_users.Find(teamMember.user_group_id);
                    // If the user or group row is not found, Sid and MemberName keep their
                    // previous values.
                    if (cfUser != null)
                    {
                        Sid = elementsSelected != null ? (this.IsSelected(f => f.Sid, elementsSelected) ? cfUser.sid : null) : cfUser.sid;
                        MemberName = elementsSelected != null ? (this.IsSelected(f => f.MemberName, elementsSelected) ? cfUser.username : null) : cfUser.username;
                    }
                }
                else
                {
                    EntityModels.cf_usergroups cfUsergroup = this._DB.cf_usergroups.Find(teamMember.user_group_id);
                    if (cfUsergroup != null)
                    {
                        Sid = elementsSelected != null ? (this.IsSelected(f => f.Sid, elementsSelected) ? cfUsergroup.sid : null) : cfUsergroup.sid;
                        MemberName = elementsSelected != null ? (this.IsSelected(f => f.MemberName, elementsSelected) ? cfUsergroup.full_group_name : null) : cfUsergroup.full_group_name;
                    }
                }

                TeamId = elementsSelected != null ? (this.IsSelected(f => f.TeamId, elementsSelected) ? teamMember.team_id : 0) : teamMember.team_id;
                MemberRights = elementsSelected != null ? (this.IsSelected(f => f.MemberRights, elementsSelected) ? (long)teamMember.member_rights : 0) : (long)teamMember.member_rights;
                JoinDate = elementsSelected != null ? (this.IsSelected(f => f.JoinDate, elementsSelected) ? (DateTime?)teamMember.join_date : null) : (DateTime?)teamMember.join_date;
                LeaveDate = elementsSelected != null ? (this.IsSelected(f => f.LeaveDate, elementsSelected) ? teamMember.leave_date : null) : teamMember.leave_date;
                AdminRights = elementsSelected != null ? (this.IsSelected(f => f.AdminRights, elementsSelected) ? (long)teamMember.admin_rights : 0) : (long)teamMember.admin_rights;

                if (elementsSelected == null || this.IsSelected(f => f.Roles, elementsSelected))
                {
                    Roles = new List<int>();
                    foreach (EntityModels.team_role tr in teamMember.team_role)
                    {
                        this.Roles.Add(tr.id);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves Sid to a user id or a group id according to Type. If nothing resolves, returns
        /// false and leaves cf_m untouched; otherwise it fills cf_m and returns true.
        /// </summary>
        public bool WriteDataToDb(EntityModels.team_member cf_m, Dictionary<int, EntityModels.team_role> PossibleRoles, List<string> groupSidList)
        {
            int? ugId;
            if (this.Type == (int)EntityModels.MembershipType.user)
            {
                ugId = EntityModels.cf_users.GetUserBySID(_AppContext, this.Sid)?.user_id;
            }
            else
            {
                EntityModels.cf_usergroups group = EntityModels.cf_usergroups.GetGroupBySid(_AppContext, this.Sid);
                ugId = group?.group_id;
                // A group with no member_sync_date is queued, so the caller can trigger its sync
                // once all members are written.
                if (group != null && group.member_sync_date == null)
                {
                    groupSidList.Add(group.sid);
                }
            }

            if (ugId != null)
            {
                cf_m.user_group_id = (int)ugId;
                cf_m.type = Type;
                cf_m.member_rights = (EntityModels.TeamMemberRights)MemberRights;
                // A missing join date defaults to the current local time.
                cf_m.join_date = this.JoinDate ?? DateTime.Now;
                cf_m.leave_date = LeaveDate;
                cf_m.admin_rights = (EntityModels.TeamAdminRights)AdminRights;

                // Role ids without a PossibleRoles entry are skipped.
                if (Roles != null)
                {
                    foreach (int roleId in this.Roles)
                    {
                        if (PossibleRoles.ContainsKey(roleId))
                        {
                            cf_m.team_role.Add(PossibleRoles[roleId]);
                        }
                    }
                }

                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Serializes as a "teamRoles" element containing "teamRole" items, with no namespace.
    /// </summary>
    [CollectionDataContract(Name = "teamRoles", ItemName = "teamRole", Namespace = "")]
    [KnownType(typeof(Api.DataContract.TeamRole))]
    public class TeamRoleList : List<Api.DataContract.TeamRole>
    {
        public TeamRoleList()
        {
        }
    }

    [DataContract(Name = "teamRole", Namespace = "")]
    public class TeamRole : BaseModel
    {
        [DataMember(Order = 0, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 1, Name = "teamId")]
        public int TeamId { get; set; }

        [DataMember(Order = 2, Name = "name")]
        public string Name { get; set; }

        [DataMember(Order = 3, Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Unlike the team and member lookups, this query does not exclude deleted rows.
        /// </summary>
        public void GetDataFromDb(int teamRoleId)
        {
            using (_DB = new EntityModels.CymeTixEntities())
            {
                GetDataFromDb(_DB.team_role.FirstOrDefault(t => t.id == teamRoleId), null);
            }
        }

        public void GetDataFromDb(EntityModels.team_role teamRole, string[] elementsSelected)
        {
            using (_DB = new EntityModels.CymeTixEntities())
            {
                if (teamRole == null)
                {
                    return;
                }

                Id = elementsSelected != null ? (this.IsSelected(f => f.Id, elementsSelected) ? teamRole.id : 0) : teamRole.id;
                TeamId = elementsSelected != null ? (this.IsSelected(f => f.TeamId, elementsSelected) ? teamRole.team_id : 0) : teamRole.team_id;
                Name = elementsSelected != null ? (this.IsSelected(f => f.Name, elementsSelected) ? teamRole.name : null) : teamRole.name;
                Description = elementsSelected != null ? (this.IsSelected(f => f.Description, elementsSelected) ? teamRole.description : null) : teamRole.description;
            }
        }

        /// <summary>
        /// Copies only the team id, name and description; Id is not written.
        /// </summary>
        public void WriteDataToDb(EntityModels.team_role cf_r)
        {
            cf_r.team_id = this.TeamId;
            cf_r.name = this.Name;
            cf_r.description = this.Description;
        }
    }
}
