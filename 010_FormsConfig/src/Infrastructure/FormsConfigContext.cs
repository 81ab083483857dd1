/*
 * Stores the connection string given at construction and, when the persistence context is
 * initialized, builds a FormsEntities context from it into the inherited _dbContext.
 */
using Forms.Persistence.EntityFramework;
using Obnevio.Forms.EntityModels;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace FormsConfig.Infrastructure
{
    class FormsConfigContext : EntityContext
    {
        private string connectionString;

        public FormsConfigContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Each call replaces _dbContext with a fresh instance.
        /// </summary>
        public override void InitializePersistenceContext()
        {
            _dbContext = new FormsEntities(connectionString);
        }
    }
}
