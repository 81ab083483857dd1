/*
 * Reads and adds the rows that hold the repository connection settings.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_lfdb
    {
        /// <summary>
        /// The repository connection settings: the first row stored.
        /// </summary>
        public static cf_lfdb GetFirstLfDb(IEntityContext appContext)
        {
            // Ordering by id makes the choice stable: it returns the row with the lowest id, or
            // null when there are no rows.
            return EntityModelHelper.GetEntityContext(appContext).cf_lfdb.OrderBy(d => d.id).FirstOrDefault();
        }

        public void Add(IEntityContext appContext)
        {
            // Only stages this row in the context; the caller commits.
            EntityModelHelper.GetEntityContext(appContext).cf_lfdb.Add(this);
        }
    }
}
