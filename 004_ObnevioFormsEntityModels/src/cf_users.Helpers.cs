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
    }
}
