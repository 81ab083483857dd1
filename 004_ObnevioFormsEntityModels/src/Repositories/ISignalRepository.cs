/*
 * The contract of SignalRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable. A signal is addressed either by an object key, through Find and
    /// the first Delete, or by a process id and signal id pair.
    /// </summary>
    public interface ISignalRepository : IDisposable
    {
        cf_bp_signals Find(object id);

        cf_bp_signals FindIncluding(object id, params Expression<Func<cf_bp_signals, object>>[] includeProperties);

        cf_bp_signals FindIncludingOptimized(object id, params Expression<Func<cf_bp_signals, object>>[] includeProperties);

        void InsertOrUpdate(cf_bp_signals entity);

        void InsertGraph(cf_bp_signals entity);

        void Delete(object id);

        cf_bp_signals GetByProcessIdSignalId(int process_id, int signal_id);

        /// <summary>
        /// Returns an int for one process id. In this contract, a signal id only ever appears
        /// paired with a process id.
        /// </summary>
        int GetAvailableId(int process_id);

        IQueryable<cf_bp_signals> GetSignalsByProcessId(int process_id);

        void Delete(int process_id, int signal_id);
    }
}
