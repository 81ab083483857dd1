/*
 * The contract of LookUpRuleRepository (008), as its callers use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface ILookUpRuleRepository : IEntityRepository<Obnevio.Forms.EntityModels.cf_lookup_rules>
    {
        /// <summary>
        /// includeDisabled defaults to false, as it does in the other two lookups here, so calls
        /// that omit it pass false.
        /// </summary>
        IEnumerable<Obnevio.Forms.EntityModels.cf_lookup_rules> GetLookUpRulesByDataSourceId(int sourceId, bool includeDisabled = false);

        IEnumerable<Obnevio.Forms.EntityModels.cf_lookup_rules> GetLookUpRulesByFormId(int formId, bool includeDisabled = false);

        /// <summary>
        /// Takes tokenType as a string alongside the form id.
        /// </summary>
        IEnumerable<Obnevio.Forms.EntityModels.cf_lookup_rules> GetLookUpRulesByFormIdAndTokenType(int formId, string tokenType, bool includeDisabled = false);
    }
}
