/*
 * For each business process flagged as deleted, terminates the running main instances of all its
 * processes. Within an instance, each worker in an active status becomes Terminated. Resume
 * records in a waiting, unclaimed or claimed status become Canceled. The instance then gets a UTC
 * end date and the Terminated status. An error on one instance is logged with its stack trace, and
 * processing continues with the next instance. This class changes only the loaded entities and
 * calls no Commit.
 */
using FormsMigration.Helpers;
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
namespace FormsMigration.Forms93_100
{
    public class DeletedBPMigrator
    {
        private IEntityContext _appContext;
        private FormsEntities _dbContext;
        MigrationLogger _logWriter;

        public DeletedBPMigrator(IEntityContext context, MigrationLogger logWriter)
        {
            _appContext = context;
            _dbContext = _appContext.GetPersistenceContext() as FormsEntities;
            _logWriter = logWriter;
        }

        /// <summary>
        /// Six statuses count as active. Workers in any other status, such as Terminated, keep
        /// their status.
        /// </summary>
        private bool IsActiveWorkerResume(cf_bp_worker_instances wi)
        {
            return wi.status == RoutingInstanceStatus.NotStarted ||
                wi.status == RoutingInstanceStatus.ReSubmitted ||
                wi.status == RoutingInstanceStatus.Approved ||
                wi.status == RoutingInstanceStatus.Submitted ||
                wi.status == RoutingInstanceStatus.Started ||
                wi.status == RoutingInstanceStatus.StartingWorker;
        }

        public void CleanupDeletedBusinessProcesses()
        {
            var deletedBPs = _dbContext.cf_business_processes
                .Where(b => b.is_deleted == 1);

            foreach (var deletedBP in deletedBPs)
            {
                _logWriter.WriteLine($"Cleaning deleted business process #{deletedBP.bp_id} ({deletedBP.name})");

                foreach (var process in deletedBP.cf_bp_processes)
                {
                    // The instance status is stored as an int, so the enum value is cast before
                    // the comparison.
                    var runningInstances = process.cf_bp_main_instances
                        .Where(m => m.status == (int)RoutingMainInstanceStatus.Running);

                    foreach (var instance in runningInstances)
                    {
                        try
                        {
                            var workers = instance.cf_bp_worker_instances;

                            foreach (var wi in workers)
                            {
                                if (IsActiveWorkerResume(wi))
                                {
                                    wi.status = RoutingInstanceStatus.Terminated;
                                }

                                // Resume records are checked for every worker, including workers
                                // that were not active.
                                var worksToResume = wi.cf_bp_worker_instnc_to_resume;
                                foreach (var resume in worksToResume)
                                {
                                    if (resume.status == WorkerInstanceToResumeStatus.StartedWaiting ||
                                    resume.status == WorkerInstanceToResumeStatus.StartedUnclaimed ||
                                    resume.status == WorkerInstanceToResumeStatus.StartedClaimed)
                                    {
                                        // Resume records in any other status are left unchanged.
                                        resume.status = WorkerInstanceToResumeStatus.Canceled;
                                    }
                                }
                            }

                            instance.end_date = DateTime.UtcNow;
                            instance.status = (int)RoutingMainInstanceStatus.Terminated;

                            _logWriter.WriteLine($"Instance #{instance.bp_instance_id} ({instance.title}) was terminated.");
                        }
                        catch (Exception ex)
                        {
                            _logWriter.WriteLine($"Error cleaning up instance #{instance.bp_instance_id}: {ex.Message}\n{ex.StackTrace}\n");
                        }
                    }
                }
                // This message is written even when some instances of the process failed.
                _logWriter.WriteLine($"Cleaning of business process #{deletedBP.bp_id} ({deletedBP.name}) has been completed.");
            }
        }
    }
}
