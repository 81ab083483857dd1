using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Linq;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// This repository encapsulates data access operations for those data entities pertaining to the file_table schema.
    /// A file table is a schema that's aware of files being uploaded (through a Responsive form maybe) and keeps track of
    /// the user responsible for creating the file, the time that it was created, its type (JSON, XML, PNG, etc) and a GUID that
    /// can uniquely reference back to that file. There's also a column containing the file's binary data as a byte array.
    /// </summary>
    public class FileRepository : IFileRepository
    {
        /// <summary>
        /// This repository's Forms database context. To preserve the Dependency Inversion Principle, this class promises to only use the
        /// object initialized to this member as an IFormsEntities, and not as a FormsEntities. IFormsEntities does not know how to 
        /// SaveChanges from the database, so this repository cannot do that. That's the job of the repository's client, i.e. the controller. 
        /// </summary>
        private readonly IFormsEntities _dbContext;

        /// <summary>
        /// An application context having permissions and controlling access to this repository's client. To preserve the Dependency Inversion Principle,
        /// this class promises to retrieve the _dbContext from the _appContext. But what do we need the _appContext for? Suppose the file repository's
        /// client, the Responsive controller, gets called and the Responsive repository object is initialized in the Responsive controller constructor. It's not possible
        /// in this context to know the URL of the request because the call to the Responsive controller may have come from another controller! So the Responsive repository 
        /// cannot know which user made the initial request. So it's the job of the Responsive controller, not the Responsive repository, to know the user and therefore
        /// the FormsEntities database context. Then it can explicitly pass the FormsEntities database context into the Responsive repository which will use it on 
        /// subsequent operations. Furthermore, the Responsive controller can also explicitly pass in the application context because some operations, not the calling one
        /// but subsequent ones, will require that the user get re-authenticated (that is, the security model will now be aware of somebody else making additional calls).
        /// </summary>
        private readonly IEntityContext _appContext;

        public FileRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            else
            {
                _appContext = appContext;
                _dbContext = appContext.GetPersistenceContext();
                if (_dbContext == null)
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// This function is for client applications to upload files. They call this method and don't need to know any of the file metadata.
        /// They get back the GUID and use it to associate whatever they want to the file (for example,
        /// Responsive form controls).
        /// </summary>
        /// <param name="userId">The ID of the user uploading the file.</param>
        /// <returns>The unique identifier of the new file which can be used to access it from the database.</returns>
        public Guid InsertNewFile(string fileName, string type, byte[] fileData, int userId)
        {
            if (fileName.Split('.').Length == 0)
            {
                throw new Exception();
            }
            if (type == null || type.Length == 0)
            {
                type = @"application/octet-stream";
            }

            Guid fguid = Guid.NewGuid();
            cf_user_snapshot user = cf_users.GetSingleUserById(_appContext, userId).GetLatestSnapshot();
            file_table currentFile = new file_table()
            {
                unique_id = fguid,
                file_name = fileName,
                file_type = type,
                created_by_snapshot_id = user.id,
                date_created = DateTime.UtcNow,
                data = fileData,
                cf_user_snapshot = user,
            };
            this.InsertOrUpdate(currentFile);
            return fguid;
        }

        public IQueryable<file_table> All
        {
            get
            {
                return _dbContext.file_table;
            }
        }

        public file_table Find(object guid)
        {
            return _dbContext.file_table.Find(guid);
        }

        public file_table FindIncluding(object guid, params System.Linq.Expressions.Expression<Func<file_table, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(f => f.unique_id == (Guid)guid).SingleOrDefault();
        }

        public file_table FindIncludingOptimized(object guid, params System.Linq.Expressions.Expression<Func<file_table, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(f => f.unique_id == (Guid)guid).SingleOrDefault();
        }

        public void InsertOrUpdate(file_table file)
        {
            _dbContext.Entry(file).State = System.Data.Entity.EntityState.Added;
        }

        public void InsertGraph(file_table userGraph)
        {
            _dbContext.file_table.Add(userGraph);
        }

        public void Delete(object guid)
        {
            file_table temp = Find(guid);
            _dbContext.file_table.Remove(temp);
        }

        public void Delete(file_table file)
        {
            _dbContext.file_table.Remove(file);
        }

        public void Dispose()
        {
        }
    }
}
