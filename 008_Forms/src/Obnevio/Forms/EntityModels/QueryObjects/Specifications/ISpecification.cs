/*
 * Contract for testing an aggregate directly and as a query expression.
 */
using System;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects.Specifications
{
	public interface ISpecification<TDomainObject> where TDomainObject : IAggregateRoot
	{
		bool Matches(TDomainObject entity);

		Expression<Func<TDomainObject, bool>> EvalPredicate { get; }
	}
}
