using System;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    public class RoutingBusinessProcess : BaseModel
    {
        public int BusinessProcessId { get; set; }
        public int RefBusinessProcessId { get; set; }

        public RoutingBusinessProcess() { }
        public RoutingBusinessProcess(IEntityContext appContext) : base(appContext) { }
        public RoutingBusinessProcess(int businessProcessId, IEntityContext appContext) : this(appContext)
        {
            this.BusinessProcessId = businessProcessId;
        }
        /// <summary>
        /// Create a new business process record
        /// </summary>
        /// <param name="Name">Process name</param>
        /// <param name="Description">Process description</param>
        /// <param name="CreatedBy">User id, created by</param>
        /// <returns>cf_business_processes</returns>
        public cf_business_processes Create(string Name, string Description, cf_users CreatedBy)
        {
            var bpRepository = new BusinessProcessRepository(_AppContext);

            cf_user_snapshot snapshot = CreatedBy.GetLatestSnapshot();
            DateTime dateTime = DateTime.UtcNow;
            cf_business_processes record = new cf_business_processes
            {
                creator_snapshot = snapshot,
                date_created = dateTime,
                updater_snapshot = snapshot,
                date_updated = dateTime,
                name = Name,
                description = Description
            };
            bpRepository.InsertOrUpdate(record);
            this.BusinessProcessId = record.bp_id;
            return record;
        }

        /// <summary>
        /// Given a process id, find its corresponding business process id
        /// If a global process, the business process id will be itself
        /// Otherwise, it will be the root process id's corresponding business process
        /// </summary>
        /// <remarks>
        /// Don't use ProcessMainInstance in detectChange mode, since the process instance might already be shown in the context, and it won't be on its newest enough.
        /// </remarks>
        /// <param name="processId"></param>
        /// <returns></returns>
        public static int FindBusinessProcessByProcessId(int processId, FormsEntities db = null)
        {
            bool ownsDb = db == null;
            if (db == null)
            {
                db = new CymeTixEntities();
            }

            try
            {
                cf_bp_processes process = db.cf_bp_processes.Where(p => p.process_id == processId).First();
                if (process.IsGlobal)
                {
                    return process.bp_id.Value;
                }

                // find the root process, get its bp id
                int rootProcessId = db.cf_bp_processes.Where(p => p.process_id == process.root_process_id).First().bp_id.Value;
                return rootProcessId;
            }
            finally
            {
                if (ownsDb)
                {
                    db.Dispose();
                }
            }
        }
    }
}
