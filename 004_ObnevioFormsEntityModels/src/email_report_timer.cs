/*
 * Keeps one timer row per report e-mail scheduling, working through the shared entity context that
 * EntityModelHelper resolves from the application context. GetAllTimers reads every row, AddTimers
 * replaces any timer with the same scheduling_id by this one, and DeleteTimer and
 * RemoveTimerBySchedulingId take rows away. Only RemoveTimerBySchedulingId saves; after AddTimers
 * or DeleteTimer the caller must save the context before the change reaches the database.
 */
namespace Obnevio.Forms.EntityModels
{
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;

  [ExcludeFromCodeCoverage]
  public class email_report_timer
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int id { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int scheduling_id { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public virtual report_email_scheduling report_email_scheduling { get; set; }

    public static List<email_report_timer> GetAllTimers(IEntityContext appContext)
    {
      return EntityModelHelper.GetEntityContext(appContext).email_report_timer.ToList();
    }

    public void AddTimers(IEntityContext appContext)
    {
      IFormsEntities entityContext = EntityModelHelper.GetEntityContext(appContext);
      // The query runs against the database, so a timer added to the context but not yet saved is
      // not found here.
      email_report_timer emailReportTimer = entityContext.email_report_timer.Where(t => t.scheduling_id == this.scheduling_id).FirstOrDefault();
      if (emailReportTimer == null)
      {
        entityContext.email_report_timer.Add(this);
      }
      else
      {
        entityContext.email_report_timer.Remove(emailReportTimer);
        // The old row is committed before this one is added, so the context never holds a pending
        // removal and a pending add for the same scheduling_id at once.
        appContext.TryCommit(emailReportTimer);
        entityContext.email_report_timer.Add(this);
      }
    }

    public void DeleteTimer(IEntityContext appContext)
    {
      IFormsEntities entityContext = EntityModelHelper.GetEntityContext(appContext);
      entityContext.email_report_timer.Remove(this);
    }

    public static void RemoveTimerBySchedulingId(IEntityContext appContext, int schedulingId)
    {
      IFormsEntities entityContext = EntityModelHelper.GetEntityContext(appContext);
      email_report_timer emailReportTimer = entityContext.email_report_timer.Where(t => t.scheduling_id == schedulingId).FirstOrDefault();
      if (emailReportTimer != null)
      {
        entityContext.email_report_timer.Remove(emailReportTimer);
      }

      // Saves even when no timer matched, and then commits whatever else is pending in the
      // context.
      entityContext.SaveChanges();
    }
  }
}
