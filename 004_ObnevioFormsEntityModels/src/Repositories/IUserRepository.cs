/*
 * The contract of UserRepository (008), as its callers use it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Inherits IEntityRepository&lt;cf_users&gt;, so its generic members work on cf_users rows;
    /// the lookups below are keyed mostly by a user's SID string or numeric user id.
    /// </summary>
    public interface IUserRepository : IEntityRepository<cf_users>
    {
        /// <summary>
        /// This list, the next two and GetAuthorizedGroups and GetAuthorizedUsers all return rows
        /// of the cf_v_user_group_in_role view, not cf_users entities.
        /// </summary>
        List<cf_v_user_group_in_role> GetLDAPAndParticipantAccounts();

        List<cf_v_user_group_in_role> GetNamedAccounts();

        /// <summary>
        /// tenantId defaults to 0, so a caller that omits it passes 0.
        /// </summary>
        List<cf_v_user_group_in_role> GetSystemAuthorizedUsers(int tenantId = 0);

        /// <summary>
        /// option defaults to 0 here, while GetAuthorizedUsers requires it.
        /// </summary>
        List<cf_v_user_group_in_role> GetAuthorizedGroups(int bpid, int option = 0);

        List<int> GetFavList(string sid);

        List<int> GetFavViewList(string sid);

        string GetOldSidFromLfdsSid(string LfdsSid);

        void UpdateAvatar(string sid, string uniqueIdentifier);

        int GetShowPaletteOfProcessModeler(string sid);

        /// <summary>
        /// This getter and SetManageSortBy below both take the user's sid, and GetHash and SetHash
        /// take a pagename as well.
        /// </summary>
        string GetManageSortBy(string sid);

        void SetManageSortBy(string sid, string sortby);

        string GetHash(string sid, string pagename);

        void SetHash(string sid, string pagename, string hash);

        /// <summary>
        /// Takes no SID, unlike the three time-zone methods after it.
        /// </summary>
        string GetServerTimeZone();

        string TryGetTimeZoneBySID(string sid);

        string TryGetTimeZoneDisplayNameBySID(string sid);

        void AddTimeZoneBySID(string sid, string tz);

        cf_user_snapshot GetNormalUserByEmailAndResumeId(string email, string resumeId);

        cf_user_snapshot GetLatestSnapshot(cf_users user);

        cf_user_snapshot GetSnapshotByUserId(int userId);

        string GetUsernameByUserSnapShotId(int snapshot_id);

        List<int> GetSnapshotListBySearchName(string searchFilter);

        /// <summary>
        /// The task-column pair takes a process id (bpId) besides the SID; GetUserTaskShownColumns
        /// and SetUserTaskShownColumns take only the SID.
        /// </summary>
        List<String> GetTaskShownColumns(string sid, int bpId);

        void SetTaskShownColumns(string sid, int bpId, List<String> columns);

        List<string> GetUserTaskShownColumns(string sid);

        void SetUserTaskShownColumns(string sid, List<String> columns);

        /// <summary>
        /// Overloaded: one form takes the user id, the next takes the SID.
        /// </summary>
        cf_user_profile GetUserProfileSettings(int userId);

        cf_user_profile GetUserProfileSettings(string sid);

        /// <summary>
        /// Both split-report notification methods take the caller's IEntityContext as a parameter;
        /// the getter also takes a set of group ids.
        /// </summary>
        void SetSplitReportNotification(IEntityContext appContext, string sid, bool showSplitReportNotification);

        bool GetSplitReportNotification(IEntityContext appContext, string sid, IEnumerable<int> groupIds);

        void SetDashboardSetting(int userId, int dashId, string settings);

        List<string> GetDashboardSetting(int userId, int dashId);

        cf_users GetSingleUserById(int userId);

        /// <summary>
        /// GetSingleUserBySid and GetUserBySID have the same signature, a sid string in and a
        /// cf_users out.
        /// </summary>
        cf_users GetSingleUserBySid(string sid);

        cf_users GetUserBySID(string sid);

        IEnumerable<cf_users> GetUsersBySID(IEnumerable<string> sids);

        /// <summary>
        /// Goes from a user id to the SID string, the opposite direction of the SID lookups above.
        /// </summary>
        string GetSIDByUserId(int userId);

        cf_usergroups GetSingleUsergroupBySId(string sid);

        bool IsParticipantUser(string sid);

        /// <summary>
        /// The form drafts that the user with the given SID saved.
        /// </summary>
        IQueryable<cf_form_submissions> GetDrafts(string sid);

        /// <summary>
        /// An overload of GetDrafts that takes the cf_users entity instead of its SID. Both forms
        /// return IQueryable, so a caller can add filters or paging before the query runs.
        /// </summary>
        IQueryable<cf_form_submissions> GetDrafts(cf_users user);

        /// <summary>
        /// Deactivates the accounts that sign in through the repository, and saves.
        /// </summary>
        void DisableAllRepositoryUsers();

        /// <summary>
        /// Construct the query of the authorized user
        /// </summary>
        /// <param name="option">1 for internal, 2 for external, any other value for all</param>
        Expression<Func<cf_users, bool>> GetAuthorizedUsersExpression(int bpid, int tenantId, int option);

        /// <summary>
        /// Takes the same three arguments as GetAuthorizedUsersExpression. It returns a list of
        /// cf_v_user_group_in_role rows, not an expression over cf_users.
        /// </summary>
        List<cf_v_user_group_in_role> GetAuthorizedUsers(int bpid, int tenantId, int option);
    }
}
