/*
 * The contract of FileRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IFileRepository : IEntityRepository<file_table>
    {
        /// <summary>
        /// This function is for client applications to upload files. They call this method and don't need to know any of the file metadata.
        /// They get back the GUID and use it to associate whatever they want to the file (for example,
        /// Responsive form controls).
        /// </summary>
        /// <param name="userId">The ID of the user uploading the file.</param>
        /// <returns>The unique identifier of the new file which can be used to access it from the database.</returns>
        Guid InsertNewFile(string fileName, string type, byte[] fileData, int userId);

        void Delete(file_table file);
    }
}
