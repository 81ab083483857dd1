/*
 * Manages round-robin distribution records, which are looked up by their own id or by a process
 * and step pair. Changes are staged in the entity context obtained from IEntityContext and are
 * written only when the caller saves that context. The All property exposes the whole table as a
 * query that callers can narrow further.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class RoundRobinDistributionRepository : IRoundRobinRepository
    {
        readonly IFormsEntities _dbContext;

        public RoundRobinDistributionRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// When several rows share the process and step, FirstOrDefault returns whichever one the
        /// database gives first; it returns null when none matches.
        /// </summary>
        public round_robin_distribution FindWithProcessIdAndStepId(int process_id, int step_id)
        {
            return _dbContext.round_robin_distribution.FirstOrDefault(rrd => rrd.process_id == process_id && rrd.step_id == step_id);
        }

        public round_robin_distribution Find(object roundRobinId)
        {
            // The id must be a boxed int, because it is cast to int inside the query.
            return _dbContext.round_robin_distribution.FirstOrDefault(i => i.id == (int)roundRobinId);
        }

        public IQueryable<round_robin_distribution> All
        {
            // Returns the set unfiltered, so callers' Where and Select clauses are composed into
            // the database query rather than run in memory.
            get { return _dbContext.round_robin_distribution; }
        }

        public round_robin_distribution FindIncluding(object roundRobinId, params Expression<Func<round_robin_distribution, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(r => r.id == (int)roundRobinId).SingleOrDefault();
        }

        public round_robin_distribution FindIncludingOptimized(object roundRobinId, params Expression<Func<round_robin_distribution, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(r => r.id == (int)roundRobinId).SingleOrDefault();
        }

        /// <summary>
        /// Looks the row up first so that the tracked entity is the one handed to Remove.
        /// </summary>
        public void Delete(object roundRobinId)
        {
            var roundRobinDist = this.Find(roundRobinId);
            _dbContext.round_robin_distribution.Remove(roundRobinDist);
        }

        public void InsertGraph(round_robin_distribution distributionGraph)
        {
            _dbContext.round_robin_distribution.Add(distributionGraph);
        }

        public void InsertOrUpdate(round_robin_distribution roundRobinDist)
        {
            // An id still at 0 marks a new row and is attached as Added; otherwise the row is
            // attached as Modified.
            if (roundRobinDist.id == default(int))
            {
                _dbContext.Entry(roundRobinDist).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(roundRobinDist).State = EntityState.Modified;
            }
        }

        public void Dispose()
        {
        }
    }
}
