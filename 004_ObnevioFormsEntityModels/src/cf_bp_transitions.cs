/*
 * Directed transitions between steps of a process, each with a priority, an optional default flag
 * and an optional formula. Every query builds on _GetAllTransitionsOfProcess, which filters by
 * process and sorts by priority, and then narrows the result by target or source step. Unlike
 * lanes and reminders, transitions have no soft-delete flag, so Delete removes the row through
 * Remove.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    
    public class cf_bp_transitions
    {
        public int process_id { get; set; }
        public int source_step_id { get; set; }
        public int target_step_id { get; set; }
        public string name { get; set; }
        public Nullable<short> is_default { get; set; }
        public string definition_json { get; set; }
        public string style_json { get; set; }
        public Nullable<int> dataset_typed_formula_id { get; set; }
        /// <summary>
        /// Sort key for every query below; lower values come first.
        /// </summary>
        public int priority { get; set; }
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public virtual dataset_typed_formula dataset_typed_formula { get; set; }
        /// <summary>
        /// Maps the nullable short column to a bool: null and 0 read as false, and any other value
        /// reads as true. Setting it writes 1 or 0, so the column is never null after a write.
        /// </summary>
        public virtual bool IsDefault { 
            get
            {
                return Convert.ToBoolean(is_default);
            }
            set
            {
               is_default = Convert.ToInt16(value);
            }
        }
        public void Add(IEntityContext appContext) {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_bp_transitions.Add(this);
        }
        public void Remove(IEntityContext appContext) {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            db.cf_bp_transitions.Remove(this);
        }
        public void Delete(IEntityContext appContext) {
            this.Remove(appContext);
        }
        /// <summary>
        /// The count runs in the query itself, and self-loops count: a 4-to-4 transition adds one
        /// to the count for target 4.
        /// </summary>
        public static int GetCountOfTransitionToTargetNode(IEntityContext appContext, int processId, int targetNodeId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            return _GetTransitionsToTargetNode(db, processId, targetNodeId).Count();
        }
        public static IEnumerable<cf_bp_transitions> GetTransitionsToTargetNode(IEntityContext appContext, int processId, int targetNodeId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // ToList runs the query here, so enumerating the returned list later does not query
            // again.
            return _GetTransitionsToTargetNode(db, processId, targetNodeId).ToList();
        }
        public static IEnumerable<cf_bp_transitions> GetTransitionsFromSourceNode(IEntityContext appContext, int processId, int sourceNodeId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            return _GetTransitionsFromSourceNode(db, processId, sourceNodeId).ToList();
        }
        private static IQueryable<cf_bp_transitions> _GetTransitionsToTargetNode(IFormsEntities db, int processId, int targetNodeId)
        {
            return _GetAllTransitionsOfProcess(db, processId).Where(bpt => bpt.target_step_id == targetNodeId);
        }
        private static IQueryable<cf_bp_transitions> _GetTransitionsFromSourceNode(IFormsEntities db, int processId, int sourceNodeId)
        {
            // Self-loops are excluded here but not in the target query, so a 4-to-4 transition is
            // returned for target 4 but not for source 4.
            return _GetAllTransitionsOfProcess(db, processId).Where(bpt => bpt.source_step_id == sourceNodeId && bpt.source_step_id != bpt.target_step_id );
        }
        private static IQueryable<cf_bp_transitions> _GetAllTransitionsOfProcess(IFormsEntities db, int processId)
        {
            return (
                    from bpt in db.cf_bp_transitions
                    where bpt.process_id == processId
                    orderby bpt.priority
                    select bpt);
        }

        public static IEnumerable<cf_bp_transitions> GetTransitionListOfProcess(IEntityContext appContext, int processId)
        {
            return _GetAllTransitionsOfProcess(
                EntityModelHelper.GetEntityContext(appContext),
                processId)
                .ToList();
        }

        /// <summary>
        /// The id list is composed into the query rather than read first. AsEnumerable keeps the
        /// query deferred, so nothing runs until the caller enumerates, and every enumeration
        /// queries again.
        /// </summary>
        public static IEnumerable<cf_bp_transitions> GetTransitionListOfProcessList(IEntityContext appContext, IQueryable<int> processIdList)
        {
            return (
                 from bpt in EntityModelHelper.GetEntityContext(appContext).cf_bp_transitions
                 where processIdList.Contains(bpt.process_id)
                 orderby bpt.priority
                 select bpt)
                 .AsEnumerable();
        }

    }
}
