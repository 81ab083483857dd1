/*
 * A user account aggregate root: name, display name, email, SIDs and account type, password and
 * salt strings, activation and admin flags. It has navigation collections to API authentication
 * settings, tenant and role mappings, groups, profiles and snapshots. Static lookups query the
 * context's cf_users set by id, SID or name and return the first match or null. GetLatestSnapshot
 * works on the loaded snapshot collection, creating one from the current fields when there is
 * none; the caller persists it by committing.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_users : IAggregateRoot
    {
        public virtual ICollection<cf_api_basic_auth> cf_api_basic_auth { get; set; }
        public virtual ICollection<cf_api_oauth> cf_api_oauth { get; set; }
        public virtual ICollection<cf_api_query_string_auth> cf_api_query_string_auth { get; set; }
        public virtual ICollection<cf_tenant_user_mapping> cf_tenant_user_mapping { get; set; }
        public virtual ICollection<cf_user_profile> user_profile { get; set; }
        public virtual ICollection<cf_users_in_role> cf_users_in_role { get; set; }
        public virtual ICollection<cf_usergroups> cf_usergroups { get; set; }
        public string displayname { get; set; }
        public string email { get; set; }
        /// <summary>
        /// 0 means deactivated; IsActivated treats any other value as activated.
        /// </summary>
        public short is_activated { get; set; }
        public short is_lfadmin { get; set; }
        public string distinguished_name { get; set; }
        public string lfds_sid { get; set; }
        public string password { get; set; }
        public virtual ICollection<prediction_engine_security> prediction_engine_security { get; set; }
        public virtual ICollection<round_robin_distribution> round_robin_distribution { get; set; }
        public string salt { get; set; }
        public string sid { get; set; }
        /// <summary>
        /// Built-in accounts use negative ids: -1 for the Forms agent row and -6 for the dummy row.
        /// The named-user helpers filter on ids above 0, or above -1 in GetAllNamedUsers.
        /// </summary>
        public int user_id { get; set; }
        public UserType user_type { get; set; }
        public string username { get; set; }
        public virtual ICollection<cf_user_snapshot> cf_user_snapshot { get; set; }
    
        /// <summary>
        /// Takes a nullable id. A null id equals no stored user_id, so it yields null, as does an
        /// id with no row.
        /// </summary>
        public static cf_users GetSingleUserById(IEntityContext appContext, int? userId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.FirstOrDefault(u => u.user_id == userId);
        }

        /// <summary>
        /// Returns the first user with the SID, or null when none has it.
        /// </summary>
        public static cf_users GetSingleUserBySid(IEntityContext appContext, string sid, UserPreLoading preLoading = UserPreLoading.None)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_users.FirstOrDefault(u => u.sid == sid);
        }

        public static cf_users GetUserBySID(IEntityContext appContext, string sid)
        {
            return GetSingleUserBySid(appContext, sid, UserPreLoading.None);
        }

        /// <summary>
        /// The newest snapshot of this user; when the user has none, a new one is taken from the user's
        /// current values and added to its snapshots, so it is saved with the next commit.
        /// </summary>
        public cf_user_snapshot GetLatestSnapshot()
        {
            // The null-conditional covers a user whose snapshot collection was never set. The
            // snapshot with the highest id counts as the newest.
            var latest = this.cf_user_snapshot?.OrderByDescending(s => s.id).FirstOrDefault();
            if (latest == null)
            {
                // The new snapshot copies the user's current identity fields and points back to
                // this user.
                latest = new cf_user_snapshot
                {
                    user_id = this.user_id,
                    username = this.username,
                    displayname = this.displayname,
                    email = this.email,
                    sid = this.sid,
                    user_type = this.user_type,
                    cf_users = this
                };
                // A collection is created here so the Add below cannot fail on a user loaded
                // without snapshots.
                if (this.cf_user_snapshot == null)
                {
                    this.cf_user_snapshot = new HashSet<cf_user_snapshot>();
                }
                // Adding it to the collection stages the snapshot. A second call before saving
                // finds it as the only entry and returns the same instance instead of making
                // another.
                this.cf_user_snapshot.Add(latest);
            }
            return latest;
        }
    
        /// <summary>
        /// Not stored; derived from is_activated so callers get a bool instead of the short flag.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsActivated => this.is_activated != 0;
            public int? avatar_id { get; set; }
        public virtual avatar avatar { get; set; }
        public virtual ICollection<task_shown_columns> task_shown_columns { get; set; }
        public virtual ICollection<dashboards_by_user> dashboards_by_user { get; set; }

        /// <summary>
        /// A participant account, signed in through a participant or a local participant login.
        /// </summary>
        public bool IsParticipantUser()
        {
            // Both participant account types count; every other UserType gives false.
            return this.user_type == UserType.Participant || this.user_type == UserType.ParticipantLocal;
        }
    
        public string GetDisplayName()
        {
            // Falls back to the username when the display name is null or empty, the same rule as
            // cf_user_snapshot.GetDisplayName.
            return string.IsNullOrEmpty(this.displayname) ? this.username : this.displayname;
        }

        public static string GetEmailBySID(IEntityContext appContext, string sid)
        {
            // Null both when no user has the SID and when that user has no address, since ?. stops
            // at a missing user.
            return GetSingleUserBySid(appContext, sid)?.email;
        }

        public static List<string> GetUserNameBySID(IEntityContext appContext, IEnumerable<string> sids)
        {
            // The SIDs are buffered once for the Contains test. One username comes back per
            // matching user, in no set order; SIDs with no user add nothing.
            var list = sids.ToList();
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Where(u => list.Contains(u.sid)).Select(u => u.username).ToList();
        }

        public static cf_users GetActiveUserByName(IEntityContext appContext, string username)
        {
            // The first activated user with that name, or null; a deactivated account of the same
            // name is skipped.
            return EntityModelHelper.GetEntityContext(appContext).cf_users.FirstOrDefault(u => u.username == username && u.is_activated != 0);
        }
    }
}
