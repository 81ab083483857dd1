/*
 * The contract of CustomErrorEventRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Declares the same members as IEntityRepository&lt;cf_bp_custom_errors&gt; except the All
    /// property, without deriving from it, so an instance cannot be passed where that interface is
    /// expected.
    /// </summary>
    public interface ICustomErrorEventRepository : IDisposable
    {
        cf_bp_custom_errors Find(object o);

        cf_bp_custom_errors FindIncluding(object o, params Expression<Func<cf_bp_custom_errors, object>>[] includeProperties);

        cf_bp_custom_errors FindIncludingOptimized(object o, params Expression<Func<cf_bp_custom_errors, object>>[] includeProperties);

        void InsertGraph(cf_bp_custom_errors e);

        void InsertOrUpdate(cf_bp_custom_errors e);

        void Delete(object id);

        IQueryable<cf_bp_custom_errors> GetErrorsByBpId(int bp_id);

        /// <summary>
        /// Overload beside Delete(object id): a call with two int arguments binds here, while a
        /// single argument of any type binds to Delete(object).
        /// </summary>
        void Delete(int bp_id, int error_id);

        cf_bp_custom_errors GetErrorByBpIdAndErrorId(int bp_id, int errorId);

        /// <summary>
        /// Takes the name as a string, together with the business process id.
        /// </summary>
        cf_bp_custom_errors GetErrorByBpIdAndName(int bp_id, string name);
    }
}
