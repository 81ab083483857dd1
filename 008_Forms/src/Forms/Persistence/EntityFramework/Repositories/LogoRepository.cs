/*
 * Reads and stages changes to logo entities on a forms context, taken either from an injected app
 * context or passed in directly. Queries run against the context's logo set, and removal goes
 * through each logo's linked file_table entity rather than the logo row. Changes are only staged
 * on the context; nothing here calls save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;

using Obnevio.Forms.EntityModels.Repositories;


namespace Forms.Persistence.EntityFramework.Repositories
{
    public class LogoRepository : ILogoRepository
    {
        private readonly IFormsEntities _dbContext;

        #region Constructors

        public LogoRepository(IEntityContext appContext)
        {
            if (appContext == null)
                throw new ArgumentNullException("appContext");

            this._dbContext = appContext.GetPersistenceContext();

            if (this._dbContext == null)
                throw new ArgumentException();
        }

        public LogoRepository(IFormsEntities entities)
        {
            if (entities == null)
            {
                throw new ArgumentException("entities");
            }
            this._dbContext = entities;
        }

        #endregion

        #region IEntityRepository<logo> members

        public IQueryable<logo> All()
        {
            // Ordered by the linked file's name, so the listing is alphabetical by file rather
            // than by logo id.
            return _dbContext.logo.OrderBy(l => l.file_table.file_name);
        }

        public logo Find(object logoId)
        {
            return _dbContext.logo.FirstOrDefault(i => i.logo_id == (int)logoId);
        }

        public logo FindIncluding(object logoId, params Expression<Func<Obnevio.Forms.EntityModels.logo, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(l => l.logo_id == (int)logoId).SingleOrDefault();
        }

        public logo FindIncludingOptimized(object logoId, params Expression<Func<Obnevio.Forms.EntityModels.logo, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(l => l.logo_id == (int)logoId).SingleOrDefault();;
        }

        #region Insert/Update/Delete

        public void InsertOrUpdate(logo logo)
        {
            if (logo.logo_id == 0)
            {
                _dbContext.Entry(logo).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(logo).State =
                    System.Data.Entity.EntityState.Modified;
            }
        }

        /// <summary>
        /// Add puts the logo and any untracked entities reachable from it into Added state, so its
        /// whole graph is inserted together.
        /// </summary>
        public void InsertGraph(logo userGraph)
        {
            this._dbContext.logo.Add(userGraph);
        }


        public void Delete(object logoId)
        {
            // Loads the logo by id, then removes its linked file_table entity instead of the logo
            // itself.
            Obnevio.Forms.EntityModels.logo logoToDelete = this.Find(logoId);
            this._dbContext.file_table.Remove(logoToDelete.file_table);
        }

        /// <summary>
        /// Does nothing unless fileRepo is a FileRepository; in that case the logo's file_table is
        /// handed to that repository's Delete.
        /// </summary>
        public void Delete(logo logoToDelete, object fileRepo)
        {
            //Passing in a file repo instance because of internal lib dependency in this project
            //-- preventing the class from directly using FileRepository

            //Deletes the file and the database object
            if (fileRepo is FileRepository)
            {
                ((FileRepository)fileRepo).Delete(logoToDelete.file_table);
            }
        }

        #endregion

        public void Dispose()
        {
        }

        public bool IsUsedInTheme(int id)
        {
            // An unknown id counts as not used and returns false; otherwise the answer comes from
            // the logo entity itself.
            logo logoToCheck = this.Find(id);

            if (logoToCheck == null)
            {
                return false;
            }

            return logoToCheck.IsUsedInTheme();
        }

        public Obnevio.Forms.EntityModels.logo FindByUqid(Guid uqid)
        {
            // Returns null when no logo has this unique_id.
            return _dbContext.logo.Where(item => item.unique_id.Equals(uqid)).FirstOrDefault();
        }
        #endregion
    }
}
