/*
 * The contract of MainInstanceRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IMainInstanceRepository : IEntityRepository<cf_bp_main_instances>
    {
        IQueryable<cf_bp_main_instances> AllIncludingProcess { get; }

        int[] GetRunningInstanceIdsByBPIds(int[] bpIds);

        int GetRunningInstanceCountByBpId(int bpId);

        /// <summary>
        /// use FastContains instead of Contains. This is a simple implementation
        /// of Contains using .Any optimizes the sql query
        /// </summary>
        /// <param name="bpIds">Process definition ids</param>
        /// <returns>Main InstanceIds filtered by process ids</returns>
        int[] GetMainInstanceIdsByBPIds(int[] bpIds);

        void DeleteMainInstances(int[] mainInstanceIds, bool keepAnalyticsData, bool keepSubmissionData);

        cf_bp_main_instances GetFirstMainInstance(int bpId);
    }
}
