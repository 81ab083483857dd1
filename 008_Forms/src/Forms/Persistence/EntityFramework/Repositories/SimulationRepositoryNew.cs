/*
 * Manages simulation definitions and their configurations, two sets on the persistence context
 * taken from the IEntityContext. Methods stage adds, state changes and removals; they take effect
 * only when the caller saves the context. A configuration points to its definition only through
 * the numeric simulation_bp_definition_id. Lookups by id return null when no row matches. The
 * delete methods resolve the entity through those lookups before removing it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;
using Obnevio.Forms.EntityModels.Repositories;

using System.Data.Entity;

namespace Forms.Persistence.EntityFramework.Repositories {
    /// <summary>
    /// Simulation repository for simulation definitions and simulation configurations
    /// </summary>
    internal partial class SimulationRepositoryNew : ISimulationRepositoryNew {

        private readonly IFormsEntities _dbContext;
        private readonly IEntityContext _appContext;
        public SimulationRepositoryNew(IEntityContext appContext) {
            if (appContext == null) {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            _appContext = appContext;
            if (_dbContext == null) {
                throw new ArgumentException();
            }
        }

        public void CreateNewSimulationDefinition(string sim_def) {
            _dbContext.simulation_bp_definition.Add(new simulation_bp_definition {
                simulation_definition = sim_def
            });
        }

        /// <summary>
        /// start_date is written into create_date. The definition is linked by id alone, not by a
        /// navigation reference.
        /// </summary>
        public void CreateNewSimulationConfiguration(int sim_bp_def_id, string sim_config, DateTime start_date, DateTime end_date, string startby) {
            _dbContext.simulation_configuration.Add(new simulation_configuration {
                simulation_bp_definition_id = sim_bp_def_id,
                simulation_config = sim_config,
                create_date = start_date,
                end_date = end_date,
                startby = startby
            });
        }

        public void Delete(int def_id) {
            // Remove needs the entity instance, so the definition is first fetched by id.
            var sim = GetSimulationDefinition(def_id);
            _dbContext.simulation_bp_definition.Remove(sim);
        }
        public void DeleteConfig(int  config_id) {
            var config = GetSimulatoinConfiguration(config_id);
            _dbContext.simulation_configuration.Remove(config);
        }



        public simulation_bp_definition GetSimulationDefinition(int def_id) {
            return _dbContext.simulation_bp_definition.FirstOrDefault(sim => sim.id == def_id);
        }

        /// <summary>
        /// Returns the first configuration with this id, or null.
        /// </summary>
        public simulation_configuration GetSimulatoinConfiguration(int config_id) {
            return _dbContext.simulation_configuration.FirstOrDefault(sim => sim.id == config_id);
        }

        #region IEntityRepository
        public simulation_bp_definition Find(object id) {
            // The key must be a boxed int; any other type fails the cast.
            return _dbContext.simulation_bp_definition.FirstOrDefault(sim => sim.id == (int)id);
        }

        public simulation_bp_definition FindIncluding(object id, params System.Linq.Expressions.Expression<Func<simulation_bp_definition, object>>[] includeProperties) {
            // SingleOrDefault throws when more than one definition has the id.
            return _dbContext.simulation_bp_definition.AllIncluding(includeProperties).Where(u => u.id == (int)id).SingleOrDefault();
        }

        public simulation_bp_definition FindIncludingOptimized(object id, params System.Linq.Expressions.Expression<Func<simulation_bp_definition, object>>[] includeProperties) {
            return _dbContext.simulation_bp_definition.AllIncludingOptimized(includeProperties).Where(u => u.id == (int)id).SingleOrDefault();
        }

        public void InsertOrUpdate(simulation_bp_definition entity) {
            // A zero id marks a definition not yet stored. For example, an object with id 0
            // becomes Added, while one with id 5 becomes Modified, so all its properties are
            // written on save.
            if (entity.id == default(int)) {
                // New entity
                _dbContext.Entry(entity).State = EntityState.Added;
            } else {
                // Existing entity
                _dbContext.Entry(entity).State = EntityState.Modified;
            }
        }

        /// <summary>
        /// DbSet.Add also stages related entities reachable from this one that are not yet tracked.
        /// </summary>
        public void InsertGraph(simulation_bp_definition entity)
        {
            //Required by Interface IEntityRepository
            _dbContext.simulation_bp_definition.Add(entity);
        }

        /// <summary>
        /// Stages a ready-built configuration, whereas CreateNewSimulationConfiguration builds one
        /// from separate values.
        /// </summary>
        public void InsertSimulationConfig(simulation_configuration entity) {
            _dbContext.simulation_configuration.Add(entity);
        }

        
        #endregion

        /// <summary>
        /// Does nothing, so the shared context is not disposed by this repository.
        /// </summary>
        public void Dispose() {     }
    }   
}
