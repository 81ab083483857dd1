/*
 * Wraps a predicate expression over an aggregate root so it can serve both as an expression tree
 * (EvalPredicate, which can be handed to a LINQ query) and as an in-memory test (Matches). The &
 * and | operators build nested And/Or specifications whose combined predicate comes from
 * Utility.And or Utility.Or applied to both operands' expressions, so composites can be composed
 * again.
 */
using System;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects.Specifications
{
	public class Specification<TDomainObject>
		: ISpecification<TDomainObject> where TDomainObject : IAggregateRoot
	{
		Func<TDomainObject, bool> _evalFunc;

		/// <summary>
		/// Compiles the stored expression afresh on every call and then invokes it, so testing many
		/// entities repeats the compile cost each time.
		/// </summary>
		public virtual bool Matches(TDomainObject entity)
		{
			return _evalPredicate.Compile().Invoke(entity);
		}

		public virtual Expression<Func<TDomainObject, bool>> EvalPredicate
		{
			get { return _evalPredicate; }
		}

		public Specification(Expression<Func<TDomainObject, bool>> predicate)
		{
			_evalPredicate = predicate;
		}

		private Specification() { }

		Expression<Func<TDomainObject, bool>> _evalPredicate;

		#region Composition
		class AndSpecification : Specification<TDomainObject>
		{
			private readonly ISpecification<TDomainObject> _left;
			private readonly ISpecification<TDomainObject> _right;

			public AndSpecification(ISpecification<TDomainObject> left, ISpecification<TDomainObject> right)
			{
				this._left = left;
				this._right = right;

				this._evalFunc = (Func<TDomainObject, bool>)Delegate.Combine(left.EvalPredicate.Compile(), right.EvalPredicate.Compile());
				// A nested class may assign the enclosing type's private _evalPredicate; the
				// combined expression stored here is what EvalPredicate returns and what Matches
				// compiles.
				this._evalPredicate = Utility.And(left.EvalPredicate, right.EvalPredicate);
			}

			public override bool Matches(TDomainObject entity)
			{
				return this.EvalPredicate.Compile().Invoke(entity);
			}
		}

		class OrSpecification : Specification<TDomainObject>
		{
			private readonly ISpecification<TDomainObject> _left;
			private readonly ISpecification<TDomainObject> _right;

			public OrSpecification(ISpecification<TDomainObject> left, ISpecification<TDomainObject> right)
			{
				this._left = left;
				this._right = right;

				this._evalFunc = (Func<TDomainObject, bool>)Delegate.Combine(left.EvalPredicate.Compile(), right.EvalPredicate.Compile());
				this._evalPredicate = Utility.Or(left.EvalPredicate, right.EvalPredicate);
			}

			public override bool Matches(TDomainObject entity)
			{
				return this.EvalPredicate.Compile().Invoke(entity);
			}
		}

		/// <summary>
		/// Only the left operand must be a Specification; the right may be any ISpecification,
		/// because only its EvalPredicate is read.
		/// </summary>
		public static Specification<TDomainObject> operator &(Specification<TDomainObject> left, ISpecification<TDomainObject> right)
		{
			return new AndSpecification(left, right);
		}

		public static Specification<TDomainObject> operator |(Specification<TDomainObject> left, ISpecification<TDomainObject> right)
		{
			return new OrSpecification(left, right);
		}
		#endregion
	}
}
