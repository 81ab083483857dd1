/*
 * The contract of ListRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IListRepository : IEntityRepository<list>
    {
        /// <summary>
        /// Overload that takes the list entity, while the one below takes the list's int id.
        /// </summary>
        void AddListOption(list listToAdd, list_option listOption);

        void AddListOption(int listId, list_option listOption);

        void ClearListOptions(list lst);

        void RemoveListOption(list_option option);
    }
}
