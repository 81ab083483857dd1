/*
 * The contract of ExternalDatabaseRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IExternalDatabaseRepository : IEntityRepository<cf_external_datasources>
    {
    }
}
