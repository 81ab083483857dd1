namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_bp_signals
    {
        /// <summary>
        /// The signal of the top-level process, unless it is deleted.
        /// </summary>
        public static cf_bp_signals Get(IEntityContext appContext, int topLevelProcessId, int signalId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_signals
                .FirstOrDefault(s => s.process_id == topLevelProcessId && s.signal_id == signalId && s.is_deleted == 0);
        }
    }
}
