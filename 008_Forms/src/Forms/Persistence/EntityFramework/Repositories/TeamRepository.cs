/*
 * Team data access over a shared entity context. Reads hide soft-deleted teams, id lookups cast
 * the object key to int, and removal only marks rows as deleted. Write methods only set entity
 * states, flags or dates on the tracked context and call no SaveChanges, so changes persist only
 * when the shared context is saved. AllTeamsBelong builds a predicate from the listing mode and
 * applies it over All.
 */
#region 

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;

#endregion

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class TeamRepository : ITeamRepository
    {
        private readonly IFormsEntities _dbContext;
        private readonly IEntityContext _appContext;

        /// <summary>
        /// Takes its persistence context from appContext. Throws ArgumentNullException for a null
        /// appContext and ArgumentException if appContext yields no context.
        /// </summary>
        public TeamRepository(IEntityContext appContext)
        {
            if(appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            _appContext = appContext;
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }
        /// <summary>
        /// Returns an IQueryable, so callers can add filters and includes while the soft-delete
        /// filter stays in place.
        /// </summary>
        public IQueryable<team> All
        {
            get { return _dbContext.team.Where(i => !i.is_deleted); }
        }

        /// <summary>
        /// Loads the row by id whatever its deleted flag, then returns null for a deleted team.
        /// teamId must hold an int.
        /// </summary>
        public team Find(object teamId)
        {
            var entity = _dbContext.team.FirstOrDefault(i => i.id == (int)teamId);
            if(entity != null && !entity.is_deleted)
            {
                return entity;
            }
            return null;
        }

        public team FindTeamByName(string teamName)
        {
            var entity = _dbContext.team.FirstOrDefault(i => i.name == teamName && !i.is_deleted);
            return entity;
        }

        /// <summary>
        /// SingleOrDefault throws if more than one row matches the id. A deleted match gives null,
        /// the same as no match.
        /// </summary>
        public team FindIncluding(object teamId, params Expression<Func<team, object>>[] includeProperties)
        {
            var entity = _dbContext.AllIncluding(includeProperties).Where(f => f.id == (int)teamId).SingleOrDefault();
            if (entity != null && !entity.is_deleted)
            {
                return entity;
            }
            return null;
        }
        public team FindIncludingOptimized(object teamId, params Expression<Func<team, object>>[] includeProperties)
        {
            var entity = _dbContext.AllIncludingOptimized(includeProperties).Where(f => f.id == (int)teamId).SingleOrDefault();
            if (entity != null && !entity.is_deleted)
            {
                return entity;
            }
            return null;
        }

        /// <summary>
        /// An id of 0 marks a new entity and gives Added. Any other id attaches the team as
        /// Modified, so every property is written on save.
        /// </summary>
        public void InsertOrUpdate(team team)
        {
            if(team.id == 0)
            {
                _dbContext.Entry(team).State = EntityState.Added;
                return;
            }
            _dbContext.Entry(team).State = EntityState.Modified;
        }

        public void InsertGraph(team teamGraph)
        {
            _dbContext.team.Add(teamGraph);
        }

        public void Delete(object teamId)
        {
            throw new Exception("This function should never be called. Use DeleteTeam instead, as we never actually delete team");
        }

        /// <summary>
        /// teamId may be a team instance or an id. It must name an existing, undeleted team,
        /// because Find returns null for missing or deleted teams.
        /// </summary>
        public void DeleteTeam(object teamId, cf_users deleter)
        {
            var entity = teamId is team ? teamId as team : Find(teamId);
            entity.is_deleted = true;
            entity.date_updated = DateTime.UtcNow;
            entity.cf_updated_by_usersnapshot = deleter.GetLatestSnapshot();
        }

        public void Dispose()
        {
           
        }

        public team GetFirstTeamByName(string name)
        {
            var st =
               (from n in _dbContext.team
                where n.name == name && !n.is_deleted
                select n).FirstOrDefault();

            return st;
        }

        public bool IsTeamNameUsed(string teamName)
        {
            // Lowers both sides, so the match ignores case, unlike GetFirstTeamByName, which
            // compares names exactly.
            return _dbContext.team.Any(t => !t.is_deleted && t.name.ToLower() == teamName.ToLower());
        }

        /// <summary>
        /// Unlike All, this does not exclude deleted teams unless the filter does.
        /// </summary>
        public ICollection<team> GetTeamsByFilter(Expression<Func<team, bool>> filter)
        {
            return _dbContext.team.Where(filter).ToList();
        }

        public void DeleteTeamRole(team_role role, cf_users deleter)
        {
            role.is_deleted = true;
            role.date_updated = DateTime.UtcNow;
            role.cf_updated_by_usersnapshot = deleter.GetLatestSnapshot();
        }

        /// <summary>
        /// Ends the membership by setting leave_date. The member queries below require leave_date
        /// == null, so this member drops out of them.
        /// </summary>
        public void DeleteTeamMember(team_member member, cf_users deleter)
        {
            member.leave_date = member.date_updated = DateTime.UtcNow;
            member.updated_by_snapshotid = deleter.GetLatestSnapshot().id;
        }

        public IQueryable<team_member> GetUserTypeTeamMembers(List<int> teamIds)
        {
            return _dbContext.team_member.Where(m => teamIds.Contains(m.team_id) && m.type == (int)MembershipType.user && m.leave_date == null);
        }

        public IQueryable<team_member> GetGroupTypeTeamMembers(List<int> teamIds)
        {
            return _dbContext.team_member.Where(m => teamIds.Contains(m.team_id) && m.type == (int)MembershipType.group && m.leave_date == null);
        }

        /// <summary>
        /// The predicate starts as false so Or can extend it. With neither flag set, no team
        /// matches. With both set, UserTeamOnly wins because of the else.
        /// </summary>
        public IQueryable<team> AllTeamsBelong(int userGroupId, byte type, TeamListingMode belong)
        {
            Expression<Func<team, bool>> condition = t => false;

            //return user's team only
            if(belong.HasFlag(TeamListingMode.UserTeamOnly))
            {
                condition = condition.Or(t => t.team_member.Any(m => m.type == type && m.user_group_id == userGroupId && m.leave_date == null));
            }

            //mixin admin full rights team
            else if (belong.HasFlag(TeamListingMode.UserTeamWithFullRights))
            {
                // The -1 cast sets every bit, so HasFlag matches only members who hold all admin
                // rights.
                condition = condition.Or(t => t.team_member.Any(m => m.type == type && m.user_group_id == userGroupId && m.leave_date == null && m.admin_rights.HasFlag(unchecked((TeamAdminRights)(-1L)))));
            }
            return All.Where(condition);
        }
    }
}
