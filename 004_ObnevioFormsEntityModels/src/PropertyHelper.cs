/*
 * Turns a lambda such as x => x.Name into the PropertyInfo of the member it reads. Any other body,
 * such as a method call, throws InvalidOperationException.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Obnevio.Forms.EntityModels
{
    public static class PropertyHelper<T>
    {
        public static PropertyInfo GetProperty<TValue>(Expression<Func<T, TValue>> selector)
        {
            Expression body = selector;
            if (body is LambdaExpression)
            {
                body = ((LambdaExpression)body).Body;
            }
            if (body.NodeType == ExpressionType.MemberAccess)
            {
                // A field access also passes the node check, but the cast to PropertyInfo then
                // throws.
                return (PropertyInfo)((MemberExpression)body).Member;
            }
            throw new InvalidOperationException();

        }
    }
}
