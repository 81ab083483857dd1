/*
 * The contract of DraftLockoutRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Data.Entity;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IDraftLockoutRepository
    {
        draft_lockout_data Find(int submissionId);

        void Add(draft_lockout_data data);

        void Update(draft_lockout_data data);

        void Delete(draft_lockout_data data);
    }
}
