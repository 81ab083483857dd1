/*
 * Declares a single method that builds a queryable set of cf_bp_main_instances rows from a filter
 * expression, with an optional IEntityContext argument.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;

namespace Forms.Persistence.EntityFramework.QueryObjects
{
    public interface IInstanceQueryObject
    {
		IQueryable<cf_bp_main_instances> GetQuery(Expression<Func<cf_bp_main_instances, bool>> where, IEntityContext entityContext = null);
    }
}
