/*
 * The contract of PredictionRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable and not IEntityRepository, so every lookup and write is declared
    /// here, and a holder should release it with using or Dispose.
    /// </summary>
    public interface IPredictionRepository : IDisposable
    {
        void Delete(object id);

        prediction_engines Find(object id);

        /// <summary>
        /// The key o is untyped, and includeProperties is a params array of lambdas over
        /// prediction_engines, so the method can also be called with no selectors at all.
        /// </summary>
        prediction_engines FindIncluding(object o, params Expression<Func<prediction_engines, object>>[] includeProperties);

        prediction_engines FindIncludingOptimized(object o, params Expression<Func<prediction_engines, object>>[] includeProperties);

        void InsertGraph(prediction_engines engine);

        void InsertOrUpdate(prediction_engines engine);

        IEnumerable<prediction_engine_security> GetSecurity(Guid engineId);

        void CreatePredictionOptions(int bpId);

        bool IsPredictionEnabledForProc(int bpId);
    }
}
