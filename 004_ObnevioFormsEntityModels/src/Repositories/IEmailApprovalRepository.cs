/*
 * The contract of EmailApprovalRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Data.Entity.Core;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IEmailApprovalRepository : IEntityRepository<email_approval_to_resume>
    {
        void CreateIfNotFound(string resumeId);

        void UpdateAction(string resumeId, int userId, string action);
    }
}
