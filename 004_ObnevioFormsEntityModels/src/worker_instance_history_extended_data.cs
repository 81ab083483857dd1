/*
 * Entity holding routing XML and history context text for a worker instance history row, matched
 * by history_id and reachable through its navigation property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace Obnevio.Forms.EntityModels
{
    public class worker_instance_history_extended_data
    {
        public int history_id { get; set; }
        public string routing_xml { get; set; }
        public string history_context { get; set; }

        public virtual cf_bp_worker_instance_history cf_bp_worker_instance_history { get; set; }

    }
}
