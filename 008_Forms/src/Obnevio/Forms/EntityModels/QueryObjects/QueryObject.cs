/*
 * Builds and runs Entity Framework ObjectContext queries over the entity set of one aggregate
 * type, with optional filters, up to three sort keys, paging and eager loading. Each public
 * DoQuery, key lookup or count first stores an ObjectContext taken from the supplied
 * IEntityContext in a shared field, if none is held yet. A private BuildQuery overload then starts
 * from an Entity SQL set reference and adds OrderBy, Where, Skip and Take, and
 * BuildEagerLoadingQuery adds the Include paths. Entity set names and key members are read from
 * the context's conceptual metadata by matching the CLR type name. The richer overloads hand off
 * to simpler ones when the filter or the primary sort is null, and paging without a sort uses key
 * order.
 */
namespace Obnevio.Forms.EntityModels.QueryObjects
{
  using System;
  using System.Collections.Generic;
  using System.Data.Entity.Core.Metadata.Edm;
  using System.Data.Entity.Core.Objects;
  using System.Linq;
  using System.Linq.Expressions;

  /// <summary>
  /// Generic over any aggregate root. An instance keeps the first context it is given, so all of
  /// its later queries run against that context, whatever context is passed to them.
  /// </summary>
  public class QueryObject<TDomainObject> : IQueryObject<TDomainObject>
      where TDomainObject : IAggregateRoot
  {
    /// <summary>
    /// Set once by GetEntityContext and never cleared. Every query builder reads it, so a context
    /// must have been supplied on this call or an earlier one before any query is built.
    /// </summary>
    private ObjectContext _ctx = null;


    /// <summary>
    /// Queries a named entity set instead of the one found from metadata. The name is wrapped in
    /// brackets to form an escaped Entity SQL identifier, so Customers becomes [Customers].
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery(string entitySetName, IEntityContext entityContext = null)
    {
      // The context must be captured before CreateQuery, because CreateQuery reads _ctx.
      this.GetEntityContext(entityContext);
      return this._ctx.CreateQuery<TDomainObject>("[" + entitySetName + "]");
    }


    /// <summary>
    /// Unfiltered, unsorted query over the set whose element type has the same short name as
    /// TDomainObject. The other overloads use it as their starting point.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery(IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      return this._ctx.CreateQuery<TDomainObject>("[" + this.GetEntitySetName(typeof(TDomainObject).Name) + "]");
    }


