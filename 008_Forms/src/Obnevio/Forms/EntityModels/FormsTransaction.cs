/*
 * Scopes a unit of work on a FormsEntities context. The constructor can override change detection
 * and save validation and can open a transaction. Commit or Rollback act on that transaction, and
 * Dispose closes it and puts back any settings that were changed. Callers construct it, do their
 * work, call Commit or Rollback, then Dispose it.
 */
using System.Data;
using System.Data.Entity;

namespace Obnevio.Forms.EntityModels
{
    public class FormsTransaction : IFormsTransaction
    {
        private FormsEntities _db = null;
        private DbContextTransaction _transaction = null;

        /// <summary>
        /// Null means the matching constructor argument was null, so Dispose leaves that setting
        /// alone; otherwise it holds the context's earlier value (for example true when
        /// AutoDetectChanges false was passed), and Dispose writes it back.
        /// </summary>
        private bool? _initialAutoDetectChanges = null;
        private bool? _initialValidateOnSave = null;

        public FormsTransaction(FormsEntities context, bool NoTransaction = false, bool? AutoDetectChanges = null, bool? ValidateOnSave = null, IsolationLevel? isolationLevel = null)
        {
            _db = context;

            if (AutoDetectChanges != null)
            {
                _initialAutoDetectChanges = _db.Configuration.AutoDetectChangesEnabled;
                _db.Configuration.AutoDetectChangesEnabled = AutoDetectChanges.Value;
            }

            if (ValidateOnSave != null)
            {
                _initialValidateOnSave = _db.Configuration.ValidateOnSaveEnabled;
                _db.Configuration.ValidateOnSaveEnabled = ValidateOnSave.Value;
            }

            try
            {
            if (!NoTransaction)
            {
                if (isolationLevel != null)
                {
                    _transaction = _db.Database.BeginTransaction(isolationLevel.Value);
                }
                else
                {
                    _transaction = _db.Database.BeginTransaction();
                }
            }
            }
            catch
            {
                // Puts the overridden settings back before rethrowing, since the caller never
                // receives the object and cannot dispose it.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// With NoTransaction true, _transaction stays null, so Commit and Rollback do nothing.
        /// </summary>
        public void Commit() { if (_transaction != null) _transaction.Commit(); }

        public void Rollback() { if (_transaction != null) _transaction.Rollback(); }

        public void Dispose() { 
            if (_transaction != null) _transaction.Dispose();

            if(_initialAutoDetectChanges != null)
              _db.Configuration.AutoDetectChangesEnabled = _initialAutoDetectChanges.Value;

            if (_initialValidateOnSave != null)
                _db.Configuration.ValidateOnSaveEnabled = _initialValidateOnSave.Value;
        }

    }
}
