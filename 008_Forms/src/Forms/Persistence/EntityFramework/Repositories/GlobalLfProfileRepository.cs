/*
 * Reads global_lfrepo_profiles rows from a Forms context, taken either from an application context
 * or passed in directly. Find needs its key to hold an int.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Linq;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// Reads the global repository profiles that processes and steps use.
    /// </summary>
    public class GlobalLfProfileRepository : IGlobalLfProfileRepository
    {
        private readonly IFormsEntities _dbContext;

        public GlobalLfProfileRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }

            _dbContext = appContext.GetPersistenceContext();

            if (_dbContext == null)
            {
                // Thrown when the application context yields no persistence context, so this
                // constructor never keeps a null one.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Takes the context as it is, with no null check.
        /// </summary>
        public GlobalLfProfileRepository(IFormsEntities dbContext)
        {
            _dbContext = dbContext;
        }

        public global_lfrepo_profiles Find(object profileId)
        {
            // profileId must hold an int for the cast; null is returned when no profile matches.
            return _dbContext.global_lfrepo_profiles.FirstOrDefault(p => p.profile_id == (int)profileId);
        }
    }
}
