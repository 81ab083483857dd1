/*
 * The contract of BusinessRuleRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IBusinessRuleRepository : IEntityRepository<business_rule>
    {
        /// <summary>
        /// FindTeamRules takes teamId as a plain int, while GetAssignmentName below takes it as
        /// int?, so only there can a caller pass null.
        /// </summary>
        IEnumerable<business_rule> FindTeamRules(int teamId);

        business_rule FindFirstRuleByNameTeamId(string name, int teamId);

        IEnumerable<business_rule> FindPreconfiguredRules();

        /// <summary>
        /// The filter is an expression tree over business_rule, so a LINQ provider can translate
        /// it.
        /// </summary>
        ICollection<business_rule> GetRulesByFilter(Expression<Func<business_rule, bool>> filter);

        string GetAssignmentName(string hintName, string script, int? teamId);
    }
}
