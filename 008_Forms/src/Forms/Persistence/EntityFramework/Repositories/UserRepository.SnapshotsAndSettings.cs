/*
 * Partial UserRepository methods that read and write per-user settings and snapshot lookups
 * through the shared _dbContext. The settings are the time zone, task column layouts (per business
 * process or for the user as a whole), the split-report notification flag and dashboard settings
 * JSON. Only AddTimeZoneBySID calls SaveChanges. The column and dashboard setters only stage
 * changes in the context, so the caller must save for them to persist. GetCreateProfile finds or
 * creates the per-process profile that SetTaskShownColumns writes into.
 */
namespace Forms.Persistence.EntityFramework.Repositories {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.EntityModels.Repositories;
    using Obnevio.Forms.CommonUtils.Exceptions;
    
    public partial class UserRepository : IUserRepository {

        /// <summary>
        /// Under dbLock, sets the time zone on the profile found by sid, or adds a new profile to
        /// the user with that sid. It throws USER_NOT_EXIST when neither a profile nor a user
        /// exists.
        /// </summary>
        public void AddTimeZoneBySID(string sid, string tz) {
            lock (dbLock) {
                var userProfile = _GetUserProfileBySID(sid);
                if (userProfile == null) {
                    // No profile yet, so one is created through the user's user_profile
                    // collection.
                    var user = GetSingleUserBySid(sid);
                    if (user == null) {
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.USER_NOT_EXIST);
                    } else
                        user.user_profile.Add(new cf_user_profile { sid = sid, tz_setting = tz });
                } else
                    userProfile.tz_setting = tz;

                // Saving inside the lock means the lookup, change and save run one caller at a
                // time for callers sharing dbLock.
                _dbContext.SaveChanges();
            }
        }

         /// <summary>
         /// Returns null when either argument is empty. SingleOrDefault throws
         /// InvalidOperationException when two or more snapshots share the email. Only then is
         /// resumeId used, to keep the snapshots of that resume's approvers and take the first.
         /// With zero or one match, resumeId is ignored.
         /// </summary>
         public cf_user_snapshot GetNormalUserByEmailAndResumeId(string email, string resumeId) {
            if (String.IsNullOrEmpty(email) || String.IsNullOrEmpty(resumeId)) {
                return null;
            }
            
            try {
                return _dbContext.cf_user_snapshot.Where(u => u.email==email).SingleOrDefault();
            } catch (InvalidOperationException) {
                // must have been more than one match
                return _dbContext.cf_bp_instance_approvers.Where(ia => ia.resume_id == resumeId).Select(ia => ia.cf_user_snapshot).Where(u => u.email == email).FirstOrDefault();
            }
        }

        public cf_user_snapshot GetLatestSnapshot(cf_users user) {
            return user.GetLatestSnapshot();
        }

        public cf_user_snapshot GetSnapshotByUserId(int userId) {
            var user = Find(userId);
            return GetLatestSnapshot(user);
        }

        /// <summary>
        /// Returns null when no snapshot has that id.
        /// </summary>
        public string GetUsernameByUserSnapShotId(int snapshot_id) {
            return _dbContext.cf_user_snapshot.Where(a => a.id == snapshot_id).Select(a => a.username).FirstOrDefault();
        }

		/// <summary>
		/// Only the stored names are lowercased; searchFilter is compared as passed. Either name
		/// containing it adds the snapshot id.
		/// </summary>
		public List<int> GetSnapshotListBySearchName(string searchFilter) {
			return _dbContext.cf_user_snapshot.Where(a => a.displayname.ToLower().Contains(searchFilter) || a.username.ToLower().Contains(searchFilter))
                .Select(x=>x.id)
                .ToList();
		}

        /// <summary>
        /// Returns the existing profile for sid and bpId, or a new one added to the business
        /// process's collection. The new profile stays unsaved until the context is saved.
        /// </summary>
        private cf_user_profile_by_bp GetCreateProfile(string sid, int bpId) {
            var p = _dbContext.cf_user_profile_by_bp.FirstOrDefault(up => up.sid == sid && up.bp_id == bpId);
            if (p == null) {
                p = new cf_user_profile_by_bp { sid = sid };
                var bp = _dbContext.cf_business_processes.FirstOrDefault(b => b.bp_id == bpId);
                bp.cf_user_profile_by_bp.Add(p);
            }
            return p;
        }

        public  List<String> GetTaskShownColumns(string sid, int bpId) {
            var p = _dbContext.cf_user_profile_by_bp.FirstOrDefault(up => up.sid == sid && up.bp_id == bpId);
            if (p == null || !p.task_shown_columns.Any()) {
                // Fallback layout of seven columns when there is no profile or it has no column
                // rows.
                return new List<String> { "taskName", "instanceName", "taskStatus", "approverList", "creationDate", "dueDate", "priority" };
            }
            return p.task_shown_columns.OrderBy(c => c.rank).Select(c => c.column_name).ToList();
        }

