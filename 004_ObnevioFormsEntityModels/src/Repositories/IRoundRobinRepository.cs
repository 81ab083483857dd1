/*
 * The contract of RoundRobinDistributionRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Inherits the generic entity operations for round_robin_distribution and adds a single lookup
    /// keyed on a process id and step id pair.
    /// </summary>
    public interface IRoundRobinRepository : IEntityRepository<round_robin_distribution>
    {
        round_robin_distribution FindWithProcessIdAndStepId(int process_id, int step_id);
    }
}
