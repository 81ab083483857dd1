/*
 * Looks up resume archive rows either by their "id" key or by a filter with sorting and paging,
 * handing the actual querying to the base QueryObject methods. Each public method first turns the
 * caller's InstancePreLoadingComponents into navigation paths for eager loading through
 * GetEagerLoadingEntities, and only the Steps component maps to a path.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
  public class WorkerResumeArchiveQueryObject : QueryObject<cf_bp_worker_instnc_to_resume_archive>
  {
    public cf_bp_worker_instnc_to_resume_archive QueryByKey(int keyValue, InstancePreLoadingComponents eagerLoadingMode = null, System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume_archive, bool>> where = null, IEntityContext entityContext = null)
    {
      return base.QueryByKey("id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), where, entityContext);
    }

    public IEnumerable<cf_bp_worker_instnc_to_resume_archive> EnumerableQueryByKey(int keyValue, InstancePreLoadingComponents eagerLoadingMode = null, System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume_archive, bool>> where = null, IEntityContext entityContext = null)
    {
      return base.EnumerableQueryByKey("id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), where, entityContext);
    }

    public cf_bp_worker_instnc_to_resume_archive DoViewQueryByKey(int keyValue, InstancePreLoadingComponents eagerLoadingMode = null, System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume_archive, bool>> where = null, IEntityContext entityContext = null)
    {
      // Takes the first match of the enumerable key query, giving null when nothing matches.
      return this.EnumerableQueryByKey(keyValue, eagerLoadingMode, where, entityContext).FirstOrDefault();
    }

    public virtual IEnumerable<cf_bp_worker_instnc_to_resume_archive> DoViewQuery<TSort, TThenSort>(System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume_archive, bool>> where,
      System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume_archive, TSort>> sortExpression, SortDirection sortDirection = SortDirection.Ascending,
      System.Linq.Expressions.Expression<System.Func<cf_bp_worker_instnc_to_resume_archive, TThenSort>> sortThenExpression = null, SortDirection? sortThenDirection = SortDirection.Ascending,
      int maximumRows = 50, int startRowIndex = 0, InstancePreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
    {
      // With the defaults this asks for up to 50 rows from row index 0; sorting and paging are
      // done by the base DoQuery.
      return base.DoQuery(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, maximumRows, startRowIndex,
      GetEagerLoadingEntities(eagerLoadingMode), entityContext);
    }

    protected IEnumerable<string> GetEagerLoadingEntities(InstancePreLoadingComponents eagerLoadingMode)
    {
      // A null mode returns null rather than an empty list, so the base methods get no include
      // list at all; a mode whose Components is null returns an empty sequence instead.
      if (eagerLoadingMode == null)
        return null;

      var ret = new List<string>();

      if (eagerLoadingMode.Components != null)
      {
        foreach (var component in eagerLoadingMode.Components)
        {
          var mappedEntities = EagerLoadingMappingForSteps(component);
          if (mappedEntities != null)
            ret.AddRange(mappedEntities);
        }
      }

      // Distinct drops repeated paths, so two Steps entries in Components give one path, not two.
      return ret.Distinct();
    }

    private IEnumerable<string> EagerLoadingMappingForSteps(InstanceComponents pComponent)
    {
      // Any component other than Steps maps to null and is skipped by GetEagerLoadingEntities.
      if (pComponent == InstanceComponents.Steps)
      {
        return new[] { "cf_bp_worker_instances.cf_bp_steps" };
      }
      return null;
    }
  }
}
