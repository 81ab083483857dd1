using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Data.Entity;
using System.Linq;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// This repository encapsulates data access operations for the DraftLockoutData entity model.
    /// </summary>
    public class DraftLockoutRepository : IDraftLockoutRepository
    {
        private readonly IFormsEntities _dbContext;

        public DraftLockoutRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// This constructor is useful for testing.
        /// </summary>
        /// <param name="dbContext">The DbContext to use with this repository.</param>
        public DraftLockoutRepository(IFormsEntities dbContext)
        {
            if (dbContext == null)
            {
                throw new ArgumentException();
            }
            _dbContext = dbContext;
        }

        public draft_lockout_data Find(int submissionId)
        {
            return _dbContext.draft_lockout_data.FirstOrDefault(d => d.submission_id == submissionId);
        }

        public void Add(draft_lockout_data data)
        {
            if (data.id == 0)
            {
                // This is an Add operation, so no record should have an ID yet.
                _dbContext.draft_lockout_data.Add(data);
                _dbContext.SaveChanges();
            }
        }

        public void Update(draft_lockout_data data)
        {
            if (data.id != 0)
            {
                // This is an Update operation, so the record must already exist.
                _dbContext.Entry(data).State = EntityState.Modified;
                _dbContext.SaveChanges();
            }
        }

        public void Delete(draft_lockout_data data)
        {
            _dbContext.draft_lockout_data.Remove(data);
            _dbContext.SaveChanges();
        }

    }
}
