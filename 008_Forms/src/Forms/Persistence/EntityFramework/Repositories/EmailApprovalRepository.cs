/*
 * Persists approval records keyed by a string resume id, using the email_approval_to_resume set of
 * the context taken from the IEntityContext at construction. InsertGraph and Delete only stage
 * changes for a later save by whoever owns the context. CreateIfNotFound and UpdateAction call
 * SaveChanges themselves, which also commits any other pending changes on that shared context.
 * Find, Delete, CreateIfNotFound and UpdateAction look records up through Find, whose cast makes
 * any key that is not a string throw InvalidCastException.
 */
using System;
using System.Data.Entity.Core;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System.Linq.Expressions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class EmailApprovalRepository : IEmailApprovalRepository
    {
        private readonly IFormsEntities _dbContext;
        /// <summary>
        /// A null context argument, or one that yields no persistence context, throws before the
        /// repository can be used.
        /// </summary>
        public EmailApprovalRepository(IEntityContext appContext)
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

        public IQueryable<email_approval_to_resume> All
        {
            get
            {
                return _dbContext.email_approval_to_resume.AsQueryable();
            }
        }

        public email_approval_to_resume Find(object resumeId)
        {
            return _dbContext.email_approval_to_resume.FirstOrDefault(i=>i.resume_id == (string)resumeId);
        }

        public email_approval_to_resume FindIncluding(object resumeId, params Expression<Func<email_approval_to_resume, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(i => i.resume_id == (string)resumeId).SingleOrDefault();
        }

        public email_approval_to_resume FindIncludingOptimized(object resumeId, params Expression<Func<email_approval_to_resume, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(i => i.resume_id == (string)resumeId).SingleOrDefault();
        }

        public void InsertOrUpdate(email_approval_to_resume approvalToResume)
        {
            // Updates are rejected through this generic member. New records go through InsertGraph
            // or CreateIfNotFound, and changes go through UpdateAction.
            throw new NotSupportedException();
        }

        public void InsertGraph(email_approval_to_resume approvalToResume)
        {
            _dbContext.email_approval_to_resume.Add(approvalToResume);
        }

        /// <summary>
        /// Accepts either the entity itself or its resume id. A key with no matching record is
        /// ignored, and the removal waits for the next SaveChanges.
        /// </summary>
        public void Delete(object resumeId)
        {
            var resume = resumeId as email_approval_to_resume;
            if (resume == null)
            {
                resume = Find(resumeId);
            }

            if (resume != null)
                _dbContext.email_approval_to_resume.Remove(resume);
        }

        public void Dispose()
        {
            //not needed here
        }

        public void CreateIfNotFound(string resumeId)
        {
            // The record is inserted and saved only when no record exists for the id, so repeated
            // calls create one row.
            if (Find(resumeId) == null)
            {
                var resume = new email_approval_to_resume { resume_id = resumeId };
                InsertGraph(resume);
                _dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Stamps who acted, what the action was and the UTC time, then saves. An unknown resume id
        /// is silently ignored and nothing is saved.
        /// </summary>
        public void UpdateAction(string resumeId, int userId, string action)
        {
            var resume = Find(resumeId);
            if (resume != null)
            {
                resume.action_by = userId;
                resume.action_name = action;
                resume.action_time = DateTime.UtcNow;

                _dbContext.SaveChanges();
            }
        }
    }
}
