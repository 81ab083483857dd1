/*
 * Reads and stages user snapshots in the context's cf_user_snapshot set: one snapshot by id, and
 * the ids of snapshots matched by a name search or by SID.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class cf_user_snapshot
    {
        public static cf_user_snapshot GetSnapshot(IEntityContext appContext, int snapshotId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_user_snapshot.FirstOrDefault(s => s.id == snapshotId);
        }

        /// <summary>
        /// The snapshots whose display name, or user name where it has none, holds the search string.
        /// </summary>
        public static IQueryable<int> GetSnapshotIdsBySearchString(IEntityContext appContext, string searchBy)
        {
            // The ids come back as an unexecuted query, so a caller can nest them in a larger
            // query. Example: display name "Ann Lee" matches the search "Lee", while a snapshot
            // with an empty display name is tested on its username instead.
            return EntityModelHelper.GetEntityContext(appContext).cf_user_snapshot
                .Where(s => (s.displayname ?? "").Length > 0 ? s.displayname.Contains(searchBy) : s.username.Contains(searchBy))
                .Select(s => s.id);
        }

        public static IQueryable<int> GetSnapshotIdsBySid(IEntityContext appContext, List<string> sids)
        {
            // Also returned as a query. An empty sids list matches no snapshot, and a snapshot is
            // matched once however many times its SID is listed.
            return EntityModelHelper.GetEntityContext(appContext).cf_user_snapshot.Where(s => sids.Contains(s.sid)).Select(s => s.id);
        }

        public void Add(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_user_snapshot.Add(this);
        }
    }
}
