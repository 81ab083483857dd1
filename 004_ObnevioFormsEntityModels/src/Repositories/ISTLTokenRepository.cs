/*
 * The contract of STLTokenRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Data.Entity;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface ISTLTokenRepository : IEntityRepository<cf_stl_access_tokens>
    {
        cf_stl_access_tokens GenerateToken(string val = null);

        /// <summary>
        /// generate access tokens for file version upload in the old way and the new way
        /// </summary>
        void GeneratePdfTokens(string val, out Guid token1, out Guid token2);
    }
}
