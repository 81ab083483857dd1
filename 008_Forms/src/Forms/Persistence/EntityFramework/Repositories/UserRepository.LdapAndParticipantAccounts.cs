/*
 * Lists the accounts mapped to tenant 0: cf_users rows of type ADUser, ADGroup or Participant,
 * then cf_usergroups rows of group_type "A". Each source is joined to its tenant mapping and to
 * cf_roles, projected into cf_v_user_group_in_role, sorted by display name and run as its own
 * query. Users come first in the result and groups follow.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public partial class UserRepository : IUserRepository, IEntityRepository<cf_users>, IDisposable
    {

        public List<cf_v_user_group_in_role> GetLDAPAndParticipantAccounts()
        {
            // Only tenant-0 mappings count; a user with several tenant-0 mappings appears once per
            // mapping.
            var ldapUsersQuery = (from ur in _dbContext.cf_tenant_user_mapping
                                  join u in _dbContext.cf_users on ur.user_id equals u.user_id
                                  where ur.tenant_id == 0
                                  && (u.user_type == UserType.ADUser || u.user_type == UserType.ADGroup || u.user_type == UserType.Participant)
                                  select new
                                  {
                                      // Becomes UniqueId, so rows of the same user still differ by
                                      // their mapping.
                                      cf_tenant_user_id = ur.cf_tenant_user_id,
                                      user_id = ur.user_id,
                                      username = u.username,
                                      user_type = (UserType)u.user_type,
                                      role_id = ur.cf_roles.role_id,
                                      sid = u.sid,
                                      displayname = u.displayname,
                                      is_activated = u.is_activated,
                                      email = u.email,
                                      password = u.password,
                                  });
            // The same tenant-0 rule applies, and group_type "A" is the only other filter on
            // groups.
            var ldapGroupsQuery = (from gr in _dbContext.cf_tenant_group_mapping
                                   join g in _dbContext.cf_usergroups on gr.group_id equals g.group_id
                                   where gr.tenant_id == 0 && g.group_type == "A"
                                   select new
                                   {
                                       tenant_group_id = gr.tenant_group_id,
                                       group_id = gr.group_id,
                                       full_group_name = g.full_group_name,
                                       role_id = gr.cf_roles.role_id,
                                       friendly_name = g.friendly_name,
                                       sid = g.sid,
                                       is_activated = g.is_activated,
                                   });

            // The join to cf_roles drops rows whose role_id has no role row; r itself is never
            // read.
            var ldapUserSelectStatement = (from q in ldapUsersQuery
                                           join r in _dbContext.cf_roles on q.role_id equals r.role_id
                                           select new cf_v_user_group_in_role
                                           {
                                               // RDN falls back to an empty string, and only
                                               // activation value 1 counts as activated. Every
                                               // account is marked IsParticipant, and only
                                               // Participant users can be deleted: an ADUser row
                                               // gets CanBeDelete false.
                                               UniqueId = q.cf_tenant_user_id,
                                               Id = q.user_id,
                                               Name = q.username,
                                               RDN = q.displayname ?? "",
                                               IsGroup = false,
                                               Sid = q.sid,
                                               IsActivated = (int)q.is_activated == 1,
                                               Email = q.email,
                                               Password = q.password,
                                               IsParticipant = true,
                                               CanBeDelete = (int)q.user_type == (int)UserType.Participant
                                           });
            // Groups get no email or password, so those stay null, and CanBeDelete is false for
            // every group.
            var ldapGroupSelectStatement = (from q in ldapGroupsQuery
                                            join r in _dbContext.cf_roles on q.role_id equals r.role_id
                                            select new cf_v_user_group_in_role
                                            {
                                                // tenant_group_id becomes UniqueId, full_group_name
                                                // fills Name and friendly_name fills RDN.
                                                UniqueId = q.tenant_group_id,
                                                Id = q.group_id,
                                                Name = q.full_group_name,
                                                RDN = q.friendly_name ?? "",
                                                IsGroup = true,
                                                Sid = q.sid,
                                                IsActivated = (int)q.is_activated == 1,
                                                IsParticipant = true,
                                                CanBeDelete = false
                                            });
            var result = new List<cf_v_user_group_in_role>();
            // Sorts by RDN, or by Name when RDN is empty: RDN "" with Name "svc" sorts as "svc".
            // The sort runs in the database, so its collation sets the order.
            result.AddRange(ldapUserSelectStatement.OrderBy(u => string.IsNullOrEmpty(u.RDN) ? u.Name : u.RDN).ToList());
            // Groups are sorted on their own and appended, so they never mix in among the users.
            result.AddRange(ldapGroupSelectStatement.OrderBy(g => string.IsNullOrEmpty(g.RDN) ? g.Name : g.RDN).ToList());
            // Never null; empty when no tenant-0 account matches.
            return result;

        }

    }
}
