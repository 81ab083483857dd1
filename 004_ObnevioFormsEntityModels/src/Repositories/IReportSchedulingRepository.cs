/*
 * The contract of ReportSchedulingRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable. Find and the two FindIncluding variants take an object key, while
    /// every other member takes schedule ids as int.
    /// </summary>
    public interface IReportSchedulingRepository : IDisposable
    {
        report_email_scheduling Find(object schedulingId);

        report_email_scheduling FindIncluding(object schedulingId, params Expression<Func<report_email_scheduling, object>>[] includeProperties);

        report_email_scheduling FindIncludingOptimized(object schedulingId, params Expression<Func<report_email_scheduling, object>>[] includeProperties);

        void InsertOrUpdate(report_email_scheduling entity);

        void InsertGraph(report_email_scheduling entity);

        bool DeleteSchedulings(List<int> schedulingIds );

        /// <summary>
        /// There are two ScheduleExists overloads: this one checks a name together with a
        /// scheduling id, and the next checks the id alone.
        /// </summary>
        bool ScheduleExists (string name , int schedulingId);

        bool ScheduleExists(int schedulingId);

        void SetFavorite(int user_id, int schedulingId, bool isFav);

        List<int> FilterExistingSchedules(List<int> schedulingIds);

        List<int> GetFavoriteList(int user_id);

        /// <summary>
        /// Returns DateTime?, so a caller must handle a schedule that has no time to give back.
        /// </summary>
        DateTime? LastTriggerTime(int schedulingId);

        /// <summary>
        /// Both trigger times are nullable, so one or both can be passed as null in the same call
        /// that names the schedule.
        /// </summary>
        void UpdateTriggerTime(DateTime? NextTriggerTime, DateTime? LastTriggerTime, int schedulingId);

        bool DeleteSchedulingByView(int viewId);

        cf_user_snapshot GetScheduleCreatorSnapshot(int schedulingId);

        void UpdateSubViewId(int oldSubViewId, int newSubViewId);
    }
}
