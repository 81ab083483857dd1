namespace AutoTriggerServiceLib.TimerAutoTrigger
{
    using Obnevio.Forms.EntityModels;

    /// <summary>
    /// The entity context of the timer service: the Forms database named by the FormsEntities connection string.
    /// </summary>
    public class TriggerServContext : GeneralEntityContext
    {
        protected override string GetLoggerName()
        {
            return "TriggerServContext";
        }
    }
}
