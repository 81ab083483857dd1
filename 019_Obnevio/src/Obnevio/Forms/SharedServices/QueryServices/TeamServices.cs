namespace Obnevio.Forms.SharedServices.QueryServices
{
    using Obnevio.Forms.CommonUtils;
    using Obnevio.Forms.CommonUtils.Exceptions;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.EntityModels.EntityViewModel;
    using Obnevio.Forms.EntityModels.QueryObjects;
    using Obnevio.Forms.EntityModels.Repositories;
    using Obnevio.Forms.EntityModels.Services;
    using Obnevio.Forms.SharedServices.DataContracts;
    using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
    using SimpleInjector.Lifestyles;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Linq.Expressions;
    using Obnevio.Forms.SharedServices.QueryServices;
    using global::FormsModel.SharedContracts;
    using FormsResource.Properties;

    /// <summary>
    /// This class implements all the REST endpoints to team.
    /// </summary>
    public class TeamServices : ApiQueryServices
    {
        // Length limits
        public const int TEAMNAME_MAX = 50;
        public const int TEAMDESCRIPTION_MAX = 150;
        public const int ROLENAME_MAX = 50;
        public const int ROLEDESCRIPTION_MAX = 1000;
        private IFieldsSelector _fieldSelector;
        private ITeamQueryParameters _TeamQueryParameters;
        private UserServices _UserServices;
        private TeamQueryObject _TeamQueryObject = new TeamQueryObject();
        private WorkerResumeQueryObject _WorkerResumeQueryObject = new WorkerResumeQueryObject();
        private Dictionary<int, TeamDC> _teamCache = new Dictionary<int, TeamDC>();
        private TeamUserService _TeamUserService;
        private TeamPreLoadingComponents _TeamPreLoadingMode;
        private TeamAdminRights? cachedRights;
        private List<team> cachedTeam = new List<team>();

        /// <summary>
        /// Initialization
        /// </summary>
        public TeamServices(IWebApiContext webApiContext)
        {
            _WebApiContext = webApiContext;
        }

        /// <summary>
        /// Initialization
        /// </summary>
        public TeamServices(IWebApiContext webApiContext, ITeamQueryParameters teamQueryParameters)
        {
            _TeamQueryParameters = teamQueryParameters;
            _WebApiContext = webApiContext;
            PreloadComponents();
        }

        /// <summary>
        /// Initialization
        /// </summary>
        public TeamServices(IWebApiContext webApiContext,
            string team_fields,
            string member_fields,
            string role_fields,
            string user_fields
        )
        {
            _TeamQueryParameters = new TeamQueryParameters(team_fields, member_fields, role_fields, user_fields);
            _WebApiContext = webApiContext;
            PreloadComponents();
        }

        /// <summary>
        /// Preloading of all nested fields
        /// </summary>
        protected void PreloadComponents()
        {
            TeamDC tdc = new TeamDC();
            _TeamPreLoadingMode = new TeamPreLoadingComponents();
            _TeamPreLoadingMode.Components = new List<TeamComponents>();

            if (_TeamQueryParameters.GetTeamRoleQueryParameters().IsSelected<TeamRoleDCList>(() => new TeamMemberDC()
            {
            }.Roles))
            {
                _TeamPreLoadingMode.Components.Add(TeamComponents.MEMBERS);
            }
            if (_FieldSelector.IsSelected<TeamMemberDCList>(() => tdc.Members))
            {
                _TeamPreLoadingMode.Components.Add(TeamComponents.MEMBERS);
            }
        }

        /// <summary>
        /// Gets the field selector.
        /// </summary>
        /// <value>
        /// The field selector.
        /// </value>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null && _TeamQueryParameters != null)
                {
                    _fieldSelector = _TeamQueryParameters;
                }
                return _fieldSelector; 
            }
        }

        /// <summary>
        /// Gets the user services.
        /// </summary>
        /// <value>
        /// The user services.
        /// </value>
        protected UserServices UserServices
        {
            get
            {
                if (_UserServices == null)
                {
                    IUserQueryParameters userQueryParameters = _TeamQueryParameters.GetUserQueryParameters();
                    userQueryParameters.TeamMode = TeamListingMode.ALL; // forget the teams during team member conversion
                    userQueryParameters.DraftMode = DraftListingMode.NONE; // Do not give draft user detail
                    _UserServices = new UserServices(_WebApiContext, userQueryParameters);
                }
                return _UserServices;
            }
        }

        /// <summary>
        /// Gets the team user service.
        /// </summary>
        /// <value>
        /// The team user service.
        /// </value>
        protected TeamUserService TeamUserService
        {
            get
            {
                if (_TeamUserService == null)
                {
                    _TeamUserService = new TeamUserService(_WebApiContext.AppContext);
                }
                return _TeamUserService;
            }
        }
        #region Workflow Read-Only API Calls

        public TeamDC Get(int teamId, int members_limit, int members_offset, string members_filter)
        {
            team team = CheckExists(teamId);
            return ConvertToDataContract(team, members_limit, members_offset, members_filter);
        }

        /// <summary>
        /// Returns the list of teams a user is a current member of, ordered by team name, and subjected to the listing mode.
        /// </summary>
        /// <param name="user">The user whose list of team he is a member of is requested.</param>
        /// <returns>The list with all information he collected.</returns>
        public TeamDCList GetTeamListUserBelongsTo(cf_users user, TeamListingMode listingMode)
        {
            TeamDCList teamDCList = new TeamDCList();
            TeamAdminRights? adminRequired = null;
            if (listingMode == TeamListingMode.MANAGEABLE_MEMBERSHIP)
            {
                adminRequired = TeamAdminRights.ANYADMIN;
            }
            foreach (team team in TeamUserService.GetAllActiveTeamsForUser(user, adminRequired).OrderBy(s => s.name.ToUpper()))
            {
                teamDCList.Add(ConvertToDataContract(team));
            }
            return teamDCList;
        }

        /// <summary>
        /// Returns the list of direct member of teams a user is a current member of, ordered by team name, and subjected to the listing mode.
        /// This call does not go through team membership using request. 
        /// It can be used for determining manageable team, this bit of security is not exposed to end user.
        /// It can also be used for filtering teams for user attribute query, this logic needs to be exposed to the users.
        /// </summary>
        /// <param name="user">The user whose list of team he is a member of is requested.</param>
        /// <returns>The list with all information he collected.</returns>
        public TeamDCList GetTeamListUserDirectBelongsTo(cf_users user, TeamListingMode listingMode)
        {
            TeamDCList teamDCList = new TeamDCList();
            foreach (team team in _WebApiContext.TeamRepository.AllTeamsBelong(user.user_id, (int)MembershipType.user, listingMode).OrderBy(s => s.name.ToUpper()))
            {
                teamDCList.Add(ConvertToDataContract(team));
            }
            return teamDCList;
        }

        /// <summary>
        /// Returns the list of teams a group is a current member of, ordered by team name, and subjected to the listing mode.
        /// </summary>
        /// <param name="group">The group whose list of teams it is a member of is requested.</param>
        /// <returns>The list with all information he collected.</returns>
        public TeamDCList GetTeamListGroupBelongsTo(cf_usergroups group, TeamListingMode listingMode)
        {
            TeamDCList teamDCList = new TeamDCList();
            foreach (team team in _WebApiContext.TeamRepository.AllTeamsBelong(group.group_id, (int)MembershipType.group, listingMode).OrderBy(s => s.name.ToUpper()))
            {
                teamDCList.Add(ConvertToDataContract(team));
            }
            return teamDCList;
        }


        /// <summary>
        /// Return the specified teams.
        /// </summary>
        /// <param name="limit">The maximum number of records to be queried. -1 means to query everything.</param>
        /// <param name="offset">The number of records to skip before querying.</param>
        /// <param name="sort">The sorting requirement for the list to query.</param>
        /// <param name="filter">The search string. The items that match with this string will be returned.</param>
        /// <param name="idList">List of string team id to query.</param>
        /// <returns>The teams matching the query.</returns>
        public TeamDCListResponse Get(int limit, int offset, string sort, string filter, List<string> idList)
        {
            TeamDCListResponse teamListResponse = new TeamDCListResponse();
            teamListResponse.TeamDCList = new TeamDCList();

            foreach (team t in GetViewListQuery(limit, offset, sort, filter, idList).ToList())
            {
                teamListResponse.TeamDCList.Add(ConvertToDataContract(t));
            }
            return teamListResponse;
        }

        #endregion Workflow Read-Only API Calls

        #region team role API calls

        /// <summary>
        /// GET the roles associated with the team.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        /// <returns>Roles of the team.</returns>
        public TeamRoleDCList GetTeamRoles(int teamId)
        {
            if (!HasRightToViewTeamMembers(teamId))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AccessDenied);
            }
            return ConvertTeamRolesToDC(CheckExists(teamId).team_role);
        }

        /// <summary>
        /// Gets the information of the given teams.
        /// </summary>
        /// <param name="ids">List of team IDs to return.</param>
        /// <returns>TeamDCList of the matching teams.</returns>
        public TeamDCList GetTeamNames(int[] ids)
        {
            Expression<Func<team, bool>> filter = Utility.FastContains<team, int>(ids.ToList(), "id");
            TeamDCList teams = new TeamDCList();
            foreach (team t in _WebApiContext.TeamRepository.GetTeamsByFilter(filter))
            {
                teams.Add(ConvertToDataContract(t));
            }
            return teams;
        }

        /// <summary>
        /// GET the roles associated with the team.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        /// <param name="Name">The unique name of the role.</param>
        /// <returns>Roles of the team.</returns>
        public TeamRoleDC GetTeamRole(int teamId, string Name)
        {
            if (!HasRightToViewTeamMembers(teamId))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AccessDenied);
            }
            team_role role = CheckExists(teamId).team_role.FirstOrDefault(r => r.name == Name && !r.is_deleted);

            if (role == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamRoleNotFound, teamId, Name);
            }

            return ConvertTeamRoleToDC(role);
        }

        /// <summary>
        /// DELETE a role from team membership.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        /// <param name="roleObject">Either the unique ID of a role, or the name of a role</param>
        /// <param name="userUpdating">user performing the delete</param>
        public void DeleteRole(int teamId, object roleObject, cf_users userUpdating)
        {
            team team = CheckTeamAuthority(teamId, TeamAdminRights.MANAGE_MEMBERS);
            team_role role = GetTeamRoleByObject(team, roleObject);
            cf_user_snapshot userSnapshot = userUpdating.GetLatestSnapshot();

            DateTime curDate = DateTime.UtcNow;
            foreach (team_member teamMember in team.team_member.Where(i => i.team_role.Contains(role)))
            {
                teamMember.team_role.Remove(role);
                teamMember.cf_updated_by_usersnapshot = userSnapshot;
                teamMember.date_updated = curDate;
            }
            _WebApiContext.TeamRepository.DeleteTeamRole(role, userUpdating);
        }

        /// <summary>
        /// Creates a role
        /// </summary>
        private team_role CreateRole(team team, TeamRoleDC teamRoleDC)
        {
            CheckTeamAuthority(team, TeamAdminRights.MANAGE_ROLES);
            if (teamRoleDC.Name == "__NA")
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InvalidParameter);
            }
            if (string.IsNullOrWhiteSpace(teamRoleDC.Name))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InvalidParameter);
            }

            cf_users creator = _WebApiContext.CurrentLogonUserStub.GetUserObject();
            if (creator == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AccessDenied);
            }
            cf_user_snapshot userSnapshot = _WebApiContext.UserRepository.GetLatestSnapshot(creator);

            DateTime curDate = DateTime.UtcNow;
            team_role newRole = new team_role
            {
                description = teamRoleDC.Description.Substring(0, Math.Min(teamRoleDC.Description.Length, ROLEDESCRIPTION_MAX)),
                name = SanitizeTeamRoleName(teamRoleDC.Name),                          
                date_updated = curDate,
                cf_updated_by_usersnapshot = userSnapshot
            };


            if (team.team_role.FirstOrDefault(i => i.name.ToLower() == newRole.name.ToLower() && !i.is_deleted) != null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UnableToCreateOrUpdateTeamRoleNameExists, teamRoleDC.Name, team.name);
            }
            team.team_role.Add(newRole);
            if (teamRoleDC.Members != null && teamRoleDC.Members.Count > 0)
            {
                CheckTeamAuthority(team, TeamAdminRights.ASSIGN_ROLES);
                foreach (TeamMemberDC memberDC in teamRoleDC.Members)
                {
                    team_member teamMember = null;

                    if (memberDC.Account.ID != 0)
                    {
                        teamMember = team.FindActiveTeamMemberById(memberDC.Account.ID, memberDC.Account.AccountType);
                    }
                    if (teamMember == null && !String.IsNullOrEmpty(memberDC.Account.Sid))
                    {
                        teamMember = team.FindActiveTeamMemberBySid(_WebApiContext.AppContext, memberDC.Account.Sid, memberDC.Account.AccountType);
                    }

                    if (teamMember != null)
                    {
                        newRole.team_member.Add(teamMember);
                        teamMember.cf_updated_by_usersnapshot = userSnapshot;
                        teamMember.date_updated = curDate;
                    }
                }
            }
            return newRole;
        }

        /// <summary>
        /// POST a new role to membership.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        public team_role CreateRole(int teamId, TeamRoleDC teamRoleDC)
        {
            team team = CheckTeamAuthority(teamId, TeamAdminRights.MANAGE_ROLES);
            return CreateRole(team, teamRoleDC);
        }

        /// <summary>
        /// Returns team_role by id or by name, throws if not found
        /// </summary>
        private team_role GetTeamRoleByObject(team team, object roleObject)
        {
            team_role role = null;
            if (roleObject is int)
            {
                role = team.team_role.FirstOrDefault(r => r.id == (int)roleObject);
            }
            else
            {
                role = team.team_role.FirstOrDefault(r => r.name.Equals((string)roleObject, StringComparison.OrdinalIgnoreCase));
            }
            if (role == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamRoleNotFound, team.id, roleObject);
            }
            return role;
        }

        /// <summary>
        /// PUT a role into membership.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        /// <param name="roleObject">Either the unique ID or Name of the role to update</param>
        /// <param name="teamRoleDC">The role with the optional name, description and members to set.</param>
        /// <param name="userUpdating">the EF representation of the user that is making this call</param>
        public team_role UpdateRole(int teamId, object roleObject, TeamRoleDC teamRoleDC, cf_users userUpdating)
        {
            team team = CheckTeamAuthority(teamId, TeamAdminRights.MANAGE_MEMBERS);
            team_role role = GetTeamRoleByObject(team, roleObject);
            if (role == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamMemberAccountRequired);
            }
            role.cf_updated_by_usersnapshot = _WebApiContext.UserRepository.GetLatestSnapshot(userUpdating);
            role.date_updated = DateTime.UtcNow;

            if (teamRoleDC.Description != "__NA")
            {
                role.description = teamRoleDC.Description.Substring(0, Math.Min(teamRoleDC.Description.Length, ROLEDESCRIPTION_MAX));
            }
            if (teamRoleDC.Name != "__NA" && teamRoleDC.Name != role.name)
            {
                if (string.IsNullOrWhiteSpace(teamRoleDC.Name))
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamRoleNameRequired);
                }

                string sugName = SanitizeTeamRoleName(teamRoleDC.Name);
                if (team.team_role.Any(r => r.name.ToLowerInvariant() == sugName.ToLowerInvariant() && !ReferenceEquals(r, role)))
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UnableToCreateOrUpdateTeamRoleNameExists, sugName, team.name);
                }
                role.name = sugName;
            }
            if (teamRoleDC.Members != null)
            {
                CheckTeamAuthority(teamId, TeamAdminRights.ASSIGN_ROLES);
                List<team_member> initialMembers = role.team_member.Where(m => !m.leave_date.HasValue).ToList();
                IEnumerable<team_member> toRemove = initialMembers.Where(m => !teamRoleDC.Members.Any(
                    om => om.Account.AccountType == m.type && om.Account.ID == m.user_group_id));
                IEnumerable<team_member> toAdd = team.team_member.Where(
                    m => !initialMembers.Any(i => i.type == m.type && i.user_group_id == m.user_group_id) &&
                        teamRoleDC.Members.Any(t => t.Account.AccountType == m.type && t.Account.ID == m.user_group_id) && !m.leave_date.HasValue);
                foreach (team_member dMember in toRemove)
                {
                    role.team_member.Remove(dMember);
                    dMember.cf_updated_by_usersnapshot = userUpdating.GetLatestSnapshot();
                    dMember.date_updated = DateTime.UtcNow;
                }
                foreach (team_member nMember in toAdd)
                {
                    role.team_member.Add(nMember);
                    nMember.cf_updated_by_usersnapshot = userUpdating.GetLatestSnapshot();
                    nMember.date_updated = DateTime.UtcNow;
                }
            }
            return role;
        }

        #endregion team role API calls

        #region team member API calls

        public TeamMemberDCList CreateManyMembers(int teamId, TeamMemberDCList teamMemberDCList)
        {
            TeamMemberDCList result = new TeamMemberDCList();
            List<string> groupSidList = new List<string>();

            team team = CheckTeamAuthority(teamId, TeamAdminRights.ADD_MEMBERS);

            foreach (TeamMemberDC memberDC in teamMemberDCList)
            {
                team_member tm = AddTeamMember(team, memberDC, groupSidList);
                result.Add(ConvertTeamMemberToDC(tm));
            }

            TriggerGroupSync(groupSidList);

            return result;
        }

        #endregion team member API calls

         #region Workflow Compound API Calls

        /// <summary>
        /// Act as a compound API call to Send, Update, GET fields, GET members, etc.
        /// </summary>
        /// <param name="teamDC">The information specifically for creating the new team (Send).</param>
        /// <returns>Information about the team that is newly created.</returns>
        public team Create(TeamDC teamDC)
        {
            DateTime curDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
            if (!CymeTixRoles.Current.IsProcessAdminForAnyProcess(_WebApiContext.AppContext)) 
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AccessDenied);
            }

            cf_users creator = _WebApiContext.CurrentLogonUserStub.GetUserObject();
            if (creator == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AccessDenied);
            }

            if (string.IsNullOrWhiteSpace(teamDC.Name))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamNameRequired);
            }

            cf_user_snapshot userSnapshot = _WebApiContext.UserRepository.GetLatestSnapshot(creator);
            team newTeam = new team
            {
                name = FindUniqueTeamName(teamDC.Name),
                settings = (TeamSettings)(teamDC.Settings == null ? 0 : teamDC.Settings.Value),
                date_created = curDate,
                description = teamDC.Description == null ? null : teamDC.Description.Substring(0, Math.Min(teamDC.Description.Length, TEAMDESCRIPTION_MAX)),
                creator_snapshot = userSnapshot,
                is_deleted = false,
                cf_tenants = _WebApiContext.TenantRepository.GetTenant(_WebApiContext.CurrentLogonUserStub.TenantId),
                date_updated = curDate,
                cf_updated_by_usersnapshot = userSnapshot
            };
            ICollection<team_role> roles = new List<team_role>();
            if (teamDC.Members != null)
            {
                List<string> groupSidList = new List<string>();
                foreach (TeamMemberDC memberDC in teamDC.Members)
                {
                    AddTeamMember(newTeam, memberDC, groupSidList, curDate, roles);
                }
                TriggerGroupSync(groupSidList);
            }

            if (teamDC.Roles != null)
            {
                foreach (TeamRoleDC roleDC in teamDC.Roles)
                {
                    CreateRole(newTeam, roleDC);
                }
            }
            _WebApiContext.TeamRepository.InsertOrUpdate(newTeam);
            return newTeam;
        }

        /// <summary>
        /// PUT members and roles into a team.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        /// <param name="teamDC">A team object whose members are added and whose roles are given to those members.</param>
        public void Put(int teamId, TeamDC teamDC)
        {
            team team = CheckTeamAuthority(teamId, TeamAdminRights.ADD_MEMBERS);
            DateTime curDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);

            List<team_role> rolesToAdd = null;
            if (teamDC.Roles != null)
            {
                rolesToAdd = new List<team_role>(teamDC.Roles.Count);
                var roles = team.team_role;
                foreach (TeamRoleDC role in teamDC.Roles)
                {
                    team_role entityRole = roles.FirstOrDefault(r => role.Name.Equals(r.name, StringComparison.OrdinalIgnoreCase) && !r.is_deleted);
                    if (entityRole != null)
                    {
                        rolesToAdd.Add(entityRole);
                    }
                    else
                    {
                        entityRole = CreateRole(teamId, role);
                        roles.Add(entityRole);
                        rolesToAdd.Add(entityRole);
                    }
                }
            }

            if (teamDC.Members != null)
            {
                List<string> groupSidList = new List<string>();
                foreach (TeamMemberDC memberDC in teamDC.Members)
                {
                    if (memberDC.Account == null)
                    {   // need to have one of account id, sid, userName
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamMemberAccountRequired);
                    }
                    team_member teamMember = team.FindActiveTeamMemberById(memberDC.Account.ID, memberDC.Account.AccountType);
                    if (teamMember == null)
                    {
                        teamMember = AddTeamMember(team, memberDC, groupSidList, curDate);
                    }

                    if (rolesToAdd != null)
                    {
                        foreach (team_role role in rolesToAdd)
                        {
                            CheckTeamAuthority(team, TeamAdminRights.ASSIGN_ROLES);
                            if (!teamMember.team_role.Contains(role))
                            {
                                AddRole(teamMember.team_role, role, _WebApiContext.CurrentLogonUserStub.GetUserObject(), DateTime.UtcNow);
                            }
                        }
                    }
                }
                TriggerGroupSync(groupSidList);
            }
        }

        private void AddRole(ICollection<team_role> roles, team_role newrole, cf_users user, DateTime curDate)
        {
            newrole.cf_updated_by_usersnapshot = user.GetLatestSnapshot();
            newrole.date_updated = curDate;
            roles.Add(newrole);
        }
        #endregion Workflow Compound API Calls

        /// <summary>
        /// Gets the common team member.
        /// </summary>
        /// <param name="teamIds">The team ids.</param>
        /// <param name="filter">The pattern the user name or display name must contain.</param>
        /// <returns>FormsDataObjects.AccountDCListResponse.</returns>
        public AccountDCListResponse GetCommonTeamMember(List<int> teamIds, string filter)
        {
            ICollection<cf_users> commonUsers = TeamUserService.GetCommonTeamUsers(teamIds);
            AccountDCListResponse results = new AccountDCListResponse();
            var queryServices = new UserServices(_WebApiContext, "all",
                "all",
                "none",
                "all",
                "none",
                "all",
                "none",
                "resumeId,workerInstanceId",
                "hide");
            results.AccountDCList = new List<AccountDC>();
            // Filter the common users by the user provided pattern
            string caseInsensitiveFilter = filter.ToLower();
            foreach (cf_users user in commonUsers.Where(i => 
            i.username.ToLower().Contains(caseInsensitiveFilter) || (i.displayname != null && i.displayname.ToLower().Contains(caseInsensitiveFilter))))
            {
                results.AccountDCList.Add(queryServices.ConvertToAccountDC(user, "", true));
            }
            return results;
        }

        public TeamMemberAccountDCListResponse GetAvailableTeamMembers(string filter, string sort, int offset, int limit)
        {
            IFormsEntities context = _WebApiContext.AppContext.GetPersistenceContext();
            var results = new TeamMemberAccountDCListResponse();
            // Filter the groups and users by the user provided pattern 
            Expression<Func<cf_usergroups, bool>> groupFilter = group => (group.group_type == "F" || group.group_type == "W" || group.group_type == "L") && (group.full_group_name.Contains(filter) || group.friendly_name.Contains(filter));
            var groupResult = context.cf_usergroups.Where(groupFilter);
            var groupMemberDC = GroupQueryToMemberDC(groupResult);

            Expression<Func<cf_users, bool>> userFilter = user => (user.username.Contains(filter) || user.displayname.Contains(filter));
            var userResult = context.cf_users.Where(userFilter);
            var userMemberDC = UserQueryToMemberDC(userResult);
            var allAccounts = groupMemberDC.Concat(userMemberDC);
            allAccounts = MemberSort(allAccounts, sort);
            results.TotalCount = allAccounts.Count();
            allAccounts = allAccounts.Skip(offset);
            if (limit > 0)
            {
                allAccounts = allAccounts.Take(limit);
            }
            results.AccountDCList = allAccounts.ToList();
            return results;
        }


        private IQueryable<TeamMemberAccountDC> UserQueryToMemberDC(IQueryable<cf_users> allUsers)
        {
            return allUsers.Select(g => new TeamMemberAccountDC
            {
                ID = g.user_id,
                FullName = g.username,
                DisplayName = string.IsNullOrEmpty(g.displayname) ? g.username : g.displayname,
                AccountType = (byte)MembershipType.user,
                UserType = g.user_type,
                Sid = g.sid,
                IsActivated = g.is_activated == 1
            });
        }

        private IQueryable<TeamMemberAccountDC> GroupQueryToMemberDC(IQueryable<cf_usergroups> allGroups)
        {
            return allGroups.Select(
                g => new TeamMemberAccountDC
                {
                    ID = g.group_id,
                    FullName = (g.full_group_name),
                    DisplayName = (string.IsNullOrEmpty(g.friendly_name)) ? g.full_group_name : g.friendly_name,
                    AccountType = (byte)MembershipType.group,
                    GroupType = g.group_type ?? "",
                    Sid = g.sid,
                    IsActivated = g.is_activated == 1
                });
        }

        private IQueryable<TeamMemberAccountDC> MemberSort(IQueryable<TeamMemberAccountDC> allAccounts, string sort)
        {
            switch (sort)
            {
                case "name_asc":
                default:
                    allAccounts = allAccounts.OrderBy(a => a.DisplayName).ThenBy(a => a.ID);
                    break;
                case "name_des":
                    allAccounts = allAccounts.OrderByDescending(a => a.DisplayName).ThenByDescending(a => a.ID);
                    break;
            }

            return allAccounts;
        }

        #region API calls

        /// <summary>
        /// PUT a team into membership.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        /// <param name="teamDC">An optional team object for pulling the fields (name, and description) changed.</param>
        /// <param name="userUpdating">the EF representation of the user that is making this call</param>
        public void Update(int teamId, TeamDC teamDC, cf_users userUpdating)
        {
            TeamAdminRights neededRight = 0;

            if (teamDC.Settings != null)
            {
                neededRight |= TeamAdminRights.UPDATE_TEAM_SETTINGS;
            }

            if (teamDC.Name != null || teamDC.Description != null)
            {
                neededRight |= TeamAdminRights.UPDATE_TEAM_INFO;
            }

            team team = CheckTeamAuthority(teamId, neededRight);
            bool somethingChanged = false;

            if ((teamDC.Name != "__NA") && (teamDC.Name != null))
            {
                if (string.IsNullOrWhiteSpace(teamDC.Name))
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamNameRequired);
                }
                if (team.name != teamDC.Name)
                {
                    string sugName = teamDC.Name.Substring(0, Math.Min(teamDC.Name.Length, TEAMNAME_MAX));

                    if (_WebApiContext.TeamRepository.IsTeamNameUsed(sugName))
                    {
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UnableToCreateOrUpdateTeamNameExists, sugName);
                    }
                    team.name = sugName;
                    somethingChanged = true;
                }
            }
            if (teamDC.Description != "__NA" && (teamDC.Description != null))
            {
                team.description = teamDC.Description.Substring(0, Math.Min(teamDC.Description.Length, TEAMDESCRIPTION_MAX));
                somethingChanged = true;
            }
            if (teamDC.Settings != null)
            {
                team.settings = (TeamSettings)teamDC.Settings.Value;
                somethingChanged = true;
            }
            if (teamDC.Members != null)
            {
                List<team_member> remainingMembers = team.team_member.Where(e => !e.leave_date.HasValue).ToList();
                List<string> groupSidList = new List<string>();

                foreach (TeamMemberDC memberDC in teamDC.Members)
                {
                    team_member teamMember = remainingMembers.FirstOrDefault(m => m.id == memberDC.Id);
                    if (teamMember != null)
                    {
                        UpdateMember(team.id, memberDC);
                        remainingMembers.Remove(teamMember);
                    }
                    else
                    {
                        AddTeamMember(team, memberDC, groupSidList, DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified));
                    }
                }
                TriggerGroupSync(groupSidList);
                foreach (team_member tm in remainingMembers)
                {
                    DeleteMember(team.id, tm.id);
                }
                somethingChanged = true;
            }

            if (teamDC.Roles != null)
            {
                foreach (team_role role in team.team_role.Where(r => !teamDC.Roles.Any(s => s.Id == r.id)).ToList())
                {
                    DeleteRole(team.id, role.id, userUpdating);
                }

                foreach (TeamRoleDC roleDC in teamDC.Roles)
                {
                    if (roleDC.Id.HasValue)
                    {
                        UpdateRole(team.id, roleDC.Id, roleDC, userUpdating);
                    }
                    else
                    {
                        CreateRole(team, roleDC);
                    }
                }
                somethingChanged = true;
            }

            if (somethingChanged)
            {
                team.updated_by_snapshotid = _WebApiContext.UserRepository.GetLatestSnapshot(userUpdating).id;
                team.date_updated = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// PUT a team member into membership.
        /// </summary>
        /// <param name="teamId">The unique ID of the team.</param>
        /// <param name="memberDC">An optional team member object for pulling the fields name changed.</param>
        public void UpdateMember(int teamId, TeamMemberDC memberDC)
        {
            team team = CheckTeamAuthority(teamId, TeamAdminRights.ADD_MEMBERS);
            team_member teamMember = GetActiveTeamMember(team, memberDC.Account.ID, memberDC.Account.AccountType);

            // Can only set up to view only member rights for participant users
            bool isParticipant = false;
            if (memberDC.Account.AccountType == (byte)MembershipType.user)
            {
                isParticipant = _WebApiContext.UserRepository.Find(memberDC.Account.ID).IsParticipantUser();
            }

            // Follow the 4 step opeartion for role handling
            // 1. Update current stack of roles in team by adding new roles in the stack. 
            // 2. Remove the roles from the member that is not included in the new stack
            // 3. Add chosen roles to member.
            // 4. Flag the change.
            bool somethingChanged = false;
            if (memberDC.Roles != null)
            {
                CheckTeamAuthority(teamId, TeamAdminRights.ASSIGN_ROLES);
                team_role[] oldroles = team.team_role.ToArray();
                team_role[] old2roles = team.team_role.ToArray();

                foreach (TeamRoleDC role in memberDC.Roles)
                {
                    team_role newRole = old2roles.FirstOrDefault(r => r.name.ToLower() == role.Name.ToLower() && !r.is_deleted);

                    if (newRole == null)
                    {
                        // Create a new role
                        newRole = CreateRole(teamId, role);
                        team.team_role.Add(newRole);
                    }
                    else
                    {
                        // Remove from list to be change for deleted roles
                        oldroles = oldroles.Where(r => r != newRole).ToArray();
                    }
                    
                    teamMember.team_role.Add(newRole);
                    somethingChanged = true;
                }
                
                // Remove any roles that are not relavent
                foreach(team_role role in oldroles)
                {
                    teamMember.team_role.Remove(role);
                    somethingChanged = true;
                }
            }

            if (memberDC.MemberRights != null)
            {
                TeamMemberRights newMemberRights = (TeamMemberRights)(memberDC.MemberRights ?? 0);
                if (newMemberRights.HasFlag(TeamMemberRights.VIEW_MEMBERS))
                {
                    CheckTeamAuthority(team, TeamAdminRights.EDIT_MEMBERS);
                }

                teamMember.member_rights = newMemberRights;
                somethingChanged = true;
            }
            if (memberDC.AdminRights != null)
            {
                TeamAdminRights newAdminRights = (TeamAdminRights)(memberDC.AdminRights ?? 0);
                if (newAdminRights != teamMember.admin_rights)
                {
                    if (newAdminRights.HasFlag(TeamAdminRights.UPDATE_TEAM_INFO)
                        || newAdminRights.HasFlag(TeamAdminRights.PROMOTE_AND_DEMOTE))
                    {
                        CheckTeamAuthority(team, TeamAdminRights.PROMOTE_AND_DEMOTE);
                    }
                    if (isParticipant && (memberDC.AdminRights != 0))
                    {
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.ParticipantNotAllowed);
                    }
                    if (teamMember.admin_rights.HasFlag(TeamAdminRights.PROMOTE_AND_DEMOTE) ||
                        teamMember.admin_rights.HasFlag(TeamAdminRights.UPDATE_TEAM_INFO))
                    {
                        CheckTeamAuthority(team, TeamAdminRights.PROMOTE_AND_DEMOTE);
                    }
                    else if (teamMember.member_rights.HasFlag(TeamMemberRights.VIEW_MEMBERS))
                    {
                        CheckTeamAuthority(team, TeamAdminRights.EDIT_MEMBERS);
                    }

                    teamMember.admin_rights = newAdminRights;
                    somethingChanged = true;
                }
            }
            if (somethingChanged)
            {
                teamMember.cf_updated_by_usersnapshot = _WebApiContext.CurrentLogonUserStub.GetUserObject().GetLatestSnapshot();
                teamMember.date_updated = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// DELETE a team member from the team.
        /// </summary>
        /// <param name="teamToDelete">The unique ID of the team.</param>
        /// <param name="memberId">The unique ID of the member to be deleted from a team.</param>
        public void DeleteMember(int teamToDelete, int memberId)
        {
            team team = CheckTeamAuthority(teamToDelete, TeamAdminRights.ADD_MEMBERS);
            team_member teamMember = team.team_member.FirstOrDefault(m => m.id == memberId);
            if (teamMember == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamMemberNotFound, team.id, memberId);
            }
            if (teamMember.admin_rights.HasFlag(TeamAdminRights.PROMOTE_AND_DEMOTE))
            {
                CheckTeamAuthority(team, TeamAdminRights.PROMOTE_AND_DEMOTE);
            }
            _WebApiContext.TeamRepository.DeleteTeamMember(teamMember, _WebApiContext.CurrentLogonUserStub.GetUserObject());
        }

        /// <summary>
        /// Deletes the team.
        /// </summary>
        /// <param name="teamId">The team id.</param>
        /// <param name="deleter">The deleter.</param>
        public void DeleteTeam(int teamId, cf_users deleter)
        {
            _WebApiContext.TeamRepository.DeleteTeam(CheckTeamAuthority(teamId, TeamAdminRights.UPDATE_TEAM_INFO), deleter);
        }
#endregion API calls

        private team_member AddTeamMember(team t, TeamMemberDC teamMemberDC, List<string> groupSidList,
            DateTime? time = null, ICollection<team_role> roles = null)
        {
            if (!time.HasValue)
            {
                time = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified);
            }

            if (roles == null)
            {
                roles = t.team_role;
            }

            int userGroupId = teamMemberDC.Account.ID;
            if (teamMemberDC.Account.AccountType == (byte)MembershipType.user)
            {
                if (!string.IsNullOrEmpty(teamMemberDC.Account.Sid)  && teamMemberDC.Account.Sid != "__NA")
                {
                    cf_users user = _WebApiContext.UserRepository.GetUserBySID(teamMemberDC.Account.Sid);
                    if (user == null)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.AccountNotFoundBySid, teamMemberDC.Account.Sid);
                    }
                    userGroupId = user.user_id;
                }
                else if (_WebApiContext.UserRepository.Find(teamMemberDC.Account.ID) == null)
                {
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.AccountNotFoundById, teamMemberDC.Account.ID);
                }
            }
            else
            { // group
                cf_usergroups group = null;
                if (!string.IsNullOrEmpty(teamMemberDC.Account.Sid) && teamMemberDC.Account.Sid != "__NA")
                {
                    group = cf_usergroups.GetGroupBySid(_WebApiContext.AppContext, teamMemberDC.Account.Sid);

                    if (group == null)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.AccountNotFoundBySid, teamMemberDC.Account.Sid);
                    }
                    userGroupId = group.group_id;
                }
                else
                {
                    group = cf_usergroups.GetGroupById(_WebApiContext.AppContext, teamMemberDC.Account.ID);
                    if (group == null)
                    {
                        throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.AccountNotFoundById, teamMemberDC.Account.ID);
                    }
                }
                if (!group.member_sync_date.HasValue)
                {   // needs sync member
                    groupSidList.Add(group.sid);
                }
            }
            byte type = teamMemberDC.Account.AccountType;
            TeamMemberRights memberRights = (TeamMemberRights)(teamMemberDC.MemberRights ?? 0);
            TeamAdminRights adminRights = (TeamAdminRights)(teamMemberDC.AdminRights ?? 0);
            
            CheckMemberAccessRight(t, memberRights, adminRights);

            var teamMember = new team_member
            {
                member_rights = memberRights,
                admin_rights = adminRights,
                join_date = time.Value,
                user_group_id = userGroupId,
                type = type,
                date_updated = time.Value,
                cf_updated_by_usersnapshot = _WebApiContext.CurrentLogonUserStub.GetUserObject().GetLatestSnapshot(),
            };

            if (teamMemberDC.Roles != null)
            {
                foreach (TeamRoleDC role in teamMemberDC.Roles)
                {
                    team_role entityRole = roles.FirstOrDefault(r => r.name.ToLowerInvariant() == role.Name.ToLowerInvariant());
                    if (entityRole == null)
                    {
                        entityRole = CreateRole(t, role);
                        teamMember.team_role.Add(entityRole);
                    }
                    else
                    {
                        teamMember.team_role.Add(entityRole);
                    }
                }
            }
            t.team_member.Add(teamMember);
            return teamMember;
        }

        /// <summary>
        /// Triggers the group synchronize.
        /// </summary>
        /// <param name="groupSidList">The group sid list.</param>
        private void TriggerGroupSync(List<string> groupSidList)
        {
            try
            {
                if (groupSidList.Count() > 0)
                {
                    IRoutingEngineServiceProxy routingEngineServiceProxy = new global::FormsModel.SharedContracts.RoutingEngineServiceProxy();
                    routingEngineServiceProxy.SyncGroupMembers(groupSidList.Distinct().ToArray());
                }
            }
            catch (Exception e)
            {
                FormsLoggingService.Current.HandleError(_WebApiContext.AppContext, e);
            }
        }

