/*
 * Caches one overdue chance for a worker instance history record, together with its update time
 * and an exclude_weekends flag; the history record is reachable through the navigation property.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Represents a cached overdue chance.
    /// </summary>
    public class cached_overdue_predictions
    {
        public int history_id { get; set; }
        public decimal overdue_chance { get; set; }
        public System.DateTime update_date { get; set; }
        public bool exclude_weekends { get; set; }
    
    
        /// <summary>
        /// Gets or sets the related worker instance history for this cached value.
        /// </summary>
        public virtual cf_bp_worker_instance_history cf_bp_worker_instance_history
        {
            get;
            set;
        }
    }
}
