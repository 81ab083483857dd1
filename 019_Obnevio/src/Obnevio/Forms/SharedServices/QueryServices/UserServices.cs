/*
 * Answers user, group and account queries for the web API by turning cf_users, cf_usergroups,
 * cf_user_snapshot and cf_v_user_group_in_role rows into UserDC and AccountDC contracts. A typical
 * call works out the caller's rights, builds a LINQ where clause from comma-separated filters,
 * runs it through a query object for sorting and paging, and converts each row. The
 * IUserQueryParameters held by the instance is shared state. Rights limiting changes it, and every
 * converter reads it both as the field selector and for the draft and team listing modes. The
 * "New" methods instead build one IQueryable over groups and users, then sort, filter and page it
 * in a single database query.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>
    /// UserAccess Services that handle queries from APIs for Users
    /// </summary>
    public class UserServices : ApiQueryServices, IUserServices
    {
        // QueryParams, need this as an member variable for SetLimitedRights
        private IUserQueryParameters _UserQueryParameters;
        /// <summary>
        /// Backing field for _FieldSelector. It stays null until the property first finds a
        /// non-null _UserQueryParameters to adopt.
        /// </summary>
        private IFieldsSelector _fieldSelector;
        /// <summary>
        /// Field selector that the converters ask, field by field, whether to fill a contract
        /// property. It is the same object as _UserQueryParameters, so anything SetLimitedRights
        /// changes on that object shows up here as well. It is resolved lazily and cached once
        /// found, so it returns null while no query parameters were supplied.
        /// </summary>
        protected IFieldsSelector _FieldSelector
        {
            get
            {
                if (_fieldSelector == null)
                {
                    if (_UserQueryParameters != null)
                    {
                        _fieldSelector = _UserQueryParameters;
                    }
                }
                return _fieldSelector;
            }
        }
        /// <summary>
        /// Created on first use by the AvatarHelper property and then reused for the life of this
        /// instance.
        /// </summary>
        private IAvatarHelper _AvatarHelper;

        // QueryHelpers
        private UserQueryObject _UserQueryObject = new UserQueryObject();
        /// <summary>
        /// Runs the paged, sorted group queries for GetGroupAccountDC.
        /// </summary>
        private QueryObject<cf_usergroups> _GroupQueryObject = new QueryObject<cf_usergroups>();
        /// <summary>
        /// Counts web task rows for the MyTaskOwnedCount and MyTaskAvailableCount fields in
        /// ConvertToDataContract.
        /// </summary>
        private WorkerResumeQueryObject _WorkerResumeQueryObject = new WorkerResumeQueryObject();

        /// <summary>
        /// Memo of snapshot conversions, keyed by the cf_user_snapshot object. When the same
        /// snapshot is converted again by this instance, the cached UserDC is returned and no new
        /// team query runs. Entries are never removed, so the memo lasts as long as the service
        /// object.
        /// </summary>
        private Dictionary<cf_user_snapshot, UserDC> _dcStore = new Dictionary<cf_user_snapshot, UserDC>();

        /// <summary>
        /// Constructor
        /// Call this constructor if current is used for API requests
        /// </summary>
        public UserServices() : base() { }

        /// <summary>
        /// Builds the helper from the AvatarHelperConfiguration forms option on first access, so
        /// the option is read at most once per instance.
        /// </summary>
        protected IAvatarHelper AvatarHelper
        {
            get
            {
                if (_AvatarHelper == null)
                {
                    _AvatarHelper = new AvatarHelper(_WebApiContext.OptionRepository.GetFormsOptions(OptionKeys.AvatarHelperConfiguration));
                }
                return _AvatarHelper;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UserServices(IWebApiContext webApiContext, string mode, string user_fields, string draftMode, string draft_fields, string teamMode, string team_fields, string workerResumeMode = "none", string workerResume_fields = "", string totalCountMode = "hide")
        {
            // Wraps the raw request strings in a UserQueryParameters. By default, worker resumes
            // are not populated ("none") and the total count is hidden ("hide").
            _UserQueryParameters = new UserQueryParameters(mode, user_fields, draftMode, draft_fields, teamMode, team_fields, workerResumeMode, workerResume_fields, totalCountMode);
            _WebApiContext = webApiContext;
        }
        /// <summary>
        /// Uses a parameters object prepared by the caller. The caller keeps a reference to it, and
        /// this service may change it through SetLimitedRights and the team-listing settings.
        /// </summary>
        public UserServices(IWebApiContext webApiContext, IUserQueryParameters UserQueryParameters)
        {
            _UserQueryParameters = UserQueryParameters;
            _WebApiContext = webApiContext;
        }

        /// <summary>
        /// Leaves _UserQueryParameters null, so callers should only use members that do not read
        /// the field selector or listing modes, such as TryParseSid or the New paged queries.
        /// </summary>
        public UserServices(IWebApiContext webApiContext)
        {
            _WebApiContext = webApiContext;
        }

        #region Get User

        /// <summary>
        /// Gets a UserDC object (Non Admin Mode)
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="draft_sort"></param>
        /// <returns></returns>
        public UserDC Get(string sid, string draft_sort)
        {
            // Limit Rights If:
            // - We are a non TenantAdmin
            // - We are not getting our own user info
            ObnevioIdentity currentLogonIdentity = CymeTixRoles.Current.GetObnevioIdentity();
            // Callers in the TenantAdmin role keep the full rights of their query parameters no
            // matter whose record they ask for.
            if (!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.TenantAdmin))
            {
                // A non-admin reading their own record keeps full rights. With no identity, or a
                // different SID, rights are limited. For example, a user whose SID is S1 who asks
                // for S2 gets the limited view.
                if (currentLogonIdentity == null || currentLogonIdentity.SID != sid)
                {
                    // This runs before ConvertToDataContract, so whatever it changes on the shared
                    // parameters is in effect when fields are selected.
                    _UserQueryParameters.SetLimitedRights();
                }
            }

            // Query User
            cf_users user = _WebApiContext.UserRepository.GetUserBySID(sid);

            // Throw Error When User Not Found
            if (user == null)
            {
                // Unknown SIDs fail with USER_NOT_FOUND, with the SID passed to the factory as an
                // argument. Deactivated users fail separately, just below.
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.USER_NOT_FOUND, sid);
            }
            // A user that exists but is not activated raises ACCOUNT_INACTIVATED instead of
            // returning a contract.
            if (!user.IsActivated)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.ACCOUNT_INACTIVATED);
            }

            // Return User
            return this.ConvertToDataContract(user, draft_sort);
        }

        /// <summary>
        /// Get a lilst of UserDC objects (Non Admin Mode)
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="userTypeFilter"></param>
        /// <param name="teamFilter"></param>
        /// <param name="draft_sort"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <param name="sort"></param>
        /// <param name="idFilter"></param>
        /// <param name="includeGroupMember"></param>
        /// <returns></returns>
        public UserDCListResponse Get(string filter, string userTypeFilter, string teamFilter, string draft_sort, int limit, int offset, string sort, List<string> idFilter = null, bool includeGroupMember = false)
        {
            // Limit Rights
            if (!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, FormsBusinessProcessRole.TenantAdmin))
            {
                // For listings, every non-admin caller is limited, even when their own account is
                // among the results.
                _UserQueryParameters.SetLimitedRights();
            }
            var userDCListResponse = new UserDCListResponse();
            // The list is created even when no rows match, so the response holds an empty list and
            // never a null one.
            userDCListResponse.UserDCList = new UserDCList();

            
            // The same where clause drives both the paged row query and the optional count below,
            // so TotalCount reports all matches before paging.
            Expression<Func<cf_users, bool>> userBasicWhereClause = this.GetUserBasicWhereClause(filter, userTypeFilter, teamFilter, idFilter, includeGroupMember: includeGroupMember);
            // Sorting, skipping and taking happen in the query object. ToList runs the query once
            // before any conversion starts.
            var records = this.GetViewListQuery(userBasicWhereClause, limit, offset, sort).ToList();

            // Convert DB Output To FormDC List
            foreach (cf_users user in records)
            {
                userDCListResponse.UserDCList.Add(this.ConvertToDataContract(user, draft_sort));
            }
            // The count query only runs when the caller asked for totals. Otherwise TotalCount
            // keeps its default value.
            if (_UserQueryParameters.TotalCountPopulationMode == TotalCountListingMode.Show)
            {
                // Counts with the unpaged where clause. With limit 10 and 35 matching users, the
                // list holds 10 entries and TotalCount is 35.
                userDCListResponse.TotalCount = _UserQueryObject.DoQueryForCounts(userBasicWhereClause, _WebApiContext.AppContext);
            }
            return userDCListResponse;
        }

        /// <summary>
        /// Converts the snapshot rows for the given SIDs into UserDCs, in the order the query
        /// returns them. SIDs with no snapshot simply produce no entry.
        /// </summary>
        public UserDCList GetFromSnapshot(string[] sids)
        {
		    // Turns the SID list into a where clause on the snapshot's "sid" column through the
		    // FastContains helper.
		    var whereClause = sids.ToList().FastContains<cf_user_snapshot, string>("sid");
            var records = _UserQueryObject.DoQueryOnSnapshot(whereClause, true, _WebApiContext.AppContext);
            UserDCList userDCList = new UserDCList();
            foreach (var record in records)
            {
                // The draft sort is passed as null because the snapshot converter never lists
                // drafts.
                userDCList.Add(ConvertToDataContract(record, null));
            }
            return userDCList;
        }

        /// <summary>
        /// Convert A DB User, into a User Data Contract Object
        /// </summary>
        /// <param name="user"></param>
        /// <param name="draft_sort"></param>
        /// <returns></returns>
        public UserDC ConvertToDataContract(cf_users user, string draft_sort)
        {
            UserDC userDC = new UserDC();
            // Each contract property is filled only when the field selector picks it. Unselected
            // value-typed fields keep their defaults, while unselected text fields get the "__NA"
            // marker.
            if (_FieldSelector.IsSelected(() => userDC.ID))
            {
                userDC.ID = user.user_id;
            }

            if (_FieldSelector.IsSelected(() => userDC.DisplayName))
            {
                // Built-in accounts take their display name from BuiltInUsers rather than from the
                // row.
                BuiltInUsers builtInUser = BuiltInUsers.GetBuiltInUser(user.user_id);
                if (builtInUser != null)
                {
                    userDC.DisplayName = builtInUser.GetDisplayName();
                }
                else
                {
                    userDC.DisplayName = user.displayname;
                }
                // If no display name was found, the username is used instead. For example, a user
                // with an empty displayname and the username "jdoe" is shown as "jdoe".
                if (string.IsNullOrEmpty(userDC.DisplayName))
                {
                    userDC.DisplayName = user.username;
                }
            }
            else
            {
                // "__NA" marks a text field the caller did not select, which is different from a
                // field that is empty.
                userDC.DisplayName = "__NA";
            }

            // The contract's FullName is filled from the username column, not from the display
            // name.
            userDC.Email = _FieldSelector.IsSelected(() => userDC.Email) ? user.email : "__NA";
            userDC.FullName = _FieldSelector.IsSelected(() => userDC.FullName) ? user.username : "__NA";
            userDC.Sid = _FieldSelector.IsSelected(() => userDC.Sid) ? user.sid : "__NA";

            if (_FieldSelector.IsSelected(() => userDC.UserType))
            {
                userDC.UserType = user.UserType;
            }

            if (_FieldSelector.IsSelected(() => userDC.IsActivated))
            {
                userDC.IsActivated = user.IsActivated;
            }

            // Populate The Draft List If Requested
            if (_UserQueryParameters.DraftMode == DraftListingMode.ALL)
            {
                // The nested draft service uses the draft parameters carried inside the user
                // parameters, so field selection for drafts is controlled separately.
                var draftQueryParameter = _UserQueryParameters.DraftQueryParameters;
                var draftService = new DraftServices(this._WebApiContext, draftQueryParameter);
                // Because the sort key is compiled into a delegate, OrderBy and OrderByDescending
                // bind to the in-memory Enumerable overloads. The drafts are therefore sorted
                // after GetDrafts returns them.
                QuerySortParameter<cf_form_submissions, object> sortMode = this.GetDraftSortingMode(draft_sort);
                if (sortMode.SortDirection == Obnevio.Forms.EntityModels.QueryObjects.SortDirection.Descending)
                {
                    userDC.Drafts = draftService.Get(_WebApiContext.UserRepository.GetDrafts(user).OrderByDescending(sortMode.SortKey.Compile()));
                }
                else
                {
                    userDC.Drafts = draftService.Get(_WebApiContext.UserRepository.GetDrafts(user).OrderBy(sortMode.SortKey.Compile()));
                }
            }

            // Populate The Team List If Requested
            if (_UserQueryParameters.TeamMode != Obnevio.Forms.EntityModels.Repositories.TeamListingMode.NONE)
            {
                // The team parameters object is shared and is changed in place below, so the
                // change stays in effect for later conversions by this instance.
                var teamQueryParameter = _UserQueryParameters.TeamQueryParameters;
                // Turning off user population for the nested team listing means the teams returned
                // for this user do not in turn list their members.
                teamQueryParameter.GetUserQueryParameters().UserPopulationMode = UserListingMode.NONE;
                var teamService = new TeamServices(this._WebApiContext, teamQueryParameter);
                userDC.Teams = teamService.GetTeamListUserBelongsTo(user, this._UserQueryParameters.TeamMode);
            }

            // Task counts are filled only when the field is selected and the user being converted
            // is the logged-on user. For any other user, the property keeps its default.
            if (_FieldSelector.IsSelected(() => userDC.MyTaskOwnedCount) && _WebApiContext.CurrentLogonUserStub.SID == user.sid)
            {
                // Counts in-progress tasks whose owner snapshot points at this user. Tasks with no
                // owner snapshot are excluded before the user id is compared.
                int myTaskOwnedCount = _WorkerResumeQueryObject.DoQueryForCounts(wtr => wtr.task_owner_snapshot != null
                && wtr.task_owner_snapshot.user_id == user.user_id
                && (int)wtr.status == (int)WebTaskStatus.InProgress,
                _WebApiContext.AppContext);

                userDC.MyTaskOwnedCount = myTaskOwnedCount;
            }

            if (_FieldSelector.IsSelected(() => userDC.MyTaskAvailableCount) && _WebApiContext.CurrentLogonUserStub.SID == user.sid)
            {
                // Collects the ids of all active teams the user belongs to, for the team-approver
                // test in the available-task count below.
                IEnumerable<int> teamIds = new TeamUserService(_WebApiContext.AppContext).GetAllActiveTeamsForUser(user).Select(t => t.id);

                // A task counts as available when it has no owner, is suspended, and lists the
                // user as an approver, either directly or through a team-only approver entry whose
                // team is one of the user's active teams. Unlike the owned count, this call passes
                // no app context.
                int myTaskAvailableCount = _WorkerResumeQueryObject.DoQueryForCounts(wtr => wtr.owner_snapshot_id == null
                                                                                            && (int)wtr.status == (int)WebTaskStatus.Suspended
                                                                                            && (
                                                                                                wtr.cf_bp_instance_approvers.Any(iapp => iapp.cf_user_snapshot.user_id == user.user_id)
                                                                                                || wtr.cf_bp_instance_approvers.Any(iapp => iapp.cf_user_snapshot == null && iapp.team != null && teamIds.Contains(iapp.team.id))
                                                                                                )
                                                                                            );

                userDC.MyTaskAvailableCount = myTaskAvailableCount;
            }
            return userDC;
        }

        /// <summary>
        /// Convert A DB User, into a User Data Contract Object
        /// </summary>
        /// <param name="user"></param>
        /// <param name="draft_sort"></param>
        /// <returns></returns>
        public virtual UserDC ConvertToDataContract(cf_user_snapshot user, string draft_sort)
        {
            // Returns the memoised contract if this exact snapshot was converted before, which
            // skips the field selection and team lookup.
            if (_dcStore.ContainsKey(user))
            {
                return _dcStore[user];
            }

            UserDC userDC = new UserDC();
            if (_FieldSelector.IsSelected(() => userDC.ID))
            {
                // Snapshot user ids are nullable, and a missing id becomes 0 in the contract.
                userDC.ID = user.user_id ?? 0;
            }

            if (_FieldSelector.IsSelected(() => userDC.DisplayName))
            {
                // The built-in lookup runs only when the snapshot has a user id. Otherwise the
                // display name comes from the snapshot's own columns.
                BuiltInUsers builtInUser = user.user_id == null ? null : BuiltInUsers.GetBuiltInUser(user.user_id.Value);
                if (builtInUser != null)
                {
                    userDC.DisplayName = builtInUser.GetDisplayName();
                }
                else
                {
                    userDC.DisplayName = user.displayname;
                }
                if (string.IsNullOrEmpty(userDC.DisplayName))
                {
                    userDC.DisplayName = user.username;
                }
            }
            else
            {
                userDC.DisplayName = "__NA";
            }

            userDC.Email = _FieldSelector.IsSelected(() => userDC.Email) ? user.email : "__NA";
            userDC.FullName = _FieldSelector.IsSelected(() => userDC.FullName) ? user.username : "__NA";
            userDC.Sid = _FieldSelector.IsSelected(() => userDC.Sid) ? user.sid : "__NA";

            // The snapshot converter fills no UserType, IsActivated, drafts or task counts.
            // Besides the basic fields, it only adds teams, found through the live user the
            // snapshot refers to.
            if (_UserQueryParameters.TeamMode != Obnevio.Forms.EntityModels.Repositories.TeamListingMode.NONE)
            {
                var teamQueryParameter = _UserQueryParameters.TeamQueryParameters;
                teamQueryParameter.GetUserQueryParameters().UserPopulationMode = UserListingMode.NONE;
                var teamService = new TeamServices(this._WebApiContext, teamQueryParameter);
                userDC.Teams = teamService.GetTeamListUserBelongsTo(user.cf_users, this._UserQueryParameters.TeamMode);
            }
            // The result is stored only after it is fully built. Add would throw if the key were
            // already present, but the ContainsKey check at the top rules that out for the same
            // object.
            _dcStore.Add(user, userDC);
            return userDC;
        }

        /// <summary>
        /// Maps a draft sort string to a date-created sort. Only "datecr_asc" sorts ascending, and
        /// any other value, including null, sorts newest first.
        /// </summary>
        public virtual QuerySortParameter<cf_form_submissions, object> GetDraftSortingMode(string sortingStr)
        {
            switch (sortingStr)
            {
                case "datecr_asc":
                    return new QuerySortParameter<cf_form_submissions, object> { SortKey = s => s.date_created, SortDirection = SortDirection.Ascending };
                case "datecr_des":
                default:
                    return new QuerySortParameter<cf_form_submissions, object> { SortKey = s => s.date_created, SortDirection = SortDirection.Descending };
            }
        }

        #endregion

        #region Get Account

        /// <summary>
        /// Gets a single user or group account by SID
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public AccountDC GetSingleAccount(string sid)
        {
            // A SID is looked up as a user first. Only when no user matches is it tried as a
            // group.
            cf_users user = _WebApiContext.UserRepository.GetUserBySID(sid);
            if (user != null)
            {
                // Throw Error If User is Inactivated
                if (!user.IsActivated)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.ACCOUNT_INACTIVATED);
                }
                // Passes effectiveGroup as false, so the user's teams are only the teams the user
                // belongs to directly.
                return this.ConvertToAccountDC(user, "", false);
            }

            // if not user, try to find group
            cf_usergroups usergroup = _WebApiContext.UserRepository.GetSingleUsergroupBySId(sid);

            // Throw Error in Both Cases
            if (usergroup == null)
            {
                // Neither a user nor a group matched the SID. Unlike the user lookup in Get, no
                // SID argument goes to the exception.
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.USER_NOT_FOUND);
            }
            // A group counts as active only when is_activated is exactly 1. The group converters
            // themselves treat any non-zero value as activated.
            if (usergroup.is_activated != 1)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.ACCOUNT_INACTIVATED);
            }
            return this.ConvertGroupToAccountDC(usergroup);
        }

        /// <summary>
        /// Gets a DataContract Object of the UserList Based on criteria such as team filters and etc.
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="teamFilter"></param>
        /// <param name="sort"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <param name="userTypeFilter"></param>
        /// <returns></returns>
        public AccountDCListResponse GetUserAccountDC(string filter, string userTypeFilter, string teamFilter, string draft_sort, int limit, int offset, string sort, List<string> idFilter, List<string> excludeIds, bool includeGroupMember, bool fuzzySearch = true)
        {
            // Limit Rights
            if (!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, Forms.CommonUtils.FormsBusinessProcessRole.TenantAdmin))
            {
                // As with the user listing, every non-admin caller is limited before any account
                // is converted.
                _UserQueryParameters.SetLimitedRights();
            }
            var accountDCListResponse = new AccountDCListResponse();
            accountDCListResponse.AccountDCList = new List<AccountDC>();

            // Unlike Get, this passes excludeIds and fuzzySearch through, so callers can drop SIDs
            // and ask for exact name matches. No total count is computed.
            Expression<Func<cf_users, bool>> userBasicWhereClause = this.GetUserBasicWhereClause(filter,
                                                                                                   userTypeFilter,
                                                                                                   teamFilter,
                                                                                                   idFilter,
                                                                                                   excludeIds,
                                                                                                   includeGroupMember,
                                                                                                   fuzzySearch);
            var records = this.GetViewListQuery(userBasicWhereClause, limit, offset, sort).ToList();

            // Convert DB Output To FormDC List
            foreach (cf_users user in records)
            {
                accountDCListResponse.AccountDCList.Add(this.ConvertToAccountDC(user, draft_sort));
            }
            return accountDCListResponse;
        }

        /// <summary>
        /// Get a UserGroup AccountDC Object based on various filters such as TenantAdmin, SID, and etc.
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="teamFilter"></param>
        /// <param name="sort"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public AccountDCListResponse GetGroupAccountDC(string filter, string teamFilter, string sort, int limit, int offset, List<string> idFilter = null, List<string> excludeIds = null, string groupFilter = "", bool fuzzySearch = true)
        {
            // Limit Rights
            if (!CymeTixRoles.Current.IsUserInRole(_WebApiContext.AppContext, Forms.CommonUtils.FormsBusinessProcessRole.TenantAdmin))
            {
                _UserQueryParameters.SetLimitedRights();
            }
            var accountDCListResponse = new AccountDCListResponse();
            accountDCListResponse.AccountDCList = new List<AccountDC>();

            // The group type filter is passed as the group filter, for example "W,A" matches
            // groups whose type is W or A, in any case.
            Expression<Func<cf_usergroups, bool>> groupBasicWhereClause = this.GetGroupBasicWhereClause(filter, groupFilter, teamFilter, idFilter, excludeIds, fuzzySearch);
            // Declared as dynamic because GetGroupSortingMode returns the interface, and SortKey
            // and SortDirection are read from the concrete object at run time.
            dynamic sortMode = this.GetGroupSortingMode(sort);

            // Passes the same key and direction in both sort slots of DoQuery. The results are
            // bound dynamically, and each row goes to ConvertGroupToAccountDC.
            dynamic records = _GroupQueryObject.DoQuery<string, string>(groupBasicWhereClause, sortMode.SortKey, sortMode.SortDirection, sortMode.SortKey, sortMode.SortDirection, limit, offset, null, _WebApiContext.AppContext);

            // Convert DB Output To FormDC List
            foreach (var usergroup in records)
            {
                accountDCListResponse.AccountDCList.Add(ConvertGroupToAccountDC(usergroup));
            }
            return accountDCListResponse;
        }

        /// <summary>
        /// Gets a paged list of user and group accounts
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="teamFilter"></param>
        /// <param name="sort"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public AccountDCListResponse GetUserAndGroupAccountDC(string filter, string userTypeFilter, string groupTypeFilter, string teamFilter, string draft_sort, int limit, int offset, string sort)
        {
            AccountDCListResponse accountDCListResponse = new AccountDCListResponse();
            accountDCListResponse.AccountDCList = new List<AccountDC>();

            // Builds a combined, sorted and paged listing of groups and users. Both sides are
            // projected to cf_v_user_group_in_role so that a single database query can concatenate
            // and order them.
            Expression<Func<cf_usergroups, bool>> groupBasicWhereClause = this.GetGroupBasicWhereClause(filter, groupTypeFilter, teamFilter);
            // The projection is not executed here. It stays an IQueryable until the Count and the
            // enumeration below.
            var newGroupInternalDCs = NewGroupQueryToInternalDC(EntityModelHelper.GetEntityContext(_WebApiContext.AppContext).cf_usergroups.Where(groupBasicWhereClause), false);

            // Group members are never expanded here. The team filter matches only users who are
            // direct user-type team members.
            Expression<Func<cf_users, bool>> userBasicWhereClause = this.GetUserBasicWhereClause(filter, userTypeFilter, teamFilter, includeGroupMember: false);
            IQueryable<cf_users> records = EntityModelHelper.GetEntityContext(_WebApiContext.AppContext).cf_users.Where(userBasicWhereClause);
            var newUserInternalDCs = NewUserQueryToInternalDC(records, false);
            // Groups come first in the concatenation, but NewGetSort sets the final order, so that
            // concatenation order does not decide where accounts appear.
            var concatInternalDCs = newGroupInternalDCs.Concat(newUserInternalDCs);
            // The total is taken from the sorted but unpaged query, then Skip and Take narrow the
            // rows. A limit of 0 or less returns every row from the offset onward.
            var finalInternalDCs = NewGetSort(concatInternalDCs, sort, false);
            // Get TotalCount Before Paging
            accountDCListResponse.TotalCount = finalInternalDCs.Count();
            // Paging
            finalInternalDCs = finalInternalDCs.Skip(offset);
            if (limit > 0)
            {
                finalInternalDCs = finalInternalDCs.Take(limit);
            }

            foreach (var input in finalInternalDCs)
            {
                // Each row converts through the internal-row converter, which reloads the user or
                // group entity when teams are requested.
                accountDCListResponse.AccountDCList.Add(this.ConvertUserGroupToAccountDC(input));
            }
            return accountDCListResponse;
        }

        /// <summary>
        /// Convert A DB User Group, into an Account Data Contract Object
        /// </summary>
        /// <param name="usergroup"></param>
        /// <returns></returns>
        public AccountDC ConvertGroupToAccountDC(cf_usergroups usergroup)
        {
            AccountDC accountDC = new AccountDC();
            // The account type is always set, whatever fields were selected.
            accountDC.AccountType = AccountType.usergroup;

            if (_FieldSelector.IsSelected(() => accountDC.ID))
            {
                accountDC.ID = usergroup.group_id;
            }

            if (_FieldSelector.IsSelected(() => accountDC.DisplayName))
            {
                accountDC.DisplayName = usergroup.friendly_name;
                // Group id -1 is the Everyone group, and its display name always comes from the
                // localized STR_EVERYONE resource, whatever its stored names are.
                if (usergroup.group_id == -1)
                {
                    accountDC.DisplayName = FormsResource.Properties.Resources.STR_EVERYONE;
                }
                else if (string.IsNullOrEmpty(accountDC.DisplayName)) // Using Full Group Name When Friendly Name is Empty
                {
                    accountDC.DisplayName = usergroup.full_group_name;
                }
            }
            else
            {
                accountDC.DisplayName = "__NA";
            }

            // For groups, FullName carries full_group_name, while the display name prefers the
            // friendly name.
            accountDC.FullName = _FieldSelector.IsSelected(() => accountDC.FullName) ? usergroup.full_group_name : "__NA";
            accountDC.Sid = _FieldSelector.IsSelected(() => accountDC.Sid) ? usergroup.sid : "__NA";
            accountDC.GroupType = _FieldSelector.IsSelected(() => accountDC.GroupType) ? usergroup.group_type : "__NA";

            if (_FieldSelector.IsSelected(() => accountDC.IsActivated))
            {
                // Any non-zero is_activated value counts as activated here.
                accountDC.IsActivated = usergroup.is_activated != 0;
            }

            // Populate The Team List If Requested
            if (_UserQueryParameters.TeamMode != Obnevio.Forms.EntityModels.Repositories.TeamListingMode.NONE)
            {
                var teamQueryParameter = _UserQueryParameters.TeamQueryParameters;
                teamQueryParameter.GetUserQueryParameters().UserPopulationMode = UserListingMode.NONE;
                var teamService = new TeamServices(this._WebApiContext, teamQueryParameter);
                // Groups use the group-specific team lookup, with the team mode from the user
                // query parameters.
                accountDC.Teams = teamService.GetTeamListGroupBelongsTo(usergroup, this._UserQueryParameters.TeamMode);
            }

            return accountDC;
        }

        /// <summary>
        /// Convert A DB User, into an Account Data Contract Object
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public AccountDC ConvertToAccountDC(cf_users user, string draft_sort, bool effectiveGroup = true)
        {
            // Mirrors ConvertToDataContract for cf_users but produces an AccountDC. It has no task
            // counts, and it has an extra choice between effective and direct team membership.
            AccountDC accountDC = new AccountDC();
            accountDC.AccountType = AccountType.user;

            if (_FieldSelector.IsSelected(() => accountDC.ID))
            {
                accountDC.ID = user.user_id;
            }

            // The display name falls back in the same order as for user contracts: built-in name,
            // then displayname, then username.
            if (_FieldSelector.IsSelected(() => accountDC.DisplayName))
            {
                BuiltInUsers builtInUser = BuiltInUsers.GetBuiltInUser(user.user_id);
                if (builtInUser != null)
                {
                    accountDC.DisplayName = builtInUser.GetDisplayName();
                }
                else
                {
                    accountDC.DisplayName = user.displayname;
                }
                if (string.IsNullOrEmpty(accountDC.DisplayName))
                {
                    accountDC.DisplayName = user.username;
                }
            }
            else
            {
                accountDC.DisplayName = "__NA";
            }

            accountDC.Email = _FieldSelector.IsSelected(() => accountDC.Email) ? user.email : "__NA";
            accountDC.FullName = _FieldSelector.IsSelected(() => accountDC.FullName) ? user.username : "__NA";
            accountDC.Sid = _FieldSelector.IsSelected(() => accountDC.Sid) ? user.sid : "__NA";

            if (_FieldSelector.IsSelected(() => accountDC.UserType))
            {
                accountDC.UserType = user.UserType;
            }

            if (_FieldSelector.IsSelected(() => accountDC.IsActivated))
            {
                accountDC.IsActivated = user.IsActivated;
            }

            // Populate The Draft List If Requested
            if (_UserQueryParameters.DraftMode == DraftListingMode.ALL)
            {
                var draftQueryParameter = _UserQueryParameters.DraftQueryParameters;
                var draftService = new DraftServices(this._WebApiContext, draftQueryParameter);
                QuerySortParameter<cf_form_submissions, object> sortMode = this.GetDraftSortingMode(draft_sort);
                if (sortMode.SortDirection == Obnevio.Forms.EntityModels.QueryObjects.SortDirection.Descending)
                {
                    accountDC.Drafts = draftService.Get(_WebApiContext.UserRepository.GetDrafts(user).OrderByDescending(sortMode.SortKey.Compile()));
                }
                else
                {
                    accountDC.Drafts = draftService.Get(_WebApiContext.UserRepository.GetDrafts(user).OrderBy(sortMode.SortKey.Compile()));
                }
            }

            // Populate The Team List If Requested
            if (_UserQueryParameters.TeamMode != Obnevio.Forms.EntityModels.Repositories.TeamListingMode.NONE)
            {
                var teamQueryParameter = _UserQueryParameters.TeamQueryParameters;
                teamQueryParameter.GetUserQueryParameters().UserPopulationMode = UserListingMode.NONE;
                var teamService = new TeamServices(this._WebApiContext, teamQueryParameter);
                // The effective lookup is used when effectiveGroup is true, the default. The false
                // branch lists only the teams the user was added to directly.
                if (effectiveGroup)
                {
                    accountDC.Teams = teamService.GetTeamListUserBelongsTo(user, this._UserQueryParameters.TeamMode);
                }
                else
                {
                    // GetSingleAccount and ConvertUserGroupToAccountDC reach this direct lookup.
                    accountDC.Teams = teamService.GetTeamListUserDirectBelongsTo(user, this._UserQueryParameters.TeamMode);
                }
            }

            return accountDC;
        }

        /// <summary>
        /// Convert an internal account row, into an Account Data Contract Object
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        private AccountDC ConvertUserGroupToAccountDC(cf_v_user_group_in_role account)
        {
            AccountDC accountDC = new AccountDC();
            // One row type carries both users and groups, and IsGroup decides the account type and
            // which entity is reloaded for teams.
            accountDC.AccountType = account.IsGroup ? AccountType.usergroup : AccountType.user;

            if (_FieldSelector.IsSelected(() => accountDC.ID))
            {
                accountDC.ID = account.Id;
            }

            if (_FieldSelector.IsSelected(() => accountDC.DisplayName))
            {
                // The RDN column holds the display name, or an empty string when there is none, so
                // an empty RDN falls back to Name. When unselected, DisplayName is left unset
                // rather than set to "__NA".
                accountDC.DisplayName = string.IsNullOrEmpty(account.RDN) ? account.Name : account.RDN;
            }

            accountDC.FullName = _FieldSelector.IsSelected(() => accountDC.FullName) ? account.Name : "__NA";
            accountDC.Sid = _FieldSelector.IsSelected(() => accountDC.Sid) ? account.Sid : "__NA";

            if (_FieldSelector.IsSelected(() => accountDC.IsActivated))
            {
                accountDC.IsActivated = account.IsActivated;
            }
            // Populate The Team List If Requested
            if (_UserQueryParameters.TeamMode != Obnevio.Forms.EntityModels.Repositories.TeamListingMode.NONE)
            {
                var teamQueryParameter = _UserQueryParameters.TeamQueryParameters;
                teamQueryParameter.GetUserQueryParameters().UserPopulationMode = UserListingMode.NONE;
                var teamService = new TeamServices(this._WebApiContext, teamQueryParameter);
                if (account.IsGroup)
                {
                    // The row holds only ids, so the group entity is fetched again by id to find
                    // its teams.
                    cf_usergroups usergroup = cf_usergroups.GetGroupById(_WebApiContext.AppContext, account.Id);
                    accountDC.Teams = teamService.GetTeamListGroupBelongsTo(usergroup, this._UserQueryParameters.TeamMode);
                }
                else
                {
                    // Users from internal rows always get their direct team memberships, never
                    // their effective ones.
                    cf_users user = cf_users.GetSingleUserById(_WebApiContext.AppContext, account.Id);
                    accountDC.Teams = teamService.GetTeamListUserDirectBelongsTo(user, this._UserQueryParameters.TeamMode);
                }
            }

            return accountDC;
        }

        /// <summary>
        /// Get GroupInfo DC which contains a list of group members
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="filter"></param>
        /// <param name="limit"></param>
        /// <param name="offset"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public GroupInfoDC GetGroupInfoDC(int groupId, string filter, int limit, int offset, string sort)
        {
            GroupInfoDC result = new GroupInfoDC();
            result.AccountDCList = new List<AccountDC>();
            // Returns one page of a group's activated members, plus the total number of members
            // that match, and the last member sync time.
            cf_usergroups usergroup = cf_usergroups.GetGroupById(_WebApiContext.AppContext, groupId);
            // A missing group and a group whose is_activated is 0 are both reported as
            // GROUP_NOT_FOUND, with the group id as an argument.
            if (usergroup == null || usergroup.is_activated == 0)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GROUP_NOT_FOUND, "", groupId);
            }
            if (usergroup.member_sync_date != null)
            {
                // The sync time is given as the number of milliseconds since the Unix epoch,
                // formatted as text. When the group was never synced, LastSyncTime stays unset.
                result.LastSyncTime = usergroup.member_sync_date.Value.Subtract(new DateTime(1970, 1, 1, 0 ,0 ,0, DateTimeKind.Utc)).TotalMilliseconds.ToString();
            }
            // Members are users whose group collection contains groupId, with the same tenant,
            // positive-id and activation rules as the other user queries.
            Expression<Func<cf_users, bool>> userFilterByGroupWhereClause = this.GetUserFilterByGroupWhereClause(groupId, filter);
            // The count runs on the unpaged clause before the page is fetched, so TotalCount
            // covers every matching member.
            result.TotalCount = _UserQueryObject.DoQueryForCounts(userFilterByGroupWhereClause, _WebApiContext.AppContext);

            // Convert DB Output To FormDC List
            var records = this.GetViewListQuery(userFilterByGroupWhereClause, limit, offset, sort).ToList();
            foreach (cf_users user in records)
            {
                // Member accounts are converted with effective team membership.
                result.AccountDCList.Add(this.ConvertToAccountDC(user, "", true));
            }
            return result;
        }

        #endregion

        #region Helper
        /// <summary>
        /// Builds a lookup from SID to snapshot for the given SIDs, using the entity context it is
        /// passed instead of an instance context. ToDictionary throws an ArgumentException if two
        /// returned snapshots share a SID.
        /// </summary>
        public static Dictionary<string, cf_user_snapshot> GetLatestUserSnapshotsDict(IEntityContext entityContext, List<string> sids)
        {
            UserQueryObject userQueryObj = new UserQueryObject();
            var filter = sids.ToList().FastContains<cf_user_snapshot, string>("sid");
            var results = userQueryObj.DoQueryOnSnapshot(filter, true, entityContext);
            // The first ToList runs the query, and the dictionary is then built in memory.
            return results.ToList().ToDictionary(snapshot => snapshot.sid, snapshot => snapshot);
        }
        #endregion


        #region Helper

        /// <summary>
        /// Projects groups into internal rows in memory. Participants always get the Consumer role.
        /// Other groups take the role of their first tenant mapping, or BUILTIN_NOROLE when that
        /// mapping has no role.
        /// </summary>
        private List<cf_v_user_group_in_role> GroupQueryToInternalDC(IEnumerable<cf_usergroups> allGroups, bool isParticipant)
        {
            // This is a LINQ to Objects projection over an IEnumerable, so every navigation
            // property it reads is evaluated per group as the list is built.
            return allGroups.Select(g => new cf_v_user_group_in_role
            {
                UniqueId = g.cf_tenant_group_mapping.FirstOrDefault().tenant_group_id,
                Id = g.group_id,
                Name = g.full_group_name,
                IsGroup = true,
                IsWinAccount = (g.group_type == "W"),
                IsParticipant = isParticipant,
                RoleId = isParticipant ? (int)RoleId.Consumer :
                         (g.cf_tenant_group_mapping.FirstOrDefault().cf_roles != null ? g.cf_tenant_group_mapping.FirstOrDefault().cf_roles.role_id : (int)RoleId.BUILTIN_NOROLE),
                // For built in Account,
                Sid = g.sid,
                RDN = g.friendly_name ?? "",
                IsActivated = g.is_activated == 1,
                CanBeDelete = false
            }).ToList();
        }

        /// <summary>
        /// Does the same for users. It also copies email and password, and it marks only
        /// CymeTixUser accounts as deletable.
        /// </summary>
        private List<cf_v_user_group_in_role> UserQueryToInternalDC(IEnumerable<cf_users> allUsers, bool isParticipant)
        {
            return allUsers.Select(u => new cf_v_user_group_in_role
            {
                UniqueId = u.cf_tenant_user_mapping.FirstOrDefault().cf_tenant_user_id,
                Id = u.user_id,
                Name = u.username,
                IsGroup = false,
                IsWinAccount = (u.user_type == UserType.WindowsUserSID || u.user_type == UserType.WindowsUserType),
                IsParticipant = isParticipant,
                RoleId = isParticipant ? (int)RoleId.Consumer :
                         (u.cf_tenant_user_mapping.FirstOrDefault().cf_roles != null ? u.cf_tenant_user_mapping.FirstOrDefault().cf_roles.role_id : (int)RoleId.BUILTIN_NOROLE),
                // For built in Account,
                Sid = u.sid,
                RDN = u.displayname ?? "",
                IsActivated = u.is_activated == 1,
                Email = u.email,
                Password = u.password,
                CanBeDelete = u.user_type == UserType.CymeTixUser  // Only CymeTix User can be deleted.
            }).ToList();
        }

        /// <summary>
        /// Get Basic Where Clause For Get User Request
        /// </summary>
        /// <param name="nameFilter"></param>
        /// <param name="userTypeFilter"></param>
        /// <param name="teamFilter"></param>
        /// <param name="idFilter"></param>
        /// <param name="excludeIds"></param>
        /// <param name="includeGroupMember"></param>
        /// <returns></returns>
        private Expression<Func<cf_users, bool>> GetUserBasicWhereClause(string nameFilter, string userTypeFilter, string teamFilter, List<string> idFilter = null, List<string> excludeIds = null, bool includeGroupMember = false, bool fuzzySearch = true)
        {
            // The current identity is captured once, and its TenantId is read by the where clause
            // when the query runs.
            ObnevioIdentity lfIdent = CymeTixRoles.Current.GetObnevioIdentity();
            // Base rules for every user query: a positive user id, a mapping to the caller's
            // tenant, and a non-zero activation flag.
            Expression<Func<cf_users, bool>> whereClause = u => u.user_id > 0
            && u.cf_tenant_user_mapping.Any(t => t.tenant_id == lfIdent.TenantId)
            && u.is_activated != 0;

            // An empty or null name filter adds no condition, so every user matching the other
            // rules stays in.
            if (!string.IsNullOrEmpty(nameFilter))
            {
                if (fuzzySearch)
                {
                    // Fuzzy search matches the text anywhere in the username or display name. For
                    // example, "ann" matches both "joann" and "Annabel Lee" if the database
                    // collation ignores case.
                    whereClause = whereClause.And(i => (i.username.Contains(nameFilter) || i.displayname.Contains(nameFilter)));
                }
                else
                {
                    // Exact search needs the username or display name to equal the filter as a
                    // whole.
                    whereClause = whereClause.And(i => (i.username == nameFilter || i.displayname == nameFilter));
                }
            }
            if (!string.IsNullOrEmpty(userTypeFilter))
            {
                // Parts that are not integers are skipped. "1,x,3" gives the list [1,3], and "x"
                // gives an empty list, which then matches no users.
                List<int> tfs = new List<int>();
                foreach (var f in userTypeFilter.Split(','))
                {
                    int tf;
                    if (int.TryParse(f, out tf))
                    {
                        tfs.Add(tf);
                    }
                }
                // The user type is cast to int so that it can be compared with the parsed ids.
                whereClause = whereClause.And(i => tfs.Contains((int)i.user_type));
            }
            // A non-empty idFilter keeps only users whose SID is in the list. An empty list is
            // treated the same as no filter.
            if (idFilter != null && idFilter.Count() != 0)
            {
                whereClause = whereClause.And(i => idFilter.Contains(i.sid));
            }
            if (excludeIds != null && excludeIds.Count() != 0)
            {
                // Excluded SIDs are applied after the include list, so a SID in both lists is
                // dropped.
                whereClause = whereClause.And(i => !excludeIds.Contains(i.sid));
            }
            if (!string.IsNullOrEmpty(teamFilter))
            {
                // Team ids are parsed the same way as the user types. Parts that are not integers
                // are ignored.
                List<int> teamIds = new List<int>();
                foreach (var f in teamFilter.Split(','))
                {
                    int tf;
                    if (int.TryParse(f, out tf))
                    {
                        teamIds.Add(tf);
                    }
                }
                List<int> userIdsInTeam;
                // With includeGroupMember, members who reach a team through a group count as well.
                // Otherwise, only users added to the team directly count.
                if (includeGroupMember)
                {
                    // The TeamUserService expansion gives user ids, which are materialized into a
                    // list before they go into the where clause.
                    userIdsInTeam = new TeamUserService(_WebApiContext.AppContext).GetAllTeamUsers(teamIds).Select(m => m.UserId).ToList();
                }
                else
                {
                    // For direct members, the user_group_id of each user-type team member is taken
                    // as the user id.
                    userIdsInTeam = _WebApiContext.TeamRepository.GetUserTypeTeamMembers(teamIds).Select(m => m.user_group_id).ToList();
                }
                // If the teams have no members, the id list is empty and the query returns no
                // users.
                whereClause = whereClause.And(u => userIdsInTeam.Contains(u.user_id));
            }
            return whereClause;
        }


        /// <summary>
        /// Builds the group-member query. It always uses fuzzy name matching and offers no type,
        /// team or id filters.
        /// </summary>
        private Expression<Func<cf_users, bool>> GetUserFilterByGroupWhereClause(int groupId, string nameFilter)
        {
            ObnevioIdentity lfIdent = CymeTixRoles.Current.GetObnevioIdentity();
            Expression<Func<cf_users, bool>> whereClause = u => u.user_id > 0
            && u.cf_tenant_user_mapping.Any(t => t.tenant_id == lfIdent.TenantId)
            && u.is_activated != 0;

            if (!string.IsNullOrEmpty(nameFilter))
            {
                whereClause = whereClause.And(i => (i.username.Contains(nameFilter) || i.displayname.Contains(nameFilter)));
            }

            // Filters through the user's group navigation collection, so only direct membership in
            // groupId counts.
            whereClause = whereClause.And(u => u.cf_usergroups.Any(g => g.group_id == groupId));
            return whereClause;
        }

        /// <summary>
        /// Execute Query And Return List Of db.cf_users
        /// </summary>
        private IEnumerable<cf_users> GetViewListQuery(Expression<Func<cf_users, bool>> whereclause, int recordQueriedCount, int recordSkippedCount, string sortby)
        {
            // Kept as dynamic for the same reason as the group sorting. An unknown sort string
            // falls back to display name, ascending.
            dynamic sortMode = GetUserSortingMode(sortby);
            // Passes the page size and the number of rows to skip straight to the query object,
            // which does the sorting and paging.
            IEnumerable<cf_users> records = _UserQueryObject.DoViewQuery(whereclause,
                                                                    sortMode.SortKey,
                                                                    sortMode.SortDirection,
                                                                    recordQueriedCount,
                                                                    recordSkippedCount,
                                                                    null,
                                                                    _WebApiContext.AppContext);
            return records;
        }

        /// <summary>
        /// Get Basic Where Clause For Get Group Request
        /// </summary>
        private Expression<Func<cf_usergroups, bool>> GetGroupBasicWhereClause(string filter,
                                                                               string groupTypeFilter,
                                                                               string teamFilter,
                                                                               List<string> idFilter = null,
                                                                               List<string> excludeIds = null,
                                                                               bool fuzzySearch = true)
        {
            // Groups only need a non-zero activation flag. There is no tenant condition, unlike
            // the user clauses.
            Expression<Func<cf_usergroups, bool>> whereClause = ug => ug.is_activated != 0;

            // When the filter text occurs, ignoring case, inside the localized STR_EVERYONE
            // string, the Everyone group (id -1) is also included, even though its stored names
            // may not contain the filter.
            if (!string.IsNullOrEmpty(filter))
            {
                // Contains Everyone Keyword
                var includeEveryoneGroup = FormsResource.Properties.Resources.STR_EVERYONE.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
                Expression<Func<cf_usergroups, bool>> nameFilter;
                if (fuzzySearch)
                {
                    // This is the fuzzy variant. The Everyone test is fixed when the query is
                    // built, because includeEveryoneGroup is a plain bool.
                    nameFilter = ug => (ug.friendly_name.Contains(filter) || ug.full_group_name.Contains(filter) || (includeEveryoneGroup && ug.group_id == -1));
                }
                else
                {
                    nameFilter = ug => (ug.friendly_name == filter || ug.full_group_name == filter || (includeEveryoneGroup && ug.group_id == -1));
                }
                whereClause = whereClause.And(nameFilter);
            }
            if (!string.IsNullOrEmpty(teamFilter))
            {
                List<int> teamIds = new List<int>();
                foreach (var f in teamFilter.Split(','))
                {
                    int tf;
                    if (int.TryParse(f, out tf))
                    {
                        teamIds.Add(tf);
                    }
                }
                // Teams match groups through their group-type members, so groups are never
                // expanded into users here.
                List<int> groupIdsInTeam = _WebApiContext.TeamRepository.GetGroupTypeTeamMembers(teamIds).Select(m => m.user_group_id).ToList();
                whereClause = whereClause.And(ug => groupIdsInTeam.Contains(ug.group_id));
            }
            if (idFilter != null && idFilter.Count() != 0)
            {
                whereClause = whereClause.And(i => idFilter.Contains(i.sid));
            }
            if (!string.IsNullOrEmpty(groupTypeFilter))
            {
                // Group types are compared in lower case on both sides. "W,a" becomes ["w","a"]
                // and matches stored types such as "W" or "A".
                List<string> groups = groupTypeFilter.Split(',').Select(i => i.ToLower()).ToList();
                // Unlike the numeric filters, every part is kept, including empty parts from a
                // trailing comma.
                whereClause = whereClause.And(ug => groups.Contains(ug.group_type.ToLower()));
            }
            if (excludeIds != null && excludeIds.Count() != 0)
            {
                whereClause = whereClause.And(i => !excludeIds.Contains(i.sid));
            }
            return whereClause;
        }

        /// <summary>
        /// Chooses the sort key and direction for group listings. Display-name sorting uses the
        /// friendly name when it has non-blank text, and otherwise the full group name.
        /// </summary>
        private IQuerySortParameter GetGroupSortingMode(string sortingStr)
        {
            switch (sortingStr)
            {
                case "displayname_des":
                    // Blank friendly names fall back here. A name of "   " trims to empty, so the
                    // full group name is used.
                    return new QuerySortParameter<cf_usergroups, string> { SortKey = t => (t.friendly_name != null && t.friendly_name.Trim() != string.Empty) ? t.friendly_name : t.full_group_name, SortDirection = SortDirection.Descending };
                case "name_des":
                    return new QuerySortParameter<cf_usergroups, string> { SortKey = t => t.full_group_name, SortDirection = SortDirection.Descending };
                case "name_asc":
                    return new QuerySortParameter<cf_usergroups, string> { SortKey = t => t.full_group_name, SortDirection = SortDirection.Ascending };
                case "displayname_asc":
                default:
                    return new QuerySortParameter<cf_usergroups, string> { SortKey = t => (t.friendly_name != null && t.friendly_name.Trim() != string.Empty) ? t.friendly_name : t.full_group_name, SortDirection = SortDirection.Ascending };
            }
        }

        /// <summary>
        /// Chooses the sort for user listings, including email. Any unrecognised or null value
        /// sorts by display name, ascending.
        /// </summary>
        private IQuerySortParameter GetUserSortingMode(string sortingStr)
        {
            switch (sortingStr)
            {
                case "displayname_des":
                    // The display name is used only when it has non-blank text, and otherwise the
                    // username is used, which matches the display fallback in the converters.
                    return new QuerySortParameter<cf_users, string> { SortKey = t => (t.displayname != null && t.displayname.Trim() != string.Empty) ? t.displayname : t.username, SortDirection = SortDirection.Descending };
                case "name_des":
                    return new QuerySortParameter<cf_users, string> { SortKey = t => t.username, SortDirection = SortDirection.Descending };
                case "name_asc":
                    return new QuerySortParameter<cf_users, string> { SortKey = t => t.username, SortDirection = SortDirection.Ascending };
                case "email_des":
                    return new QuerySortParameter<cf_users, string> { SortKey = t => t.email, SortDirection = SortDirection.Descending };
                case "email_asc":
                    return new QuerySortParameter<cf_users, string> { SortKey = t => t.email, SortDirection = SortDirection.Ascending };
                case "displayname_asc":
                default:
                    return new QuerySortParameter<cf_users, string> { SortKey = t => (t.displayname != null && t.displayname.Trim() != string.Empty) ? t.displayname : t.username, SortDirection = SortDirection.Ascending };
            }
        }
        #endregion

        #region New Methods

        /// <summary>
        /// Projects groups into internal rows inside the query, so nothing runs until the caller
        /// counts or enumerates. Group type "A" marks LDAP groups, and Everyone gets the localized
        /// name as its RDN.
        /// </summary>
        private IQueryable<cf_v_user_group_in_role> NewGroupQueryToInternalDC(IQueryable<cf_usergroups> allGroups, bool isParticipant)
        {
            // Email and password are empty strings for groups, so the group and user projections
            // have the same shape and can be concatenated.
            return allGroups.Select(g => new cf_v_user_group_in_role
            {
                UniqueId = g.cf_tenant_group_mapping.FirstOrDefault().tenant_group_id,
                Id = g.group_id,
                Name = g.full_group_name,
                IsGroup = true,
                IsWinAccount = (g.group_type == "W"),
                IsLDAP = (g.group_type == "A"),
                IsParticipant = isParticipant,
                RoleId = isParticipant ? (int)RoleId.Consumer :
                         (g.cf_tenant_group_mapping.FirstOrDefault().cf_roles != null ? g.cf_tenant_group_mapping.FirstOrDefault().cf_roles.role_id : (int)RoleId.BUILTIN_NOROLE),
                // For built in Account,
                Sid = g.sid,
                RDN = g.group_id == -1 ? FormsResource.Properties.Resources.STR_EVERYONE : g.friendly_name ?? "",
                IsActivated = g.is_activated == 1,
                Email = "",
                Password = "",
                CanBeDelete = g.group_type != "A" && g.is_activated != 1,
            });
        }

        /// <summary>
        /// Projects users into internal rows inside the query, in the same shape as the group
        /// projection.
        /// </summary>
        private IQueryable<cf_v_user_group_in_role> NewUserQueryToInternalDC(IQueryable<cf_users> allUsers, bool isParticipant)
        {
            // A user can be deleted if it is a CymeTixUser, or an ActiveDirectoryUser with no
            // distinguished name, or any non-directory user that is deactivated. Active directory
            // users with a distinguished name are never deletable.
            return allUsers.Select(u => new cf_v_user_group_in_role
            {
                UniqueId = u.cf_tenant_user_mapping.FirstOrDefault().cf_tenant_user_id,
                Id = u.user_id,
                Name = u.username,
                IsGroup = false,
                IsWinAccount = (u.user_type == UserType.WindowsUserSID || u.user_type == UserType.WindowsUserType),
                IsLDAP = (u.user_type == UserType.ActiveDirectoryUser),
                IsParticipant = isParticipant,
                RoleId = isParticipant ? (int)RoleId.Consumer :
                         (u.cf_tenant_user_mapping.FirstOrDefault().cf_roles != null ? u.cf_tenant_user_mapping.FirstOrDefault().cf_roles.role_id : (int)RoleId.BUILTIN_NOROLE),
                // For built in Account,
                Sid = u.sid,
                RDN = u.displayname ?? "",
                IsActivated = u.is_activated == 1,
                Email = u.email,
                Password = u.password,
                CanBeDelete = u.user_type == UserType.CymeTixUser
            || (u.user_type == UserType.ActiveDirectoryUser && u.distinguished_name == null)  // Only CymeTix User can be deleted.
            || (u.user_type != UserType.ActiveDirectoryUser && u.is_activated == 0) // Their is no concept of active directory Users being remove since samAccountname can be repeated within the same domain or across multiple domains
            });
        }

        // This method does not sort the queryable, it's just to generate new queryable.
        private IQueryable<cf_v_user_group_in_role> NewGetSort(IQueryable<cf_v_user_group_in_role> allAccounts, string sort, bool isParticipant)
        {
            // Mapping table to map RoleId into sortable integer
            Expression<Func<cf_v_user_group_in_role, int>> role2Int = a => a.RoleId == (int)RoleId.BUILTIN_NOROLE ? -1 :
                                                                           a.RoleId == (int)RoleId.TenantAdmin ? 0 :
                                                                           a.RoleId == (int)RoleId.DesignerAdmin ? 1 :
                                                                           a.RoleId == (int)RoleId.Designer ? 2 :
                                                                           a.RoleId == (int)RoleId.WebWithDataAccess ? 3 :
                                                                           a.RoleId == (int)RoleId.Participant ? 4 :
                                                                           a.RoleId == (int)RoleId.Service ? 5 :
                                                                           a.RoleId == (int)RoleId.Consumer ? 6 : 7;

            // Every case adds a secondary key, so rows that tie on the main key come back in a
            // fixed order and paging stays consistent.
            switch (sort)
            {
                case "name_asc":
                    // Ties on Name are broken by Id in the same direction, so two accounts both
                    // named "sales" are ordered by their ids.
                    allAccounts = allAccounts.OrderBy(a => a.Name).ThenBy(a => a.Id);
                    break;
                case "name_des":
                    allAccounts = allAccounts.OrderByDescending(a => a.Name).ThenByDescending(a => a.Id);
                    break;
                case "displayname_asc":
                    allAccounts = allAccounts.OrderBy(a => a.RDN == "" ? a.Name : a.RDN).ThenBy(a => a.Id);
                    break;
                case "displayname_des":
                    allAccounts = allAccounts.OrderByDescending(a => a.RDN == "" ? a.Name : a.RDN).ThenByDescending(a => a.Id);
                    break;
                // Booleans order false before true, so users come before groups in ascending
                // order.
                case "type_asc":
                    // Sorting By two column
                    // http://stackoverflow.com/questions/16091618/linq-c-sharp-2-order-by-multiple-columns
                    allAccounts = allAccounts.OrderBy(a => a.IsGroup).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                case "type_des":
                    allAccounts = allAccounts.OrderByDescending(a => a.IsGroup).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                // Roles are ranked through role2Int. No role ranks -1 and TenantAdmin ranks 0, up
                // to Consumer at 6, and any other role ranks 7.
                case "role_asc":
                    allAccounts = allAccounts.OrderBy(role2Int).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                case "role_des":
                    allAccounts = allAccounts.OrderByDescending(role2Int).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                // Deactivated accounts come first in ascending order, then users before groups,
                // then the display name.
                case "license_asc":
                    allAccounts = allAccounts.OrderBy(a => a.IsActivated).ThenBy(a => a.IsGroup).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                case "license_des":
                    allAccounts = allAccounts.OrderByDescending(a => a.IsActivated).ThenByDescending(a => a.IsGroup).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                // Status sorting has two meanings. Participants are ordered by CanBeDelete. For
                // other accounts, status_asc puts active accounts first, because it orders
                // IsActivated descending.
                case "status_asc":  // For Participants, status = CanBeDelete,   For Regular User, status = IsActivated
                    allAccounts = isParticipant ? allAccounts.OrderBy(a => a.CanBeDelete).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN)) : allAccounts.OrderByDescending(a => a.IsActivated).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                case "status_des":  // For Participants, status = CanBeDelete,   For Regular User, status = IsActivated
                    allAccounts = isParticipant ? allAccounts.OrderByDescending(a => a.CanBeDelete).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN)) : allAccounts.OrderBy(a => a.IsActivated).ThenBy(a => (a.RDN == "" ? a.Name : a.RDN));
                    break;
                // An unknown or null sort orders by name ascending, the same as name_asc.
                default:
                    allAccounts = allAccounts.OrderBy(a => a.Name).ThenBy(a => a.Id);
                    break;
            }
            return allAccounts;
        }

        /// <summary>
        /// Generate an include where clause based on include string
        /// </summary>
        private Expression<Func<cf_v_user_group_in_role, bool>> NewGetIncludeQuery(string include)
        {
            // Entries are trimmed, so "user, group" works. The checks are tried in order: user and
            // group, then user, then group, then the invalid pairs. So "user,invalid_group"
            // returns every user.
            string[] inc = include.Split(',');
            // Asking for both users and groups removes the filter altogether.
            if (inc.Any(i => i.Trim() == "user") && inc.Any(i => i.Trim() == "group"))
            {
                return a => true;
            }
            if (inc.Any(i => i.Trim() == "user"))
            {
                return a => a.IsGroup == false;
            }
            if (inc.Any(i => i.Trim() == "group"))
            {
                return a => a.IsGroup == true;
            }

            // Both Includes
            if (inc.Any(i => i.Trim() == "invalid_user") && inc.Any(i => i.Trim() == "invalid_group"))
            {
                // Asking for both invalid kinds keeps every deactivated account, whether it is a
                // user or a group.
                return a => (!a.IsGroup && !a.IsActivated) || (a.IsGroup && !a.IsActivated);
            }
            if (inc.Any(i => i.Trim() == "invalid_group"))
            {
                return a => (a.IsGroup && !a.IsActivated);
            }
            if (inc.Any(i => i.Trim() == "invalid_user"))
            {
                return a => (!a.IsGroup && !a.IsActivated);
            }
            // No recognised keyword, for example an empty string, gives a filter that matches
            // nothing.
            return a => false;
        }

        /// <summary>
        /// When the provided offset exceeds the total number of results available, this
        /// method will return an "adjusted" offset that would yield a final page of results.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="totalCount"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private int autoCorrectOffset(int offset, int totalCount, int limit)
        {
            // A negative offset is clamped to the first row.
            if (offset < 0)
            {
                return 0;
            }
            // A valid offset is kept. With no limit, the offset is kept even when it is past the
            // end, so the page is empty.
            if (offset < totalCount || limit <= 0)
            {
                return offset;
            }
            // Moves the offset to the start of the last page. With 23 results and a limit of 10,
            // (22/10)*10 gives 20, so the last 3 rows are returned.
            int adjustedOffset = ((totalCount - 1) / limit) * limit;
            // With no results and a limit of 1, (−1/1)*1 gives −1, which this check sends to 0.
            // With a limit of 10, integer division already gives 0.
            if (adjustedOffset >= 0)
            {
                return adjustedOffset;
            }
            return 0;
        }
        #endregion

        #region New And Soon To Be Obselete Methods

        /// <summary>
        /// Lists tenant-0 named accounts: groups that are not of type "A", plus users of the SID,
        /// Windows, extended, workspace and service types. It matches names, sorts, applies the
        /// include filter, and pages everything as one query.
        /// </summary>
        public virtual UserGroupInternalDC NewGetPagedNamedAccounts(string filter, string sort, int offset, int limit, string include)
        {
            UserGroupInternalDC output = new UserGroupInternalDC();

            // Contains Everyone Keyword
            bool includeEveryoneGroup = FormsResource.Properties.Resources.STR_EVERYONE.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
            // Group filter, name filter is case-insensitive for now
            Expression<Func<cf_usergroups, bool>> groupWhereClause = group => group.group_type != "A"
                                                                                       && group.cf_tenant_group_mapping.Count > 0
                                                                                       && group.cf_tenant_group_mapping.FirstOrDefault().tenant_id == 0
                                                                                       && (group.full_group_name.Contains(filter)
                                                                                        || group.friendly_name.Contains(filter)
                                                                                        || (includeEveryoneGroup && group.group_id == -1));

            // select queryable and convert into corresponding typing.
            IQueryable<cf_v_user_group_in_role> completeQueryable = this.NewGroupQueryToInternalDC(EntityModelHelper.GetEntityContext(_WebApiContext.AppContext).cf_usergroups.Where(groupWhereClause), false);

            // User filter, name filter is case-insensitive for now
            Expression<Func<cf_users, bool>> userWhereClause = user => ((user.user_type == UserType.UserSID
                                                                            || user.user_type == UserType.WindowsUserType
                                                                            || user.user_type == UserType.UserSIDExtendedType
                                                                            || user.user_type == UserType.WindowsUserSID
                                                                            || user.user_type == UserType.Workspace
                                                                            || user.user_type == UserType.GeneralServiceUser)
                                                                            && user.cf_tenant_user_mapping.Count > 0
                                                                            && user.cf_tenant_user_mapping.FirstOrDefault().tenant_id == 0
                                                                       && (user.username.Contains(filter) || user.displayname.Contains(filter)));

            // select queryable and convert into corresponding typing.
            completeQueryable = completeQueryable.Concat(this.NewUserQueryToInternalDC(EntityModelHelper.GetEntityContext(_WebApiContext.AppContext).cf_users.Where(userWhereClause), false));

            // Sort by either `name` or `displayname` all accounts
            completeQueryable = NewGetSort(completeQueryable, sort, false);

            // The include filter is added after sorting. Because it is part of the same query,
            // TotalAccounts counts only the accounts it keeps.
            completeQueryable = completeQueryable.Where(this.NewGetIncludeQuery(include));

            // The count runs before the offset is corrected, and a past-the-end request is then
            // moved onto the last page.
            output.TotalAccounts = completeQueryable.Count();
            // For example, with 45 accounts, a limit of 20 and an offset of 100, the offset
            // becomes 40, and rows 41 to 45 are returned.
            offset = this.autoCorrectOffset(offset, output.TotalAccounts, limit);
            completeQueryable = completeQueryable.Skip(offset);
            if (limit > 0)
            {
                completeQueryable = completeQueryable.Take(limit);
            }

            output.Accounts = completeQueryable.ToList();
            return output;
        }

        /// <summary>
        /// Lists tenant-0 participants: groups of type "A", plus CymeTix, active directory and
        /// provisioned users. Rows are built with isParticipant set, so roles read Consumer and
        /// status sorting uses CanBeDelete.
        /// </summary>
        public virtual UserGroupInternalDC NewGetPagedParticipants(string filter, string sort, int offset, int limit, string include)
        {
            UserGroupInternalDC output = new UserGroupInternalDC();

            // Group filter, name filter is case-insensitive for now
            Expression<Func<cf_usergroups, bool>> groupWhereClause = group => group.group_type == "A"
                                                                                && group.cf_tenant_group_mapping.Count > 0
                                                                                && group.cf_tenant_group_mapping.FirstOrDefault().tenant_id == 0
                                                                                && (group.full_group_name.Contains(filter) || group.friendly_name.Contains(filter));

            // select queryable and convert into corresponding typing.
            IQueryable<cf_v_user_group_in_role> completeQueryable = this.NewGroupQueryToInternalDC(EntityModelHelper.GetEntityContext(_WebApiContext.AppContext).cf_usergroups.Where(groupWhereClause), true);

            // User filter, name filter is case-insensitive for now
            Expression<Func<cf_users, bool>> userWhereClause = user => ((user.user_type == UserType.CymeTixUser
                                                                          || user.user_type == UserType.ActiveDirectoryUser
                                                                          || user.user_type == UserType.ProvisionedUser)
                                                                   && user.cf_tenant_user_mapping.Count > 0
                                                                   && user.cf_tenant_user_mapping.FirstOrDefault().tenant_id == 0);
            // This user query is filtered by type and tenant but not yet by name, so the activated
            // count below is taken first.
            IQueryable<cf_users> userAccountQueryable = EntityModelHelper.GetEntityContext(_WebApiContext.AppContext).cf_users.Where(userWhereClause);
            // ActivatedParticipants counts every activated participant user in the tenant,
            // whatever the name filter, the include filter or the paging.
            output.ActivatedParticipants = userAccountQueryable.Where(u => u.is_activated == 1).Count();
            // The name filter applies only to the user rows in the page. Groups already had theirs
            // in groupWhereClause.
            userAccountQueryable = userAccountQueryable.Where(user => user.username.Contains(filter) || user.displayname.Contains(filter));
            // select queryable and convert into corresponding typing.
            completeQueryable = completeQueryable.Concat(this.NewUserQueryToInternalDC(userAccountQueryable, true));

            // Sort by either `name` or `displayname` all accounts
            completeQueryable = NewGetSort(completeQueryable, sort, true);

            // The include filter applies to groups and users alike, after the sort, as in
            // NewGetPagedNamedAccounts.
            completeQueryable = completeQueryable.Where(this.NewGetIncludeQuery(include));

            output.TotalAccounts = completeQueryable.Count();
            offset = this.autoCorrectOffset(offset, output.TotalAccounts, limit);
            completeQueryable = completeQueryable.Skip(offset);
            if (limit > 0)
            {
                completeQueryable = completeQueryable.Take(limit);
            }

            output.Accounts = completeQueryable.ToList();
            return output;
        }

        /// <summary>
        /// Resolves an identifier to a SID. Any value that is not "myself" and not an integer is
        /// returned as it is, on the assumption that it is already a SID.
        /// </summary>
        public virtual string TryParseSid(string id)
        {
            string sid = id;
            // "myself" is matched in any case, so "Myself" also returns the logged-on user's SID.
            if (string.Equals(id, "myself", StringComparison.InvariantCultureIgnoreCase))
            {
                sid = _WebApiContext.CurrentLogonUserStub.SID;
            }
            else
            {
                int userId = 0;
                // A numeric id such as "42" is looked up with GetSIDByUserId(42), and that
                // lookup's result is returned in place of the input.
                if (int.TryParse(id, out userId))
                {
                    sid = _WebApiContext.UserRepository.GetSIDByUserId(userId);
                }
            }
            return sid;
        }
        #endregion
    }
}
