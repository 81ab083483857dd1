/*
 * Stores per-user, per-process report column choices, with one profile row per sid and bp_id and
 * its columns held as child report_columns rows. SetShownColumnList replaces the whole column set
 * and saves, while GetShownColumnList reads it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_user_profile_by_bp
    {
        #region constructors
        /// <summary>
        /// Both collections start empty, so a new profile can take columns before it is saved.
        /// </summary>
        public cf_user_profile_by_bp()
        {
            this.task_shown_columns = new HashSet<task_shown_columns>();
            this.report_columns = new HashSet<report_columns>();
        }
        #endregion

        #region virtual properties
        public virtual cf_business_processes cf_business_processes { get; set; }
        public virtual ICollection<task_shown_columns> task_shown_columns { get; set; }
        public virtual ICollection<report_columns> report_columns { get; set; }
        #endregion

        #region properties
        public int id { get; set; }
        public string sid { get; set; }
        public int bp_id { get; set; }

        private static object dbLock = new object();
        #endregion

        #region static methods
        /// <summary>
        /// Under a static lock, finds or creates the profile for sid and bpId, stages removal of
        /// every existing column, then adds one row per input string with rank set to its index. A
        /// GUID becomes a grouping-key column, and a name matching ReportRegularColumnName,
        /// ignoring case, becomes a regular column. Integer strings pass the check but add nothing,
        /// yet still use up a rank: ["Name", "5", someGuid] stores Name at rank 0 and the GUID at
        /// rank 2. Any other string throws BadArgument before SaveChanges, so the staged changes
        /// stay unsaved.
        /// </summary>
        public static void SetShownColumnList(IEntityContext appContext, int bpId, List<string> columns, string sid)
        {
            lock (dbLock)
            {
                IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);

                cf_user_profile_by_bp profile = db.cf_user_profile_by_bp.FirstOrDefault(p => p.sid == sid && p.bp_id == bpId);
                if (profile == null)
                {
                    profile = new cf_user_profile_by_bp
                    {
                        bp_id = bpId,
                        sid = sid
                    };
                    profile._Add(db);
                }

                // ToList takes a copy first, so the loop runs over a fixed snapshot while rows are
                // removed.
                foreach (var ori_c in profile.report_columns.ToList())
                {
                    db.report_columns.Remove(ori_c);
                }

                for (int i = 0; i < columns.Count; i++)
                {
                    report_columns rc = new report_columns
                    {
                        rank = (short)i
                    };

                    Guid key;

                    if (Guid.TryParse(columns[i], out key) || int.TryParse(columns[i], out _))
                    {
                        if (!int.TryParse(columns[i], out _))
                        {
                            rc.attributes_grouping_key_guid = key;
                            profile.report_columns.Add(rc);
                        }
                    }
                    else if (Enum.TryParse(columns[i], true, out ReportRegularColumnName columnName))
                    {
                        rc.regular_column_id = columnName;
                        profile.report_columns.Add(rc);
                    }
                    else
                    {
                        throw Obnevio.Forms.CommonUtils.Exceptions.CymeTixExceptionFactory.Current.BadArgument(columns[i]);
                    }
                }

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the profile's column rows, or null rather than an empty list when there is no
        /// profile or it has no columns.
        /// </summary>
        public static List<report_columns> GetShownColumnList(IEntityContext appContext, string sid, int? bpId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_user_profile_by_bp profile = db.cf_user_profile_by_bp.FirstOrDefault(p => p.sid == sid && p.bp_id == bpId);
            if (profile != null && profile.report_columns.Any())
            {
                return profile.report_columns.ToList();
            }
            return null;
        }
        #endregion

        #region internal methods
        internal void _Add(IFormsEntities db)
        {
            db.cf_user_profile_by_bp.Add(this);
        }
        #endregion
    }
}
