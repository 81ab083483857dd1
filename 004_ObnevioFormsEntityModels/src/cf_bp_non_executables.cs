/*
 * Stores non-executable diagram objects of a process as JSON definition and style strings, keyed
 * by process_id and object_id. Add and Remove stage changes on the context. The queries list a
 * process's objects or find the highest object number across the process id list returned by
 * cf_bp_processes._GetProcessIdListById.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_bp_non_executables
    {
        /// <summary>
        /// Object ids are reduced modulo this value before they are compared, so 3000012 and 12
        /// both count as 12.
        /// </summary>
        private const int ASSCIATION_STEP_ID_BASIS = 1000000; // millions

        public int process_id { get; set; }
        public int object_id { get; set; }
        public string definition_json { get; set; }
        public string style_json { get; set; }

        public virtual cf_bp_processes cf_bp_processes { get; set; }

        #region Values
        public void Add( IEntityContext appContext )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            db.cf_bp_non_executables.Add( this );
        }

        public void Remove( IEntityContext appContext )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            db.cf_bp_non_executables.Remove( this );
        }

        /// <summary>
        /// Delete removes the row outright, the same as Remove, and sets no flag.
        /// </summary>
        public void Delete( IEntityContext appContext )
        {
            this.Remove( appContext );
        }
        #endregion

        #region Query

        /// <summary>
        /// Searches every process id in the list. DefaultIfEmpty makes Max return 0 when no objects
        /// exist instead of failing on an empty set.
        /// </summary>
        public static int GetMaxObjectIdOfProcess( IEntityContext appContext, int processId )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            var queryForProcessIdList = Obnevio.Forms.EntityModels.cf_bp_processes._GetProcessIdListById( db, processId );
            return db.cf_bp_non_executables
                .Where( ne => queryForProcessIdList.Contains( ne.process_id ) )
                .Select( ne => ne.object_id % ASSCIATION_STEP_ID_BASIS )
                .DefaultIfEmpty()
                .Max();
        }

        /// <summary>
        /// Returns the objects of one process only, in ascending object_id order. The SQL runs when
        /// the result is enumerated.
        /// </summary>
        public static IEnumerable<cf_bp_non_executables> GetObjectListOfProcess( IEntityContext appContext, int processId )
        {
            var db = EntityModelHelper.GetEntityContext( appContext );
            return db.cf_bp_non_executables
                .Where( ne => ne.process_id == processId )
                .OrderBy( bps => bps.object_id )
                .AsEnumerable();
        }

        #endregion
    }
}
