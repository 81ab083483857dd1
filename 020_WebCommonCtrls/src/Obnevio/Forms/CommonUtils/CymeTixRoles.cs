/*
 * Every check starts from the identity on the request or thread and ends in HoldsRole, which turns
 * a role name into cf_roles ids through RoleIds and then looks for a granting row. The
 * IsUserInRole overloads, IsUserInRoleByPid and BusinessProcessesThatHasRole differ mainly in the
 * process id and tenant scope they pass down. GetRoles builds a FormsRoles snapshot from those
 * same checks and keeps it per SID and tenant until SetDirty drops it, so changed grants show only
 * after that call. One shared instance serves all callers through Current.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The roles and access rights of the signed-in user, read from the Forms database. A role is the cf_roles row
    /// whose name, spaces aside, is the role's name; the user holds it in a business process where cf_users_in_role
    /// (or cf_usergroups_in_role for one of the user's groups) grants it there or, with bizprocess_applied -1, in
    /// every process, or where the user's tenant mapping gives it. What no row grants is refused.
    /// </summary>
    public class CymeTixRoles : ICymeTixRoles
    {
        /// <summary>
        /// Also passed as the process id when a check is not about one process, so that only grants
        /// made for every process match.
        /// </summary>
        private const int AllProcesses = -1;

        /// <summary>
        /// Lazy builds the one instance on first use of Current, so the roles cache below is shared
        /// by all requests.
        /// </summary>
        private static readonly Lazy<CymeTixRoles> _Current = new Lazy<CymeTixRoles>(() => new CymeTixRoles());

        /// <summary>
        /// FormsRoles snapshots keyed by the user's SID followed by the tenant id; entries stay
        /// until SetDirty removes them.
        /// </summary>
        private readonly ConcurrentDictionary<string, FormsRoles> _RolesByUser = new ConcurrentDictionary<string, FormsRoles>();

        public static CymeTixRoles Current => _Current.Value;

        public ObnevioIdentity GetObnevioIdentity()
        {
            // The request's user comes first, and the thread principal is used outside a request.
            // An identity of another type gives null, which every check here treats as no user and
            // refuses.
            return (HttpContext.Current?.User?.Identity ?? Thread.CurrentPrincipal?.Identity) as ObnevioIdentity;
        }

        public bool IsUserInRole(IEntityContext context, FormsBusinessProcessRole role)
        {
            // With -1 as the process id, HoldsRole accepts only grants made for every process,
            // plus tenant mappings; a grant for process 7 alone does not count.
            return IsUserInRole(context, role, AllProcesses);
        }

        public bool IsUserInRole(IEntityContext context, FormsBusinessProcessRole role, int businessProcessId, TenantScope scope = TenantScope.WHOLE_SYSTEM)
        {
            // None is never held. The default WHOLE_SYSTEM scope lets a tenant mapping of any
            // tenant count.
            return role != FormsBusinessProcessRole.None && HoldsRole(context, role.ToString(), businessProcessId, scope);
        }

        public bool IsUserInRole(IEntityContext context, FormsSystemRole role, TenantScope scope)
        {
            return HoldsRole(context, role.ToString(), AllProcesses, scope);
        }

        public bool IsUserInRoleByPid(IEntityContext context, FormsBusinessProcessRole role, int processId, TenantScope scope)
        {
            // bp_id is nullable, so a missing process, or one without a business process, gives
            // null and the check fails.
            int? bpId = EntityModelHelper.GetEntityContext(context).cf_bp_processes.Where(p => p.process_id == processId).Select(p => p.bp_id).FirstOrDefault();
            return bpId.HasValue && IsUserInRole(context, role, bpId.Value, scope);
        }

        /// <summary>
        /// The business processes in which the user holds the role; null where the user holds it in every process.
        /// </summary>
        public List<int> BusinessProcessesThatHasRole(IEntityContext context, FormsBusinessProcessRole role, bool filterBasedOnActivationState = false)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(context);
            ObnevioIdentity user = GetObnevioIdentity();
            List<int> roleIds = RoleIds(db, role.ToString());
            // No identity, None, or no cf_roles row whose name matches gives an empty list,
            // meaning no process at all.
            if (user == null || role == FormsBusinessProcessRole.None || roleIds.Count == 0)
            {
                return new List<int>();
            }
            // A -1 grant, or a tenant mapping that the Current scope lets count, means every
            // process and is reported as null rather than as a list of ids.
            if (HoldsRole(context, role.ToString(), AllProcesses, TenantScope.Current))
            {
                return null;
            }
            List<int> groupIds = GetAllGroupIds(context).ToList();
            // From here on no -1 grant exists for these role ids, so the list holds specific
            // business process ids from the user's and the groups' rows, each once.
            List<int> bpIds = db.cf_users_in_role.Where(r => r.user_id == user.UserId && roleIds.Contains(r.role_id)).Select(r => r.bizprocess_applied)
                .Concat(db.cf_usergroups_in_role.Where(r => groupIds.Contains(r.group_id) && roleIds.Contains(r.role_id)).Select(r => r.bizprocess_applied))
                .Distinct().ToList();
            if (filterBasedOnActivationState)
            {
                // Keeps only business processes with at least one activated, undeleted process;
                // one whose processes are all inactive or deleted drops out.
                bpIds = db.cf_bp_processes.Where(p => p.bp_id.HasValue && bpIds.Contains(p.bp_id.Value) && p.is_activated != 0 && p.is_deleted == 0)
                    .Select(p => p.bp_id.Value).Distinct().ToList();
            }
            return bpIds;
        }

        public bool IsProcessAdminForAnyProcess(IEntityContext context)
        {
            List<int> bpIds = BusinessProcessesThatHasRole(context, FormsBusinessProcessRole.ProcessAdmin);
            // A null list means the role is held everywhere, which counts as administering some
            // process.
            return bpIds == null || bpIds.Any();
        }

        public bool IsParticipant(IEntityContext context)
        {
            cf_users user = CurrentUser(context);
            return user != null && user.IsParticipantUser();
        }

        /// <summary>
        /// The groups of the signed-in user. The Forms database records no membership of a user in a group (the directory
        /// does, and it is not asked here), so the user is known in no group and no group's grant reaches the user.
        /// </summary>
        public IEnumerable<int> GetAllGroupIds(IEntityContext context)
        {
            return new List<int>();
        }

        public List<string> GetAllGroupSids(IEntityContext context)
        {
            return new List<string>();
        }

        /// <summary>
        /// The system roles of the signed-in user, kept until SetDirty is called with the user's SID and tenant.
        /// </summary>
        public FormsRoles GetRoles(IEntityContext context)
        {
            ObnevioIdentity user = GetObnevioIdentity();
            if (user == null)
            {
                return new FormsRoles(Enumerable.Empty<FormsSystemRole>());
            }
            // The key joins SID and tenant id, so SID "abc" in tenant 12 gives "abc12", and
            // SetDirty must get that same string. The snapshot is built with the first caller's
            // context and is reused for every later call with that key.
            return _RolesByUser.GetOrAdd(user.SID + Convert.ToString(user.TenantId), key => new FormsRoles(
                Enum.GetValues(typeof(FormsSystemRole)).Cast<FormsSystemRole>().Where(r => IsUserInRole(context, r, TenantScope.Current)).ToList(),
                BusinessProcessRoles(context)));
        }

        private Dictionary<int, FormsBusinessProcessRole> BusinessProcessRoles(IEntityContext context)
        {
            var held = new Dictionary<int, FormsBusinessProcessRole>();
            // For each business-process role except None, the role is OR'd into the value of every
            // process that holds it; a role held everywhere (null) is added to every row of
            // cf_business_processes.
            foreach (FormsBusinessProcessRole role in Enum.GetValues(typeof(FormsBusinessProcessRole)).Cast<FormsBusinessProcessRole>().Where(r => r != FormsBusinessProcessRole.None))
            {
                foreach (int bpId in BusinessProcessesThatHasRole(context, role) ?? EntityModelHelper.GetEntityContext(context).cf_business_processes.Select(bp => bp.bp_id).ToList())
                {
                    // A process not yet in the dictionary starts from the enum's default value
                    // before the OR.
                    held.TryGetValue(bpId, out FormsBusinessProcessRole roles);
                    held[bpId] = roles | role;
                }
            }
            return held;
        }

        public void SetDirty(string key)
        {
            // Removing an absent key does nothing; the next GetRoles for that key rebuilds the
            // snapshot from the database.
            _RolesByUser.TryRemove(key, out _);
        }

        public bool HasDashboardViewAccess(IEntityContext context, int bpId, DashboardType dashboardType)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(context);
            ObnevioIdentity user = GetObnevioIdentity();
            if (user == null)
            {
                return false;
            }
            List<int> groupIds = GetAllGroupIds(context).ToList();
            // A dashboard of this business process and type is visible when one of its security
            // rows names the user's id as a User assignee or one of the user's groups as a Group
            // assignee.
            return db.dashboard.Where(d => d.bp_id == bpId && d.type == dashboardType.Type)
                .Join(db.dashboard_security, d => d.id, s => s.dash_id, (d, s) => s)
                .Any(s => (s.type == (int)AssigneeType.User && s.user_group_id == user.UserId) || (s.type == (int)AssigneeType.Group && groupIds.Contains(s.user_group_id)));
        }

        public bool IsSnapshotAdmin(IEntityContext context, int srId)
        {
            ObnevioIdentity user = GetObnevioIdentity();
            // Holding the SnapshotAdmin system role, or having created the static report (matched
            // by SID), is enough.
            return user != null && (IsUserInRole(context, FormsSystemRole.SnapshotAdmin, TenantScope.Current)
                || EntityModelHelper.GetEntityContext(context).cf_bp_static_reports.Any(sr => sr.sr_id == srId && sr.created_by_sid == user.SID));
        }

        public bool HasSrInstanceViewAccess(IEntityContext context, int srId)
        {
            ObnevioIdentity user = GetObnevioIdentity();
            if (user == null)
            {
                return false;
            }
            // Participants get no group SIDs, so only a User row naming their own SID can grant
            // them access.
            List<string> groupSids = IsParticipant(context) ? new List<string>() : GetAllGroupSids(context);
            return EntityModelHelper.GetEntityContext(context).static_report_security.Any(s => s.sr_id == srId
                && ((s.type == (byte)AssigneeType.User && s.user_group_sid == user.SID) || (s.type == (byte)AssigneeType.Group && groupSids.Contains(s.user_group_sid))));
        }

        public bool HasPredictionEngineViewAccess(IEntityContext context, Guid engineId)
        {
            ObnevioIdentity user = GetObnevioIdentity();
            if (user == null)
            {
                return false;
            }
            List<int> groupIds = GetAllGroupIds(context).ToList();
            // A security row for the engine grants access when it names the user's id or, where it
            // has a group, one of the user's groups.
            return EntityModelHelper.GetEntityContext(context).prediction_engine_security.Any(s => s.engine_id == engineId
                && (s.user_id == user.UserId || (s.group_id.HasValue && groupIds.Contains(s.group_id.Value))));
        }

        /// <summary>
        /// The user administers a report schedule that the user created, or any schedule of a view over processes all of
        /// which the user is a data admin of.
        /// </summary>
        public bool IsScheduleAdmin(IEntityContext context, int schedulingId, cf_view_profile_by_bp view)
        {
            ObnevioIdentity user = GetObnevioIdentity();
            if (user == null)
            {
                return false;
            }
            // The creator of the schedule administers it whatever roles they hold.
            if (EntityModelHelper.GetEntityContext(context).report_email_scheduling.Any(s => s.scheduling_id == schedulingId && s.created_by == user.UserId))
            {
                return true;
            }
            List<int> bpIds = BusinessProcessesThatHasRole(context, FormsBusinessProcessRole.DataAdmin);
            // The Any check stops a view with no business process from passing, since All is true
            // on an empty set; a null list (DataAdmin everywhere) passes any view that has
            // processes.
            return view != null && view.cf_business_processes.Any() && (bpIds == null || view.cf_business_processes.All(bp => bpIds.Contains(bp.bp_id)));
        }

        private bool HoldsRole(IEntityContext context, string roleName, int businessProcessId, TenantScope scope)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(context);
            ObnevioIdentity user = GetObnevioIdentity();
            List<int> roleIds = RoleIds(db, roleName);
            if (user == null || roleIds.Count == 0)
            {
                return false;
            }
            // These scopes let a tenant mapping of any tenant count, and any other scope counts
            // only mappings for the user's current tenant. Rows in cf_users_in_role and
            // cf_usergroups_in_role ignore the tenant.
            bool allTenants = scope == TenantScope.WHOLE_SYSTEM || scope == TenantScope.Any || scope == TenantScope.All || scope == TenantScope.BOTH;
            List<int> groupIds = GetAllGroupIds(context).ToList();
            // Four sources are tried in turn. Role rows must match the process id or -1, while
            // tenant mappings grant the role whatever the process id.
            return db.cf_users_in_role.Any(r => r.user_id == user.UserId && roleIds.Contains(r.role_id)
                       && (r.bizprocess_applied == businessProcessId || r.bizprocess_applied == AllProcesses))
                || db.cf_usergroups_in_role.Any(r => groupIds.Contains(r.group_id) && roleIds.Contains(r.role_id)
                       && (r.bizprocess_applied == businessProcessId || r.bizprocess_applied == AllProcesses))
                || db.cf_tenant_user_mapping.Any(m => m.user_id == user.UserId && (allTenants || m.tenant_id == user.TenantId)
                       && m.cf_roles != null && roleIds.Contains(m.cf_roles.role_id))
                || db.cf_tenant_group_mapping.Any(m => groupIds.Contains(m.group_id) && (allTenants || m.tenant_id == user.TenantId)
                       && roleIds.Contains(m.role_id));
        }

        private static List<int> RoleIds(IFormsEntities db, string roleName)
        {
            // All role rows are loaded first because the space removal and the case-insensitive
            // compare run in memory; "Process Admin" becomes "ProcessAdmin" and matches that name.
            // A null name compares as empty, and several rows may match.
            return db.cf_roles.Select(r => new { r.role_id, r.role_name }).ToList()
                .Where(r => string.Equals((r.role_name ?? "").Replace(" ", ""), roleName, StringComparison.OrdinalIgnoreCase))
                .Select(r => r.role_id).ToList();
        }

        private cf_users CurrentUser(IEntityContext context)
        {
            ObnevioIdentity user = GetObnevioIdentity();
            // No identity gives null, which IsParticipant treats as not a participant.
            return user == null ? null : cf_users.GetSingleUserById(context, user.UserId);
        }
    }
}
