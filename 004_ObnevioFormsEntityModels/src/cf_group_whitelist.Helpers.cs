/*
 * Reads the group whitelist and replaces its contents, matching entries by SID.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class cf_group_whitelist
    {
        /// <summary>
        /// Sorted by name.
        /// </summary>
        public static List<cf_group_whitelist> GetAllWhitelistedGroups(IEntityContext appContext)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_group_whitelist.OrderBy(g => g.name).ToList();
        }

        /// <summary>
        /// Makes the whitelist hold exactly the given groups (matched by SID); the caller commits.
        /// </summary>
        public static void UpdateGroupWhitelist(IEntityContext appContext, List<cf_group_whitelist> groups)
        {
            var set = EntityModelHelper.GetEntityContext(appContext).cf_group_whitelist;
            // A null list counts as empty, so the update then removes every entry.
            var wanted = groups ?? new List<cf_group_whitelist>();
            var existing = set.ToList();
            // Removes stored entries whose SID is absent from the wanted list.
            set.RemoveRange(existing.Where(e => !wanted.Any(g => g.sid == e.sid)));
            // Adds new rows holding only name and SID for the wanted SIDs not yet stored; an
            // existing SID keeps its old name, and a SID repeated in the input is added once per
            // repeat.
            set.AddRange(wanted.Where(g => !existing.Any(e => e.sid == g.sid)).Select(g => new cf_group_whitelist { name = g.name, sid = g.sid }));
        }
    }
}
