/*
 * The contract of SubmissionRecoveryRepository (008), as its callers use it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface ISubmissionRecoveryRepository : IDisposable
    {
        /// <summary>
        /// Delete a submission_recovery object on its primary key
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        void Delete(object id);

        /// <summary>
        /// Find a submission_recovery references by primary key
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        /// <returns>the submission_recovery object</returns>
        submission_recovery Find(object id);

        /// <summary>
        /// Find a submission_recovery references by primary key and include referencing preferences
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        /// <param name="includeProperties">the submission_recovery's referencing attributes to be included along with the submission_recovery object</param>
        /// <returns></returns>
        submission_recovery FindIncluding(object id, params System.Linq.Expressions.Expression<Func<submission_recovery, object>>[] includeProperties);

        /// <summary>
        /// Find a submission_recovery references by primary key and include referencing preferences
        /// </summary>
        /// <param name="id">the primary key of the submission_recovery object</param>
        /// <param name="includeProperties">the submission_recovery's referencing attributes to be included along with the submission_recovery object</param>
        /// <returns></returns>
        submission_recovery FindIncludingOptimized(object id, params System.Linq.Expressions.Expression<Func<submission_recovery, object>>[] includeProperties);

        /// <summary>
        /// Insert a submission_recovery with all its children
        /// </summary>
        /// <param name="entity">the submission_recovery object to be added</param>
        void InsertGraph(submission_recovery entity);

        void InsertOrUpdate(submission_recovery entity);

        void InsertOrUpdate(RoutingRequestParameters request);

        IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPair();

        IEnumerable<KeyValuePair<Guid, int>> GetAllSubmissionPairAfter(DateTime time);

        submission_recovery FindByUniqueId(Guid uniqueId);

        void DeleteByUniqueId(Guid uniqueId);
    }
}
