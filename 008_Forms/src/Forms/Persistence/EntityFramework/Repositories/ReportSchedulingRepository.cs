/*
 * Stores and queries emailed report schedules and each user's favourite schedules. Most methods
 * only change entities tracked by the context, and they take effect when the caller saves.
 * UpdateTriggerTime is the exception: it calls SaveChanges itself. Deleting by view gathers
 * schedule ids through the schedule's subview and then runs them through DeleteSchedulings.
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
    public class ReportSchedulingRepository : IReportSchedulingRepository
    {

        /// <summary>
        /// Every query and change in this class goes through this context.
        /// </summary>
        readonly IFormsEntities _dbContext;
        readonly IEntityContext _appContext;
        public ReportSchedulingRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            _appContext = appContext;
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds the repository directly over an existing entities context, without going through
        /// IEntityContext.
        /// </summary>
        public ReportSchedulingRepository(IFormsEntities dbContext)
        {
            _dbContext = dbContext;
        }
        public report_email_scheduling Find(object schedulingId)
        {
            // The id must be a boxed int, because it is cast to int inside the query.
            return _dbContext.report_email_scheduling.FirstOrDefault(res => res.scheduling_id == (int)schedulingId);
        }

        public report_email_scheduling FindIncluding(object schedulingId, params Expression<Func<report_email_scheduling, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).SingleOrDefault(res => res.scheduling_id == (int)schedulingId);
        }

        public report_email_scheduling FindIncludingOptimized(object schedulingId, params Expression<Func<report_email_scheduling, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).SingleOrDefault(res => res.scheduling_id == (int)schedulingId);
        }

        public void InsertOrUpdate(report_email_scheduling entity)
        {
            // A scheduling_id still at 0 marks a new schedule and is attached as Added; any other
            // id is attached as Modified.
            if (entity.scheduling_id == default(int))
            {
                _dbContext.Entry(entity).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(entity).State = EntityState.Modified;
            }
        }

        public void InsertGraph(report_email_scheduling entity)
        {
            _dbContext.report_email_scheduling.Add(entity);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false only for an empty list, which also skips the query. For a non-empty list
        /// it returns true even if none of the ids matched a row. The ids become an IN filter on
        /// the query.
        /// </summary>
        public bool DeleteSchedulings(List<int> schedulingIds )
        {
            bool bDeleted = false ;
            if (schedulingIds.Count > 0)
            {
                var productVersions = _dbContext.report_email_scheduling
                             .Where(s => schedulingIds.Contains(s.scheduling_id))
                             .ToList();

                _dbContext.report_email_scheduling.RemoveRange(productVersions);
                bDeleted = true;
            }
            return bDeleted;
        }

        /// <summary>
        /// Checks whether a different schedule already uses the name, so a schedule does not clash
        /// with itself when it is saved again. For example, if schedule 5 is named "A", then ("A",
        /// 5) gives false and ("A", 7) gives true.
        /// </summary>
        public bool ScheduleExists (string name , int schedulingId)
        {
            return _dbContext.report_email_scheduling.Any(r => r.name == name && r.scheduling_id != schedulingId);
        }

        public bool ScheduleExists(int schedulingId)
        {
            return _dbContext.report_email_scheduling.Any(r => r.scheduling_id == schedulingId);
        }

        /// <summary>
        /// Adds the favourite row only when it is missing and isFav is true, and removes it only
        /// when it is present and isFav is false. Repeated calls therefore change nothing, and an
        /// unknown schedule is ignored.
        /// </summary>
        public void SetFavorite(int user_id, int schedulingId, bool isFav)
        {
            if (ScheduleExists(schedulingId))
            {
                var schedulingFav = _dbContext.report_email_scheduling_favs.FirstOrDefault(f => f.user_id == user_id && f.scheduling_id == schedulingId);
                if (schedulingFav == null && isFav)
                {
                    _dbContext.report_email_scheduling_favs.Add(new report_email_scheduling_favs() { user_id = user_id, scheduling_id = schedulingId });
                }
                else if (schedulingFav != null && !isFav)
                {
                    _dbContext.report_email_scheduling_favs.Remove(schedulingFav);
                }
            }
        }

        /// <summary>
        /// Returns only those of the given ids that exist, in the order the database returns them.
        /// </summary>
        public List<int> FilterExistingSchedules(List<int> schedulingIds)
        {
            return _dbContext.report_email_scheduling.Where(s => schedulingIds.Contains(s.scheduling_id)).Select(s => s.scheduling_id).ToList();
        }
        public List<int> GetFavoriteList(int user_id)
        {
            return _dbContext.report_email_scheduling_favs.Where(f => f.user_id == user_id).Select(f => f.scheduling_id).ToList();
        }


        /// <summary>
        /// Null means either that the schedule does not exist or that it has never been triggered.
        /// </summary>
        public DateTime? LastTriggerTime(int schedulingId)
        {
            var task = _dbContext.report_email_scheduling.FirstOrDefault(t => t.scheduling_id == schedulingId);
            return task?.last_trigger_time;
        }

        /// <summary>
        /// Both times are written as given, so passing null clears a stored time. SaveChanges runs
        /// even when the schedule is missing, and it persists every change pending in the context,
        /// not only this one.
        /// </summary>
        public void UpdateTriggerTime(DateTime? NextTriggerTime, DateTime? LastTriggerTime, int schedulingId)
        {
            var task = _dbContext.report_email_scheduling.Where(t => t.scheduling_id == schedulingId).FirstOrDefault();
            if (task != null)
            {
                task.last_trigger_time = LastTriggerTime;
                task.next_trigger_time = NextTriggerTime;
            }
            _dbContext.SaveChanges();
        }

        public bool DeleteSchedulingByView(int viewId)
        {
            // The view is reached through each schedule's report_subview navigation, so only
            // schedules with a subview in that view are matched.
            List<int> schedulingIds = _dbContext.report_email_scheduling.Where(t => t.report_subview.view_id == viewId).Select(s => s.scheduling_id).ToList();
            return DeleteSchedulings(schedulingIds);
        }

        public cf_user_snapshot GetScheduleCreatorSnapshot(int schedulingId)
        {
            // Null when the schedule is missing, or when it has no creator snapshot.
            return _dbContext.report_email_scheduling.FirstOrDefault(s => s.scheduling_id == schedulingId)?.cf_user_snapshot;
        }

        public void UpdateSubViewId(int oldSubViewId, int newSubViewId)
        {
            // Every schedule on the old subview is moved to the new one as a tracked change, which
            // is persisted when the context is saved.
            foreach (var subScheduling in _dbContext.report_email_scheduling.Where(s => s.subview_id == oldSubViewId))
            {
                subScheduling.subview_id = newSubViewId;
            }
        }

   
    }
}
