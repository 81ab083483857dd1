/*
 * Dated record tied to one trigger through trigger_id and the cf_bp_triggers navigation.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    
    public class cf_bp_trigger_history
    {
        public int trigger_history_id { get; set; }
        public int trigger_id { get; set; }
        public System.DateTime trigger_date { get; set; }
    
        public virtual cf_bp_triggers cf_bp_triggers { get; set; }
    }
}
