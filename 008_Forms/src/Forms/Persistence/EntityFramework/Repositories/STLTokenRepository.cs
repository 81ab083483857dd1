/*
 * Stores and looks up access tokens in the cf_stl_access_tokens set of the persistence context
 * taken from the IEntityContext. Each token is a new Guid paired with a string value. Methods only
 * stage additions and removals on that shared context, and nothing here saves it.
 * GeneratePdfTokens makes two tokens for one value and stages both through InsertGraph, which
 * skips a token the set already holds.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Data.Entity;
using System.Linq;

namespace Forms.Persistence.EntityFramework.Repositories {
    public partial class STLTokenRepository : ISTLTokenRepository {
        private readonly IFormsEntities _dbContext;
        public STLTokenRepository(IEntityContext appContext) {
            if (appContext == null) {
                throw new ArgumentNullException("appContext");
            }
            // The context is fetched once and shared by every method, so all work through one
            // repository instance lands in the same unit of work.
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null) {
                throw new ArgumentException();
            }
        }

        #region IEntityRepository
        public IQueryable<cf_stl_access_tokens> All {
            get {
                return _dbContext.cf_stl_access_tokens;
            }
        }

        public cf_stl_access_tokens Find(object guid) {
            // The key is cast straight to Guid, so unlike FindIncluding a string key is not
            // accepted here. Returns null when no token matches.
            return _dbContext.cf_stl_access_tokens.FirstOrDefault(i => i.token == (System.Guid)guid);
        }

        public cf_stl_access_tokens FindIncluding(object guid, params System.Linq.Expressions.Expression<Func<cf_stl_access_tokens, object>>[] includeProperties) {
            // Accepts either a Guid or its string form. Any other type fails the cast, and a
            // malformed string makes Guid.Parse throw a FormatException.
            var id = guid is Guid ? (Guid)guid : Guid.Parse((string)guid);
            // SingleOrDefault returns null on no match but throws if more than one row has this
            // token.
            return _dbContext.cf_stl_access_tokens.AllIncluding(includeProperties).Where(s => s.token == id).SingleOrDefault();
        }

        public cf_stl_access_tokens FindIncludingOptimized(object guid, params System.Linq.Expressions.Expression<Func<cf_stl_access_tokens, object>>[] includeProperties) {
            var id = guid is Guid ? (Guid)guid : Guid.Parse((string)guid);
            return _dbContext.cf_stl_access_tokens.AllIncludingOptimized(includeProperties).Where(s => s.token == id).SingleOrDefault();
        }

        public void InsertOrUpdate(cf_stl_access_tokens token) {
            // Marks the entity Added whatever its current state; there is no Modified path.
            _dbContext.Entry(token).State = EntityState.Added;
        }


        public void InsertGraph(cf_stl_access_tokens guidGraph)
        {
            // The existence check is a query on the set, so a token already found there turns the
            // call into a no-op.
            if (!_dbContext.cf_stl_access_tokens.Any(f => f.token == guidGraph.token)) {
                _dbContext.cf_stl_access_tokens.Add(guidGraph);
            }
        }

        #endregion

        public void Delete(object guid) {
            // Uses Find, so the key must be a Guid; a token that is not found is ignored.
            var token = Find(guid);
            if (token != null) {
                _dbContext.cf_stl_access_tokens.Remove(token);
            }
        }

        public void Dispose() {     }

        public cf_stl_access_tokens GenerateToken(string val = null) {
            return new cf_stl_access_tokens {
                token = Guid.NewGuid(),
                value = val
            };
        }

        /// <summary>
        /// generate access tokens for file version upload in the old way and the new way
        /// </summary>
        public void GeneratePdfTokens(string val, out Guid token1, out Guid token2) {
            // Two independent Guids are created for the same value, and both are only staged.
            token1 = Guid.NewGuid();
            token2 = Guid.NewGuid();
            InsertGraph(new cf_stl_access_tokens {
                token = token1,
                value = val
            });
            InsertGraph(new cf_stl_access_tokens {
                token = token2,
                value = val
            });
        }
    }
}