    /// <summary>
    /// The specification's EvalPredicate is passed straight to Where. The result is cast back to
    /// ObjectQuery so that Include paths can be added afterwards.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery(string entitySetName, Specifications.ISpecification<TDomainObject> where, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      return (ObjectQuery<TDomainObject>)this._ctx.CreateQuery<TDomainObject>("[" + entitySetName + "]").Where(where.EvalPredicate);
    }


    private ObjectQuery<TDomainObject> BuildQuery(Specifications.ISpecification<TDomainObject> where, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      return (ObjectQuery<TDomainObject>)this._ctx.CreateQuery<TDomainObject>("[" + this.GetEntitySetName(typeof(TDomainObject).Name) + "]").Where(where.EvalPredicate);
    }


    /// <summary>
    /// Expression-filter overload, also reached through GetQuery. The predicate must not be null,
    /// because Queryable.Where rejects a null predicate.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery(Expression<Func<TDomainObject, Boolean>> where, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      return (ObjectQuery<TDomainObject>)this._ctx.CreateQuery<TDomainObject>("[" + this.GetEntitySetName(typeof(TDomainObject).Name) + "]").Where(where);
    }


    /// <summary>
    /// Key-ordered paging: startRowIndex rows are skipped, then at most maximumRows are taken
    /// unless it is -1. For example, maximumRows 10 and startRowIndex 20 give the 21st to 30th rows
    /// by key.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery(Int32 maximumRows, Int32 startRowIndex, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      var query = this.OrderByKey(this._ctx.CreateQuery<TDomainObject>("[" + this.GetEntitySetName(typeof(TDomainObject).Name) + "]")).Skip(startRowIndex);
      if (maximumRows != -1)
        query = query.Take(maximumRows);
      return (ObjectQuery<TDomainObject>)query;
    }


    /// <summary>
    /// Sorts the whole set by one or two keys. The inner BuildQuery() calls take no context and
    /// rely on the one just captured in _ctx.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery<TSort, TThenSort>(Expression<Func<TDomainObject, TSort>> sortExpression,
                                              SortDirection sortDirection,
                                              Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                              SortDirection? sortThenDirection, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      // With no primary sort the then-sort is ignored too, and the set comes back unsorted.
      if (sortExpression == null)
        return this.BuildQuery();
      ObjectQuery<TDomainObject> rst;
      // Any direction other than Ascending sorts descending.
      if (sortDirection == SortDirection.Ascending)
        rst = (ObjectQuery<TDomainObject>)BuildQuery().OrderBy(sortExpression);
      else
        rst = (ObjectQuery<TDomainObject>)BuildQuery().OrderByDescending(sortExpression);
      // The then-key is skipped when it is absent or when its expression text equals the
      // primary's, for example two lambdas that both print as x => x.Name. A repeated key would
      // not change the order.
      if (sortThenExpression != null && sortExpression.ToString() != sortThenExpression.ToString())
      {
        // sortThenDirection is nullable. A null value fails this test and therefore sorts
        // descending.
        if (sortThenDirection == SortDirection.Ascending)
          rst = (ObjectQuery<TDomainObject>)rst.ThenBy(sortThenExpression);
        else
          rst = (ObjectQuery<TDomainObject>)rst.ThenByDescending(sortThenExpression);
      }
      return rst;
    }


    /// <summary>
    /// Sorted paging on top of the two-key sort, with maximumRows -1 meaning no row limit. Skip
    /// comes after the ordering, so pages follow the requested sort.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery<TSort, TThenSort>(Expression<Func<TDomainObject, TSort>> sortExpression,
                                              SortDirection sortDirection,
                                              Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                              SortDirection? sortThenDirection,
                                              Int32 maximumRows, Int32 startRowIndex, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      // Without a primary sort the then-sort is dropped and paging falls back to key order.
      if (sortExpression == null)
        return this.BuildQuery(maximumRows, startRowIndex);
      if (maximumRows == -1)
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection).Skip(startRowIndex);
      else
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection).Skip(startRowIndex).Take(maximumRows);
    }


    /// <summary>
    /// Filter, sort and page in one call. The filter is added after the ordering and before Skip
    /// and Take, so the skipped and taken rows are counted among the filtered rows only.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery<TSort, TThenSort>(Expression<Func<TDomainObject, Boolean>> where,
                                              Expression<Func<TDomainObject, TSort>> sortExpression,
                                              SortDirection sortDirection,
                                              Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                              SortDirection? sortThenDirection,
                                              Int32 maximumRows, Int32 startRowIndex, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      // A null filter routes to the unfiltered paged overload with the same sort and paging
      // values.
      if (where == null)
        return this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, maximumRows, startRowIndex, entityContext);
      // With no primary sort, the filtered query is put in key order before paging, and the
      // then-sort is ignored.
      if (sortExpression == null)
        return (ObjectQuery<TDomainObject>)(maximumRows == -1 ? this.OrderByKey(this.BuildQuery(where)).Skip(startRowIndex) : this.OrderByKey(this.BuildQuery(where)).Skip(startRowIndex).Take(maximumRows));
      // The filter goes on top of the sorted query, then Skip, then Take unless maximumRows is -1.
      if (maximumRows == -1)
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection).Where(where).Skip(startRowIndex);
      else
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection).Where(where).Skip(startRowIndex).Take(maximumRows);
    }


    /// <summary>
    /// Three-key variant of the sort builder, where the second then-key can only follow a first
    /// then-key that was applied.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery<TSort, TThenSort, TThenSort2>(Expression<Func<TDomainObject, TSort>> sortExpression,
                                              SortDirection sortDirection,
                                              Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                              SortDirection? sortThenDirection,
                                              Expression<Func<TDomainObject, TThenSort2>> sortThen2Expression,
                                              SortDirection? sortThen2Direction, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      if (sortExpression == null)
        return this.BuildQuery();
      ObjectQuery<TDomainObject> rst;
      if (sortDirection == SortDirection.Ascending)
        rst = (ObjectQuery<TDomainObject>)BuildQuery().OrderBy(sortExpression);
      else
        rst = (ObjectQuery<TDomainObject>)BuildQuery().OrderByDescending(sortExpression);
      if (sortThenExpression != null && sortExpression.ToString() != sortThenExpression.ToString())
      {
        if (sortThenDirection == SortDirection.Ascending)
          rst = (ObjectQuery<TDomainObject>)rst.ThenBy(sortThenExpression);
        else
          rst = (ObjectQuery<TDomainObject>)rst.ThenByDescending(sortThenExpression);
        // The second then-key is added only if it is present and its text differs from both
        // earlier keys. Because it is nested, it is also dropped whenever the first then-key was
        // dropped. Sorting by Name, Date, Name applies just Name then Date.
        if (sortThen2Expression != null && sortExpression.ToString() != sortThen2Expression.ToString() && sortThenExpression.ToString() != sortThen2Expression.ToString())
        {
          // As with the first then-key, a null direction sorts descending.
          if (sortThen2Direction == SortDirection.Ascending)
            rst = (ObjectQuery<TDomainObject>)rst.ThenBy(sortThen2Expression);
          else
            rst = (ObjectQuery<TDomainObject>)rst.ThenByDescending(sortThen2Expression);
        }
      }
      return rst;
    }


    /// <summary>
    /// Three-key sorted paging. As in the two-key version, a null primary sort drops both then-keys
    /// and pages in key order, and maximumRows -1 removes the row limit.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery<TSort, TThenSort, TThenSort2>(Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                                SortDirection sortDirection,
                                                                                Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                                SortDirection? sortThenDirection,
                                                                                Expression<Func<TDomainObject, TThenSort2>> sortThen2Expression,
                                                                                SortDirection? sortThen2Direction,
                                                                                Int32 maximumRows, Int32 startRowIndex, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      if (sortExpression == null)
        return this.BuildQuery(maximumRows, startRowIndex);
      if (maximumRows == -1)
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, sortThen2Expression, sortThen2Direction).Skip(startRowIndex);
      else
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, sortThen2Expression, sortThen2Direction).Skip(startRowIndex).Take(maximumRows);
    }


    /// <summary>
    /// Three-key counterpart of the filter, sort and page builder, with the same fallbacks.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery<TSort, TThenSort, TThenSort2>(Expression<Func<TDomainObject, Boolean>> where,
                                                                                Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                                SortDirection sortDirection,
                                                                                Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                                SortDirection? sortThenDirection,
                                                                                Expression<Func<TDomainObject, TThenSort2>> sortThen2Expression,
                                                                                SortDirection? sortThen2Direction,
                                                                                Int32 maximumRows, Int32 startRowIndex, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      // A null filter goes to the unfiltered three-key paged overload.
      if (where == null)
        return this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, sortThen2Expression, sortThen2Direction, maximumRows, startRowIndex, entityContext);
      // A null primary sort means the filtered rows are paged in key order, and both then-keys are
      // ignored.
      if (sortExpression == null)
        return (ObjectQuery<TDomainObject>)(maximumRows == -1 ? this.OrderByKey(this.BuildQuery(where)).Skip(startRowIndex) : this.OrderByKey(this.BuildQuery(where)).Skip(startRowIndex).Take(maximumRows));
      if (maximumRows == -1)
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, sortThen2Expression, sortThen2Direction).Where(where).Skip(startRowIndex);
      else
        return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, sortThen2Expression, sortThen2Direction).Where(where).Skip(startRowIndex).Take(maximumRows);
    }

    /// <summary>
    /// Filter plus sort, without paging.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildQuery<TSort, TThenSort>(Expression<Func<TDomainObject, Boolean>> where,
                                                                  Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                  SortDirection sortDirection,
                                                                  Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                  SortDirection? sortThenDirection, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      if (where == null)
        return this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, entityContext);
      // Without a primary sort the filtered rows are not ordered at all, unlike in the paged
      // overloads, which need key order for Skip.
      if (sortExpression == null)
        return (ObjectQuery<TDomainObject>)this.BuildQuery().Where(where);
      return (ObjectQuery<TDomainObject>)this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection).Where(where);
    }


    /// <summary>
    /// Adds each Include path in the given order, and a null list leaves the query unchanged. The
    /// result of Include is reassigned because Include returns a new query instead of changing the
    /// one it is called on.
    /// </summary>
    private ObjectQuery<TDomainObject> BuildEagerLoadingQuery(ObjectQuery<TDomainObject> query, IEnumerable<String> eagerLoadingEntities)
    {
      if (eagerLoadingEntities == null)
        return query;
      foreach (var eagerLoadingEntity in eagerLoadingEntities)
        query = query.Include(eagerLoadingEntity);
      return query;
    }

    /// <summary>
    /// Searches the entity sets of the default container in the conceptual model (CSpace). It
    /// returns the name of the first set whose element type name equals the given name, or null if
    /// none does. Matching uses the short type name only, without the namespace.
    /// </summary>
    private String GetEntitySetName(String entityTypeName)
    {
      return this._ctx.MetadataWorkspace
                      .GetEntityContainer(this._ctx.DefaultContainerName, DataSpace.CSpace).BaseEntitySets
                      .Where(meta => meta.ElementType.Name == entityTypeName)
                      .Select(meta => meta.Name).FirstOrDefault();
    }

    // LINQ to Entities skips only sorted input: a page asked for without a sort comes in the order of the entity's key.
    private IQueryable<TDomainObject> OrderByKey(IQueryable<TDomainObject> query)
    {
      ParameterExpression parameter = Expression.Parameter(typeof(TDomainObject), typeof(TDomainObject).Name);
      var method = "OrderBy";
      // Unlike GetEntitySetName, this uses First, so a type with no matching entity set throws
      // InvalidOperationException instead of yielding null. Key members are read in the model's
      // key order.
      foreach (var keyMember in this._ctx.MetadataWorkspace.GetEntityContainer(this._ctx.DefaultContainerName, DataSpace.CSpace).BaseEntitySets
                                   .First(meta => meta.ElementType.Name == typeof(TDomainObject).Name).ElementType.KeyMembers)
      {
        // Each key member name must also be a property of TDomainObject, or Expression.Property
        // throws ArgumentException.
        var keyProperty = Expression.Property(parameter, keyMember.Name);
        // Builds a call to Queryable.OrderBy or ThenBy, with the key's type as TKey and a quoted
        // lambda, and lets the query's provider wrap it. A key of OrderId and LineNo gives
        // OrderBy(x => x.OrderId).ThenBy(x => x.LineNo).
        query = query.Provider.CreateQuery<TDomainObject>(Expression.Call(typeof(Queryable), method, new[] { typeof(TDomainObject), keyProperty.Type },
          query.Expression, Expression.Quote(Expression.Lambda(keyProperty, parameter))));
        // After the first key, every later key must extend the ordering rather than replace it.
        method = "ThenBy";
      }
      return query;
    }

    /// <summary>
    /// Stores the persistence context as an ObjectContext only when none is held yet. A null
    /// argument is ignored, and so is any context passed after the first one.
    /// </summary>
    private void GetEntityContext(IEntityContext entityContext)
    {
      if (this._ctx == null && entityContext != null)
        this._ctx = (entityContext.GetPersistenceContext()).ConvertToObjectContext();
    }

    /// <summary>
    /// Filtered, unordered query with no eager loading. It is left as an IQueryable so that callers
    /// such as the count can add operators that run in the database.
    /// </summary>
    internal IQueryable<TDomainObject> GetQuery(Expression<Func<TDomainObject, Boolean>> where, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      return this.BuildQuery(where, entityContext);
    }


    /// <summary>
    /// Like every DoQuery overload, it builds the query, adds the Include paths and returns it
    /// through AsEnumerable. Nothing runs until the result is enumerated, and it then runs against
    /// the captured context.
    /// </summary>
    public virtual IEnumerable<TDomainObject> DoQuery(String entitySetName, IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(entitySetName, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    public virtual IEnumerable<TDomainObject> DoQuery(IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(entityContext), eagerLoadingEntities).AsEnumerable();
    }

    public virtual IEnumerable<TDomainObject> DoQuery(string entitySetName, Specifications.ISpecification<TDomainObject> where, IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(entitySetName, where, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    public virtual IEnumerable<TDomainObject> DoQuery(Specifications.ISpecification<TDomainObject> where, IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(where, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    public virtual IEnumerable<TDomainObject> DoQuery(Expression<Func<TDomainObject, Boolean>> where, IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(where, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    /// <summary>
    /// maximumRows -1 returns every row from startRowIndex on, in key order.
    /// </summary>
    public virtual IEnumerable<TDomainObject> DoQuery(Int32 maximumRows, Int32 startRowIndex,
                                                      IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(maximumRows, startRowIndex, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    /// <summary>
    /// Sorted, with no filter and no paging. A null sortExpression returns the unsorted set.
    /// </summary>
    public virtual IEnumerable<TDomainObject> DoQuery<TSort, TThenSort>(Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                        SortDirection sortDirection,
                                                                        Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                        SortDirection? sortThenDirection,
                                                                        IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    /// <summary>
    /// A null filter falls back to sorting only, and a null primary sort yields the filtered rows
    /// unsorted.
    /// </summary>
    public virtual IEnumerable<TDomainObject> DoQuery<TSort, TThenSort>(Expression<Func<TDomainObject, Boolean>> where,
                                                                        Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                        SortDirection sortDirection,
                                                                        Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                        SortDirection? sortThenDirection,
                                                                        IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    public virtual IEnumerable<TDomainObject> DoQuery<TSort, TThenSort>(Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                        SortDirection sortDirection,
                                                                        Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                        SortDirection? sortThenDirection,
                                                                        Int32 maximumRows, Int32 startRowIndex,
                                                                        IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(sortExpression, sortDirection, sortThenExpression, sortThenDirection, maximumRows, startRowIndex, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    /// <summary>
    /// A null filter falls back to unfiltered paging, and a null primary sort pages the filtered
    /// rows in key order.
    /// </summary>
    public virtual IEnumerable<TDomainObject> DoQuery<TSort, TThenSort>(Expression<Func<TDomainObject, Boolean>> where,
                                                                        Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                        SortDirection sortDirection,
                                                                        Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                        SortDirection? sortThenDirection,
                                                                        Int32 maximumRows, Int32 startRowIndex,
                                                                        IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, maximumRows, startRowIndex, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    /// <summary>
    /// The only DoQuery overload with a second then-key. It always goes through the paged builder,
    /// so pass maximumRows -1 and startRowIndex 0 to get all rows.
    /// </summary>
    public virtual IEnumerable<TDomainObject> DoQuery<TSort, TThenSort, TThenSort2>(Expression<Func<TDomainObject, Boolean>> where,
                                                                                    Expression<Func<TDomainObject, TSort>> sortExpression,
                                                                                    SortDirection sortDirection,
                                                                                    Expression<Func<TDomainObject, TThenSort>> sortThenExpression,
                                                                                    SortDirection? sortThenDirection,
                                                                                    Expression<Func<TDomainObject, TThenSort2>> sortThen2Expression,
                                                                                    SortDirection? sortThen2Direction,
                                                                                    Int32 maximumRows, Int32 startRowIndex,
                                                                                    IEnumerable<String> eagerLoadingEntities, IEntityContext entityContext = null)
    {
      return this.BuildEagerLoadingQuery(this.BuildQuery(where, sortExpression, sortDirection, sortThenExpression, sortThenDirection, sortThen2Expression, sortThen2Direction, maximumRows, startRowIndex, entityContext), eagerLoadingEntities).AsEnumerable();
    }

    /// <summary>
    /// Returns the first row that matches the key and the optional filter, or the type's default
    /// when none matches.
    /// </summary>
    public virtual TDomainObject QueryByKey(String keyProperty, Object keyValue, IEnumerable<String> eagerLoadingEntities, Expression<Func<TDomainObject, Boolean>> where = null, IEntityContext entityContext = null)
    {
      var rst = this.EnumerableQueryByKey(keyProperty, keyValue, eagerLoadingEntities, where, entityContext);
      return rst == null ? default(TDomainObject) : rst.FirstOrDefault();
    }


    public virtual IEnumerable<TDomainObject> EnumerableQueryByKey(String keyProperty, Object keyValue, IEnumerable<String> eagerLoadingEntities, Expression<Func<TDomainObject, Boolean>> where = null, IEntityContext entityContext = null)
    {
      return this.QueryableQueryByKey(keyProperty, keyValue, eagerLoadingEntities, where, entityContext).AsEnumerable();
    }

    /// <summary>
    /// Builds x =&gt; x.&lt;keyProperty&gt; == keyValue at run time so the key can be named by a
    /// string. The result stays an IQueryable, so more operators can still be added before it runs.
    /// </summary>
    public virtual IQueryable<TDomainObject> QueryableQueryByKey(String keyProperty, object keyValue, IEnumerable<string> eagerLoadingEntities, Expression<Func<TDomainObject, bool>> where = null, IEntityContext entityContext = null)
    {
      this.GetEntityContext(entityContext);
      ParameterExpression parameter = Expression.Parameter(typeof(TDomainObject), typeof(TDomainObject).Name);
      // keyProperty must name a property of TDomainObject, or Expression.Property throws
      // ArgumentException.
      var keyMember = Expression.Property(parameter, keyProperty);
      // The constant takes keyValue's runtime type, and Expression.Equal needs that type to match
      // the property type. An Int32 key with an Int32 value works, but an Int32 key with an Int64
      // value, a nullable key with a plain value, or a null value throws
      // InvalidOperationException.
      var cons = Expression.Constant(keyValue);
      Expression<Func<TDomainObject, bool>> newwhere = Expression.Lambda<Func<TDomainObject, bool>>(Expression.Equal(keyMember, cons),
       new ParameterExpression[] { parameter });
      // An extra filter is joined to the key test through Utility.And, with the key test passed
      // first.
      if (where != null)
      {
        newwhere = Utility.And(newwhere, where);
      }
      // Bypasses the BuildQuery helpers: the set is found from metadata and gets the combined
      // filter. It is then cast back to ObjectQuery so Include paths can follow, and no ordering
      // is applied.
      var rst = this.BuildEagerLoadingQuery((ObjectQuery<TDomainObject>)(this._ctx.CreateQuery<TDomainObject>("[" + this.GetEntitySetName(typeof(TDomainObject).Name) + "]").Where(newwhere)), eagerLoadingEntities);
      return rst;
    }

    /// <summary>
    /// Counts the rows that match the filter. Unlike DoQuery it runs at once, and the filter must
    /// not be null.
    /// </summary>
    public virtual Int32 BaseDoQueryForCounts(Expression<Func<TDomainObject, Boolean>> where, IEntityContext entityContext = null)
    {
      return this.GetQuery(where, entityContext).Count();
    }

  }
}
