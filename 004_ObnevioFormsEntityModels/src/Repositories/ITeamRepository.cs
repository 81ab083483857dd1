/*
 * The contract of TeamRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface ITeamRepository : IEntityRepository<team>
    {
        team FindTeamByName(string teamName);

        /// <summary>
        /// DeleteTeam, DeleteTeamRole and DeleteTeamMember each take a cf_users deleter alongside
        /// the item being removed.
        /// </summary>
        void DeleteTeam(object teamId, cf_users deleter);

        team GetFirstTeamByName(string name);

        bool IsTeamNameUsed(string teamName);

        /// <summary>
        /// Takes an expression rather than a delegate, and returns an ICollection instead of an
        /// IQueryable.
        /// </summary>
        ICollection<team> GetTeamsByFilter(Expression<Func<team, bool>> filter);

        void DeleteTeamRole(team_role role, cf_users deleter);

        void DeleteTeamMember(team_member member, cf_users deleter);

        IQueryable<team_member> GetUserTypeTeamMembers(List<int> teamIds);

        IQueryable<team_member> GetGroupTypeTeamMembers(List<int> teamIds);

        /// <summary>
        /// Here type is a byte and belong is a TeamListingMode. The result is an IQueryable, as are
        /// the two team member queries above.
        /// </summary>
        IQueryable<team> AllTeamsBelong(int userGroupId, byte type, TeamListingMode belong);
    }
}
