/*
 * The contract of LogoRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Declares the shared repository members without deriving from IEntityRepository; All is a
    /// method here, not a property, so callers write All().
    /// </summary>
    public interface ILogoRepository : IDisposable
    {
        IQueryable<logo> All();

        logo Find(object logoId);

        logo FindIncluding(object logoId, params Expression<Func<Obnevio.Forms.EntityModels.logo, object>>[] includeProperties);

        logo FindIncludingOptimized(object logoId, params Expression<Func<Obnevio.Forms.EntityModels.logo, object>>[] includeProperties);

        void InsertOrUpdate(logo logo);

        void InsertGraph(logo userGraph);

        void Delete(object logoId);

        /// <summary>
        /// fileRepo is typed as object, so any value can be passed; this overload also takes the
        /// logo entity, unlike Delete(object logoId).
        /// </summary>
        void Delete(logo logoToDelete, object fileRepo);

        bool IsUsedInTheme(int id);

        /// <summary>
        /// Looks a logo up by a Guid rather than by its id.
        /// </summary>
        Obnevio.Forms.EntityModels.logo FindByUqid(Guid uqid);
    }
}
