/*
 * Stores routing XML for one business process instance, keyed by bp_instance_id, with a reference
 * back to that instance.
 */
namespace Obnevio.Forms.EntityModels
{
    public class main_instance_extended_data
    {
        public int bp_instance_id { get; set; }
        public string routing_xml { get; set; }
    
        public virtual cf_bp_main_instances cf_bp_main_instances { get; set; }
    }
}
