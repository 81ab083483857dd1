/*
 * A user group aggregate root with an activation flag, a SID, names and role and tenant mappings,
 * plus lookups by id or SID that return the first match or null. GetGroupSplitReportNotification
 * joins groups to user profiles through the SID. It never loads the groups but nests the group SID
 * query inside the profile query.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_usergroups : IAggregateRoot
    {
        public string friendly_name { get; set; }
        public string full_group_name { get; set; }
        public int group_id { get; set; }
        public string group_type { get; set; }
        /// <summary>
        /// 1 marks an activated group: GetActiveGroups selects 1, and DisableAllUsersAndGroups sets
        /// 0.
        /// </summary>
        public short is_activated { get; set; }
        public DateTime? member_sync_date { get; set; }
        public virtual ICollection<prediction_engine_security> prediction_engine_security { get; set; }
        public virtual ICollection<cf_tenant_group_mapping> cf_tenant_group_mapping { get; set; }
        public string sid { get; set; }
    
        public static cf_usergroups GetGroupById(IEntityContext appContext, int groupId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_usergroups.FirstOrDefault(g => g.group_id == groupId);
        }

        public static cf_usergroups GetGroupBySid(IEntityContext appContext, string sid)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_usergroups.FirstOrDefault(g => g.sid == sid);
        }

        /// <summary>
        /// Whether the profile of any of the given groups asks for the split report notification.
        /// </summary>
        public static bool GetGroupSplitReportNotification(IEntityContext appContext, IEnumerable<int> groupIds)
        {
            var db = EntityModelHelper.GetEntityContext(appContext);
            var ids = groupIds.ToList();
            // Left unexecuted so both steps run as a single query. No group ids, or groups whose
            // SIDs have no profile with the flag set, give false.
            var sids = db.cf_usergroups.Where(g => ids.Contains(g.group_id)).Select(g => g.sid);
            return db.cf_user_profile.Any(p => sids.Contains(p.sid) && p.notification_report_split == true);
        }
    }
}
