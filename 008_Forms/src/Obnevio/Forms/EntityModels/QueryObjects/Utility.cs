/*
 * Supplies expression-tree helpers for composing LINQ predicates and building accessors.
 * ParameterRebinder swaps lambda parameters so that Compose can merge two lambda bodies under the
 * first lambda's parameters. And, Or and FastContains are built on Compose, and team queries use
 * And to extend a caller's filter. The remaining helpers compile getters and setters by property
 * name and pick the secondary sort direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Obnevio.Forms.EntityModels.QueryObjects
{	
	public class ParameterRebinder : ExpressionVisitor
    {
        private readonly Dictionary<ParameterExpression, ParameterExpression> map;

        public ParameterRebinder(Dictionary<ParameterExpression, ParameterExpression> map)
        {
            // A null map becomes an empty one, so visiting leaves every parameter unchanged.
            this.map = map ?? new Dictionary<ParameterExpression, ParameterExpression>();
        }

        public static Expression ReplaceParameters(Dictionary<ParameterExpression, ParameterExpression> map, Expression exp)
        {
            return new ParameterRebinder(map).Visit(exp);
        }

        protected override Expression VisitParameter(ParameterExpression p)
        {
            ParameterExpression replacement;

            // Parameters that are not in the map are kept as they are.
            if (map.TryGetValue(p, out replacement))
            {
                p = replacement;
            }

            return base.VisitParameter(p);
        }
    }

    public static class Utility
    {
        /// <summary>
        /// The map pairs parameters by position, so second must have at least as many parameters as
        /// first; sharing the delegate type T guarantees this.
        /// </summary>
        public static Expression<T> Compose<T>(this Expression<T> first, Expression<T> second, Func<Expression, Expression, Expression> merge)
        {
            // build parameter map (from parameters of second to parameters of first)
            var map = first.Parameters.Select((f, i) => new { f, s = second.Parameters[i] }).ToDictionary(p => p.s, p => p.f);

            // replace parameters in the second lambda expression with parameters from the first
            var secondBody = ParameterRebinder.ReplaceParameters(map, second.Body);

            // apply composition of lambda expression bodies to parameters from the first expression 
            return Expression.Lambda<T>(merge(first.Body, secondBody), first.Parameters);
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> where, Expression<Func<T, bool>> expr)
        {
            // Expression.And on two bool operands builds a logical AND in which both sides are
            // evaluated.
            return where.Compose(expr, Expression.And);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            return first.Compose(second, Expression.Or);
        }

        public static Expression<Func<T, bool>> Not<T>(this Expression<Func<T, bool>> first)
        {
            var p = first.Parameters[0];
            // The result reuses the original parameter, so no rebinding is needed.
            var body = Expression.Not(first.Body);
            return Expression.Lambda<Func<T, bool>>(body, p);
        }

        public static Expression<Func<TIn, bool>> FastContains<TIn, TOut>(this IEnumerable<TOut> list, string propertyPath)
        {
            // Starting from an always-false predicate makes an empty list produce a filter that
            // matches nothing.
            Expression<Func<TIn, bool>> wher = x => false;

            var parameter = Expression.Parameter(typeof(TIn));

            string[] parts = propertyPath.Split('.');
            // Each dot-separated segment becomes a nested property access, so the path a.b yields
            // x.a.b.
            var p = Expression.Property(parameter, parts[0]);

            if (parts.Count() > 1)
            {
                for (int i = 1; i < parts.Count(); i++)
                {
                    p = Expression.Property(p, parts[i]);
                }
            }

            foreach (var item in list)
            {
                var constant = Expression.Constant(item);
                // Expression.Equal throws when the property type and TOut have no equality
                // operator, for example int? against int.
                var where = Expression.Lambda<Func<TIn, bool>>(Expression.Equal(p, constant), parameter);
                // Or rebinds each new lambda to the seed's parameter; for the list {3, 5}, the
                // result is x => false Or x.a.b == 3 Or x.a.b == 5.
                wher = wher.Or(where);
            }


            return wher;
        }

        public static Func<TIn, TOut> CreatePropertyAccessor<TIn, TOut>(string propertyName)
        {
            var argParam = Expression.Parameter(typeof(TIn));
            // Convert lets the property value be boxed or cast to TOut; each call compiles a new
            // delegate.
            return Expression.Lambda<Func<TIn, TOut>>(
                    Expression.Convert(
                          Expression.PropertyOrField(argParam, propertyName),
                          typeof(TOut))
                , argParam).Compile();
        }

        public static Action<TObject, TProperty> CreatePropertySetter<TObject, TProperty>(string propertyName)
        {
            var objExp = Expression.Parameter(typeof(TObject), "x");
            // The value parameter is named after the property only as a label; Assign requires a
            // writable property whose type accepts TProperty.
            var valueExp = Expression.Parameter(typeof(TProperty), propertyName);
            var propertyGetterExpression = Expression.Property(objExp, propertyName);
            return Expression.Lambda<Action<TObject, TProperty>>(Expression.Assign(propertyGetterExpression, valueExp), objExp, valueExp).Compile();
        }

        public static IOrderedQueryable<T> ThenBy<T, TSort>(this IOrderedQueryable<T> queryable, Expression<Func<T, TSort>> expression, SortDirection direction)
        {
            // Only ASC sorts ascending; every other direction sorts descending.
            if (direction == SortDirection.ASC)
            {
                return Queryable.ThenBy(queryable, expression);
            } else
            {
                return Queryable.ThenByDescending(queryable, expression);
            }
		}
	}
}
