/*
 * Holds one user's personal settings keyed by sid, with static helpers that read or change them
 * through the entity context. Lists such as favourite processes and views are stored as
 * semicolon-separated id strings and parsed on read. Setters find the profile by sid. If there is
 * none, they get the user's id from cf_users and stage a new profile. Some setters save at once,
 * while UpdataFavStatus and UpdateFavViewList leave their changes pending on the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Activation;
using FormsResource;
using Obnevio.Forms.EntityModels.Factories;

namespace Obnevio.Forms.EntityModels
{
    public class cf_user_profile
    {
        #region public properties

        /// <summary>
        /// Filling electronic_signature here lets GetSignature call HasSignature on a newly built
        /// profile without a null check.
        /// </summary>
        public cf_user_profile()
        {
            electronic_signature = new electronic_signature();
        }

        public String sid { get; set; }

        public String fav_bp_list { get; set; }

        public string my_task_col_width { get; set; }

        public String my_history_col_width { get; set; }

        public short show_pm_palette { get; set; }

        public string tz_setting { get; set; }

        public String fav_view_list { get; set; }

        public string home_page { get; set; }

        public string my_task_hash { get; set; }

        public string my_instance_hash { get; set; }

        public string manage_hash { get; set; }

        public string my_task_groupby { get; set; }

        public string manage_sortby { get; set; }

        public Int32 user_id { get; set; }

        public Int32 notification_options { get; set; }

        public String process_metrics_info { get; set; }

        public String inbox_settings_json { get; set; }

        public String approval_settings_json { get; set; }

        public String mobile_inbox_settings { get; set; }

        public bool? notification_report_split { get; set; }

        public electronic_signature electronic_signature { get; set; }

        public virtual cf_users user { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// Parses fav_bp_list into ids: "3;7;12" gives [3, 7, 12]. A missing profile or a null or
        /// empty list gives an empty list, and a non-numeric entry makes int.Parse throw
        /// FormatException.
        /// </summary>
        public static List<int> GetFavList(IEntityContext appContext, String sid)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile profile = db.cf_user_profile.FirstOrDefault(p => p.sid == sid);
            if (profile != null && !String.IsNullOrEmpty(profile.fav_bp_list))
            {
                return profile.fav_bp_list.Split(';').Select(id =>
                    {
                        return int.Parse(id);
                    }).ToList();
            }
            return new List<int>();
        }

        /// <summary>
        /// Uses the same parsing as GetFavList, applied to fav_view_list.
        /// </summary>
        public static List<int> GetFavViewList(IEntityContext appContext, String sid)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile profile = db.cf_user_profile.FirstOrDefault(p => p.sid == sid);
            if (profile != null && !String.IsNullOrEmpty(profile.fav_view_list))
            {
                return profile.fav_view_list.Split(';').Select(id =>
                {
                    return int.Parse(id);
                }).ToList();
            }
            return new List<int>();
        }

        /// <summary>
        /// Adds or removes bpid in fav_bp_list. With "3;7", adding "9" gives "3;7;9" and removing
        /// "7" gives "3;9", since RemoveAll drops every copy. A missing profile is created with the
        /// sid and the user's id, and holds bpid only when the action is an add. This method does
        /// not call SaveChanges, so the update stays pending on the context.
        /// </summary>
        public static void UpdataFavStatus(IEntityContext appContext, string sid, string bpid, ActionForFavoriteStatus action)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile profile = db.cf_user_profile.FirstOrDefault(p => p.sid == sid);
            if (profile == null)
            {
                var user = cf_users.GetSingleUserBySid(appContext, sid, UserPreLoading.None);
                int userId = user.user_id;
                profile = new cf_user_profile
                {
                    sid = sid,
                    user_id = userId,
                };
                if (action == ActionForFavoriteStatus.AddToFavorite)
                {
                    profile.fav_bp_list = bpid;
                }
                profile._Add(db);
            }
            else
            {
                if (!String.IsNullOrEmpty(profile.fav_bp_list))
                {
                    string[] bps = profile.fav_bp_list.Split(';');
                    List<string> favBps = bps.ToList();
                    if (favBps.Contains(bpid) && action == ActionForFavoriteStatus.RemoveFromFavorite)
                    {
                        favBps.RemoveAll(li => li == bpid);
                    }
                    else if (!String.IsNullOrEmpty(bpid) && action == ActionForFavoriteStatus.AddToFavorite)
                    {
                        favBps.Add(bpid);
                    }
                    profile.fav_bp_list = String.Join(";", favBps);
                }
                else if (action == ActionForFavoriteStatus.AddToFavorite)
                {
                    profile.fav_bp_list = bpid;
                }
            }
        }

        /// <summary>
        /// Returns the stored time zone when the sid has a profile holding one. Otherwise it falls back to the
        /// server time zone from cf_options and, for a non-empty sid, stores that value through
        /// AddTimeZoneBySID so later calls find it. An empty sid gets the server zone and nothing
        /// is saved.
        /// </summary>
        public static string TryGetTimeZoneBySID(IEntityContext appContext, string sid)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);

            if (!String.IsNullOrEmpty(sid))
            {
                cf_user_profile profile = _GetUserProfileBySID(db, sid);
                if (profile != null && profile.tz_setting != null)
                {
                    // The result is discarded: the call only checks that tz_setting names a zone
                    // known to the system. It throws TimeZoneNotFoundException for an unknown id
                    // before the value is returned.
                    TimeZoneInfo.FindSystemTimeZoneById(profile.tz_setting);
                    return profile.tz_setting;
                }
            }

            string serverTimeZone = cf_options.RetrieveServerTimeZone(appContext);
            if (!String.IsNullOrEmpty(sid)) { AddTimeZoneBySID(appContext, sid, serverTimeZone); }
            return serverTimeZone;
        }

        /// <summary>
        /// The lock serializes the lookup and the insert within this process, so two concurrent
        /// calls for a sid without a profile do not both stage a new row. It then either creates
        /// the profile with the given zone or overwrites the stored zone, and saves.
        /// </summary>
        public static void AddTimeZoneBySID(IEntityContext appContext, string sid, string tz)
        {
            lock (dbLock)
            {
                IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);

                cf_user_profile profile = _GetUserProfileBySID(db, sid);
                if (profile == null)
                {
                    int userId = Obnevio.Forms.EntityModels.cf_users.GetSingleUserBySid(appContext, sid, UserPreLoading.None).user_id;
                    profile = new cf_user_profile { sid = sid, tz_setting = tz, user_id = userId };
                    profile._Add(db);
                }
                else
                {
                    profile.tz_setting = tz;
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the stored notification_options value, or 0 when the sid has no profile.
        /// </summary>
        public static int GetIsTZWarning(IEntityContext appContext, string sid)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile profile = _GetUserProfileBySID(db, sid);
            if (profile != null)
            {
                return profile.notification_options;
            }
            return 0;
        }

        /// <summary>
        /// Overwrites notification_options or creates a profile that holds it, then saves. Unlike
        /// AddTimeZoneBySID, this path takes no lock.
        /// </summary>
        public static void SetIsTZWarning(IEntityContext appContext, string sid, int showWarning)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile profile = _GetUserProfileBySID(db, sid);
            if (profile != null)
            {
                profile.notification_options = showWarning;
            }
            else
            {
                int userId = Obnevio.Forms.EntityModels.cf_users.GetSingleUserBySid(appContext, sid, UserPreLoading.None).user_id;
                profile = new cf_user_profile { sid = sid, notification_options = showWarning, user_id = userId };
                profile._Add(db);
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Returns the stored signature when it has one. Otherwise it builds a fresh typed-name
        /// signature with empty text and the AlexBrush font from the current factory, and does not
        /// assign it to the profile.
        /// </summary>
        public electronic_signature GetSignature()
        {
            if (this.electronic_signature.HasSignature()) return this.electronic_signature;
            IElectronicSignature elecSignatureFactory = ElectronicSignatureFactory.Current;
            return elecSignatureFactory.CreateSignature(SignatureType.TypedName, string.Empty, SignatureFont.AlexBrush);
        }

        /// <summary>
        /// A null argument is replaced by a new electronic_signature built with a null image
        /// service, so this method never leaves the property null.
        /// </summary>
        public void ChangeSignature(electronic_signature elecSignature)
        {
            if (elecSignature == null)
            {
                elecSignature = new electronic_signature((WebCommonCtrls.ILFImageService)null);
            }
            this.electronic_signature = elecSignature;
        }

        /// <summary>
        /// Gives null both when the sid has no profile and when the stored flag is null.
        /// </summary>
        public static bool? GetUserSplitReportNotification(IEntityContext appContext, string sid)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile profile = _GetUserProfileBySID(db, sid);
            if (profile != null)
            {
                return profile.notification_report_split;
            }

            return new bool?();
        }
        
        /// <summary>
        /// Follows the same find-or-create-then-save steps as SetIsTZWarning, for
        /// notification_report_split.
        /// </summary>
        public static void SetSplitReportNotification(IEntityContext appContext, string sid, bool showSplitReportNotification)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile profile = _GetUserProfileBySID(db, sid);
            if (profile != null)
            {
                profile.notification_report_split = showSplitReportNotification;
            }
            else
            {
                int userId = Obnevio.Forms.EntityModels.cf_users.GetSingleUserBySid(appContext, sid, UserPreLoading.None).user_id;
                profile = new cf_user_profile { sid = sid, notification_report_split = showSplitReportNotification, user_id = userId };
                profile._Add(db);
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Scans every profile in the table. Where fav_view_list holds oldViewId as an exact entry,
        /// it appends newViewId and keeps the old id: "4;8" with old 8 and new 15 becomes "4;8;15".
        /// Changes are left pending, and nothing is saved here.
        /// </summary>
        public static void UpdateFavViewList(IEntityContext appContext, int newViewId, int oldViewId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);

            IEnumerable<cf_user_profile> userProfiles = db.cf_user_profile;

            foreach (cf_user_profile profile in userProfiles)
            {
                if (!string.IsNullOrEmpty(profile.fav_view_list))
                {
                    var favViewIdList = profile.fav_view_list.Split(';').ToList();

                    if (favViewIdList.Contains(Convert.ToString(oldViewId)))
                    {
                        favViewIdList.Add(Convert.ToString(newViewId));
                        profile.fav_view_list = String.Join(";", favViewIdList);
                    }
                }
            }
        }

        #endregion

        #region internal methods

        internal void _Add(IFormsEntities db)
        {
            db.cf_user_profile.Add(this);
        }

        /// <summary>
        /// Returns the first profile whose sid equals the given value, or null.
        /// </summary>
        internal static cf_user_profile _GetUserProfileBySID(IFormsEntities db, string sid)
        {
            return db.cf_user_profile.FirstOrDefault(up => up.sid == sid);
        }

        /// <summary>
        /// Only AddTimeZoneBySID uses this lock; because the field is static, it guards every call
        /// in the process.
        /// </summary>
        private static object dbLock = new object();

        #endregion
    }
}