#region data contract conversion
        /// <summary>
        /// Converts a Team Entity object to a Team Data Contract Object. If team is in cache, directly return. If not, convert and cache.
        /// </summary>
        /// <param name="team">The team object.</param>
        /// <param name="members_limit">The parameter specify the limit for team member lists</param>
        /// <param name="members_offset">The parameter specify the offset for team member lists</param>
        /// <param name="members_filter">The parameter specify the filter on team member name fields</param>
        public virtual TeamDC ConvertToDataContract(team team, int members_limit = -1, int members_offset = 0, string members_filter = "")
        {
            if (_teamCache.Keys.Contains(team.id))
            {
                return _teamCache[team.id];
            }

            string curSid = "";
            int? curUid = null;
            if (_WebApiContext != null && _WebApiContext.CurrentLogonUserStub != null)
            {
                curSid = _WebApiContext.CurrentLogonUserStub.SID;
                curUid = _WebApiContext.CurrentLogonUserStub.UserId;
            }

            TeamDC output = new TeamDC();
            if (_FieldSelector.IsSelected(() => output.Id))
            {
                output.Id = team.id;
            }
            if (_FieldSelector.IsSelected(() => output.TenantId))
            {
                output.TenantId = team.tenant_id;
            }
            if (_FieldSelector.IsSelected(() => output.Name))
            {
                output.Name = team.is_deleted ? String.Format(Resources.STR_DELETED_STEP_NAME_FORMAT, team.name) : team.name;
            }
            if (_FieldSelector.IsSelected(() => output.Description))
            {
                output.Description = team.description;
            }
            if (_FieldSelector.IsSelected(() => output.Settings))
            {
                output.Settings = (long)team.settings;
            }
            if (_FieldSelector.IsSelected(() => output.DateCreated))
            {
                output.DateCreated = team.date_created;
            }
            if (_FieldSelector.IsSelected(() => output.CreatedBy))
            {
                output.CreatedBy = UserServices.ConvertToDataContract(team.creator_snapshot, null);
            }
            if (_FieldSelector.IsSelected(() => output.Members))
            {
                bool rightToViewMembers = HasRightToViewTeamMembers(team.id);
                output.Members = ConvertTeamMembersToDC(team, rightToViewMembers, members_limit, members_offset, members_filter);
            }

            if (_FieldSelector.IsSelected(() => output.MembersTotalCount))
            {
                IEnumerable<team_member> teamMemberList = GetTeamMembersQuery(team, members_filter);
                output.MembersTotalCount = teamMemberList.Count();
            }

            if (_FieldSelector.IsSelected(() => output.Roles))
            {
                output.Roles = ConvertTeamRolesToDC(team.team_role);
            }

            if (_FieldSelector.IsSelected(() => output.YourMemberRights) ||
                _FieldSelector.IsSelected(() => output.YourAdminRights))
            {
                TeamUserDC teamUser = TeamUserService.GetTeamUserDC(team, _WebApiContext.CurrentLogonUserStub.UserId);
                if (_FieldSelector.IsSelected(() => output.YourMemberRights))
                {
                    output.YourMemberRights = 0;
                    if (teamUser != null)
                    {
                        output.YourMemberRights = (long)teamUser.MemberRights;
                    }
                }
                if (_FieldSelector.IsSelected(() => output.YourAdminRights))
                {
                    output.YourAdminRights = 0;
                    if (teamUser != null)
                    {
                        output.YourAdminRights = (long)teamUser.AdminRights;
                    }

                    if (CymeTixRoles.Current.IsParticipant(_WebApiContext.AppContext))
                    {
                        if (output.YourAdminRights != 0)
                        {
                            output.YourAdminRights = 0;
                            if (_FieldSelector.IsSelected(() => output.YourMemberRights))
                            {
                                if (teamUser != null && ((long)teamUser.MemberRights & (long)TeamMemberRights.VIEW_TASKS) == (long)TeamMemberRights.VIEW_TASKS)
                                {
                                    output.YourMemberRights = (long)TeamMemberRights.VIEW_TASKS;
                                }
                                else
                                {
                                    output.YourMemberRights = 0;
                                }
                            }
                        }
                    }
                }
            }

            if (_FieldSelector.IsSelected(() => output.MyTaskOwnedCount))
            {
                int myDoingCount = (string.IsNullOrEmpty(curSid)) ? 0 : _WorkerResumeQueryObject.DoQueryForCounts(wtr =>
                        wtr.team_id == team.id && wtr.task_owner_snapshot != null && wtr.task_owner_snapshot.sid == curSid
                            && wtr.status == WorkerInstanceResumeStatus.TAKEN, _WebApiContext.AppContext);
                output.MyTaskOwnedCount = myDoingCount;
            }

            if (_FieldSelector.IsSelected(() => output.MyTaskAvailableCount))
            {
                int myAvailableCount = 0;
                // Only team members can access available task count.
                if (curUid != null && TeamUserService.IsUserInTeamWithMemberRights(team, (int)curUid, TeamMemberRights.VIEW_TASKS))
                {
                    myAvailableCount = _WorkerResumeQueryObject.DoQueryForCounts(wtr =>
                            wtr.owner_snapshot_id == null && wtr.status == WorkerInstanceResumeStatus.ACTIVE
                                && wtr.cf_bp_instance_approvers.Any(iapp => iapp.cf_user_snapshot == null && iapp.team_id == team.id));
                }
                output.MyTaskAvailableCount = myAvailableCount;
            }

            _teamCache.Add(team.id, output);

            return output;
        }

        /// <summary>
        /// Converts the team member collection as Entity object to the corresponding member collection filter and with limit.
        /// </summary>
        /// <param name="team">The team.</param>
        /// <param name="rightToViewMembers">if set to <c>true</c> [right to view members].</param>
        /// <param name="members_limit">The parameter specify the limit for team member lists</param>
        /// <param name="members_offset">The parameter specify the offset for team member lists</param>
        /// <param name="members_filter">The parameter specify the filter on team member name fields</param>
        /// <returns>A team member data contract collection from Entity model.</returns>
        private TeamMemberDCList ConvertTeamMembersToDC(team team, bool rightToViewMembers, int members_limit = -1, int members_offset = 0, string members_filter = "")
        {
            TeamMemberDCList OutputCollection = new TeamMemberDCList();
            IEnumerable<team_member> teamMemberList = GetTeamMembersQuery(team, members_filter);
            if(members_limit != -1)
            {
                teamMemberList = teamMemberList.Skip(members_offset).Take(members_limit);
            }            
            foreach (team_member tm in teamMemberList)
            {
                if (rightToViewMembers || tm.admin_rights != 0)
                {
                    OutputCollection.Add(ConvertTeamMemberToDC(tm));
                }
            }
            return OutputCollection;
        }

        /// <summary>
        /// Returns members subset determined according to filter parameter
        /// </summary>
        private IEnumerable<team_member> GetTeamMembersQuery(team team, string members_filter = "")
        {
            if (members_filter.Length > 0)
            {
                IFormsEntities context = _WebApiContext.AppContext.GetPersistenceContext();
                List<int> userIdList = context.cf_users.Where(u => u.username.Contains(members_filter) ||
                (u.displayname != null && u.displayname.Contains(members_filter))).Select(r => r.user_id).ToList();
                List<int> groupIdList = context.cf_usergroups.Where(g => g.full_group_name.Contains(members_filter)
                    || (g.friendly_name != null && g.friendly_name.Contains(members_filter))).Select(g => g.group_id).ToList();
                return team.team_member.Where(i => (!i.is_deleted) &&
                 ((i.type == (int)MembershipType.user && userIdList.Contains(i.user_group_id)) ||
                  (i.type == (int)MembershipType.group && groupIdList.Contains(i.user_group_id))));
            }
            return team.team_member.Where(i => (!i.is_deleted));
        }

        /// <summary>
        /// Converts a team member entity object to the team member data contract object. Filter fields and departments based on the requests.
        /// </summary>
        /// <param name="mem">The entity object. May be NULL</param>
        /// <returns>A data contract object converted from the Entity team member object.</returns>
        public TeamMemberDC ConvertTeamMemberToDC(team_member mem)
        {
            TeamMemberDC tdc = new TeamMemberDC();
            var teamMemberQueryParameters = _TeamQueryParameters.GetTeamMemberQueryParameters();
            if (teamMemberQueryParameters.IsSelected(() => tdc.Id))
            {
                tdc.Id = mem.id;
            }
            if (teamMemberQueryParameters.IsSelected(() => tdc.TeamId))
            {
                tdc.TeamId = mem.team_id;
            }
            if (teamMemberQueryParameters.IsSelected(() => tdc.JoinDate))
            {
                tdc.JoinDate = mem.join_date;
            }
            if (teamMemberQueryParameters.IsSelected(() => tdc.LeaveDate))
            {
                tdc.LeaveDate = mem.leave_date;
            }
            if (teamMemberQueryParameters.IsSelected(() => tdc.MemberRights))
            {
                tdc.MemberRights = (long)mem.member_rights;
            }
            if (teamMemberQueryParameters.IsSelected(() => tdc.AdminRights))
            {
                tdc.AdminRights = (long)mem.admin_rights;

                if (mem.type == (int)MembershipType.user)
                {
                    cf_users user = new global::Forms.Persistence.EntityFramework.Repositories.UserRepository(_WebApiContext.AppContext).Find(mem.user_group_id);
                    if (user != null && user.IsParticipantUser())
                    {
                        if (tdc.AdminRights != 0)
                        {
                            tdc.AdminRights = 0;
                            if (teamMemberQueryParameters.IsSelected(() => tdc.MemberRights))
                            {
                                if (((long)mem.member_rights & (long)TeamMemberRights.VIEW_TASKS) == (long)TeamMemberRights.VIEW_TASKS)
                                {
                                    tdc.MemberRights = (long)TeamMemberRights.VIEW_TASKS;
                                }
                                else
                                {
                                    tdc.MemberRights = 0;
                                }
                            }
                        }
                    }
                }
            }
            if (teamMemberQueryParameters.IsSelected(() => tdc.Roles))
            {
                tdc.Roles = ConvertTeamRolesToDC(mem.team_role);
            }
            if (teamMemberQueryParameters.IsSelected(() => tdc.Account))
            {
                tdc.Account = ConvertTeamAccountToDC(mem);
            }
            return tdc;
        }

        private TeamMemberAccountDC ConvertTeamAccountToDC(team_member mem)
        {
            if (mem.type == (int)MembershipType.user)
            {
                cf_users user = _WebApiContext.UserRepository.Find(mem.user_group_id);
                if (user != null)
                {
                    return ConvertTeamAccountToDC(user);
                }
            }
            else
            {
                cf_usergroups group = cf_usergroups.GetGroupById(_WebApiContext.AppContext, mem.user_group_id);
                if (group != null)
                {
                    return ConvertTeamAccountToDC(group);
                }
            }
            return null;
        }

        private TeamMemberAccountDC ConvertTeamAccountToDC(cf_users user)
        {
            return new TeamMemberAccountDC()
            {
                AccountType = (byte)MembershipType.user,
                ID = user.user_id,
                Sid = user.sid,
                DisplayName = String.IsNullOrEmpty(user.displayname) ? user.username : user.displayname,
                FullName = user.username,
                IsActivated = user.IsActivated, 
                UserType = user.user_type,
            };
        }

        private TeamMemberAccountDC ConvertTeamAccountToDC(cf_usergroups group)
        {
            return new TeamMemberAccountDC()
            {
                AccountType = (byte)MembershipType.group,
                ID = group.group_id,
                Sid = group.sid,
                DisplayName = String.IsNullOrEmpty(group.friendly_name) ? group.full_group_name : group.friendly_name,
                FullName = group.full_group_name,
                IsActivated = group.is_activated == 1,
                GroupType = group.group_type
            };
        }

        /// <summary>
        /// Converts the team role rows into a team roles array.
        /// </summary>
        /// <param name="roles">The team roles from entity model</param>
        /// <returns>A collection of TeamRoleDC object from Entity object.</returns>
        private TeamRoleDCList ConvertTeamRolesToDC(ICollection<team_role> roles)
        {
            TeamRoleDCList outputCollection = new TeamRoleDCList();
            foreach (team_role currentRow in roles.Where(i => !i.is_deleted))
            {
                outputCollection.Add(ConvertTeamRoleToDC(currentRow));
            }
            outputCollection.Sort((TeamRoleDC x, TeamRoleDC y) => x.Name.CompareTo(y.Name));
            return outputCollection;
        }

        /// <summary>
        /// Converts a team_role entity object to a team role data contract. Filter fields and departments based on the requests.
        /// </summary>
        public TeamRoleDC ConvertTeamRoleToDC (team_role role)
        {
            IFieldsSelector qp = _TeamQueryParameters.GetTeamRoleQueryParameters();
            TeamRoleDC roleDC = new TeamRoleDC();
            if (qp.IsSelected(() => roleDC.Id))
            {
                roleDC.Id = role.id;
            }
            if (qp.IsSelected(() => roleDC.Description))
            {
                roleDC.Description = role.description;
            }
            if (qp.IsSelected(() => roleDC.Name))
            {
                roleDC.Name = role.name;
            }
            if (qp.IsSelected(() => roleDC.TeamId))
            {
                roleDC.TeamId = role.team_id;
            }

            if (qp.IsSpecificSelected(() => roleDC.MemberNames))
            {
                // Create separate list of users and group from the role membership.
                var userIds = role.team_member.Where(i => !i.is_deleted && i.type == (int)MembershipType.user).Select(m => m.user_group_id);
                var userList = _WebApiContext.AppContext.GetPersistenceContext().cf_users.Include("cf_user_snapshot").Where(u => userIds.Contains(u.user_id)).ToList();
                roleDC.MemberNames = userList.Select(u => new TeamMemberAccountDC()
                {
                    AccountType = (byte)MembershipType.user,
                    FullName = u.username,
                    DisplayName = u.GetDisplayName(),
                    UserType = u.UserType,
                    IsActivated = u.IsActivated, 
                    ID = u.user_id
                }).ToList();

                var groupIds = role.team_member.Where(i => !i.is_deleted && i.type == (int)MembershipType.group).Select(m => m.user_group_id).ToList();
                var groupList = cf_usergroups.GetGroupsById(_WebApiContext.AppContext, groupIds);
                roleDC.MemberNames.AddRange(groupList.Select(g => new TeamMemberAccountDC()
                {
                    AccountType = (byte)MembershipType.group,
                    FullName = g.full_group_name,
                    DisplayName = String.IsNullOrEmpty(g.friendly_name) ? g.full_group_name : g.friendly_name,
                    GroupType = g.group_type,
                    IsActivated = g.is_activated == 1,
                    ID = g.group_id
                }));

                // Sort by display names
                roleDC.MemberNames = roleDC.MemberNames.OrderBy(m => m.DisplayName).ToList();
            }
            return roleDC;
        }
