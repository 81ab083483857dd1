/*
 * Queries and tracks member entities on a context shared with other code, so the repository never
 * saves or disposes that context and callers must commit changes themselves. Besides lookup,
 * insert, update and delete, it removes a member's relationships and dataset fields. It builds
 * names unique among a parent entity's members, checks whether a member on a parsed path is
 * deleted, and finds the top-level process of a member's parent entity.
 */
using WebCommonCtrls;
namespace Forms.Persistence.EntityFramework.Repositories {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.EntityModels.Repositories;
    using System.Data;
    using System.Data.Entity;
    using System.Linq.Expressions;

    public class MemberRepository : IMemberRepository {
        readonly IFormsEntities _dbContext;

        public MemberRepository(IEntityContext appContext) {
            if (appContext == null) {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null) {
                throw new ArgumentException();
            }
        }

        public MemberRepository(IFormsEntities dbContext) {
            _dbContext = dbContext;
        }

        public IQueryable<member> All {
            get { return _dbContext.member; }
        }

        public member Find(object Id) {
            return _dbContext.member.FirstOrDefault(i => i.id == (int)Id);
        }

        /// <summary>
        /// Ids with no matching member are simply absent from the returned list.
        /// </summary>
        public List<member> FindIncluding(List<int> memberIds, params Expression<Func<member, object>>[] includeProperties) {
            return _dbContext.AllIncluding(includeProperties).Where(m=>memberIds.Contains(m.id)).ToList();
        }

        public List<member> FindIncludingOptimized(List<int> memberIds, params Expression<Func<member, object>>[] includeProperties) {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(m=>memberIds.Contains(m.id)).ToList();
        }

        public member FindIncluding(object mid, params Expression<Func<member, object>>[] includeProperties) {
            return _dbContext.AllIncluding(includeProperties).Where(m => m.id == (int)mid).SingleOrDefault();
        }

        public member FindIncludingOptimized(object mid, params Expression<Func<member, object>>[] includeProperties) {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(m=>m.id==(int)mid).SingleOrDefault();
        }

        public void InsertOrUpdate(member bp) {
            // Id 0 means a new member, which is marked Added; otherwise the member is attached as
            // Modified. No SaveChanges follows.
            if (bp.id == 0) {
                _dbContext.Entry(bp).State = EntityState.Added;
            } else {
                _dbContext.Entry(bp).State = EntityState.Modified;
            }
        }

        public void InsertGraph(member bpGraph) {
            _dbContext.member.Add(bpGraph);
        }

        public void Delete(object formId) {
            var item = Find(formId);
            _dbContext.member.Remove(item);
        }

        public void Dispose() {
            //nothing to do here since repository must not destroy the context
        }

        public void ClearAllRelationships(member mem) {
            // Union merges relationships in both directions and drops one that appears in both.
            // ToList snapshots them so the removals do not disturb the collections being read.
            foreach (var rel in mem.relationships_on_member_from.Union(mem.relationships_on_member_to).ToList()) {
                _dbContext.relationship.Remove(rel);
            }
        }

        public string CreateUniqueMemberName(string suggestedName, string field_type, entity parent) {
            // A blank suggestion falls back to the field type. Names over 100 characters are cut
            // to 97, leaving room for a suffix of up to three digits.
            if (string.IsNullOrWhiteSpace(suggestedName)) {
                suggestedName = field_type;
            }

            if (suggestedName.Length > 100) {
                suggestedName = suggestedName.Substring(0,97);
            }

            int i = 1;
            string returnName = suggestedName;

            // Appends 1, 2, 3 and so on until the name is free among the parent's members: if
            // "Name" and "Name1" exist, the result is "Name2". The loop stops when i reaches 1000,
            // without checking the last candidate.
            while (parent.members.Any(c => c.name == returnName) && i < 1000) {
                returnName = suggestedName + i.ToString();
                i++;
            }
            // The fallback name is the field type plus one more than the highest member id in the
            // table, so a maximum id of 41 and field type "text" give "text_42".
            if (i ==1000) {
                int maximumMemberId = 1 + All.Max(m => m.id);
                returnName = string.Format("{0}_{1}", field_type, maximumMemberId);
            }
            return returnName;
        }

        /// <summary>
        /// Checks to see whether the passed in built member path string is deleted. Note the path string must be built and so it must not contain variables.
        /// </summary>
        /// <param name="member_path">The variable path.</param>
        /// <returns>True if the path is a deleted member path. False otherwise.</returns>
        public bool isDeletedMemberPath(string member_path) {
            // Each parsed node's Item1 is used as a member id, and the first deleted member found
            // makes the whole path count as deleted.
            var path = VariableXPathBuilder.Current.ParseMemberPath(member_path);
            foreach (var node in path) {
                var member = this.Find(node.Item1);
                if (member.is_deleted) {
                    return true;
                }
            }

            return false;
        }
        
        
        /// <summary>
        /// Deletes fields associated with a member.
        /// </summary>
        /// <param name="mem">Member.</param>
        public void DeleteMemberFields(member mem) {
            foreach (var ds in mem.cf_bp_dataset) {
                // ToList snapshots each dataset's fields before they are removed from the context.
                foreach (var field in ds.cf_fields.ToList()) {
                    _dbContext.cf_fields.Remove(field);
                }
            }
        }
        
        public cf_bp_processes GetProcessRoot(int memberId) {
            var mem=_dbContext.member.FirstOrDefault(m => m.id == memberId);
            // Returns null when the member does not exist or has no parent entity.
            if (mem != null && mem.parent_entity != null)
                return mem.parent_entity.top_level_process;
            else
                return null;
        }
    }
}
