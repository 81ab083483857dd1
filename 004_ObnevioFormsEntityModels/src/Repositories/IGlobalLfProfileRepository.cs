/*
 * The contract of GlobalLfProfileRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IGlobalLfProfileRepository
    {
        global_lfrepo_profiles Find(object profileId);
    }
}
