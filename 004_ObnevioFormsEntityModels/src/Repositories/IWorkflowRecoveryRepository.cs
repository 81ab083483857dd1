/*
 * The contract of WorkflowRecoveryRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable, and declares both object-keyed and Guid-keyed find and delete
    /// members.
    /// </summary>
    public interface IWorkflowRecoveryRepository : IDisposable
    {
        void Delete(object id);

        wfcallback_recovery Find(object id);

        wfcallback_recovery FindIncluding(object id, params System.Linq.Expressions.Expression<Func<wfcallback_recovery, object>>[] includeProperties);

        wfcallback_recovery FindIncludingOptimized(object id, params System.Linq.Expressions.Expression<Func<wfcallback_recovery, object>>[] includeProperties);

        void InsertGraph(wfcallback_recovery entity);

        void InsertOrUpdate(wfcallback_recovery entity);

        /// <summary>
        /// FindByUniqueId and DeleteByUniqueId take a Guid, while Find and Delete take an object
        /// id.
        /// </summary>
        wfcallback_recovery FindByUniqueId(Guid uniqueId);

        void DeleteByUniqueId(Guid uniqueId);

        /// <summary>
        /// Returns Guid-to-int pairs as a KeyValuePair sequence rather than a dictionary, so the
        /// type does not rule out repeated Guids. The next method takes a DateTime bound as well.
        /// </summary>
        IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPair();

        IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPairAfter(DateTime time);
    }
}
