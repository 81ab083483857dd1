/*
 * Reads and writes archive rows that link worker instances to resume ids through an Entity
 * Framework context taken from an IEntityContext. One resume id can match several rows; the
 * lookups by resume id return the one with the highest id. Writes only mark entities on the shared
 * context, which is saved elsewhere. It also looks up a submission via the archive row's step and
 * worker instance.
 */
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class WorkerInstanceToResumeArchiveRepository : IWorkerInstanceToResumeArchiveRepository
    {
        private readonly IFormsEntities _dbContext;

        /// <summary>
        /// Throws ArgumentNullException for a null appContext, and ArgumentException when it yields
        /// no persistence context.
        /// </summary>
        public WorkerInstanceToResumeArchiveRepository(IEntityContext appContext)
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

        public cf_bp_worker_instnc_to_resume_archive Find(object resumeid)
        {
            // Compares against resumeid.ToString(), so any object type is accepted. The highest id
            // among rows with that resume id wins.
            return _dbContext.cf_bp_worker_instnc_to_resume_archive.Where(i => i.resume_id == resumeid.ToString()).OrderByDescending(i => i.id).FirstOrDefault();
        }
        public cf_bp_worker_instnc_to_resume_archive FindIncluding(object resumeId, params Expression<Func<cf_bp_worker_instnc_to_resume_archive, object>>[] includeProperties)
        {
            // Unlike Find, resumeId must be a string, because the cast throws for any other type.
            return _dbContext.AllIncluding(includeProperties).Where(i => i.resume_id == (string)resumeId).OrderByDescending(i => i.id).FirstOrDefault();
        }

        public cf_bp_worker_instnc_to_resume_archive FindIncludingOptimized(object resumeId, params Expression<Func<cf_bp_worker_instnc_to_resume_archive, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(i => i.resume_id == (string)resumeId).OrderByDescending(i => i.id).FirstOrDefault();
        }

        public IQueryable<cf_bp_worker_instnc_to_resume_archive> GetByInstanceID(int instncID)
        {
            // Returned as IQueryable, so callers can add more filters before the database query
            // runs.
            return _dbContext.cf_bp_worker_instnc_to_resume_archive.Where(r => r.worker_instance_id == instncID);
        }

        public void InsertOrUpdate(cf_bp_worker_instnc_to_resume_archive instncToResume)
        {
            // An id of 0 marks the entity Added; any other id marks it Modified.
            if (instncToResume.id == default(int))
            {
                _dbContext.Entry(instncToResume).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(instncToResume).State = EntityState.Modified;
            }
        }
        public void InsertGraph(cf_bp_worker_instnc_to_resume_archive instncToResume)
        {
            _dbContext.cf_bp_worker_instnc_to_resume_archive.Add(instncToResume);
        }
        public void Delete(object resumeId)
        {
            // Removes only the row that Find returns, which is the one with the highest id for
            // this resume id. Other rows with the same resume id stay.
            var instncToResume = Find(resumeId);
            _dbContext.cf_bp_worker_instnc_to_resume_archive.Remove(instncToResume);
        }

        public void Dispose() { }

        public IEnumerable<cf_bp_worker_instnc_to_resume_archive> FilterWorkerResumeArchives(Expression<Func<cf_bp_worker_instnc_to_resume_archive, bool>> filter, params string[] includeProperties)
        {
            // Includes here are string navigation paths and are applied before the filter. The
            // query runs only when the result is enumerated.
            IQueryable<cf_bp_worker_instnc_to_resume_archive> query = _dbContext.cf_bp_worker_instnc_to_resume_archive;
            foreach (var includeProperty in includeProperties)
            {
                query = query.Include(includeProperty);
            }

            return query.Where(filter);
        }

        public cf_submissions GetFirstCompletedSubmissionFromResumeId(string resumeId)
        {
            // Uses the archive row that Find picks, then matches submissions linked to a history
            // row with the same step id and worker instance id. Returns null when no archive row
            // exists.
            cf_bp_worker_instnc_to_resume_archive wira = this.Find(resumeId);
            if (wira != null)
            {
                return _dbContext.cf_submissions.FirstOrDefault(s => s.worker_instance_history.Any(ih => ih.cf_bp_steps.step_id == wira.step_id
                                                                                                       && ih.instance_id == wira.worker_instance_id));

            }
            else
            {
                return null;
            }
                
        }
    }
}
