/*
 * Reads and stages changes to business rules through a context obtained from an IEntityContext,
 * filtered by team, by name or by a caller's expression. Rows with a null team_id are treated as
 * preconfigured: FindPreconfiguredRules returns them and Delete leaves them in place. No method
 * here calls SaveChanges, so inserts, updates and removals take effect only when the shared
 * context is saved by its owner, and Dispose leaves that context open. GetAssignmentName queries
 * the table repeatedly to build a label that no other script of the same team uses.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class BusinessRuleRepository : IBusinessRuleRepository
    {
        private readonly IFormsEntities _dbContext;

        /// <summary>
        /// Maximum label length that GetAssignmentName produces; longer hints are cut to this size
        /// and numbered suffixes are fitted within it.
        /// </summary>
        private int _LabelLimit = 50;

        public BusinessRuleRepository(IEntityContext appContext)
        {
            if (appContext is null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }

            // The repository does not own this context, which is why Dispose below does nothing.
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext is null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Returns a deferred query that runs each time the result is enumerated.
        /// </summary>
        public IEnumerable<business_rule> FindTeamRules(int teamId)
        {
            return _dbContext.business_rule.Where(br => br.team_id == teamId);
        }

        public business_rule FindFirstRuleByNameTeamId(string name, int teamId)
        {
            return _dbContext.business_rule.FirstOrDefault(br => (br.label == name) && (br.team_id == teamId));
        }

        public IEnumerable<business_rule> FindPreconfiguredRules()
        {
            return _dbContext.business_rule.Where(br => br.team_id == null);
        }

        public ICollection<business_rule> GetRulesByFilter(Expression<Func<business_rule, bool>> filter)
        {
            // Unlike the team queries, this materializes the list at once.
            return _dbContext.business_rule.Where(filter).ToList();
        }

        public string GetAssignmentName(string hintName, string script, int? teamId)
        {
            if (hintName is null)
            {
                throw new ArgumentNullException(nameof(hintName));
            }

            // Label limit validation: cut all info after name limit, if name length > _LabelLimit
            if (hintName.Length > _LabelLimit)
            {
                hintName = hintName.Substring(0, _LabelLimit);
            }

            // Counter for the numbered suffix; at most 99 attempts are made before the current
            // candidate is returned.
            var i = 1;
            while (i < 100)
            {
                // Rows with the same script are not counted, so a rule saved again with its own
                // script keeps its label.
                var count = _dbContext.business_rule.Count(br => (br.label == hintName) && (br.team_id == teamId) && (br.script != script));
                if (count == 0)
                {
                    break;
                }

                // From the second attempt on, the previous "(n)" suffix is cut off at its last "("
                // before the next number is appended, e.g. "Rule(1)" becomes "Rule(2)".
                var index = hintName.LastIndexOf("(");
                if (i > 1)
                {
                    hintName = hintName.Substring(0, index);
                }

                hintName = hintName + "(" + i.ToString() + ")";

                index = hintName.LastIndexOf("(");

                // Label limit validation: Remove some info if new name label length > _LabelLimit
                var extra = hintName.Length - _LabelLimit;
                if ((hintName.Length > _LabelLimit) && ((index - extra) > -1))
                {
                    hintName = hintName.Remove(index - extra, extra);
                }

                i = i + 1;
            }

            return hintName;
        }

        public business_rule Find(object ruleId)
        {
            // ruleId must hold a boxed int for the cast.
            return _dbContext.business_rule.FirstOrDefault(i => i.id == (int)ruleId);
        }

        public IQueryable<business_rule> All => _dbContext.business_rule;

        public business_rule FindIncluding(object ruleId, params Expression<Func<business_rule, object>>[] includeProperties)
        {
            var query = _dbContext.AllIncluding(includeProperties);
            // SingleOrDefault returns null if no row has this id and throws if more than one does.
            return query.Where(r => r.id == (int)ruleId).SingleOrDefault();
        }

        public business_rule FindIncludingOptimized(object ruleId, params Expression<Func<business_rule, object>>[] includeProperties)
        {
            var query = _dbContext.AllIncludingOptimized(includeProperties);
            return query.Where(r => r.id == (int)ruleId).SingleOrDefault();
        }

        public void Delete(object ruleId)
        {
            var rule = Find(ruleId);
            // Preconfigured rules, those with a null team_id, are never removed.
            if (rule.team_id != null)
            {
                // Do not remove BD static rules
                _dbContext.business_rule.Remove(rule);
            }
        }

        public void InsertGraph(business_rule ruleGraph)
        {
            _dbContext.business_rule.Add(ruleGraph);
        }

        public void InsertOrUpdate(business_rule rule)
        {
            // An id of 0 means the rule has not been stored yet, so it is attached as Added; any
            // other id is attached as Modified so all its columns are written on save.
            if (rule.id == default)
            {
                _dbContext.Entry(rule).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(rule).State = System.Data.Entity.EntityState.Modified;
            }
        }

        public void Dispose()
        {
            // do nothing, since context persists throughout lifetime of BusinessRuleRepository()
        }
    }
}
