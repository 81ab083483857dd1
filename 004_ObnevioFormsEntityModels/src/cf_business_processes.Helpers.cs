namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Forms.Persistence.EntityFramework.Repositories;

    public partial class cf_business_processes
    {
        /// <summary>
        /// A business process is published while it is activated.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsPublished => this.is_activated == 1;

        /// <summary>
        /// What an update of the business process's metadata changed besides its date and updater.
        /// </summary>
        public enum UpdateOption
        {
            None,
            BpMetaDataModelChange
        }

        /// <summary>
        /// Whether the business process is started by anyone, without sign-in (is_triggerpublic).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsTriggerPublic
        {
            get { return this.is_triggerpublic != 0; }
            set { this.is_triggerpublic = (short)(value ? 1 : 0); }
        }

        /// <summary>
        /// One definition for each step, neither deleted nor inactive, of the business process's processes that are not deleted.
        /// </summary>
        public static List<BPStepDef> GetValidStepsByBPInstanceID(IEntityContext appContext, int bpid)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_steps
                .Where(s => s.cf_bp_processes.bp_id == bpid && s.cf_bp_processes.is_deleted != 1 && s.is_deleted != 1 && s.is_inactive != 1)
                .Select(s => s.step_id).ToList().Select(id => new BPStepDef()).ToList();
        }

        /// <summary>
        /// A new business process created by the given user, added to the context; the caller commits.
        /// </summary>
        public static cf_business_processes Create(IEntityContext appContext, string name, string description, cf_users createdBy, bool isPublic, int tenantId = 0)
        {
            DateTime now = DateTime.UtcNow;
            var snapshot = createdBy?.GetLatestSnapshot();
            var bp = new cf_business_processes
            {
                name = name,
                description = description,
                is_triggerpublic = (short)(isPublic ? 1 : 0),
                tenant_id = tenantId,
                date_created = now,
                date_updated = now,
                creator_snapshot = snapshot,
                updater_snapshot = snapshot
            };
            EntityModelHelper.GetEntityContext(appContext).cf_business_processes.Add(bp);
            return bp;
        }

        /// <summary>
        /// Stamps the business process as updated now by the user; a model change also stamps update_option.
        /// Returns null when the business process is not found. The caller commits.
        /// </summary>
        public static cf_business_processes UpdateBpMetaData(IEntityContext appContext, int bpId, int userId, UpdateOption opt = UpdateOption.None)
        {
            var bp = GetBusinessProcessByBpId(appContext, bpId);
            bp?.UpdateBpMetaData(cf_users.GetSingleUserById(appContext, userId), opt);
            return bp;
        }

        public void UpdateBpMetaData(cf_users user, UpdateOption opt = UpdateOption.None)
        {
            this.date_updated = DateTime.UtcNow;
            if (user != null)
            {
                this.updater_snapshot = user.GetLatestSnapshot();
            }
            if (opt == UpdateOption.BpMetaDataModelChange)
            {
                this.update_option = (short)opt;
            }
        }

        /// <summary>
        /// Whether another business process, not deleted, has the friendly name.
        /// </summary>
        public static bool HasDuplicateFriendlyName(IEntityContext appContext, int currentBpId, string friendlyName)
        {
            return GetBPIdByFriendlyName(appContext, friendlyName).Any(b => b.bp_id != currentBpId);
        }

        /// <summary>
        /// Removes the users' and groups' roles on this business process; the caller commits.
        /// </summary>
        public void RemoveAccounts(IEntityContext appContext)
        {
            var context = EntityModelHelper.GetEntityContext(appContext);
            context.cf_users_in_role.RemoveRange(context.cf_users_in_role.Where(r => r.bizprocess_applied == this.bp_id));
            context.cf_usergroups_in_role.RemoveRange(context.cf_usergroups_in_role.Where(r => r.bizprocess_applied == this.bp_id));
        }

        public static List<cf_v_user_group_in_role> GetAuthorizedUsers(IEntityContext appContext, int bpid, int option)
        {
            return new UserRepository(appContext).GetAuthorizedUsers(bpid, 0, option);
        }

        public static List<cf_v_user_group_in_role> GetAuthorizedGroups(IEntityContext appContext, int bpid, int option)
        {
            return new UserRepository(appContext).GetAuthorizedGroups(bpid, option);
        }

        /// <summary>
        /// One page of the named accounts (users, then groups) whose name or display name holds the filter, sorted
        /// by "name_asc" or "name_desc"; a limit of 0 takes all. totalNum counts the filtered accounts.
        /// </summary>
        public static List<cf_v_user_group_in_role> GetNamedAccounts(IEntityContext appContext, string filter, string sort, int offset, int limit, out int totalNum)
        {
            var accounts = Filter(new UserRepository(appContext).GetNamedAccounts(), filter, sort);
            totalNum = accounts.Count;
            return Page(accounts, offset, limit);
        }

        /// <summary>
        /// As GetNamedAccounts, over the participant accounts and groups; activatedNum counts the filtered active ones.
        /// </summary>
        public static List<cf_v_user_group_in_role> GetLDAPAndParticipantAccounts(IEntityContext appContext, string filter, string sort, int offset, int limit, out int totalNum, out int activatedNum)
        {
            var accounts = Filter(new UserRepository(appContext).GetLDAPAndParticipantAccounts(), filter, sort);
            totalNum = accounts.Count;
            activatedNum = accounts.Count(a => a.IsActivated);
            return Page(accounts, offset, limit);
        }

        private static List<cf_v_user_group_in_role> Filter(List<cf_v_user_group_in_role> accounts, string filter, string sort)
        {
            Func<cf_v_user_group_in_role, string> shownName = a => string.IsNullOrEmpty(a.RDN) ? a.Name : a.RDN;
            var filtered = string.IsNullOrEmpty(filter) ? accounts : accounts.Where(a =>
                (a.Name ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0 || (a.RDN ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            if (string.Equals(sort, "name_desc", StringComparison.OrdinalIgnoreCase))
            {
                return filtered.OrderByDescending(shownName, StringComparer.OrdinalIgnoreCase).ToList();
            }
            return string.Equals(sort, "name_asc", StringComparison.OrdinalIgnoreCase) ? filtered.OrderBy(shownName, StringComparer.OrdinalIgnoreCase).ToList() : filtered;
        }

        private static List<cf_v_user_group_in_role> Page(List<cf_v_user_group_in_role> accounts, int offset, int limit)
        {
            var page = accounts.Skip(Math.Max(offset, 0));
            return (limit > 0 ? page.Take(limit) : page).ToList();
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsDeleted
        {
            get => this.is_deleted != 0;
            set => this.is_deleted = (short)(value ? 1 : 0);
        }

        public static IQueryable<cf_business_processes> _GetBusinessProcessByBpIds(IFormsEntities dbContext, List<int> bpIds)
        {
            return dbContext.cf_business_processes.Where(b => bpIds.Contains(b.bp_id));
        }
    }
}
