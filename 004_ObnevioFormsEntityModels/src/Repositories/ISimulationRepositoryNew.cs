using System;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Provides methods for creating and retrieving CF_SimulationBP_Definition and CF_SimulationConfig entities
    /// </summary>
    public interface ISimulationRepositoryNew : IEntityRepository<simulation_bp_definition>
    {
        ///<summary> 
        /// Create new simulation definition
        /// </summary>
        /// <param name="sim_def">Item that includes the simulation definition</param>
        void CreateNewSimulationDefinition(string sim_def);

        ///<summary> 
        /// Create new simulation configuration
        /// </summary>
        /// <param name="sim_bp_def_id">Id relative to the simulation definition</param>
        /// <param name="sim_config">Configuration parameters</param>
        /// <param name="start_date">Simulation start date</param>
        /// <param name="end_date">Simulation end date</param>
        /// <param name="startby">Name of the user who initiated the simulaiton</param>
        void CreateNewSimulationConfiguration(int sim_bp_def_id, string sim_config, DateTime start_date, DateTime end_date, string startby);

        ///<summary> 
        /// Deletes simulation definition
        /// </summary>
        /// <param name="def_id">Id relative to the simulation definition</param>
        void Delete(int def_id);

        ///<summary> 
        /// Deletes simulation configuration
        /// </summary>
        /// <param name="config_id">Id relative to the simulation configuration</param>
        void DeleteConfig(int config_id);

        ///<summary> 
        /// Get simulation definition by id
        /// </summary>
        /// <param name="def_id">Id relative to the simulation definition</param>
        simulation_bp_definition GetSimulationDefinition(int def_id);

        ///<summary> 
        /// Retrieves the simulation configuration
        /// </summary>
        /// <param name="config_id">Id relative to the simulation configuration</param>
        simulation_configuration GetSimulatoinConfiguration(int config_id);
    }
}
