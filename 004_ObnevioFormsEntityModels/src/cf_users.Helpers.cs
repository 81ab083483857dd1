namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class cf_users
    {
        /// <summary>
        /// The named users: the Forms, local, web and Windows accounts, without the built-in ones.
        /// </summary>
        public static List<cf_users> GetAllNamedUsers(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Where(u => u.user_id > -1
                && (u.user_type == UserType.Forms || u.user_type == UserType.LocalUser || u.user_type == UserType.WebUser || u.user_type == UserType.WinUser)).ToList();
        }

        /// <summary>
        /// The activated users that have one of the SIDs.
        /// </summary>
        public static List<cf_users> GetActiveUsersBySID(IEntityContext appContext, string[] sids)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Where(u => u.is_activated == 1 && sids.Contains(u.sid)).ToList();
        }

        /// <summary>
        /// Those of the SIDs that belong to a user.
        /// </summary>
        public static string[] GetSIDListOfExistingAccount(IEntityContext appContext, string[] sids)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Where(u => sids.Contains(u.sid)).Select(u => u.sid).ToArray();
        }

        /// <summary>
        /// The user of the SID, else the user of the name, else the built-in SYSTEM user: a process or form
        /// imported from another server keeps its creator where this server knows the account.
        /// </summary>
        public static cf_users TryToMatchUser(IEntityContext appContext, string sid, string username)
        {
            var users = EntityModelHelper.GetEntityContext(appContext).cf_users;
            return (string.IsNullOrEmpty(sid) ? null : users.FirstOrDefault(u => u.sid == sid))
                ?? (string.IsNullOrEmpty(username) ? null : users.OrderBy(u => u.user_id).FirstOrDefault(u => u.username == username))
                ?? GetSingleUserById(appContext, BuiltInUsers.SYSTEM);
        }

        /// <summary>
        /// The row seeded as user -6 ("_dummyFirst$") that keeps the repository administrator's login.
        /// </summary>
        public static cf_users GetSingleDummyUser(IEntityContext appContext)
        {
            return GetSingleUserById(appContext, DummyUserId);
        }

        /// <summary>
        /// The row seeded as user -1 ("_dummyAngent$") that keeps the Forms agent's repository account.
        /// </summary>
        public static cf_users GetSingleFormsAgent(IEntityContext appContext)
        {
            return GetSingleUserById(appContext, FormsAgentUserId);
        }

        /// <summary>
        /// The named user with the lowest id that holds the System Administrator role in a tenant.
        /// </summary>
        public static cf_users GetFirstSysAdminUser(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Where(u => u.user_id > 0
                && u.cf_tenant_user_mapping.Any(m => m.cf_roles.role_name == cf_roles.SystemAdminRoleName)).OrderBy(u => u.user_id).FirstOrDefault();
        }

        /// <summary>
        /// Deactivates every named user and every group; the caller commits.
        /// </summary>
        public static void DisableAllUsersAndGroups(IEntityContext appContext)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            foreach (var user in context.cf_users.Where(u => u.user_id > 0 && u.is_activated != 0).ToList())
            {
                user.is_activated = 0;
            }
            foreach (var group in context.cf_usergroups.Where(g => g.is_activated != 0).ToList())
            {
                group.is_activated = 0;
            }
        }

        /// <summary>
        /// The activated named users (no built-in account) of the name.
        /// </summary>
        public static List<cf_users> GetActivatedNormalUserByName(IEntityContext appContext, string username)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Where(u => u.user_id > 0 && u.is_activated != 0 && u.username == username).ToList();
        }

        /// <summary>
        /// The e-mail address of each activated user with an address whose name or SID is listed, by SID.
        /// </summary>
        public static Dictionary<string, string> GetUserEmailsByFullName(IEntityContext appContext, string[] userNamesOrSids)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users
                .Where(u => u.is_activated != 0 && u.email != null && u.email != "" && (userNamesOrSids.Contains(u.username) || userNamesOrSids.Contains(u.sid)))
                .ToList().GroupBy(u => u.sid).ToDictionary(g => g.Key, g => g.First().email);
        }

        /// <summary>
        /// The SIDs of the users whose name, or SID, is the given one.
        /// </summary>
        public static List<string> GetSIDsFromUserName(IEntityContext appContext, string userNameOrSid)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Where(u => u.username == userNameOrSid || u.sid == userNameOrSid)
                .Select(u => u.sid).ToList();
        }

        private const int DummyUserId = -6;
        private const int FormsAgentUserId = -1;

        /// <summary>
        /// The account type, under the name the user data contracts read.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public UserType UserType => this.user_type;
    }
}
