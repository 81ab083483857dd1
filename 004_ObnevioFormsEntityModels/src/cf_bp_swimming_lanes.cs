/*
 * Swim lanes of a process, with a display order and a short soft-delete flag. Add stages lanes,
 * Delete hides them, and GetSwimmingLanesByProcessId reads them back per process sorted by
 * s_order. GetMaxId gives the highest lane id of a process, counting hidden lanes too.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class cf_bp_swimming_lanes
    {
        public cf_bp_swimming_lanes()
        {
            this.cf_bp_steps = new HashSet<cf_bp_steps>();
        }
    
        public int swimming_lane_id { get; set; }
        public int process_id { get; set; }
        public short is_deleted { get; set; }
        public string name { get; set; }
        public string bg_color { get; set; }
        public int s_order { get; set; }
        public string config_json { get; set; }
        public int ends_at { get; set; }
    
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual ICollection<cf_bp_steps> cf_bp_steps { get; set; }

        public void Add(IEntityContext appContext)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            this._Add(db);
        }

        /// <summary>
        /// Internal variant for code that already holds the context, so it can stage lanes without
        /// resolving one from an IEntityContext.
        /// </summary>
        internal void _Add(IFormsEntities db) {
            db.cf_bp_swimming_lanes.Add(this);
        }

        /// <summary>
        /// Soft delete: sets the flag to 1 and keeps the row; nothing here commits the change.
        /// </summary>
        public void Delete()
        {
            this.is_deleted = 1;
        }

        /// <summary>
        /// Returns an unexecuted query ordered by s_order; by default only rows with is_deleted
        /// equal to 0 are kept, so a lane flagged 1 by Delete is hidden.
        /// </summary>
        public static IQueryable<cf_bp_swimming_lanes> GetSwimmingLanesByProcessId(IEntityContext appContext, int processId, bool includeDeleted=false)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            if (includeDeleted)
            {
                return db.cf_bp_swimming_lanes
                    .Where(s => s.process_id == processId)
                    .OrderBy(s => s.s_order);
            }
            else
            {
                return db.cf_bp_swimming_lanes
                    .Where(s => s.process_id == processId && s.is_deleted == 0)
                    .OrderBy(s => s.s_order);
            }
        }

        public static int GetMaxId(IEntityContext appContext, int processId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            IQueryable<cf_bp_swimming_lanes> lanes = (
                from m in db.cf_bp_swimming_lanes
                where m.process_id == processId
                select m);
            // Max over an empty integer sequence throws, hence the early 0. Deleted lanes still
            // count: lanes 1, 2 and 5 with lane 5 soft-deleted still give 5.
            if (lanes.Count() == 0)
                return 0;

            return (
                from m in lanes
                select m.swimming_lane_id).Max();
        }
    }
}
