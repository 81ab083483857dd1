/*
 * Builds user filters and lists the users of a tenant or business process.
 * GetAuthorizedUsersExpression returns a predicate over cf_users, and GetAuthorizedUsers applies
 * it inside a query that joins users to role or tenant mappings. The joined rows become
 * cf_v_user_group_in_role items, sorted by display name, or by username when the display name is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public partial class UserRepository : IUserRepository, IEntityRepository<cf_users>, IDisposable
    {
        /// <summary>
        /// Construct the query of the authorized user
        /// </summary>
        /// <param name="option">1 for internal, 2 for external, any other value for all</param>
        public Expression<Func<cf_users, bool>> GetAuthorizedUsersExpression(int bpid, int tenantId, int option)
        {
            Expression<Func<cf_users, bool>> selectors;
            // A bpid of -1 means no business process is given, so the tenant and option filters
            // below decide which users match.
            if (bpid == -1)
            {
                if (option == 1) //Assignee Internal
                {
                    // Internal excludes BasicUser and the three participant group types that
                    // option 2 keeps.
                    selectors = u => u.user_id != -1 && u.cf_tenant_user_mapping.Any(t => t.tenant_id == tenantId) && u.user_type != UserType.BasicUser
                                && u.user_type != UserType.IPUserGroup && u.user_type != UserType.BasicUserGroup && u.user_type != UserType.WFUserOrGroup;
                }
                else if (option == 2) //Assignee External
                {
                    // BasicUser is excluded here because it is not one of the three group types
                    // listed.
                    selectors = u => u.user_id != -1 && u.cf_tenant_user_mapping.Any(t => t.tenant_id == tenantId)
                                && (u.user_type == UserType.IPUserGroup || u.user_type == UserType.BasicUserGroup || u.user_type == UserType.WFUserOrGroup);
                }
                else //All
                {
                    // Any option other than 1 or 2 lands here, so option 0 or 3 keeps groups and
                    // internal users alike and drops only BasicUser.
                    selectors = u => u.user_id != -1 && u.cf_tenant_user_mapping.Any(t => t.tenant_id == tenantId) && u.user_type != UserType.BasicUser;
                }
            }
            else
            {
                // With a real bpid, tenantId and option are ignored; the role assignments joined
                // in GetAuthorizedUsers do the selecting.
                selectors = u => u.user_id != -1;
            }

            return selectors;
        }

        public List<cf_v_user_group_in_role> GetAuthorizedUsers(int bpid, int tenantId, int option)
        {
            // The filter stays an expression tree, so Entity Framework can translate it to SQL
            // instead of running it in memory.
            var selectors = GetAuthorizedUsersExpression(bpid, tenantId, option);
            if (bpid != -1)
            {
                // There is one row per role assignment in the process, so a user with two roles
                // appears twice. Each row's UniqueId is that assignment's user_role_id. The inner
                // join to cf_roles drops assignments whose role has no matching row.
                return _dbContext.cf_users_in_role.Where(ur => ur.bizprocess_applied == bpid)
                    .Join(_dbContext.cf_users.Where(selectors), ur => ur.user_id, u => u.user_id,
                    (ur, u) => new {ur.user_role_id, ur.user_id, u.username, u.user_type, ur.role_id, u.sid, u.displayname, u.is_activated, u.email, u.password})
                    .Join(_dbContext.cf_roles, q => q.role_id, r => r.role_id,
                    (q, r) => new cf_v_user_group_in_role()
                    {
                        UniqueId = q.user_role_id,
                        Id = q.user_id,
                        Name = q.username,
                        IsGroup = false,
                        IsWinAccount = q.user_type == UserType.MaintainedUser ||
                                        q.user_type == UserType.FolioViews,
                        IsParticipant = q.user_type == UserType.IPUserGroup ||
                                        q.user_type == UserType.BasicUserGroup ||
                                        q.user_type == UserType.WFUserOrGroup,
                        RoleId = r.role_id,
                        Sid = q.sid,
                        RDN = q.displayname ?? "",
                        IsActivated = (q.is_activated == 1),
                        Email = q.email,
                        Password = q.password,
                    })
                    .OrderBy(u => string.IsNullOrEmpty(u.RDN) ? u.Name : u.RDN).ToList();
            }
            // Rows come from tenant 0 mappings, while the filter also requires a mapping to
            // tenantId. RoleId falls back to 0 when the mapping has no role, and IsParticipant is
            // always false.
            return _dbContext.cf_tenant_user_mapping.Where(ur => ur.tenant_id == 0)
                .Join(_dbContext.cf_users.Where(selectors), ur => ur.user_id, u => u.user_id,
                (ur, u) => new cf_v_user_group_in_role()
                {
                    UniqueId = ur.cf_tenant_user_id,
                    Id = ur.user_id,
                    Name = u.username,
                    IsGroup = false,
                    IsWinAccount = u.user_type == UserType.MaintainedUser ||
                                    u.user_type == UserType.FolioViews,
                    IsParticipant = false,
                    RoleId = ur.cf_roles == null ? 0 : ur.cf_roles.role_id,
                    Sid = u.sid,
                    RDN = u.displayname ?? "",
                    IsActivated = (u.is_activated == 1),
                    Email = u.email,
                    Password = u.password,
                })
                .OrderBy(u => string.IsNullOrEmpty(u.RDN) ? u.Name : u.RDN).ToList();
        }

    }
}
