/*
 * The contract of SimulationRepository (008), as its callers use it.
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
    /// Covers two record types, simulation_task and simulation_beta_distribution, each with its own
    /// create, get and delete members; only tasks also have Find and InsertOrUpdate.
    /// </summary>
    public interface ISimulationRepository : IDisposable
    {
        void CreateNewSimulationTask(int task_id, int process_id, int step_id, string resource_list, int due_date_param, int duration_param, int priority, int task_type);

        /// <summary>
        /// Returns void, so this call does not hand back the new distribution or its id; average is
        /// the only double parameter.
        /// </summary>
        void CreateNewBetaDistribution(int alpha, int beta, int min, int max, double average, bool exclude_weekend);

        void Delete(int task_id);

        void DeleteBeta(int beta_id);

        simulation_task Find(object id);

        simulation_beta_distribution GetBetaDistribution(int beta_id);

        simulation_task GetSimulationTask(int task_id);

        void InsertOrUpdate(simulation_task entity);
    }
}
