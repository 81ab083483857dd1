/*
 * Stores simulation tasks and the beta distributions they use. A task's due_date_param and
 * duration_param hold the ids of two simulation_beta_distribution rows, so Delete removes the task
 * together with both distributions. Every method only stages changes in the entity context from
 * IEntityContext, and they take effect when the caller saves it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class SimulationRepository : ISimulationRepository
    {
        readonly IFormsEntities _dbContext;
        readonly IEntityContext _appContext;

        public SimulationRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            _appContext = appContext;
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// The priority argument is stored in the priority_rule column. The two *_param arguments
        /// are expected to be ids of existing beta distribution rows, because Delete later looks
        /// them up as such.
        /// </summary>
        public void CreateNewSimulationTask(int task_id, int process_id, int step_id, string resource_list, int due_date_param, int duration_param, int priority, int task_type)
        {
            _dbContext.simulation_task.Add(new Obnevio.Forms.EntityModels.simulation_task()
            {
                task_id = task_id,
                process_id = process_id,
                step_id = step_id,
                resource_list = resource_list,
                due_date_param = due_date_param,
                duration_param = duration_param,
                priority_rule = priority,
                task_type = task_type
            });
        }

        /// <summary>
        /// min and max become lower_bound and upper_bound, and the weekend flag is stored as 1 or 0
        /// rather than as a bool.
        /// </summary>
        public void CreateNewBetaDistribution(int alpha, int beta, int min, int max, double average, bool exclude_weekend)
        {
            _dbContext.simulation_beta_distribution.Add(new Obnevio.Forms.EntityModels.simulation_beta_distribution()
            {
                alpha = alpha,
                beta = beta,
                lower_bound = min,
                upper_bound = max,
                average = average,
                exclude_weekend = exclude_weekend ? 1 : 0
            });
        }

        /// <summary>
        /// The task is read before it is removed so that the ids of its two distributions are still
        /// available for DeleteBeta.
        /// </summary>
        public void Delete(int task_id)
        {
            var task = GetSimulationTask(task_id);
            _dbContext.simulation_task.Remove(task);
            DeleteBeta(task.due_date_param);
            DeleteBeta(task.duration_param);
        }

        public void DeleteBeta(int beta_id)
        {
            var beta = GetBetaDistribution(beta_id);
            _dbContext.simulation_beta_distribution.Remove(beta);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Runs the same query as GetSimulationTask, but the id must be a boxed int because of the
        /// cast.
        /// </summary>
        public simulation_task Find(object id)
        {
            return _dbContext.simulation_task.FirstOrDefault(sim => sim.task_id == (int) id);
        }

        public simulation_beta_distribution GetBetaDistribution(int beta_id)
        {
            return _dbContext.simulation_beta_distribution.FirstOrDefault(beta => beta.id == beta_id);
        }

        public simulation_task GetSimulationTask(int task_id)
        {
            return _dbContext.simulation_task.FirstOrDefault(sim => sim.task_id == task_id);
        }

        public void InsertOrUpdate(simulation_task entity)
        {
            // A task_id still at 0 marks a new task and is attached as Added; otherwise the task
            // is attached as Modified.
            if (entity.task_id == default(int))
            {
                _dbContext.Entry(entity).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(entity).State = EntityState.Modified;
            }
        }
    }
}
