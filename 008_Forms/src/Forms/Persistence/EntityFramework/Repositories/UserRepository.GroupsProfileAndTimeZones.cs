/*
 * Reads and writes per-user data through the Entity Framework context: group listings with their
 * roles, favourite id lists, avatar images, profile preferences such as sort order and page
 * hashes, and time zones. Most methods find the user's cf_user_profile row by sid through
 * _GetUserProfileBySID. When that row is missing, the setters add a new one to the user found by
 * GetSingleUserBySid, and throw UserNotFound_3 if there is no such user. Time-zone reads try the
 * zone stored in the user's profile first, then the ServerTZ option, then the machine's local
 * zone.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using WebCommonCtrls;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public partial class UserRepository : IUserRepository, IEntityRepository<cf_users>, IDisposable
    {
        public List<cf_v_user_group_in_role> GetAuthorizedGroups(int bpid, int option = 0)
        {
            // The filter is applied only in the bpid == -1 branch. Option 1 keeps every type
            // except "A", option 2 keeps only "A", and any other option keeps the four types W, L,
            // A and F.
            Expression<Func<cf_usergroups, bool>> grpsAndUsers;

            if (bpid == -1)
            {
                if (option == 1)
                    grpsAndUsers = g => g.group_type != "A";
                else if (option == 2) // -L -W -F
                    grpsAndUsers = g => g.group_type == "A";
                else
                    grpsAndUsers = g => g.group_type == "W" || g.group_type == "L" || g.group_type == "A" || g.group_type == "F";
            }
            else
            {
                grpsAndUsers = g => g.group_type == "W" || g.group_type == "L" || g.group_type == "A" || g.group_type == "F";
            }

            List<cf_v_user_group_in_role> grps;

            if (bpid != -1)
            {

                // These are inner joins, so a role assignment for this bpid is dropped when its
                // group_id has no cf_usergroups row.
                var query =
                    from ur in _dbContext.cf_usergroups_in_role.Where(ur => ur.bizprocess_applied == bpid)
                    join ug in _dbContext.cf_usergroups on ur.group_id equals ug.group_id
                    select new
                    {
                        group_role_id = ur.group_role_id,
                        group_id = ur.group_id,
                        full_group_name = ug.full_group_name,
                        group_type = ug.group_type,
                        role_id = ur.role_id,
                        sid = ug.sid,
                        friendly_name = ug.friendly_name,
                        is_activated = ug.is_activated
                    };

                var roles = _dbContext.cf_roles;

                // The second inner join also drops assignments whose role_id has no cf_roles row.
                // Items sort by RDN, or by Name when RDN is empty; for example RDN "" with Name
                // "Sales" sorts as "Sales".
                grps =
                    query.Join(roles, q => q.role_id, r => r.role_id, (q, r) => new cf_v_user_group_in_role
                    {
                        UniqueId = q.group_role_id,
                        Id = q.group_id,
                        Name = q.full_group_name,
                        IsGroup = true,
                        IsWinAccount = q.group_type == "W" ? true : false,
                        IsParticipant = q.group_type == "A" ? true : false,
                        RoleId = r.role_id,
                        Sid = q.sid,
                        RDN = q.friendly_name,
                        IsActivated = q.is_activated==1?true:false
                    }).OrderBy(ug => string.IsNullOrEmpty(ug.RDN) ? ug.Name : ug.RDN).ToList();
            }
            else
            {
                // Lists groups mapped to tenant 0, with no business-process role. IsParticipant is
                // false even for type "A", RoleId falls back to 0 when the mapping has no role,
                // and a null friendly name becomes "" so the sort uses Name.
                grps =(from gr in _dbContext.cf_tenant_group_mapping.Where(tm => tm.tenant_id == 0)
                    join g in _dbContext.cf_usergroups.Where(grpsAndUsers)
                    on gr.group_id equals g.group_id
                    select new cf_v_user_group_in_role
                    {
                        UniqueId = gr.tenant_group_id,
                        Id = gr.group_id,
                        Name = g.full_group_name,
                        IsGroup = true,
                        IsWinAccount = (g.group_type == "W") ? true : false,
                        IsParticipant = false,
                        RoleId = (gr.cf_roles == null) ? 0 : gr.cf_roles.role_id,
                        Sid = g.sid,
                        RDN = (g.friendly_name == null) ? "" : g.friendly_name,
                        IsActivated = (g.is_activated == 1) ? true : false
                    }).OrderBy(g => string.IsNullOrEmpty(g.RDN) ? g.Name : g.RDN).ToList();
            }

            return grps;
        }

        /// <summary>
        /// fav_bp_list holds ids separated by semicolons; for example "3;7" gives [3, 7]. int.Parse
        /// throws on any piece that is not a number, including the empty piece left by a trailing
        /// ";". A missing profile or an empty list gives an empty list.
        /// </summary>
        public List<int> GetFavList(string sid)
        {
            cf_user_profile user = _GetUserProfileBySID(sid);
            if (user != null && !string.IsNullOrEmpty(user.fav_bp_list))
            {
                return (from id in user.fav_bp_list.Split(';') select int.Parse(id)).ToList();
            }
            else
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Parses fav_view_list with the same rules as GetFavList.
        /// </summary>
        public List<int> GetFavViewList(string sid)
        {
            cf_user_profile user = _GetUserProfileBySID(sid);
            if (user != null && !string.IsNullOrEmpty(user.fav_view_list))
            {
                return (from id in user.fav_view_list.Split(';') select int.Parse(id)).ToList();
            }
            else
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Returns the sid of the first user whose lfds_sid matches, or null when no user matches.
        /// </summary>
        public string GetOldSidFromLfdsSid(string LfdsSid)
        {
            var user = _dbContext.cf_users.FirstOrDefault(u => u.lfds_sid == LfdsSid);
            if (user != null)
            {
                return user.sid;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// First removes the file rows for the old original image and both thumbnails. Then, if
        /// uniqueIdentifier parses as a Guid, that file becomes the new original and two thumbnails
        /// are made from it. Otherwise the avatar reference is cleared.
        /// </summary>
        public void UpdateAvatar(string sid, string uniqueIdentifier)
        {
            var currentUser = GetSingleUserBySid(sid);
            if (currentUser == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UserNotFound_3);
            }
            if (currentUser.avatar != null)
            {
                if (currentUser.avatar.thumbnail1 != null)
                {
                    var a1 = _dbContext.file_table.FirstOrDefault(f => f.unique_id == currentUser.avatar.thumbnail1);
                    if (a1 != null)
                        _dbContext.file_table.Remove(a1);
                }
                if (currentUser.avatar.thumbnail2 != null)
                {
                    var a2 = _dbContext.file_table.FirstOrDefault(f => f.unique_id == currentUser.avatar.thumbnail2);
                    if (a2 != null)
                        _dbContext.file_table.Remove(a2);
                }
                var oi = _dbContext.file_table.FirstOrDefault(f => f.unique_id == currentUser.avatar.original);
                if (oi != null)
                    _dbContext.file_table.Remove(oi);
            }
            else
            {
                // Creates an avatar object so the assignments below have a target when the user
                // had none.
                currentUser.avatar = new avatar();
            }
            Guid ui;
            if (Guid.TryParse(uniqueIdentifier, out ui))
            {
                var imgService = new LFImageService();

                currentUser.avatar.original = ui;
                // The file with this Guid must exist, because o is dereferenced without a null
                // check.
                var o = _dbContext.file_table.FirstOrDefault(f => f.unique_id == ui);
                // udpate thumbnails
                var fileRepo = new FileRepository(_appContext);
                // Icons are copied as they are, and every other type is recompressed. Both
                // thumbnails are stored as "image/png" under the original file name and the user's
                // id, and the returned ids become the thumbnail references. The second thumbnail
                // differs only in the argument 28 passed to CompressImage instead of 40.
                currentUser.avatar.thumbnail1 = fileRepo.InsertNewFile(o.file_name, "image/png", (CompressFile(o.file_type) ? imgService.CompressImage(new MemoryStream(o.data), 40, true) : o.data), currentUser.user_id);
                currentUser.avatar.thumbnail2 = fileRepo.InsertNewFile(o.file_name, "image/png", (CompressFile(o.file_type) ? imgService.CompressImage(new MemoryStream(o.data), 28, true) : o.data), currentUser.user_id);
            }
            else
            {
                // When uniqueIdentifier is not a Guid, the avatar is dropped, and any old image
                // rows have already been removed above.
                currentUser.avatar = null;
            }
        }

        bool CompressFile(string type)
        {
            // Returns true for every type except "image/x-icon".
            return type != "image/x-icon";
        }

        internal cf_user_profile _GetUserProfileBySID(string sid)
        {
            // Returns the first profile with this sid, or null when there is none.
            return _dbContext.cf_user_profile.FirstOrDefault(up => up.sid == sid);
        }

        public int GetShowPaletteOfProcessModeler(string sid)
        {
            var userprofile = _GetUserProfileBySID(sid);
            if (userprofile != null)
            {
                return userprofile.show_pm_palette;
            }
            // Returns 1 when the user has no profile.
            return 1;//default value
        }

        public string GetManageSortBy(string sid)
        {
            var userprofile = _GetUserProfileBySID(sid);
            if (userprofile != null)
            {
                // Returns "date_des" when the profile has no stored sort order.
                return userprofile.manage_sortby ?? "date_des";
            }
            return "date_des"; //default value
        }

        /// <summary>
        /// Updates the existing profile, or else adds a new profile to the user that holds only
        /// this sort order.
        /// </summary>
        public void SetManageSortBy(string sid, string sortby)
        {
            var userprofile = _GetUserProfileBySID(sid);

            if (userprofile != null)
            {
                userprofile.manage_sortby = sortby;
            }
            else
            {
                var user = GetSingleUserBySid(sid);
                if (user == null) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UserNotFound_3);
                user.user_profile.Add(new cf_user_profile() { sid = sid, manage_sortby = sortby });
            }
        }

        /// <summary>
        /// Maps a page name to its stored hash column. An unknown page or a missing profile gives
        /// "", while a known page can still return null if that column is unset.
        /// </summary>
        public string GetHash(string sid, string pagename)
        {
            var userprofile = _GetUserProfileBySID(sid);

            if (userprofile != null)
            {
                switch (pagename)
                {
                    case "MyTasks":
                        return userprofile.my_task_hash;
                    case "MyInstances":
                        return userprofile.my_instance_hash;
                    case "Manage":
                        return userprofile.manage_hash;
                    default: return "";
                }
            }
            return "";
        }

        /// <summary>
        /// On an existing profile, an unknown page name changes nothing. When there is no profile,
        /// a new row holding the sid is added even for an unknown page name.
        /// </summary>
        public void SetHash(string sid, string pagename, string hash)
        {
            var userprofile = _GetUserProfileBySID(sid);
            if (userprofile != null)
            {
                switch (pagename)
                {
                    case "MyTasks":
                        userprofile.my_task_hash = hash;
                        break;
                    case "MyInstances":
                        userprofile.my_instance_hash = hash;
                        break;
                    case "Manage":
                        userprofile.manage_hash = hash;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                var user = GetSingleUserBySid(sid);
                if (user == null) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.UserNotFound_3);
                var up = new cf_user_profile() { sid = sid };
                switch (pagename)
                {
                    case "MyTasks":
                        up.my_task_hash = hash;
                        break;
                    case "MyInstances":
                        up.my_instance_hash = hash;
                        break;
                    case "Manage":
                        up.manage_hash = hash;
                        break;
                }
                user.user_profile.Add(up);
            }
        }

        public string GetServerTimeZone()
        {
            string tz = "";
            var tzOption = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "ServerTZ");

            // The catch covers both a missing ServerTZ option, where tzOption is null, and an id
            // this machine does not recognise.
            try
            {
                tz = TimeZoneInfo.FindSystemTimeZoneById(tzOption.optionvalue).Id;
            }
            catch
            {
                // Clears the cache so that Local reflects the machine's current zone setting.
                TimeZoneInfo.ClearCachedData();
                tz = TimeZoneInfo.Local.Id;
            }

            return tz;
        }

        /// <summary>
        /// Returns the profile's zone id when it names a valid system zone. Any failure, such as an
        /// unknown user, no profile, or a null or unknown id, falls through to the server zone.
        /// That zone is then passed to AddTimeZoneBySID for a non-empty sid, so the next call may
        /// find it.
        /// </summary>
        public string TryGetTimeZoneBySID(string sid)
        {
            try
            {
                if (!string.IsNullOrEmpty(sid))
                {
                    var profile = GetUserBySID(sid).user_profile.FirstOrDefault();
                    // The result is discarded; this call only checks the id, because
                    // FindSystemTimeZoneById throws when the id is unknown.
                    TimeZoneInfo tz = TimeZoneInfo.FindSystemTimeZoneById(profile.tz_setting);
                    return profile.tz_setting;
                }
            }
            catch
            {
                // do nothing
            }

            var serverTZSetting = GetServerTimeZone();
            // A null or empty sid still gets the server zone, but nothing is passed to
            // AddTimeZoneBySID.
            if (!string.IsNullOrEmpty(sid))
            {
                AddTimeZoneBySID(sid, serverTZSetting);
            }
            return serverTZSetting;
        }
        /// <summary>
        /// Follows the same fallback order as TryGetTimeZoneBySID but returns display names, and
        /// does not store the server zone for the user.
        /// </summary>
        public string TryGetTimeZoneDisplayNameBySID(string sid)
        {
            try
            {
                if (!string.IsNullOrEmpty(sid))
                {
                    var profile = GetUserBySID(sid).user_profile.FirstOrDefault();
                    return TimeZoneInfo.FindSystemTimeZoneById(profile.tz_setting).DisplayName;
                }
            }
            catch
            {
                // do nothing
            }

            string tz = "";
            // Repeats the logic of GetServerTimeZone but returns DisplayName instead of Id.
            var tzOption = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "ServerTZ");

            try
            {
                tz = TimeZoneInfo.FindSystemTimeZoneById(tzOption.optionvalue).DisplayName;
            }
            catch
            {
                TimeZoneInfo.ClearCachedData();
                tz = TimeZoneInfo.Local.DisplayName;
            }

            return tz;
        }
    }
}
