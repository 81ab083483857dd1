/*
 * When the aggregated task mail goes out: whether it is on, the time of day and the days of the week.
 * Stored as XML in the tenant option AggregateMailConfigXml.
 */
namespace Obnevio.Forms.EntityModels
{
    public class AggregateMailNotificationConfig
    {
        public bool IsEnabled { get; set; }
        public string TriggerTime { get; set; }
        public bool Sunday { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
    }
}
