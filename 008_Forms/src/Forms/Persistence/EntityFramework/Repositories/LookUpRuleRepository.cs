/*
 * Reads and stages changes to lookup rule entities on a forms context from an injected app
 * context. Rules can be selected by external data source, by form through their field column
 * mappings, or by form and token type through lookup tokens, each optionally skipping disabled
 * rules. Insert, update and delete only mark entities on the context; nothing here saves.
 */
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class LookUpRuleRepository : ILookUpRuleRepository
    {
        private readonly Obnevio.Forms.EntityModels.IFormsEntities _dbContext;
        #region Constructors

        public LookUpRuleRepository(Obnevio.Forms.EntityModels.IEntityContext appContext)
        {
            if (appContext == null)
                throw new ArgumentNullException("appContext");

            this._dbContext = appContext.GetPersistenceContext();

            if (this._dbContext == null)
                throw new ArgumentException();
        }


        #endregion

        public IEnumerable<Obnevio.Forms.EntityModels.cf_lookup_rules> GetLookUpRulesByDataSourceId(int sourceId, bool includeDisabled = false)
        {
            // ToList runs the query at once and returns a materialized list; with includeDisabled
            // false only rules whose is_disabled is 0 are kept, with true the disabled test drops
            // out.
            return this.All.Where(lr => (lr.external_datasource_id == sourceId
                                  && ((includeDisabled) || (lr.is_disabled == 0)))).ToList();

        }

        public IEnumerable<Obnevio.Forms.EntityModels.cf_lookup_rules> GetLookUpRulesByFormId(int formId, bool includeDisabled = false)
        {
            // A rule matches when any of its field column mappings points to a field whose form_id
            // equals formId; unlike the data source lookup, the result stays a deferred query that
            // runs when enumerated.
            return
                this.All.Where(lr => lr.cf_field_column_mapping.Select(fcm => fcm.cf_fields.form_id).Contains(formId)).Where(i => i.is_disabled == 0 || includeDisabled);
        }

        public IEnumerable<Obnevio.Forms.EntityModels.cf_lookup_rules> GetLookUpRulesByFormIdAndTokenType(int formId, string tokenType, bool includeDisabled = false)
        {
            // Starts from tokens rather than rules: each token with this form and token type
            // yields its rule, with the disabled test applied to that rule, so a rule with two
            // matching tokens appears twice.
            return this._dbContext.cf_lookup_tokens.Where(t => (t.form_id == formId && t.token_type == tokenType) && (includeDisabled || t.cf_lookup_rules.is_disabled == 0)).Select(g => g.cf_lookup_rules);


        }

        #region IEntityRepository<cf_lookup_rules> members

        public IQueryable<Obnevio.Forms.EntityModels.cf_lookup_rules> All
        {
            // Exposes the context's rule set directly; the data source and form lookups build
            // their filters on it.
            get { return this._dbContext.cf_lookup_rules; }
        }

        public Obnevio.Forms.EntityModels.cf_lookup_rules Find(object lookUpRuleId)
        {
            return _dbContext.cf_lookup_rules.FirstOrDefault(i => i.lookup_rule_id == (int)lookUpRuleId);
        }

        public Obnevio.Forms.EntityModels.cf_lookup_rules FindIncluding(object lookUpRuleId, params Expression<Func<Obnevio.Forms.EntityModels.cf_lookup_rules, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(l => l.lookup_rule_id == (int)lookUpRuleId).SingleOrDefault();
        }

        public Obnevio.Forms.EntityModels.cf_lookup_rules FindIncludingOptimized(object lookUpRuleId, params Expression<Func<Obnevio.Forms.EntityModels.cf_lookup_rules, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(l => l.lookup_rule_id == (int)lookUpRuleId).SingleOrDefault();
        }

        #region Insert/Update/Delete

        public void InsertOrUpdate(Obnevio.Forms.EntityModels.cf_lookup_rules lookUpRule)
        {
            // Id 0 marks a new rule as Added and inserted on save; any other id marks an existing
            // rule Modified.
            if (lookUpRule.lookup_rule_id == 0)
            {
                _dbContext.Entry(lookUpRule).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(lookUpRule).State =
                    System.Data.Entity.EntityState.Modified;
            }
        }

        public void InsertGraph(Obnevio.Forms.EntityModels.cf_lookup_rules lookUpRule)
        {
            this._dbContext.cf_lookup_rules.Add(lookUpRule);
        }


        public void Delete(object lookUpRuleId)
        {
            Obnevio.Forms.EntityModels.cf_lookup_rules lookUpRuleToDelete = this.Find(lookUpRuleId);
            this._dbContext.cf_lookup_rules.Remove(lookUpRuleToDelete);
        }

        #endregion

        public void Dispose()
        {
        }

        #endregion

    }
}
