/*
 * Builds lists of account entries for tenant role assignment from the shared _dbContext.
 * GetNamedAccounts reads the tenant 0 user and group mappings, projects each into
 * cf_v_user_group_in_role, sorts users and groups separately and returns all users ahead of all
 * groups. GetSystemAuthorizedUsers reaches tenant user mappings through their roles for a given
 * tenant, keeps only those whose user passes an id and type filter, and sorts the result by the
 * same display key.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public partial class UserRepository : IUserRepository, IEntityRepository<cf_users>, IDisposable
    {
        public List<cf_v_user_group_in_role> GetNamedAccounts()
        {
            // Only users with a non-negative id and one of the four listed types are kept, and
            // only mappings for tenant 0; a mapping without a role yields RoleId 0.
            var users = (from ur in _dbContext.cf_tenant_user_mapping
                         join u in _dbContext.cf_users.Where(u => u.user_id > -1
                         && (u.user_type == UserType.Forms || u.user_type == UserType.LocalUser || u.user_type == UserType.WebUser || u.user_type == UserType.WinUser))
                             on ur.user_id equals u.user_id
                         where ur.tenant_id == 0
                         select new cf_v_user_group_in_role
                         {
                             // UniqueId is the mapping row id, so a user mapped more than once in
                             // tenant 0 appears once per mapping.
                             UniqueId = ur.cf_tenant_user_id,
                             Id = ur.user_id,
                             Name = u.username,
                             IsGroup = false,
                             IsWinAccount = u.user_type == UserType.WinUser || u.user_type == UserType.Forms,
                             IsParticipant = false,
                             RoleId = (ur.cf_roles != null) ? (int)ur.cf_roles.role_id : 0,
                             Sid = u.sid,
                             RDN = u.displayname ?? "",
                             IsActivated = u.is_activated == 1,
                             Email = u.email,
                             Password = u.password
                         });
            var namedAccounts = new List<cf_v_user_group_in_role>();
            // The sort key falls back to Name when RDN is empty, e.g. RDN "" and Name "bob" sorts
            // as "bob"; sorting users and groups separately keeps groups from interleaving with
            // users.
            namedAccounts.AddRange(users.OrderBy(u => string.IsNullOrEmpty(u.RDN) ? u.Name : u.RDN).ToList());

            // Groups of type "A" are dropped, and IsWinAccount is true only for type "W"; Email
            // and Password are not set for groups, so they keep their defaults.
            var groups = (from gr in _dbContext.cf_tenant_group_mapping
                          join g in _dbContext.cf_usergroups.Where(g => g.group_type != "A")
                              on gr.group_id equals g.group_id
                          where gr.tenant_id == 0
                          select new cf_v_user_group_in_role
                          {
                              UniqueId = gr.tenant_group_id,
                              Id = gr.group_id,
                              Name = g.full_group_name,
                              IsGroup = true,
                              IsWinAccount = g.group_type == "W",
                              IsParticipant = false,
                              RoleId = (gr.cf_roles != null) ? (int)gr.cf_roles.role_id : 0,
                              Sid = g.sid,
                              RDN = g.friendly_name ?? "",
                              IsActivated = g.is_activated == 1
                          });
            // Groups are appended after the users, sorted with the same RDN-or-Name key.
            namedAccounts.AddRange(groups.OrderBy(g => string.IsNullOrEmpty(g.RDN) ? g.Name : g.RDN).ToList());
            return namedAccounts;
        }


        /// <summary>
        /// tenantId defaults to 0, matching the tenant used by GetNamedAccounts.
        /// </summary>
        public List<cf_v_user_group_in_role> GetSystemAuthorizedUsers(int tenantId = 0)
        {
            // This filter excludes only id -1 and Partition users, unlike the id and type filter
            // in GetNamedAccounts; it stays a composable query and runs as part of the join below.
            var users = from u in _dbContext.cf_users
                        where u.user_id != -1 && u.user_type != UserType.Partition
                        select u;
            // Mappings are found through each role's collection, so a mapping appears under the
            // role that owns it; the join with users applies the filter above and takes the user
            // fields from that row, and the final join with cf_roles builds the entries.
            // IsParticipant is true only for the Forms, LocalUser and WinUser types, and Sid is
            // not set.
            var roles = _dbContext.cf_roles
                .SelectMany(r => r.cf_tenant_user_mapping.Where(t => t.tenant_id == tenantId),
                    (r, ur) => new
                    {
                        cf_tenant_user_id = ur.cf_tenant_user_id,
                        user_id = ur.cf_users.user_id,
                        username = ur.cf_users.username,
                        user_type = ur.cf_users.user_type,
                        role_id = ur.cf_roles.role_id,
                        displayname = ur.cf_users.displayname,
                        is_activated = ur.cf_users.is_activated,
                        email = ur.cf_users.email,
                        password = ur.cf_users.password,
                    }).Join(users, tu => tu.user_id, u => u.user_id,
                            (tu, u) => new
                            {
                                cf_tenant_user_id = tu.cf_tenant_user_id,
                                user_id = tu.user_id,
                                username = u.username,
                                user_type = u.user_type,
                                role_id = tu.role_id,
                                displayname = u.displayname,
                                is_activated = u.is_activated,
                                email = u.email,
                                password = u.password
                            }).Join(_dbContext.cf_roles, q => q.role_id, r => r.role_id,
                                (q, r) => new cf_v_user_group_in_role
                                {
                                    UniqueId = q.cf_tenant_user_id,
                                    Id = q.user_id,
                                    Name = q.username,
                                    IsGroup = false,
                                    IsWinAccount = ((int)q.user_type == (int)UserType.WinUser || (int)q.user_type == (int)UserType.Forms),
                                    IsParticipant = ((int)q.user_type == (int)UserType.Forms || (int)q.user_type == (int)UserType.LocalUser || (int)q.user_type == (int)UserType.WinUser),
                                    RoleId = q.role_id,
                                    RDN = q.displayname != null ? q.displayname : "",
                                    IsActivated = (int)q.is_activated == 1,
                                    Email = q.email,
                                    Password= q.password
                                }).ToList();

            // Sorting happens in memory after ToList, using the same RDN-or-Name key as
            // GetNamedAccounts.
            return roles.OrderBy(u => string.IsNullOrEmpty(u.RDN) ? u.Name : u.RDN).ToList();
        }
    }
}
