/*
 * Reflection helpers that read wire names from [DataMember] and [DataContract] attributes, so
 * callers can test whether a property's serialized name is in a requested list.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.InternalObject
{
    public static class PropertyHelper
    {
        /// <summary>
        /// For x =&gt; x.Id on CustomError this looks for "id" in componentList, case-sensitively;
        /// Obj only lets T be inferred.
        /// </summary>
        public static bool IsSelected<T, TValue>(this T Obj, Expression<Func<T, TValue>> expression, String[] componentList)
        {
            return componentList.Contains(GetDataMemberName<T, TValue>(expression));
        }

        /// <summary>
        /// The body must be a plain member access on a member carrying [DataMember]; otherwise the
        /// cast or the [0] index fails.
        /// </summary>
        public static string GetDataMemberName<T, TValue>(Expression<Func<T, TValue>> value)
        {
            return ((DataMemberAttribute)(value.Body as MemberExpression).Member
                .GetCustomAttributes(typeof(DataMemberAttribute), true)[0]).Name;
        }

        public static string GetDataContractName<T>(this T Obj)
        {
            return ((DataContractAttribute)Obj.GetType()
                .GetCustomAttributes(typeof(DataContractAttribute), true)[0]).Name;
        }
    }
}
