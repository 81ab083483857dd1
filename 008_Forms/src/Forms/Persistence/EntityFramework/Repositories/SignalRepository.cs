/*
 * Stores process signals under an id that is numbered separately within each process, and removes
 * them by soft delete, setting is_deleted instead of deleting the row. The generic repository
 * lookups, update and delete return null or do nothing. Real access goes through the
 * process/signal id methods, and all of those except GetAvailableId skip soft-deleted rows.
 * InsertGraph assigns the next id itself before adding the entity to the context.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class SignalRepository : ISignalRepository
    {
        readonly IFormsEntities _dbContext;

        public SignalRepository(IEntityContext appContext)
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

        //IEntityRepository Method
        public cf_bp_signals Find(object id)
        {
            return null;
        }

        //IEntityRepository Method
        public cf_bp_signals FindIncluding(object id, params Expression<Func<cf_bp_signals, object>>[] includeProperties)
        {
            return null;
        }

        //IEntityRepository Method
        public cf_bp_signals FindIncludingOptimized(object id, params Expression<Func<cf_bp_signals, object>>[] includeProperties)
        {
            return null;
        }

        //IEntityRepository Method
        public void InsertOrUpdate(cf_bp_signals entity)
        {
            return;
        }

        //IEntityRepository Method
        public void InsertGraph(cf_bp_signals entity)
        {
            // The maximum covers soft-deleted rows too, so a removed signal's id is not handed out
            // again.
            int? maxId = _dbContext.cf_bp_signals.Where(s => s.process_id == entity.process_id).Max(s => (int?)s.signal_id);
            // Local counts every signal of this process that the context tracks, both pending
            // inserts and rows already loaded. This keeps ids distinct when several signals are
            // added before a save, though it can skip numbers.
            int localId = _dbContext.cf_bp_signals.Local.Where(s => s.process_id == entity.process_id).Count();
            // Example: the database holds ids up to 4 and the context tracks nothing for the
            // process, so the new id is 5. A second insert before saving sees one local signal and
            // gets 6. A process with no rows and nothing tracked starts at 1.
            entity.signal_id = maxId.HasValue ? maxId.Value + localId + 1 : localId + 1;
            _dbContext.cf_bp_signals.Add(entity);
        }

        //IEntityRepository Method
        public void Delete(object id)
        {
            return;
        }

        //IEntityRepository Method
        public void Dispose()
        {
            return;
        }

        //Specified to the Signal Entities
        public cf_bp_signals GetByProcessIdSignalId(int process_id, int signal_id)
        {
            return _dbContext.cf_bp_signals.Where(s => s.process_id == process_id && s.signal_id == signal_id && s.is_deleted == 0).FirstOrDefault();
        }

        /// <summary>
        /// Reads only saved rows, including soft-deleted ones, and ignores pending inserts. For
        /// example, ids 1, 2 and 3 with 2 soft-deleted still give 4.
        /// </summary>
        public int GetAvailableId(int process_id)
        {
            IQueryable<cf_bp_signals> processSignals = _dbContext.cf_bp_signals.Where(s => s.process_id == process_id);
            if(processSignals.Count() == 0)
            {
                return 1;
            }
            return processSignals.Select(s => s.signal_id).Max() + 1;
        }

        public IQueryable<cf_bp_signals> GetSignalsByProcessId(int process_id)
        {
            return _dbContext.cf_bp_signals.Where(s => s.process_id == process_id && s.is_deleted == 0);
        }

        /// <summary>
        /// Sets is_deleted on the row instead of removing it. A missing or already deleted signal
        /// is ignored, because the lookup filters those out.
        /// </summary>
        public void Delete(int process_id, int signal_id)
        {
            cf_bp_signals existing_signal = GetByProcessIdSignalId(process_id, signal_id);
            if (existing_signal != null)
            {
                existing_signal.is_deleted = 1;
            }
        }
 
    }
}
