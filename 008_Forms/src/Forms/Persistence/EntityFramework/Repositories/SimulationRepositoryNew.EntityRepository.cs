using Obnevio.Forms.EntityModels;
using System.Linq;
using Obnevio.Forms.EntityModels.Repositories;

namespace Forms.Persistence.EntityFramework.Repositories {
    /// <summary>
    /// The rest of the IEntityRepository members of the simulation repository.
    /// </summary>
    internal partial class SimulationRepositoryNew : ISimulationRepositoryNew {

        public IQueryable<simulation_bp_definition> All {
            get { return _dbContext.simulation_bp_definition; }
        }

        public void Delete(object id) {
            Delete((int)id);
        }
    }
}