#endregion data contract conversion

#region Workflow Helper
        /// <summary>
        /// Gets the query data by the team for Workflow REST API calls.
        /// </summary>
        /// <param name="recordQueriedCount">The number of records to query.</param>
        /// <param name="recordSkippedCount">The number of records to skip.</param>
        /// <param name="sortby">The string containing the sorting parameters. The string should follow the scheme: [field]_[direction].</param>
        /// <param name="filter">The string of team name to filter out the team to be returned.</param>
        /// <param name="idList">List of team id's to return.</param>
        /// <returns>Enumerable of team entity query.</returns>
        private IEnumerable<team> GetViewListQuery(int recordQueriedCount, int recordSkippedCount, string sortby, string filter, List<string> idList)
        {
            dynamic sortingMode = GetSortingMode(sortby);

            Expression<Func<team, bool>> queryFilter = t => t.name.Contains(filter);
            if (idList.Count > 0)
            {
                queryFilter = Utility.And(queryFilter, t => idList.Contains(t.id.ToString()));
            }

            IEnumerable<team> teamEntityResult =
                _TeamQueryObject.DoViewQuery(queryFilter, sortingMode.SortKey,
                    sortingMode.SortDirection, recordQueriedCount, recordSkippedCount, _TeamPreLoadingMode, _WebApiContext.AppContext);
            return teamEntityResult;
        }

        /// <summary>
        /// Gets the QueryParameter for Team by the query string (e.g. [Field]_[Direction]).
        /// </summary>
        /// <param name="sortingStr">The string of the query parameter.</param>
        /// <returns>QuerySortParameter&lt;team, string&gt;. Query parameter for sortKey and sortDirection.</returns>
        private IQuerySortParameter GetSortingMode(string sortingStr)
        {
            switch (sortingStr)
            {
                case "name_asc":
                    return new QuerySortParameter<team, string>()
                    {
                        SortKey = t => t.name,
                        SortDirection = SortDirection.Ascending
                    };
                default:
                    return new QuerySortParameter<team, string>()
                    {
                        SortKey = t => t.name,
                        SortDirection = SortDirection.Descending
                    };
            }
        }

        /// <summary>
        /// method to sanitize the team role name, name should be within 50 character
        /// </summary>
        /// <param name="suggestedRoleName">suggested team role name</param>
        /// <returns>the substring of the suggested name to be less or equal than 50 chars</returns>
        protected string SanitizeTeamRoleName(string suggestedRoleName)
        {
            string name = suggestedRoleName;
            return name.Substring(0, Math.Min( ROLENAME_MAX,  name.Length));
        }

        /// <summary>
        /// Return a unique name from hint, a substring might be used
        /// </summary>
        /// <param name="hint">the suggested name</param>
        /// <returns>a unique team name</returns>
        private string FindUniqueTeamName(string hint)
        {
            string newStepName = "";
            bool found = false;
            int suffixNum = 0;
            do
            {
                string suffix = "";
                // append a "(1)","(2)",... after a substring of the step name
                if (suffixNum > 0) // suffixNum == 0 implies no suffix required
                {
                    suffix = String.Format("({0})", suffixNum);
                }
                // the substring is at most TEAMNAME_MAX - suffix.Length
                newStepName = hint.Substring(0, Math.Min(hint.Length, TEAMNAME_MAX - suffix.Length)) + suffix;
                // if a team is not found with the name, then the name is unique
                found = (_WebApiContext.TeamRepository.GetFirstTeamByName(newStepName) != null);
                suffixNum++;
            } while (suffixNum < 100 && found != false);
            if (found)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InvalidParameter);
            }

            return newStepName;
        }

        /// <summary>
        /// Gets the team member if it exists and is active, or throws an exception otherwise
        /// </summary>
        /// <param name="team">the team to look for the member in</param>
        /// <param name="userGroupId">the id of the user or group it checks for</param>
        /// <param name="type">the membership type</param>
        /// <returns>the active team member</returns>
        private team_member GetActiveTeamMember(team team, int userGroupId, byte type)
        {
            team_member teamMember = team.FindActiveTeamMemberById(userGroupId, type);
            if (teamMember == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamMemberNotFound, team.id, userGroupId);
            }

            return teamMember;
        }

        /// <summary>
        /// Check if the current user has the rights, on the team, listed by rightRequired. This if a lazy variations of CheckTeamAuthority.
        /// use this unless you need the team itself.
        /// </summary>
        /// <param name="TeamId">The team Id to find a team for to check team authority for. If using team Name this will be 0. </param>
        /// <param name="rightRequired">the TeamAdminRights that need to be in the current user's admin rights</param>
        protected team CheckTeamAuthority(int TeamId, TeamAdminRights rightRequired)
        {
            if (TeamId == 0)
            {
                return null;
            }

            if (_WebApiContext.CurrentLogonUserStub == null)
            {
                throw new System.ArgumentNullException("currentLogonUser");
            }

            team team = cachedTeam.FirstOrDefault(t => t.id == TeamId);
            if (team == null)
            {
                team = CheckExists(TeamId);
                cachedTeam.Add(team);
            }

            CheckTeamAuthority(team, rightRequired);
            return team;
        }

        /// <summary>
        /// Check if the current user has the rights, on the team, listed by rightRequired.
        /// </summary>
        /// <param name="team">The team to check team authority for.</param>
        /// <param name="rightRequired">the TeamAdminRights that need to be in the current user's admin rights</param>
        protected void CheckTeamAuthority(team team, TeamAdminRights rightRequired)
        {
            if (team.id == 0)
            {
                return;
            }

            if (CymeTixRoles.Current.IsParticipant(_WebApiContext.AppContext))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ParticipantNotAllowed);
            }

            // business process admins can modify any team, other users need the required admin rights on the team
            if (!CymeTixRolesServices.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.ADMIN_BUSINESS_PROCESS, -1, TenantScope.BOTH))
            {
                if (cachedRights == null)
                {
                    TeamUserDC tdc = TeamUserService.GetTeamUserDC(team, _WebApiContext.CurrentLogonUserStub.UserId);
                    if (tdc != null)
                    {
                        cachedRights = tdc.AdminRights;
                    }
                }

                if (cachedRights == null || ((cachedRights & rightRequired) != rightRequired))
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.AccessDenied);
                }
            }
        }

        /// <summary>
        /// check principle access right to change teamMemberDC
        /// throws ex
        /// </summary>
        /// <param name="t">The team</param>
        /// <param name="newMemberRights">The member rights</param>
        /// <param name="newAdminRights">The admin rights</param>
        protected void CheckMemberAccessRight(team t, TeamMemberRights newMemberRights, TeamAdminRights newAdminRights)
        {
            if (t.id == 0)
            { // create team case
                return;
            }

            if (newAdminRights.HasFlag(TeamAdminRights.PROMOTE_AND_DEMOTE))
            {
                CheckTeamAuthority(t, TeamAdminRights.PROMOTE_AND_DEMOTE);
            }
            else if (newAdminRights.HasFlag(TeamAdminRights.EDIT_MEMBERS))
            {
                CheckTeamAuthority(t, TeamAdminRights.EDIT_MEMBERS);
            }
            else
            {
                CheckTeamAuthority(t, TeamAdminRights.ADD_MEMBERS);
            }        
        }

        /// <summary>
        /// Whether the current user has right to view the members of a team; currently always granted.
        /// </summary>
        /// <param name="id">The team's id</param>
        /// <returns>true if the logged on user can view team members.</returns>
        protected bool HasRightToViewTeamMembers(int? id = null)
        {
            return true;
        }

        /// <summary>
        /// gets a team and will throw an error if team not found or is deleted
        /// </summary>
        /// <param name="TeamId">the team id</param>
        /// <returns>the team</returns>
        protected team CheckExists(int TeamId)
        {
            var team = _WebApiContext.TeamRepository.Find(TeamId);
            if (team == null || team.is_deleted)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamNotFound, TeamId);
            }
            return team;
        }
#endregion Workflow Helper
    }
}
