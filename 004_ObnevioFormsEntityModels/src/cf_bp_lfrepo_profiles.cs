/*
 * Stores repository connection profiles, each tied to a process through process_id, to a
 * scheduling record through scheduling_id, or to both. Add and Remove only stage changes on the
 * persistence context. The lookups return profiles by id, by process or by scheduling record.
 * CheckExist looks for a same-named profile under whichever of the two owners are set.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_bp_lfrepo_profiles
    {
        public int id { get; set; }
        public System.Nullable<int> process_id { get; set; }
        public string name { get; set; }
        public string server { get; set; }
        public string repository { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public bool ssl { get; set; }
        public System.Nullable<int> scheduling_id { get; set; }

        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual report_email_scheduling report_email_scheduling { get; set; }

        public void Add( IEntityContext appContext )
        {
            var db = appContext.GetPersistenceContext();
            db.cf_bp_lfrepo_profiles.Add(this);
        }

        public void Remove(IEntityContext appContext)
        {
            var db = appContext.GetPersistenceContext();
            db.cf_bp_lfrepo_profiles.Remove(this);
        }

        /// <summary>
        /// Returns null when no profile has this id.
        /// </summary>
        public static cf_bp_lfrepo_profiles GetById(int repoId, IEntityContext appContext)
        {
            var db = appContext.GetPersistenceContext();
            return db.cf_bp_lfrepo_profiles.Where(m => m.id == repoId).FirstOrDefault();
        }

        /// <summary>
        ///     To check whether a profile with the same name exists for the Disposition and Scheduling.
        /// </summary>
        /// <returns>
        /// True - A profile with the same name exists.
        /// False - No profile with the same name exists, or neither Disposition nor Scheduling is set.
        /// </returns>
        public bool CheckExist( IEntityContext appContext )
        {
            // Example: with process_id 5, no scheduling_id and name "A", the result is true only
            // if some row has process 5 and name "A". When both ids are set, the name must be
            // found under both, so a match under the process alone returns false. Neither query
            // excludes this profile's own id, so a profile that is already saved finds its own
            // row.
            var db = appContext.GetPersistenceContext();
            if ( process_id.HasValue )
            {
                bool checkDispositions = db.cf_bp_lfrepo_profiles.Where( m => m.process_id == process_id && m.name == name ).Any();
                if ( !checkDispositions ) return false;
            }
            if ( scheduling_id.HasValue )
            {
                bool checkScheduling = db.cf_bp_lfrepo_profiles.Where( m => m.scheduling_id == scheduling_id && m.name == name ).Any();
                if ( !checkScheduling ) return false;
            }
            // This point is reached only when every id that was set found a match. The line
            // separates the case where neither id was set.
            if ( !process_id.HasValue && !scheduling_id.HasValue ) return false;
            return true;
        }

        /// <summary>
        /// The query runs at once, and the result is an empty list when the process has no
        /// profiles.
        /// </summary>
        public static List<cf_bp_lfrepo_profiles> GetProfilesByPid( int processId, IEntityContext appContext )
        {
            var db = appContext.GetPersistenceContext();
            List<cf_bp_lfrepo_profiles> list = db.cf_bp_lfrepo_profiles.Where( m => m.process_id == processId ).ToList();
            return list;
        }

        /// <summary>
        /// The query runs at once, and the result is an empty list when no profile uses this
        /// scheduling id.
        /// </summary>
        public static List<cf_bp_lfrepo_profiles> GetProfilesBySchedulingId( int schedulingId, IEntityContext appContext )
        {
            var db = appContext.GetPersistenceContext();
            List<cf_bp_lfrepo_profiles> list = db.cf_bp_lfrepo_profiles.Where( m => m.scheduling_id == schedulingId ).ToList();
            return list;
        }
    }
}