        public void SetTaskShownColumns(string sid, int bpId, List<String> columns) {
            var p = GetCreateProfile(sid, bpId);
            // Old rows are marked Deleted so a later save removes them. ToList takes a copy before
            // their states change.
            p.task_shown_columns.ToList().ForEach(c => _dbContext.Entry(c).State = EntityState.Deleted);

            // The rank is the list position: ["taskName","dueDate"] stores ranks 0 and 1, which
            // GetTaskShownColumns sorts by.
            for (int i=0; i<columns.Count(); i++) {
                p.task_shown_columns.Add(new task_shown_columns { user_profile_id=p.id, column_name=columns[i], rank=i });
            }
        }

        /// <summary>
        /// Layout stored on the cf_users row rather than a per-process profile. The default adds
        /// "process" ahead of the seven per-process columns.
        /// </summary>
        public List<string> GetUserTaskShownColumns(string sid) {
            var p = _dbContext.cf_users.FirstOrDefault(u => u.sid == sid);
            if (p == null || !p.task_shown_columns.Any()) {
                return new List<String> { "process", "taskName", "instanceName", "taskStatus", "approverList", "creationDate", "dueDate", "priority" };
            }
            return p.task_shown_columns.OrderBy(c => c.rank).Select(c => c.column_name).ToList();
        }

        public void SetUserTaskShownColumns(string sid, List<String> columns) {
            var p = _dbContext.cf_users.FirstOrDefault(u => u.sid == sid);
            // Same replace-all as SetTaskShownColumns, but the new rows carry user_id instead of
            // user_profile_id.
            p.task_shown_columns.ToList().ForEach(c => _dbContext.Entry(c).State = EntityState.Deleted);

            for (int i = 0; i < columns.Count(); i++) {
                p.task_shown_columns.Add(new task_shown_columns { user_id = p.user_id, column_name = columns[i], rank = i });
            }
        }

        public cf_user_profile GetUserProfileSettings(int userId) {
            // First profile for the user id, or null.
            return _dbContext.cf_user_profile.FirstOrDefault(u => u.user_id == userId);
        }

        public cf_user_profile GetUserProfileSettings(string sid) {
            // First profile for the sid, or null.
            return _dbContext.cf_user_profile.FirstOrDefault(u => u.sid == sid);
        }

        public void SetSplitReportNotification(IEntityContext appContext, string sid, bool showSplitReportNotification) {
            cf_user_profile.SetSplitReportNotification(appContext, sid, showSplitReportNotification);
        }

        /// <summary>
        /// A user setting of true or false always wins; the group value is used only when the user
        /// has none. With user false and group true, the result is false. With user null and group
        /// true, it is true. With both unset, it is false.
        /// </summary>
        public bool GetSplitReportNotification(IEntityContext appContext, string sid, IEnumerable<int> groupIds) {
            bool showSplitReportNotification = false;

            bool? userProfileShowSplitReportNotification = cf_user_profile.GetUserSplitReportNotification(appContext, sid);

            bool groupProfileShowSplitReportNotification = cf_usergroups.GetGroupSplitReportNotification(appContext, groupIds);


            if (userProfileShowSplitReportNotification == null) {
                if (groupProfileShowSplitReportNotification) {
                    showSplitReportNotification = true;
                }
            } else {
                showSplitReportNotification = userProfileShowSplitReportNotification.Value;
            }
            return showSplitReportNotification;
        }

        public void SetDashboardSetting(int userId, int dashId, string settings) {
            // Only activated users (is_activated == 1) are found; for anyone else the call does
            // nothing.
            var user = _dbContext.cf_users.FirstOrDefault(u => u.user_id == userId && u.is_activated == 1);
            if (user != null) {
                // Adds a row for a dashboard the user has no settings for yet, else overwrites its
                // JSON.
                var dash = user.dashboards_by_user.FirstOrDefault(d => d.dashboard_id == dashId);
                if (dash == null) {
                    dash = new dashboards_by_user {
                        user_id = userId,
                        settings_json = settings,
                        dashboard_id = dashId
                    };
                    user.dashboards_by_user.Add(dash);
                } else
                    dash.settings_json = settings;
            }
        }

        /// <summary>
        /// Returns zero or one JSON strings. The list is empty for an inactive or unknown user, a
        /// missing dashboard row or empty settings_json.
        /// </summary>
        public List<string> GetDashboardSetting(int userId, int dashId) {
            dashboards_by_user d = null;
            List<string> settings = new List<string>();
            var user = _dbContext.cf_users.FirstOrDefault(u => u.user_id == userId && u.is_activated == 1);
            if (user != null) { 
                d = user.dashboards_by_user.FirstOrDefault(x => x.dashboard_id == dashId);
                if (d != null && !String.IsNullOrEmpty(d.settings_json))
                   settings.Add( d.settings_json );
            }
            return settings;
        }
    }
}
