/*
 * Declares the entity context that pairs unit-of-work commits with control over the underlying
 * persistence context. Callers can fetch it, replace it with a fresh one, end it with optional
 * saving, or detach everything it tracks.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    public interface IEntityContext : IUnitOfWork, IDisposable
    {
        string ConnectionString { get; }

        /// <summary>
        /// Get the current Persistence Context
        /// </summary>
        IFormsEntities GetPersistenceContext();

        /// <summary>
        /// Disposes the current Persistence Context, creates a new one.
        /// </summary>
        void InitializePersistenceContext();

        /// <summary>
        /// Disposes the current Persistence Context, can save changes if asked, and doesn't create a new one.
        /// </summary>
        void TerminatePersistenceContext(bool saveChanges);

        /// <summary>
        /// Detaches all objects and removes them from tracking list.
        /// </summary>
        void ClearPersistenceContext();
    }
}
