/*
 * A business process with the start event of its global process, as the process-design repository
 * pairs them for message (or plain) start events.
 */
namespace Obnevio.Forms.EntityModels
{
    public class BPWithStartEvt
    {
        public cf_business_processes bp { get; set; }

        public cf_bp_steps startEvt { get; set; }
    }
}
