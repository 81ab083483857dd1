/*
 * Stores the milestones of a process, ordered by m_order and soft-deleted through the is_deleted
 * flag. The queries hide deleted milestones by default, but GetMaxId counts every row of the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Obnevio.Forms.EntityModels
{
    public class cf_bp_milestones
    {
        public cf_bp_milestones()
        {
            this.cf_bp_steps = new HashSet<cf_bp_steps>();
        }

        public int milestone_id { get; set; }
        public int process_id { get; set; }
        /// <summary>
        /// Delete sets this to 1, and GetMilestonesByProcessId treats 0 as live.
        /// </summary>
        public short is_deleted { get; set; }
        public string name { get; set; }
        public string bg_color { get; set; }
        public int m_order { get; set; }
        public int ends_at { get; set; }

        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual ICollection<cf_bp_steps> cf_bp_steps { get; set; }

        public void Add( IEntityContext appContext )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            _Add( db );
        }

        internal void _Add( IFormsEntities db )
        {
            db.cf_bp_milestones.Add( this );
        }

        #region Values

        /// <summary>
        /// Only sets the flag. The row stays in the table until the caller saves, and after that it
        /// is hidden unless includeDeleted is true.
        /// </summary>
        public void Delete()
        {
            this.is_deleted = 1;
        }

        #endregion

        #region Query

        public static IQueryable<cf_bp_milestones> GetMilestonesByProcessId( IEntityContext appContext, int processId, bool includeDeleted = false )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            // Casting the first lambda to an expression gives the conditional operator a type, so
            // the second lambda is converted to the same expression type. The result is a deferred
            // query sorted by m_order.
            return db.cf_bp_milestones.Where( includeDeleted
                                            ? ( System.Linq.Expressions.Expression<Func<cf_bp_milestones, bool>> )( m => m.process_id == processId )
                                            : ( m => m.process_id == processId && m.is_deleted == 0 ) ).OrderBy( m => m.m_order );
        }

        /// <summary>
        /// Deleted milestones count here too. With no rows the result is 0, because the Count check
        /// comes before Max, which would fail on an empty set. This runs two queries.
        /// </summary>
        public static int GetMaxId( IEntityContext appContext, int processId )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            var milestones = db.cf_bp_milestones.Where( m => m.process_id == processId );

            if ( milestones.Count() == 0 ) return 0;
            else return milestones.Max( m => m.milestone_id );
        }
        #endregion
    }
}
