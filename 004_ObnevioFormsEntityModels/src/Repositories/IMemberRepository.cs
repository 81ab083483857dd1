/*
 * The contract of MemberRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IMemberRepository : IEntityRepository<member>
    {
        List<member> FindIncluding(List<int> memberIds, params Expression<Func<member, object>>[] includeProperties);

        List<member> FindIncludingOptimized(List<int> memberIds, params Expression<Func<member, object>>[] includeProperties);

        void ClearAllRelationships(member mem);

        string CreateUniqueMemberName(string suggestedName, string field_type, entity parent);

        /// <summary>
        /// Checks to see whether the passed in built member path string is deleted. Note the path string must be built and so it must not contain variables.
        /// </summary>
        /// <param name="member_path">The variable path.</param>
        /// <returns>True if the path is a deleted member path. False otherwise.</returns>
        bool isDeletedMemberPath(string member_path);

        /// <summary>
        /// Deletes fields associated with a member.
        /// </summary>
        /// <param name="mem">Member.</param>
        void DeleteMemberFields(member mem);

        cf_bp_processes GetProcessRoot(int memberId);
    }
}
