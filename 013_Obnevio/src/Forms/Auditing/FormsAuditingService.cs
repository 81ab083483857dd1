/*
 * The forms audit trail's switch: audit events are recorded while the option IsFormsAuditingEnabled
 * of the Forms database is true (010's configuration site sets it). There is no outside audit server:
 * each event is written to the Forms log (AuditEvent.Record).
 */
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;

namespace Forms.Auditing.Service
{
    public class FormsAuditingService
    {
        public static FormsAuditingService Current { get; set; } = new FormsAuditingService();

        public bool AuditEventLoggerEnabled
        {
            get
            {
                bool enabled = false;
                CommonUtility.IgnoreExceptions(() =>
                {
                    using (var appContext = new GeneralEntityContext())
                    {
                        enabled = new OptionRepository(appContext).GetFormsAuditingEnabled();
                    }
                });
                return enabled;
            }
        }
    }
}
