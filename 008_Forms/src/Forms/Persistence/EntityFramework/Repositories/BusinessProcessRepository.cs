/*
 * Answers queries about business processes and applies changes to them through one Entity
 * Framework context. The data covered includes sub-processes, steps, forms, submissions,
 * instances, report cycle times and the user and group accounts tied to a tenant. The constructor
 * takes an application context and pulls the persistence context from it, and every query here
 * runs against that shared context. Many methods simply forward to static helpers on the entity
 * classes, passing the application context along. The "Memoize" variants wrap a plain lookup with
 * FunctionCacheService.Memoize. The writing methods in this class only change tracked entity state
 * and never call SaveChanges, so the caller must save afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Diagnostics;
using System.Linq;
using Forms.Persistence.EntityFramework.QueryObjects;
using Obnevio.Forms.EntityModels;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.EntityModels.QueryObjects;
using System.Linq.Expressions;
using WebCommonCtrls;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// Implements IBusinessProcessRepository over the shared persistence context, and also holds
    /// the account, report and process helpers used alongside it.
    /// </summary>
    public class BusinessProcessRepository : IBusinessProcessRepository
    {
        /// <summary>
        /// Persistence context obtained once from the application context and used by every query
        /// in this class; this class never disposes it.
        /// </summary>
        private readonly IFormsEntities _dbContext;
        /// <summary>
        /// Passed to the static entity helpers and to the MemberRepository, FormulaRepository and
        /// ReportSchedulingRepository instances created inside methods, so they work on the same
        /// application context.
        /// </summary>
        private readonly IEntityContext _appContext;
        /// <summary>
        /// Threshold used by GetFilterByCriteria: with at most 10 matching process ids it filters
        /// instances by process id, otherwise by business process id through the navigation
        /// property.
        /// </summary>
        private const int PROCESSJOINLIMIT = 10;
        /// <summary>
        /// Maximum business process name length enforced by GetNextValidName, both on the hint and
        /// on every numbered candidate.
        /// </summary>
        private int LIMITNAME = 500;

        /// <summary>
        /// Fails fast: throws ArgumentNullException for a null application context and
        /// ArgumentException when that context yields no persistence context.
        /// </summary>
        public BusinessProcessRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _appContext = appContext;
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        #region IBusinessProcessRepository members
        /// <summary>
        /// Loads one main instance by id and eagerly includes related rows according to the flags
        /// in mode; flags combine, so Submission | Process adds both include sets. With mode none
        /// it runs a plain lookup with no includes. Returns null when no instance has that id.
        /// </summary>
        public cf_bp_main_instances FindInstanceByInstanceId(
            int instanceId,
            InstancePreloadingMode mode = InstancePreloadingMode.none)
        {
            if (mode != InstancePreloadingMode.none)
            {
                var query = _dbContext.cf_bp_main_instances as IQueryable<cf_bp_main_instances>;
                if (mode.HasFlag(InstancePreloadingMode.Submission))
                {
                    query = query.Include(i => i.cf_submissions);
                }

                // Data also adds the submissions path itself, so Data alone already loads
                // submissions together with their cf_bp_data rows.
                if (mode.HasFlag(InstancePreloadingMode.Data))
                {
                    query = query
                        .Include(i => i.cf_submissions)
                        .Include(i => i.cf_submissions.Select(s => s.cf_bp_data));
                }
                if (mode.HasFlag(InstancePreloadingMode.Process))
                {
                    query = query.Include(i => i.cf_bp_processes)
                        .Include(i => i.cf_bp_processes.cf_business_processes);
                }
                // Dataset loads more than the instance's own process: it walks up to the business
                // process, then down to every process of that business process, each with its
                // dataset rows and their members.
                if (mode.HasFlag(InstancePreloadingMode.Dataset))
                {
                    query = query
                        .Include(i => i.cf_bp_processes)
                        .Include(i => i.cf_bp_processes.cf_business_processes)
                        .Include(i => i.cf_bp_processes.cf_business_processes.cf_bp_processes)
                        .Include(i => i.cf_bp_processes.cf_business_processes.cf_bp_processes
                            .Select(f => f.cf_bp_dataset))
                        .Include(i => i.cf_bp_processes.cf_business_processes.cf_bp_processes
                            .Select(f => f.cf_bp_dataset.Select(d => d.member)));
                }
                return query.FirstOrDefault(i => i.bp_instance_id == instanceId);
            }
            return _dbContext.cf_bp_main_instances.FirstOrDefault(i => i.bp_instance_id == instanceId);
        }

        public cf_bp_processes FindProcessByProcessId(int pId)
        {
            return _dbContext.cf_bp_processes.FirstOrDefault(p => p.process_id == pId);
        }

        public cf_submissions FindSubmissionBySubmissionId(int submissionId)
        {
            return _dbContext.cf_submissions.FirstOrDefault(s => s.submission_id == submissionId);
        }

        /// <summary>
        /// Wraps FindSubmissionBySubmissionId in FunctionCacheService.Memoize and calls the result
        /// with the id; any caching behaviour comes from that service.
        /// </summary>
        public cf_submissions FindSubmissionBySubmissionIdMemoize(int submissionId)
        {
            return FunctionCacheService.Memoize<int, cf_submissions>(this.FindSubmissionBySubmissionId)(submissionId);
        }
		
        /// <summary>
        /// Runs the same query as FindSubmissionBySubmissionId without memoizing.
        /// </summary>
        public cf_submissions FindFormSubmissionBySubmissionId(int submissionId)
        {
            return _dbContext.cf_submissions.FirstOrDefault(s => s.submission_id == submissionId);
        }

        /// <summary>
        /// Builds a deferred query: each string is applied as an Include path in the given order,
        /// then the filter is added; nothing runs until the caller enumerates the result.
        /// </summary>
        public IQueryable<cf_submissions> FilterFormSubmissions(Expression<Func<cf_submissions, bool>> filter,
            params string[] includeProperties)
        {
            IQueryable<cf_submissions> res = _dbContext.cf_submissions;
            foreach (var newInclude in includeProperties)
            {
                res = res.Include(newInclude);
            }

            return res.Where(filter);
        }


        /// <summary>
        /// Exposes the unfiltered set, so soft-deleted (is_deleted == 1) and inactive business
        /// processes are included.
        /// </summary>
        public IQueryable<cf_business_processes> All
        {
            get { return _dbContext.cf_business_processes; }
        }

        /// <summary>
        /// The key is cast from object to int, so callers must pass an int.
        /// </summary>
        public virtual cf_business_processes Find(object bpId)
        {
            return _dbContext.cf_business_processes.FirstOrDefault(i => i.bp_id == (int)bpId);
        }
        /// <summary>
        /// AllIncluding receives the include expressions, then the result is narrowed to the id;
        /// SingleOrDefault returns null when nothing matches and throws if more than one row
        /// matches.
        /// </summary>
        public cf_business_processes FindIncluding(
                        object bpId,
                        params Expression<Func<cf_business_processes, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(bp => bp.bp_id == (int)bpId).SingleOrDefault();
        }
        /// <summary>
        /// Same lookup as FindIncluding, but the includes are built by AllIncludingOptimized.
        /// </summary>
        public cf_business_processes FindIncludingOptimized(
                        object bpId,
                        params Expression<Func<cf_business_processes, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(bp => bp.bp_id == (int)bpId).SingleOrDefault();
        }

        /// <summary>
        /// An id of 0 means the entity has never been stored, so it is marked Added; any other id
        /// marks it Modified, which flags all of its scalar properties as changed. Nothing reaches
        /// the database until the context is saved.
        /// </summary>
        public void InsertOrUpdate(cf_business_processes bp)
        {
            if (bp.bp_id == 0)
            {
                _dbContext.Entry(bp).State = EntityState.Added; // New entity
            }
            else
            {
                _dbContext.Entry(bp).State = EntityState.Modified; // Existing entity
            }
        }

        /// <summary>
        /// DbSet.Add marks the whole reachable object graph as Added, so child processes, steps and
        /// other attached entities are inserted together with the business process on save.
        /// </summary>
        public void InsertGraph(cf_business_processes bpGraph)
        {
            _dbContext.cf_business_processes.Add(bpGraph);
        }

        /// <summary>
        /// Always throws; processes are removed through DeleteProcess, which marks the business
        /// process as deleted instead of removing rows.
        /// </summary>
        public void Delete(object formId)
        {
            throw new Exception(
                "This function should never be called. Use DeleteProcess instead, as we never actually delete processes");
        }

        public void Dispose()
        {
            // we don't need to call dispose here because the dbcontext is typically created in the page and we don't want to dispose in the middle
        }


        /// <summary>
        /// Goes from the form to its first global process (is_global == 1) and then to that
        /// process's business process; returns null when no form has the id.
        /// </summary>
        public cf_business_processes FindByFormId(int formId)
        {
            return
                _dbContext
                .cf_forms
                .Where(f => f.form_id == formId)
                .Select(f => f.cf_bp_processes.FirstOrDefault(p => p.is_global == 1))
                .Select(p => p.cf_business_processes).FirstOrDefault();
        }
        /// <summary>
        /// Memoized wrapper around FindByFormId.
        /// </summary>
        public cf_business_processes FindByFormIdMemoize(int formId)
        {
            return FunctionCacheService.Memoize<int, cf_business_processes>(this.FindByFormId)(formId);
        }

        /// <summary>
        /// Requires the business process to exist, since the result of Find is used directly to get
        /// the root processes.
        /// </summary>
        public IEnumerable<cf_bp_processes> FindTopLevelProcessesByBusinessProcessId(int bpId)
        {
            return Find(bpId).GetRootProccesses();
        }

        /// <summary>
        /// In every list below, is_deleted == 1 marks a soft-deleted business process and is
        /// excluded, and is_activated == 1 marks an active one.
        /// </summary>
        public virtual List<int> GetAllNoDeleteBPIdList()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1).Select(i => i.bp_id).ToList();
        }
        /// <summary>
        /// Landing lists contain business processes that are both not deleted and activated;
        /// GetAllBPActiveList below uses the same filter.
        /// </summary>
        public virtual List<cf_business_processes> GetAllNoDeleteBPListForLanding()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated == 1).ToList();
        }
        public virtual List<int> GetAllNoDeleteBPIdListForLanding()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated == 1).Select(i => i.bp_id).ToList();
        }
        public virtual List<cf_business_processes> GetAllBPActiveList()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated == 1).ToList();
        }
        /// <summary>
        /// Inactive list: not deleted and is_activated anything other than 1.
        /// </summary>
        public virtual List<cf_business_processes> GetAllBPNoActiveList()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated != 1).ToList();
        }
        /// <summary>
        /// Public landing list adds is_triggerpublic == 1 to the active filter.
        /// </summary>
        public virtual List<cf_business_processes> GetAllPublicBPListForLanding()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated == 1 && i.is_triggerpublic == 1).ToList();
        }
        public virtual List<int> GetAllPublicBPIdListForLanding()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated == 1 && i.is_triggerpublic == 1).Select(i => i.bp_id).ToList();
        }
        /// <summary>
        /// Contains is translated to an SQL IN over the given ids, so an empty list returns an
        /// empty result.
        /// </summary>
        public virtual List<cf_business_processes> GetBPListByListOfId(List<int> processIds)
        {
            return _dbContext.cf_business_processes.Where(e => processIds.Contains(e.bp_id)).ToList();
        }
        /// <summary>
        /// Keeps business processes whose first global process has at least one non-deleted step of
        /// type "startEvent" with sub type "message".
        /// </summary>
        public virtual List<cf_business_processes> GetBPListWithMsgStartEvt()
        {
            return _dbContext.cf_business_processes.Where(bp => bp.cf_bp_processes
                .FirstOrDefault(b => b.is_global == 1)
                .cf_bp_steps.Any(s => s.is_deleted == 0 && s.step_type == "startEvent" && s.step_sub_type == "message"))
                .ToList();
        }
        /// <summary>
        /// Same test as GetBPListWithMsgStartEvt, limited to bpIds, and pairs each business process
        /// with the first matching message start step of its first global process.
        /// </summary>
        public virtual IEnumerable<BPWithStartEvt> GetBPWithMsgStartEvtByBpIds(IEnumerable<int> bpIds)
        {
            return _dbContext.cf_business_processes.Where(bp => bpIds.Contains(bp.bp_id) && bp.cf_bp_processes
                .FirstOrDefault(b => b.is_global == 1)
                .cf_bp_steps.Any(s => s.is_deleted == 0 && s.step_type == "startEvent" && s.step_sub_type == "message"))
                .Select(b => new BPWithStartEvt { bp = b, startEvt = b.cf_bp_processes.FirstOrDefault(p => p.is_global == 1).cf_bp_steps.FirstOrDefault(s => s.is_deleted == 0 && s.step_type == "startEvent" && s.step_sub_type == "message") }).ToList();
        }
        /// <summary>
        /// Like GetBPWithMsgStartEvtByBpIds, but a start event with sub type "none" also qualifies;
        /// startEvt is the first step that matches either sub type.
        /// </summary>
        public virtual IEnumerable<BPWithStartEvt> GetBPWithMsgOrNormalStartEvtByBpIds(IEnumerable<int> bpIds)
        {
            return _dbContext.cf_business_processes.Where(bp => bpIds.Contains(bp.bp_id) && bp.cf_bp_processes
                .FirstOrDefault(b => b.is_global == 1)
                .cf_bp_steps.Any(s => s.is_deleted == 0 && s.step_type == "startEvent" && (s.step_sub_type == "message" || s.step_sub_type == "none")))
                .Select(b => new BPWithStartEvt { bp = b, startEvt = b.cf_bp_processes.FirstOrDefault(p => p.is_global == 1).cf_bp_steps.FirstOrDefault(s => s.is_deleted == 0 && s.step_type == "startEvent" && (s.step_sub_type == "message" || s.step_sub_type == "none")) })
                .ToList();
        }
        /// <summary>
        /// True when at least one listed id belongs to a business process that is active, not
        /// deleted and not publicly triggered (is_triggerpublic != 1).
        /// </summary>
        public virtual bool ContainsAnyInternalWithinBPIdList(List<int> processIds)
        {
            return _dbContext.cf_business_processes.Any(e => e.is_deleted != 1 && e.is_activated == 1 && e.is_triggerpublic != 1 && processIds.Contains(e.bp_id));
        }
        public virtual List<cf_business_processes> GetAllNoPublicBPListForLanding()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated == 1 && i.is_triggerpublic != 1).ToList();
        }
        /// <summary>
        /// Ids of active, non-deleted business processes that are not publicly triggered.
        /// </summary>
        public virtual List<int> GetAllNoPublicBPIdListForLanding()
        {
            return _dbContext.cf_business_processes.Where(i => i.is_deleted != 1 && i.is_activated == 1 && i.is_triggerpublic != 1).Select(i => i.bp_id).ToList();
        }
        /// <summary>
        /// Same test as ContainsAnyInternalWithinBPIdList, applied to all business processes.
        /// </summary>
        public virtual bool DoesInternalExist()
        {
            return _dbContext.cf_business_processes.Any(i => i.is_deleted != 1 && i.is_activated == 1 && i.is_triggerpublic != 1);
        }

        /// <summary>
        /// Runs one query per process id and stages removal of at most one "StartTimer" timer per
        /// process, the first one returned. Ids without such a timer are skipped, and the removals
        /// take effect only when the context is saved.
        /// </summary>
        public virtual void DeleteStartTriggerByProcessId(List<int> processIds)
        {
            foreach (var processId in processIds)
            {
                var curStartTimer = _dbContext.cf_timers.FirstOrDefault(m => m.process_id == processId && m.trigger_type == "StartTimer");
                if (curStartTimer != null)
                {
                    _dbContext.cf_timers.Remove(curStartTimer);
                }
            }
        }

        /// <summary>
        /// Favourites are read through cf_user_profile for the given SID.
        /// </summary>
        public virtual List<int> GetFavList(string SID)
        {
            return cf_user_profile.GetFavList(_appContext, SID);
        }
        public virtual void UpdataFavStatus(string SID, string bpId, ActionForFavoriteStatus action)
        {
            cf_user_profile.UpdataFavStatus(_appContext, SID, bpId, action);
        }

        /// <summary>
        /// Step lookup is delegated to the static cf_bp_steps helper; the memoized variant below
        /// caches by both ids.
        /// </summary>
        public virtual cf_bp_steps GetStepById(int processId, int stepId)
        {
            return cf_bp_steps.GetStepById(_appContext, processId, stepId);
        }
        public virtual cf_bp_steps GetStepByIdMemoize(int processId, int stepId)
        {
            return FunctionCacheService.Memoize<int, int, cf_bp_steps>(this.GetStepById)(processId, stepId);
        }

        /// <summary>
        /// Finds a step in the given process that is a message start event, is not deleted or
        /// inactive, and whose form mapping points to formId. With no ordering, "first" is
        /// whichever matching row the database returns; the result is null when none match.
        /// </summary>
        public virtual cf_bp_steps GetFirstMessageStartEventByTriggerFormId(int processId, int formId)
        {
            return _dbContext.cf_bp_steps
                .Where(ps => ps.is_deleted != 1 && ps.is_inactive != 1 && ps.cf_bp_processes.process_id == processId &&
                             ps.cf_bp_step_form_mapping != null &&
                             ps.cf_bp_step_form_mapping.cf_forms.form_id == formId &&
                             ps.step_type == "startEvent" &&
                             ps.step_sub_type == "message").
                FirstOrDefault();
        }

        /// <summary>
        /// Memoized wrapper keyed on both the process id and the form id.
        /// </summary>
        public virtual cf_bp_steps GetFirstMessageStartEventByTriggerFormIdMemoize(int processId, int formId)
        {
            return FunctionCacheService.Memoize<int, int, cf_bp_steps>(this.GetFirstMessageStartEventByTriggerFormId)(processId, formId);
        }

        /// <summary>
        /// Restricts steps to processes of the business process, then applies the predicate that
        /// Utility.FastContains builds from the step id list and the "step_id" property name. The
        /// query is deferred.
        /// </summary>
        public virtual IEnumerable<cf_bp_steps> GetStepsByIds(int bpid, int[] stepIds)
        {
            return
                _dbContext.cf_bp_steps.Where(s => s.cf_bp_processes.bp_id == bpid).Where(
                    Utility.FastContains<cf_bp_steps, int>(stepIds.ToList(), "step_id"));
        }

        public virtual cf_settings GetSettingsConfig()
        {
            return cf_settings.GetSettingsConfig(_appContext);
        }
        /// <summary>
        /// Memoized wrapper around a call with no arguments.
        /// </summary>
        public virtual cf_settings GetSettingsConfigMemoize()
        {
            return FunctionCacheService.Memoize(this.GetSettingsConfig)();
        }

        public virtual cf_templates GetEmailTemplate(EmailTemplateType type)
        {
            return cf_templates.GetEmailTemplate(_appContext, type);
        }
        public virtual cf_templates GetEmailTemplateMemoize(EmailTemplateType type)
        {
            return FunctionCacheService.Memoize<EmailTemplateType, cf_templates>(this.GetEmailTemplate)(type);
        }

        /// <summary>
        /// condition is an optional extra predicate on the business process, passed through to the
        /// static helper.
        /// </summary>
        public cf_business_processes GetBusinessProcessByBpId(int bpId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            return cf_business_processes.GetBusinessProcessByBpId(_appContext, bpId, condition);
        }

        /// <summary>
        /// memoize methods have optimized memory usage and run-time performance, but are not thread-safe, caution when used in asynchronous code.
        /// </summary>
        /// <param name="bpId"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public cf_business_processes GetBusinessProcessByBpIdMemoize(int bpId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            // Both the id and the condition expression are passed as arguments to the memoized
            // function.
            return FunctionCacheService.Memoize<int, Expression<Func<cf_business_processes, bool>>, cf_business_processes>(this.GetBusinessProcessByBpId)(bpId, condition);
        }

        /// <summary>
        /// Returns a composable query; a non-null condition is added as a second Where, so both
        /// filters must hold.
        /// </summary>
        public IQueryable<cf_business_processes> _GetBusinessProcessByBpId(int bpId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            var query = _dbContext.cf_business_processes.Where(bp => bp.bp_id == bpId);
            if (condition != null)
            {
                query = query.Where(condition);
            }
            return query;
        }

        public cf_business_processes GetBusinessProcessByProcessId(int processId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            return cf_business_processes.GetBusinessProcessByProcessId(_appContext, processId, condition);
        }

        public cf_business_processes GetBusinessProcessByProcessIdMemoize(int processId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            return FunctionCacheService.Memoize<int, Expression<Func<cf_business_processes, bool>>, cf_business_processes>(this.GetBusinessProcessByProcessId)(processId, condition);
        }

        public int GetBusinessProcessIdByProcessId(int processId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            return cf_business_processes.GetBusinessProcessIdByProcessId(_appContext, processId, condition);
        }

        /// <summary>
        /// Matches the business process that owns a process with this id, whether or not that
        /// process is global; condition is applied the same way as in _GetBusinessProcessByBpId.
        /// </summary>
        internal IQueryable<cf_business_processes> _GetBusinessProcessByProcessId(int processId, Expression<Func<cf_business_processes, bool>> condition)
        {
            var query = _dbContext.cf_business_processes
                .Where(bp => bp.cf_bp_processes.Any(p => p.process_id == processId));
            if (condition != null)
            {
                query = query.Where(condition);
            }
            return query;
        }

        public cf_business_processes GetBusinessProcessByFormId(int formId)
        {
            return cf_business_processes.GetBusinessProcessByFormId(_appContext, formId);
        }

        public int? GetBusinessProcessIdByFormId(int formId)
        {
            return cf_business_processes.GetBusinessProcessIdByFormId(_appContext, formId);
        }

        public cf_business_processes GetBusinessProcessByFormIdMemoize(int formId)
        {
            return FunctionCacheService.Memoize<int, cf_business_processes>(this.GetBusinessProcessByFormId)(formId);
        }

        /// <summary>
        /// Deferred query of the ids of business processes that have any process with a main
        /// instance whose id is in bpInstanceIds. Each business process id appears at most once
        /// because the filter runs over the business process set.
        /// </summary>
        public IQueryable<int> GetAllBPIdsByBPInstanceIds(int[] bpInstanceIds)
        {
            return
                 _dbContext.cf_business_processes.Where(
                    bp =>
                    bp.cf_bp_processes.Any(
                        p => p.cf_bp_main_instances.Any(mi => bpInstanceIds.Contains(mi.bp_instance_id)))
                    ).Select(bp => bp.bp_id);
        }

        /// <summary>
        /// Follows submission, then main instance, then process, then business process through
        /// navigation properties; returns null only when the submission is not found.
        /// </summary>
        public cf_business_processes GetBusinessProcessBySubmissionId(int submissionId)
        {
            cf_submissions sub = _dbContext.cf_submissions.FirstOrDefault(p => p.submission_id == submissionId);
            if (sub != null)
            {
                return sub.cf_bp_main_instances.cf_bp_processes.cf_business_processes;
            }
            else
                return null;
        }

        /// <summary>
        /// Single throws when the business process does not exist. The forms of all its processes
        /// are then combined in memory, and Distinct keeps a form shared by several processes only
        /// once.
        /// </summary>
        public IEnumerable<cf_forms> GetBusinessProcessFormList(int bpId)
        {
            return _dbContext.cf_business_processes.Single(bp => bp.bp_id == bpId).cf_bp_processes.SelectMany(p => p.cf_forms).Distinct();
        }

        /// <summary>
        /// Returns every process of the business process, including sub-processes;
        /// GetRootProcessesByBusinessProcessId returns only the global ones.
        /// </summary>
        public List<cf_bp_processes> GetProcessesByBusinessProcessId(int bpId)
        {
            return _dbContext.cf_bp_processes.Where(p => p.bp_id == bpId).ToList();
        }

        /// <summary>
        /// Takes the latest finish_date across the worker instance history of every step in every
        /// process of the business process; Max yields null when there is no history.
        /// </summary>
        public DateTime? GetMostRecentInstanceUpdateDate(int bpId)
        {
            return _dbContext.cf_bp_processes
                .Where(p => p.bp_id == bpId)
                .SelectMany(p => p.cf_bp_steps)
                .SelectMany(s => s.cf_bp_worker_instance_history)
                .Select(h => h.finish_date)
                .Max();
        }

        public List<cf_bp_processes> GetRootProcessesByBusinessProcessId(int bpId)
        {
            return _dbContext.cf_bp_processes.Where(p => p.bp_id == bpId && p.is_global == 1).ToList();
        }

        public List<cf_business_processes> GetAllBPList()
        {
            return _dbContext.cf_business_processes.ToList();
        }

        /// <summary>
        /// Counts the distinct forms of the business process that use any data source in
        /// tableSpIdListInDataSource. A form counts when a lookup rule of one of its field-column
        /// mappings, or else of one of its lookup tokens, refers to such a data source; each form
        /// counts at most once. For example, if form A has a mapping rule on source 5, form B only
        /// a token on source 5, and form C neither, with the set {5} the result is 2.
        /// </summary>
        public int CountOfFormsUsingDataSource(int bpId, HashSet<int> tableSpIdListInDataSource)
        {
            var usedFormsCount = 0;
            var allForms = _dbContext.cf_business_processes.Single(bp => bp.bp_id == bpId)
                .cf_bp_processes.SelectMany(p => p.cf_forms).Distinct();
            foreach (var form in allForms)
            {
                // Despite its name, rulesCount is a bool; the distinct data source ids are loaded
                // and the set membership test runs in memory.
                var rulesCount = _dbContext.cf_field_column_mapping
                  .Where(fcm => fcm.form_id == form.form_id && fcm.cf_lookup_rules.external_datasource_id != null)
                  .Select(fcm => fcm.cf_lookup_rules.external_datasource_id).Distinct().ToList().Where(id => tableSpIdListInDataSource.Contains(id.Value)).Any();
                if (rulesCount)
                {
                    usedFormsCount++;
                    // A form already counted skips the token query, so it cannot be counted twice.
                    continue;
                }
                var tokensCount = _dbContext.cf_lookup_tokens.Where(lt => lt.form_id == form.form_id && lt.cf_lookup_rules.external_datasource_id != null)
                .Select(lt => lt.cf_lookup_rules.external_datasource_id).Distinct().ToList().Where(id => tableSpIdListInDataSource.Contains(id.Value)).Any();
                if (tokensCount)
                {
                    usedFormsCount++;
                }
            }
            return usedFormsCount;
        }

        public cf_business_processes Create(string Name, string Description, cf_users CreatedBy, bool IsPublic, int tenantId = 0)
        {
            return cf_business_processes.Create(_appContext, Name, Description, CreatedBy, IsPublic, tenantId);
        }

        /// <summary>
        /// Returns a name not used by any non-deleted business process of the tenant, starting from
        /// the hint truncated to 500 characters. While the candidate is taken, "(n)" is appended,
        /// replacing the previous "(n)" from n = 2 on. For example, if "Invoice" and "Invoice(1)"
        /// exist, the result is "Invoice(2)". After 99 numbered attempts the loop stops and returns
        /// the last candidate even if it is taken.
        /// </summary>
        public string GetNextValidName(string HintName, int tenantId)
        {
            if (HintName == null)
            {
                throw new ArgumentNullException("HintName");
            }

            if (HintName.Length > LIMITNAME)
            {
                HintName = HintName.Substring(0, LIMITNAME);
            }

            int NUM = 1;
            while (NUM < 100 && _dbContext.cf_business_processes.Count(b => b.name == HintName && b.is_deleted != 1 && b.tenant_id == tenantId) > 0)
            {
                int lastIndex = HintName.LastIndexOf("(");
                // From the second attempt on, everything from the last "(" is cut off, which
                // removes the suffix added in the previous pass.
                if (NUM > 1)
                {
                    HintName = HintName.Substring(0, lastIndex);
                }
                HintName = HintName + "(" + NUM.ToString() + ")";
                lastIndex = HintName.LastIndexOf("(");
                // If the suffix pushes the name past the limit, the overflow is removed just
                // before "(" so the number survives. For example, a taken 500-character name
                // becomes 503 characters with "(1)", diff is 3, and 3 characters before "(" are
                // removed, leaving 497 + "(1)" = 500.
                int diff = HintName.Length - LIMITNAME;
                if (HintName.Length > LIMITNAME && (lastIndex - diff) > -1)
                {
                    HintName = HintName.Remove((lastIndex - diff), diff);
                }
                NUM++;
            }
            return HintName;
        }

        /// <summary>
        /// True when no other non-deleted business process, across all tenants, already has
        /// NewName; the process identified by ID is ignored so it can keep its own name.
        /// </summary>
        public bool isValidNewName(int ID, string NewName)
        {
            return _dbContext.cf_business_processes.Count(b => b.bp_id != ID && b.name == NewName && b.is_deleted != 1) == 0;
        }
        /// <summary>
        /// Returns null when the process does not exist; otherwise it returns the owning business
        /// process's date_updated.
        /// </summary>
        public DateTime? LastupdatedBPByProcess(int processId)
        {
            return _dbContext.cf_bp_processes.Where(bp => bp.process_id == processId).FirstOrDefault()?.cf_business_processes.date_updated;
        }

        public DateTime? LastupdatedBPByProcessMemoize(int processId)
        {
            return FunctionCacheService.Memoize<int, DateTime?>(this.LastupdatedBPByProcess)(processId);
        }

        public DateTime? LastupdatedBP(int bpid)
        {
            return _dbContext.cf_business_processes.Where(bp => bp.bp_id == bpid).FirstOrDefault()?.date_updated;
        }

        public DateTime? LastupdatedBPMemoize(int bpid)
        {
            return FunctionCacheService.Memoize<int, DateTime?>(this.LastupdatedBP)(bpid);
        }
        /// <summary>
        /// A null bpId returns null without calling the helper.
        /// </summary>
        public cf_business_processes UpdateBpMetaData(int? bpId, int user_id, cf_business_processes.UpdateOption opt = cf_business_processes.UpdateOption.None)
        {
            return bpId.HasValue ? cf_business_processes.UpdateBpMetaData(_appContext, bpId.Value, user_id, opt) : null;

        }
        #endregion IBusinessProcessRepository members
        #region Authorized users

        /// <summary>
        /// Lists named users that have a role mapping in tenant 0, and, only when tid is 0, active
        /// user groups as well; tid does not affect the user lookup. Each entry copies identity,
        /// e-mail, activation and role, and the combined list is sorted by display name, or by name
        /// when the display name is empty.
        /// </summary>
        public List<cf_v_user_group_in_role> GetAllNamedUsers(int tid)
        {
            List<cf_v_user_group_in_role> retult = new List<cf_v_user_group_in_role>();
            //System User tid=0
            var users = cf_users.GetAllNamedUsers(_appContext);
            int roleId = 0;
            if (users != null)
            {
                foreach (var u in users)
                {
                    // GetTenantRolesId fills roleId through ref and returns the mapping's unique
                    // id; users for which it returns 0 are left out of the list.
                    int uniqueId = cf_tenant_user_mapping.GetTenantRolesId(_appContext, 0, u.user_id, ref roleId);
                    if (uniqueId == 0)
                    {
                        continue;
                    }
                    retult.Add(new cf_v_user_group_in_role()
                    {
                        Id = u.user_id,
                        Name = u.username,
                        Sid = u.sid,
                        IsGroup = false,
                        RDN = string.IsNullOrEmpty(u.displayname) ? "" : u.displayname,
                        Email = u.email,
                        IsActivated = u.is_activated == 1,
                        IsWinAccount = u.user_type == UserType.LDAP || u.user_type == UserType.NamedUser || u.user_type == UserType.Local,
                        IsParticipant = u.user_type == UserType.Participant || u.user_type == UserType.Local || u.user_type == UserType.ParticipantLocal,
                        RoleId = roleId,
                        Password = u.password,
                        UniqueId = uniqueId
                    });
                }
            }
            if (tid == 0)
            {
                var userGroups = cf_usergroups.GetActiveGroups(_appContext);
                if (userGroups != null)
                {
                    int groupRoleId = 0;
                    foreach (var g in userGroups)
                    {
                        // Groups are added whatever id GetGroupRoleId returns, unlike users, which
                        // are skipped on 0.
                        var uniqueId = cf_usergroups.GetGroupRoleId(_appContext, g.group_id, -1, ref groupRoleId);
                        retult.Add(new cf_v_user_group_in_role()
                        {
                            Id = g.group_id,
                            Name = g.full_group_name,
                            Sid = g.sid,
                            IsGroup = true,
                            RDN = string.IsNullOrEmpty(g.friendly_name) ? "" : g.friendly_name,
                            Email = "",
                            IsActivated = g.is_activated == 1,
                            IsParticipant = false,
                            IsWinAccount = false,
                            Password = "",
                            RoleId = groupRoleId,
                            UniqueId = uniqueId
                        });
                    }
                }
            }
            retult = retult.OrderBy(u => string.IsNullOrEmpty(u.RDN) ? u.Name : u.RDN).ToList();
            return retult;
        }

        public List<cf_v_user_group_in_role> GetAuthorizedUsers(int bpid, int option = 0)
        {
            return cf_business_processes.GetAuthorizedUsers(_appContext, bpid, option);
        }
        /// <summary>
        /// Builds participant-type accounts (Participant, Local, ParticipantLocal) mapped in tenant
        /// 0, and groups of type "A" mapped in tenant 0. Each side is inner-joined to cf_roles, so
        /// mappings without a matching role row are dropped. Groups come first and users follow,
        /// each part sorted by display name or name.
        /// </summary>
        public List<cf_v_user_group_in_role> GetLDAPAndParticipantAccounts()
        {
            var tenanUsers =
                 _dbContext.cf_tenant_user_mapping.Where(ur => ur.tenant_id == 0);
            var partici = _dbContext.cf_users.Where(u => u.user_type == UserType.Participant || u.user_type == UserType.Local || u.user_type == UserType.ParticipantLocal);
           // The first join collects user and mapping columns; the second join against cf_roles
           // produces the result rows. Only pure Participant accounts are marked deletable.
           IQueryable<cf_v_user_group_in_role> result= tenanUsers.Join(partici, ur => ur.user_id, u => u.user_id, (ur, u) => new
                {
                    UniqueId = ur.cf_tenant_user_id,//tenantRole_id
                    Id = ur.user_id,
                    Name=u.username,
                    user_type = u.user_type,
                    role_id = ur.cf_roles.role_id,
                    sid=u.sid,
                    displayname=u.displayname,
                    is_activated=u.is_activated,
                    email=u.email,
                    password=u.password
                }).Join(_dbContext.cf_roles, q => q.role_id, r => r.role_id, (q, r) => new cf_v_user_group_in_role()
                {
                    UniqueId = q.UniqueId,
                    Id = q.Id,
                    Name = q.Name,
                    RDN = q.displayname??"",
                    IsGroup = false,
                    Sid = q.sid,
                    IsActivated = q.is_activated==1,
                    Email = q.email,
                    Password=q.password,
                    IsParticipant = true,
                    CanBeDelete = q.user_type==UserType.Participant
                });
            var tenantGroups = _dbContext.cf_tenant_group_mapping.Where(gr => gr.tenant_id == 0);
            var groups = _dbContext.cf_usergroups.Where(g => g.group_type == "A");

            // Same two-step join for groups; RoleName actually carries the role id used for the
            // join with cf_roles.
            var gresult= tenantGroups.Join(groups, gr => gr.group_id, g => g.group_id, (gr, g) => new 
            {
                    UniqueId = gr.tenant_group_id,
                    Id = gr.group_id,
                    Name=g.full_group_name,
                    RoleName = gr.cf_roles.role_id,
                    RDN =g.friendly_name,
                    Sid=g.sid,
                    IsActivated =g.is_activated
            }).Join(_dbContext.cf_roles, q => q.RoleName, r => r.role_id, (q, r) => new cf_v_user_group_in_role()
            {
                UniqueId = q.UniqueId,
                Id = q.Id,
                Name = q.Name,
                RDN =q.RDN??"",
                IsGroup = true,
                Sid = q.Sid,
                IsActivated = q.IsActivated == 1 ,
                IsParticipant = true,
                CanBeDelete = false,
            });
            // Groups are added before users, so the result is two sorted blocks rather than one
            // merged order.
            List<cf_v_user_group_in_role> res = new List<cf_v_user_group_in_role>();
            res.AddRange(gresult.OrderBy(g => string.IsNullOrEmpty(g.RDN) ? g.Name : g.RDN).ToList());
            res.AddRange(result.OrderBy(u => string.IsNullOrEmpty(u.RDN) ? u.Name : u.RDN).ToList());
            return res;
        }

        public List<cf_v_user_group_in_role> GetLDAPAndParticipantAccounts(string filter, string sort, int offset, int limit, out int totalNum, out int activatedNum)
        {
            return cf_business_processes.GetLDAPAndParticipantAccounts(_appContext, filter, sort, offset, limit, out totalNum, out activatedNum);
        }

        /// <summary>
        /// Calls the paged overload with an empty filter, "name_asc" sort, offset 0 and limit 0,
        /// and discards the total count.
        /// </summary>
        public List<cf_v_user_group_in_role> GetNamedAccounts()
        {
            int t = 0;
            return cf_business_processes.GetNamedAccounts(_appContext, "", "name_asc", 0, 0, out t);
        }
        public List<cf_v_user_group_in_role> GetNamedAccounts(string filter, string sort, int offset, int limit, out int totalNum)
        {
            return cf_business_processes.GetNamedAccounts(_appContext, filter, sort, offset, limit, out totalNum);
        }
        /// <summary>
        /// Uses the same static helper as GetAuthorizedGroups, passing tenantId with option 0.
        /// </summary>
        public List<cf_v_user_group_in_role> GetSystemAuthorizedUsers(int tenantId = 0)
        {
            return cf_business_processes.GetAuthorizedGroups(_appContext, tenantId, 0);
        }
        public List<cf_v_user_group_in_role> GetAuthorizedGroups(int bpid, int option = 0)
        {
            return cf_business_processes.GetAuthorizedGroups(_appContext, bpid, option);
        }
        #endregion Authorized users

        #region Report
        /// <summary>
        /// Runs the stored cycle-time calculation with the execution strategy suspended and handles
        /// retries here. If the SQL error is classed as retryable, it waits 100 to 299 ms and calls
        /// itself with retryCount + 1. It rethrows when there is no SQL error, when the error is
        /// not retryable, or when retryCount reaches 30, so there are at most 31 attempts.
        /// </summary>
        public IEnumerable<v_total_cycle_by_milestone> GetStepStageCycleTimes(int bpid,
            int step_id,
            DateTime? startDateFrom,
            DateTime? startDateTo,
            DateTime? endDateFrom,
            DateTime? endDateTo,
            int timezoneOffset,
            bool excludeWeekends,
            bool backgroundQuery,
            int retryCount = 0,
            int isInprogress = 2,
            DateTime? currentUtcTime = default(DateTime?)
            )
        {
            // The previous flag value is saved so that nested or surrounding code gets it back.
            var resetSuspendExecutionStrategy = EntityModelHelper.SuspendExecutionStrategy;

            try
            {
                EntityModelHelper.SuspendExecutionStrategy = true;
                return _dbContext.CalculateStepStageCycleTimes(
                   bpid,
                   step_id,
                   startDateFrom,
                   startDateTo,
                   endDateFrom,
                   endDateTo,
                   timezoneOffset,
                   excludeWeekends,
                   isInprogress,
                   currentUtcTime,
                   backgroundQuery).AsEnumerable();
            }
            catch (Exception ex)
            {
                var sqlError = EntityModelHelper.GetSQLException(ex);
                // Reaching the end of the catch without throwing means a retry; control then
                // passes to the sleep and the recursive call below.
                if (retryCount == 30 || sqlError == null || !SQLErrors.RetrySqlErrors(sqlError))
                    throw;
            }
            finally
            {
                // Restores the flag on success, on rethrow and before a retry.
                EntityModelHelper.SuspendExecutionStrategy = resetSuspendExecutionStrategy;
            }

            // Random.Next(100, 300) returns 100 to 299 inclusive, a short random pause before the
            // next attempt.
            System.Threading.Thread.Sleep(new Random().Next(100, 300));
            return GetStepStageCycleTimes(bpid, step_id, startDateFrom, startDateTo, endDateFrom, endDateTo, timezoneOffset, excludeWeekends, backgroundQuery, ++retryCount, isInprogress, currentUtcTime);
        }
        #endregion

        /// <summary>
        /// Converts a dataset row into an attribute item, or returns null when its member path is
        /// marked deleted. For fields inside a system default address or geolocation entity, or a
        /// custom default collection, the name is prefixed with parent member names. For example,
        /// field A whose level-2 member is B becomes "B/A"; if B is an address whose level-3 member
        /// is C, the name becomes "C/B/A" and collection_name is "C".
        /// </summary>
        public BPInstanceAttrItem ConvertToBPInstanceAttrItem(cf_bp_dataset d)
        {
            // The member repository is only needed for the deleted-path check and is disposed
            // before any further work.
            using (MemberRepository membersRepo = new MemberRepository(_appContext))
            {
                // if BPInstanceAttrItem is a deleted member, return null
                if (membersRepo.isDeletedMemberPath(d.member_path))
                {
                    return null;
                }
            }
            string attr_name = d.member.name;
            string collection_name = null;
            int? parent_attribute_id = null;
            // system default address, geolocation or custom default collection
            var parentEntity = d.member.parent_entity;
            var parentIsSystemDefaultAddressorGeolocation = parentEntity != null &&
                                                                (parentEntity.IsSystemDefaultAddressEntity() ||
                                                                    parentEntity.IsSystemDefaultGeolocationEntity()
                                                                );
            var parentIsCustomDefaultCollection = parentEntity != null && parentEntity.IsCustomDefaultCollectionOrTableEntity();
            //if field is inside a system default address entity OR a stand-alone system address collection
            //OR a system default geolocation
            //OR a custom default collection
            if (parentIsSystemDefaultAddressorGeolocation || parentIsCustomDefaultCollection)
            {
                // ParseMemberPath returns 0 when no member is found at level 2, and then the name
                // stays unprefixed.
                int mid = VariableHelper.Current.ParseMemberPath(d.member_path, 2, true);
                if (mid != 0)
                {
                    var parentEntityMember = _dbContext.member.FirstOrDefault(m => m.id == mid);
                    if (parentEntityMember != null)
                    {
                        attr_name = parentEntityMember.name + "/" + attr_name;
                        // For an address or geolocation parent, collection_name stays null here
                        // and is set only if a level-3 member is found below.
                        collection_name = !parentIsSystemDefaultAddressorGeolocation ? parentEntityMember.name : null;
                        var d_parent = cf_bp_dataset.GetDatasetByMemberId(_appContext, mid);
                        parent_attribute_id = d_parent.attribute_id;
                    }
                    int parentOfAddress = VariableHelper.Current.ParseMemberPath(d.member_path,
                        3, true);
                    // The level-3 prefix applies only to address or geolocation parents; a custom
                    // collection gets just the single level-2 prefix.
                    if (parentIsSystemDefaultAddressorGeolocation && parentOfAddress != 0)
                    {
                        var collectionMember =
                            _dbContext.member.FirstOrDefault(m => m.id == parentOfAddress);
                        if (collectionMember != null)
                        {
                            attr_name = collectionMember.name + "/" + attr_name;
                            collection_name = collectionMember.name;
                            var d_parent = cf_bp_dataset.GetDatasetByMemberId(_appContext, collectionMember.id);
                            parent_attribute_id = d_parent.attribute_id;
                        }
                    }
                }
            }

            // parent_id and parent_attribute_id are filled only for custom default collections,
            // even though parent_attribute_id may also be computed for address or geolocation
            // parents. primitive_type is the name of the primitive_type enum value for
            // member_type_id.
            return new BPInstanceAttrItem()
            {
                attribute_id = d.attribute_id,
                attribute_type = d.attribute_type,
                primitive_type = ((primitive_type)d.member.member_type_id).ToString(),
                attribute_name = attr_name,
                collection_name = collection_name,
                parent_id = parentIsCustomDefaultCollection ? parentEntity.id : (int?)null,
                parent_attribute_id = parentIsCustomDefaultCollection ? parent_attribute_id : null
            };
        }

        /// <summary>
        /// Builds the main-instance predicate from the business process ids and the filter; rows
        /// with status 99 are always excluded. Counting the process ids runs a query now. If there
        /// are at most 10, instances are matched against that process id query; otherwise they are
        /// matched through the process's bp_id. Further conditions are joined with And.
        /// </summary>
        public Expression<Func<cf_bp_main_instances, bool>> GetFilterByCriteria(List<int> bpIdList, bool includeArchivedInstance, BPInstancesFilter filter)
        {
            Expression<Func<cf_bp_main_instances, bool>> condition = null;
            // A process with a null bp_id is mapped to -1 before the Contains test.
            var processIdList = _dbContext.cf_bp_processes.Where(p => bpIdList.Contains(p.bp_id ?? -1)).Select(p => p.process_id);
            if (processIdList.Count() <= PROCESSJOINLIMIT)
            {
                condition = mi => processIdList.Contains(mi.process_id) && mi.status != 99;
            }
            else
            {
                condition = mi => bpIdList.Contains((int)mi.cf_bp_processes.bp_id) && mi.status != 99;
            }

            // In All mode, running instances are kept only if they have at least one worker
            // instance; instances in any other status pass this test.
            if (filter.RetrievalMode == InstanceRetrievalMode.All)
            {
                condition = condition.And(mi => mi.status != (int)RoutingMainInstanceStatus.Running || (
                                                mi.status == (int)RoutingMainInstanceStatus.Running &&
                                                mi.cf_bp_worker_instances.Any()
                                                )
                                            );
            }

            condition = condition.And(filter.filterExpression);
            if (!includeArchivedInstance)
            {
                // Unless archived instances are requested, instances whose submission data or
                // statistics were removed are filtered out.
                condition = condition.And(mi => !mi.submission_data_removed && !mi.stats_removed);
            }

            return condition;
        }

        public List<BPStepDef> GetValidStepsByBPInstanceID(int bpid)
        {
            return cf_business_processes.GetValidStepsByBPInstanceID(_appContext, bpid);
        }
        /// <summary>
        /// Forms attached to any process of the business process, except those with an empty name;
        /// the query is deferred.
        /// </summary>
        public IQueryable<cf_forms> GetFormsByBpId(int bpid)
        {
            return _dbContext.cf_forms.Where(form => form.cf_bp_processes.Any(pro => pro.bp_id == bpid) && form.name != "").Select(f => f);

        }

        /// <summary>
        /// Sets IsTriggerPublic on the business process returned by GetBusinessProcessByBpId; the
        /// change is not saved here.
        /// </summary>
        public void SetAuthenticationMode(bool ispublic, int bpid)
        {
            GetBusinessProcessByBpId(bpid).IsTriggerPublic = ispublic;
        }

        /// <summary>
        /// Single throws when the business process is missing; returns the first trigger form among
        /// the distinct forms of its processes, or null.
        /// </summary>
        public cf_forms GetFirstTriggerFormInfo(int bpId)
        {
            return
                   _dbContext.cf_business_processes.Single(bp => bp.bp_id == bpId)
                       .cf_bp_processes.SelectMany(p => p.cf_forms).Distinct()
                       .FirstOrDefault(f => f.IsTriggerForm);
        }


        /// <summary>
        /// Same lookup as GetFirstTriggerFormInfo, returning the form id or 0 when there is no
        /// trigger form.
        /// </summary>
        public int GetFirstTriggerForm(int bpId)
        {
            var frm = _dbContext.cf_business_processes.Single(bp => bp.bp_id == bpId)
                .cf_bp_processes.SelectMany(p => p.cf_forms)
                .Distinct().FirstOrDefault(f => f.IsTriggerForm);

            if (frm == null)
            {
                return 0;
            }
            return frm.form_id;
        }

        public int GetFirstTriggerFormMemoize(int bpId)
        {
            return FunctionCacheService.Memoize<int, int>(this.GetFirstTriggerForm)(bpId);
        }

        public List<cf_business_processes> GetBPIdByFriendlyName(string bpFriendlyName)
        {
            return cf_business_processes.GetBPIdByFriendlyName(_appContext, bpFriendlyName);
        }

        public bool HasDuplicateFriendlyName(int currentBpId, string bpFriendlyName)
        {
            return cf_business_processes.HasDuplicateFriendlyName(_appContext, currentBpId, bpFriendlyName);
        }
        /// <summary>
        /// Maps each worker instance id to the id of its business process, with a null bp_id
        /// becoming 0; the list is materialized and each id appears once.
        /// </summary>
        public IEnumerable<int> GetAllBPIdListByWorkerId(int[] workerIdList)
        {
            return _dbContext.cf_bp_worker_instances.Where(wi => workerIdList.Contains(wi.instance_id))
                .Select(wi => wi.cf_bp_main_instances.cf_bp_processes.bp_id ?? 0).Distinct().ToList();
        }

        public void AddFormProcessRelationship(int processId, int userId, cf_forms form)
        {
            cf_bp_processes.AddFormProcessRelationship(_appContext, processId, userId, form);
        }

        public cf_bp_processes GetMainProcessOfBp(int bpId)
        {
            return cf_bp_processes.GetMainProcessOfBp(_appContext, bpId);
        }

        public cf_bp_processes GetProcessByFormId(int formId)
        {
            return cf_bp_processes.GetProcessByFormId(_appContext, formId);
        }

        public cf_bp_processes GetProcessByFormIdMemoize(int formId)
        {
            return FunctionCacheService.Memoize<int, cf_bp_processes>(this.GetProcessByFormId)(formId);
        }

        public cf_bp_processes GetProcessByFormId(int formId, ProcessPreLoading preLoadingMode)
        {
            return cf_bp_processes.GetProcessByFormId(_appContext, formId, preLoadingMode);
        }

        public cf_bp_processes GetProcessByAttributeId(int attributeId, ProcessPreLoading preLoadingMode)
        {
            return cf_bp_processes.GetProcessByAttributeId(_appContext, attributeId, preLoadingMode);
        }

        public cf_bp_processes GetProcessById(int processId, ProcessPreLoading preLoadingMode = ProcessPreLoading.None)
        {
            return cf_bp_processes.GetProcessByProcessId(_appContext, processId, preLoadingMode);
        }

        /// <summary>
        /// Uses the process query without preloading and returns the process that owns the main
        /// instance, or null.
        /// </summary>
        public cf_bp_processes GetProcessByInstanceId(int instanceId)
        {
            return _GetProcessQuery(_dbContext).FirstOrDefault(p => p.cf_bp_main_instances.Any(d => d.bp_instance_id == instanceId));
        }

        public cf_bp_processes GetProcessBySubmissionId(int submissionId)
        {
            // The cast requires the stored submission to be a cf_form_submissions, because its
            // process_id is needed.
            cf_form_submissions sub = (cf_form_submissions)_dbContext.cf_submissions.FirstOrDefault(p => p.submission_id == submissionId);
            if (sub != null)
            {
                return _dbContext.cf_bp_processes.FirstOrDefault(p => p.process_id == sub.process_id);
            }
            else
            {
                return null;
            }
        }

        public cf_business_processes GetBPBySubmissionId(int submissionId)
        {
            cf_form_submissions sub = (cf_form_submissions)_dbContext.cf_submissions.FirstOrDefault(p => p.submission_id == submissionId);
            if (sub != null)
            {
                // Requires the process named by the submission to exist, since its business
                // process is read directly.
                return _dbContext.cf_bp_processes.FirstOrDefault(p => p.process_id == sub.process_id).cf_business_processes;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Starts from all processes and adds Include paths for the chosen preload mode. None, or
        /// any mode not listed, adds nothing. All loads the business process, forms, steps and
        /// transitions but not the dataset, which only BpAttributes loads.
        /// </summary>
        internal static IQueryable<cf_bp_processes> _GetProcessQuery(IFormsEntities db, ProcessPreLoading preLoadingMode = ProcessPreLoading.None)
        {
            IQueryable<cf_bp_processes> processQuery = db.cf_bp_processes;
            switch (preLoadingMode)
            {
                case ProcessPreLoading.BusinessProcess:
                    processQuery = processQuery.Include("cf_business_processes");
                    break;
                case ProcessPreLoading.Forms:
                    processQuery = processQuery.Include("cf_forms");
                    break;
                case ProcessPreLoading.Steps:
                    processQuery = processQuery.Include("cf_bp_steps");
                    break;
                case ProcessPreLoading.Transitions:
                    processQuery = processQuery.Include("cf_bp_transitions");
                    break;
                case ProcessPreLoading.BpAttributes:
                    processQuery = processQuery.Include("cf_business_processes").Include("cf_bp_dataset");
                    break;
                case ProcessPreLoading.All:
                    processQuery = processQuery.Include("cf_business_processes").Include("cf_forms").Include("cf_bp_steps").Include("cf_bp_transitions");
                    break;
            }
            return processQuery;
        }

        /// <summary>
        /// Returns the process id together with the ids of every process whose root_process_id is
        /// that id.
        /// </summary>
        public IQueryable<int> GetProcessIdListById(int processId)
        {
            return _GetProcessIdListById(_dbContext, processId);
        }

        internal IQueryable<int> _GetProcessIdListById(IFormsEntities db, int processId)
        {
            return _GetProcessListById(db, processId).Select(bp => bp.process_id);
        }

        /// <summary>
        /// Matches the process itself and every process rooted at it; the query runs on this
        /// repository's _dbContext.
        /// </summary>
        internal IQueryable<cf_bp_processes> _GetProcessListById(IFormsEntities db, int processId)
        {
            return _dbContext.cf_bp_processes.Where(bp => bp.process_id == processId || bp.root_process_id == processId);
        }

        /// <summary>
        /// Returns the non-root sub-processes of a root process (parent_process_id != 0) that have
        /// no newly added, unsaved cf_bp_steps entries in the context. The rows are loaded first
        /// because the object state entries exist only in memory and cannot join an SQL query. For
        /// example, if sub-processes 11 and 12 exist and one Added step has process_id 11, only 12
        /// is returned.
        /// </summary>
        public IEnumerable<cf_bp_processes> GetUsefulEventSubProcess(int processId)
        {

            return _dbContext.cf_bp_processes.Where(bp => bp.root_process_id == processId &&
                                                        bp.parent_process_id != 0)
                                             .ToList()
                                             .GroupJoin(_dbContext.ConvertToObjectContext().ObjectStateManager.GetObjectStateEntries(EntityState.Added)
                                                          .Where((ose) => ose.EntityKey.EntitySetName == "cf_bp_steps")
                                                          .Select((ose) => ose.Entity as cf_bp_steps),
                                                           bp => bp.process_id,
                                                           bps => bps.process_id,
                                                           (bp, bpsCollection) => new { process = bp, stepCount = bpsCollection.Count() }
                                                       )
                                             .Where(esp => esp.stepCount == 0)
                                             .Select(result => result.process)
                                             .AsEnumerable();
        }

        /// <summary>
        /// Active, non-deleted inline sub-processes (type "isp") under the root process, returned
        /// as a deferred query.
        /// </summary>
        public IEnumerable<cf_bp_processes> GetInlineSubProcessListOfProcess(int processId)
        {
            return _dbContext.cf_bp_processes.Where(bp => bp.root_process_id == processId &&
                                                        bp.type == "isp" &&
                                                        bp.is_deleted != 1 &&
                                                        bp.is_activated == 1
                                                  ).Select(bp => bp);
        }

        /// <summary>
        /// First throws when the process does not exist; otherwise returns the step form mappings
        /// that exist and have a form_id.
        /// </summary>
        public IEnumerable<cf_bp_step_form_mapping> GetProcessStepFormMappings(int processId)
        {
            return _dbContext.cf_bp_processes.Where(p => p.process_id == processId).Select(
                p => p.cf_bp_steps.Select(s => s.cf_bp_step_form_mapping).Where(sfm => sfm != null && sfm.form_id != null)
                ).First();
        }


        /// <summary>
        /// Loads the process with its forms and requires it to exist.
        /// </summary>
        public IEnumerable<int> GetProcessFormList(int processId)
        {
            return GetProcessById(processId, ProcessPreLoading.Forms).cf_forms.Select(f => f.form_id);
        }

        public Dictionary<string, cf_forms> GetProcessFormInfo(int processId)
        {
            return cf_bp_processes.GetProcessFormInfo(_appContext, processId);
        }

        public cf_bp_processes Create(cf_business_processes newBP, string Name, string CreatedBy, bool isGlobal, int ParentProcessId)
        {
            return cf_bp_processes.Create(_appContext, newBP, Name, CreatedBy, isGlobal, ParentProcessId);
        }
        public string GetTimeZoneByProcessId(int processId)
        {
            return cf_bp_processes.GetTimeZoneByProcessId(_appContext, processId);
        }

        public string GetTimeZoneByProcessIdMemoize(int processId)
        {
            return FunctionCacheService.Memoize<int, string>(this.GetTimeZoneByProcessId)(processId);
        }

        /// <summary>
        /// Walks up through parent_process_id until it reaches a global process and returns that
        /// process's id; returns 0 if any process on the way is missing. For example, if 30's
        /// parent is 20 and 20's parent is the global process 10, then GetRootProcessId(30) returns
        /// 10.
        /// </summary>
        public int GetRootProcessId(int parentProcessId)
        {
            var parProcess = GetProcessById(parentProcessId);
            if (parProcess == null)
            {
                return 0;
            }
            if (parProcess.IsGlobal)
            {
                return parentProcessId;
            }
            else
            {
                // A null parent id becomes 0, and that lookup then decides the result.
                return GetRootProcessId(parProcess.parent_process_id ?? 0);
            }
        }

        public void UpdateTimeZoneByProcessId(int processId, string tz)
        {
            cf_bp_processes.UpdateTimeZoneByProcessId(_appContext, processId, tz);
        }

        public void UpdateTimeZoneByBPId(int bp_id, string tz)
        {
            cf_bp_processes.UpdateTimeZoneByBPId(_appContext, bp_id, tz);
        }
        public void UpdateInstanceNameByBPId(int bp_id, string instanceName)
        {
            cf_bp_processes.UpdateInstanceNameByBPId(_appContext, bp_id, instanceName);
        }
        public bool ExistValidBusinessProcess(int bpId)
        {
            return _dbContext.cf_business_processes.Where(bp => bp.bp_id == bpId && bp.is_deleted != 1).Any();
        }

        /// <summary>
        /// A process with a null bp_id is checked as business process 0; a missing process returns
        /// false.
        /// </summary>
        public bool ExistValidBusinessProcessByProcessId(int processId)
        {
            var BpId = _dbContext.cf_bp_processes.FirstOrDefault(p => p.process_id == processId);
            if (BpId != null)
            {
                int id = BpId.bp_id ?? 0;
                return ExistValidBusinessProcess(id);
            }
            return false;
        }
        /// <summary>
        /// Returns null when the process does not exist; otherwise it returns the process's
        /// non-deleted milestones, filtered in memory from the navigation collection.
        /// </summary>
        public IEnumerable<cf_bp_milestones> GetMileStonesByProcessId(int processId)
        {
            var process = _dbContext.cf_bp_processes.FirstOrDefault(p => p.process_id == processId);
            if (process != null)
            {
                return process.cf_bp_milestones.Where(m => m.is_deleted == 0);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Null when the process is missing or has no non-deleted milestone with that id.
        /// </summary>
        public cf_bp_milestones GetMileStoneByIdInProcess(int processId, int milestoneId)
        {
            var process = _dbContext.cf_bp_processes.FirstOrDefault(p => p.process_id == processId);
            if (process != null)
            {
                return process.cf_bp_milestones.FirstOrDefault(m => m.is_deleted == 0 && m.milestone_id == milestoneId);
            }
            return null;
        }

        /// <summary>
        /// Stages removal of every blob cache row linked to the business process; nothing is
        /// deleted until the context is saved.
        /// </summary>
        public void ClearCache(cf_business_processes bp)
        {
            _dbContext.cf_blobcache.RemoveRange(bp.cf_blobcache);
        }

        /// <summary>
        /// Soft-deletes a business process. For each process it removes steps, non-executables,
        /// milestones, swim lanes and task reminders, and for global processes also forms and
        /// signals. It then optionally removes related reports, updates metadata, marks the process
        /// deleted and removes accounts. OrderBy on IsGlobal puts non-global processes before the
        /// global one. The changes are not saved here.
        /// </summary>
        public void DeleteProcess(cf_business_processes bp, cf_users deleter, bool deleteSchedules = true)
        {
            var appContext = _appContext;
            var formulaRepo = new FormulaRepository(appContext);
            foreach (cf_bp_processes bp_p in bp.cf_bp_processes.OrderBy(p => p.IsGlobal))
            {
                bp_p.DeleteAllSteps(appContext);
                bp_p.DeleteAllNonExecutables(appContext);
                bp_p.DeleteAllMilestones();
                bp_p.DeleteAllSwimmingLanes();
                bp_p.DeleteAllTaskReminders();
                if (bp_p.IsGlobal)
                {
                    bp_p.DeleteAllForm(appContext, deleter, false, formulaRepo);
                    bp_p.DeleteAllSignals(appContext);
                }
            }
            if (deleteSchedules)
            {
                // Runs before MarkAsDelete so that, inside DeleteRelatedReports, this business
                // process still counts as not deleted.
                DeleteRelatedReports(bp);
            }
            bp.UpdateBpMetaData(deleter, cf_business_processes.UpdateOption.BpMetaDataModelChange);
            bp.MarkAsDelete();
            bp.RemoveAccounts(appContext);
        }

        /// <summary>
        /// For each view profile of this business process whose only non-deleted business process
        /// is this one (a count of 1), the view is marked deleted and its report schedules are
        /// removed. Views still shared with another live business process are left alone.
        /// </summary>
        private void DeleteRelatedReports(cf_business_processes bp)
        {
            using (var rRepo = new ReportSchedulingRepository(_appContext))
            {
                foreach (var v in bp.cf_view_profile_by_bp.Where(
                        v => v.cf_business_processes.Where(b => !(b.is_deleted == 1)).Count() == 1))
                {
                    v.is_deleted = true;
                    rRepo.DeleteSchedulingByView(v.view_id);
                }
            }
        }

        /// <summary>
        /// Deferred query of the distinct current step ids of worker instances of the business
        /// process whose status is one of the listed active statuses.
        /// </summary>
        public IEnumerable<int> GetActiveStepIdsFromAllInstances(int bpId)
        {
            return _dbContext.cf_bp_worker_instances.Where(wi => wi.cf_bp_main_instances.cf_bp_processes.bp_id == bpId
                && ((wi.status == Constants.StepStatus.Incomplete)
                || (wi.status == Constants.StepStatus.Undecided)
                || (wi.status == Constants.StepStatus.FormEdited)
                || (wi.status == Constants.StepStatus.Assigned)
                || (wi.status == Constants.StepStatus.Inprogress)
                || (wi.status == Constants.StepStatus.FormProcessing)
                || (wi.status == Constants.StepStatus.InprogressOrAssigned)))
                .Select(wi => wi.current_step_id).Distinct();
        }

        /// <summary>
        /// Sets the flag on the entity returned by GetBusinessProcessByBpId; saving is left to the
        /// caller, as in SetActionHistoryAccessRightForParticipant below.
        /// </summary>
        public void SetActionHistoryAccessRightForInitiator(int bpId, bool hide)
        {
            GetBusinessProcessByBpId(bpId).hide_history_from_initiator = hide;
        }

        public void SetActionHistoryAccessRightForParticipant(int bpId, bool hide)
        {
            GetBusinessProcessByBpId(bpId).hide_history_from_participant = hide;
        }
    }
}
