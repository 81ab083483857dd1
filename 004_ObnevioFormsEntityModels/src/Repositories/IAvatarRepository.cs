/*
 * The contract of AvatarRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IAvatarRepository : IEntityRepository<avatar>
    {
    }
}
