/*
 * Wraps the persistence context's list set for reading, adding, updating and deleting lists and
 * their options. The repository owns its context, so Dispose disposes it. InsertOrUpdate,
 * InsertGraph and Delete each call SaveChanges at once. The list-option methods only change
 * tracked entity state, so their effects reach the database only when the same context is saved
 * later.
 */
namespace Forms.Persistence.EntityFramework.Repositories {
    using System;
    using System.Linq;
    
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.EntityModels.Repositories;
    using System.Data;
    using System.Data.Entity;

    public class ListRepository : IListRepository {
        readonly IFormsEntities _dbContext;

        public ListRepository(IEntityContext appContext) {
            if (appContext == null) {
                throw new ArgumentNullException("appContext");
            }

            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null) {
                throw new ArgumentException();
            }
        }

        public IQueryable<list> All {
            get { return _dbContext.list; }
        }

        /// <summary>
        /// The id must hold a boxed int; the result is null when no list has that id.
        /// </summary>
        public list Find(object id) {
            return _dbContext.list.FirstOrDefault(i => i.id == (int)id);
        }

        /// <summary>
        /// Returns the first list matching w, ordered by o when o is given; without o, the database
        /// picks which of several matches comes first.
        /// </summary>
        private list FindByWhere(System.Linq.Expressions.Expression<Func<list, bool>> w, System.Linq.Expressions.Expression<Func<list, object>> o=null) {
            if (o == null) {
                return _dbContext.list.Where(w).FirstOrDefault();
            } else {
                return _dbContext.list.Where(w).OrderBy(o).FirstOrDefault();
            }
        }

        public list FindIncluding(object listId, params System.Linq.Expressions.Expression<Func<list, object>>[] includeProperties) {
            return _dbContext.AllIncluding(includeProperties).Where(l => l.id == (int)listId).SingleOrDefault();
        }

        public list FindIncludingOptimized(object listId, params System.Linq.Expressions.Expression<Func<list, object>>[] includeProperties) {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(l => l.id == (int)listId).SingleOrDefault();
        }

        public void InsertOrUpdate(list cache) {
            // An id of 0 marks an unsaved list, so it is added; any other id is attached as
            // Modified, so every column is written back.
            if (cache.id == 0) {
                _dbContext.Entry(cache).State = EntityState.Added;
            } else {
                _dbContext.Entry(cache).State = EntityState.Modified;
            }

            _dbContext.SaveChanges();
        }

        public void InsertGraph(list listGraph) {
            _dbContext.list.Add(listGraph);
            _dbContext.SaveChanges();
        }

        public void Delete(object id) {
            var cache = Find(id);
            _dbContext.list.Remove(cache);
            _dbContext.SaveChanges();
        }

        public void Dispose() {
            ((IDisposable)_dbContext).Dispose();
        }

        /// <summary>
        /// Sets the option's back-reference and marks the option Added; nothing is saved here.
        /// </summary>
        public void AddListOption(list listToAdd, list_option listOption) {
            listOption.list = listToAdd;
            _dbContext.Entry(listOption).State = EntityState.Added;
        }

        public void AddListOption(int listId, list_option listOption) {
            var listToAdd = Find(listId);
            AddListOption(listToAdd, listOption);
        }

        public  void ClearListOptions(list lst) {
            // ToList takes a snapshot, because marking an option Deleted can change the options
            // collection while it is being enumerated.
            foreach (list_option lo in lst.options.ToList()) {
                _dbContext.Entry(lo).State = EntityState.Deleted;
            }
        }

        public  void RemoveListOption(list_option option) {
            _dbContext.Entry(option).State = EntityState.Deleted;
        }


    }
}
