/*
 * Holds an API session: nullable links to an OAuth, query string or basic credential, an api_type
 * tag, an OAuth token and the underlying cf_sessions row. Lookups get the context through
 * EntityModelHelper and start from _GetInstance, which picks which related rows to eager-load. The
 * token lookup finds only sessions tagged as OAuth. The listing by user, tenant and consumer
 * returns a deferred query rather than a materialized list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace Obnevio.Forms.EntityModels
{
    public class cf_api_session
    {
        public int sess_id { get; set; }
        public Nullable<int> oauth_id { get; set; }
        public Nullable<int> qsa_id { get; set; }
        public Nullable<int> basic_id { get; set; }
        public string oauth_token { get; set; }
        public ApiType api_type { get; set; }
    
        public virtual cf_api_basic_auth cf_api_basic_auth { get; set; }
        public virtual cf_api_oauth cf_api_oauth { get; set; }
        public virtual cf_api_query_string_auth cf_api_query_string_auth { get; set; }
        public virtual cf_sessions cf_sessions { get; set; }

        /// <summary>
        /// Defines instructions for utilizing preloaded <see cref="EntityModels.cf_api_session"/> entities.
        /// </summary>
        public enum PreLoadingMode
        {
            /// <summary>
            /// No preloading behavior - attempting to access preloaded entities will cause a <see cref="System.NullReferenceException"/> when the entity is utilized.
            /// </summary>
            None,
            /// <summary>
            /// Preload the related <see cref="EntityModels.cf_sessions"/> on the API session.
            /// </summary>
            Session,
            /// <summary>
            /// Preload the related <see cref="EntityModels.cf_api_oauth"/> on the API session.
            /// </summary>
            Oauth,
            /// <summary>
            /// Preload the related <see cref="EntityModels.cf_sessions"/> and <see cref="EntityModels.cf_api_oauth"/> on the API session.
            /// </summary>
            OauthSession
        }


        /// <summary>
        /// Gets the API session by the Oauth token provided.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="token">The oauth token to check for.</param>
        /// <param name="preLoading">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_session"/> object if the session is found; otherwise <see langword="null"/>.</returns>
        public static cf_api_session GetOauthSessionByToken(IEntityContext appContext, string token, PreLoadingMode preLoading = PreLoadingMode.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Requires api_type Oauth as well as the token, so a session of another API type with
            // the same token is ignored. Returns null when nothing matches.
            return _GetInstance(db, preLoading).Where(sess => sess.api_type == ApiType.Oauth && sess.oauth_token == token).FirstOrDefault();
        }

        /// <summary>
        /// Gets a list of API sessions based on the given user, tenant, and oauth ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="userId">The user account ID this session belongs to.</param>
        /// <param name="tenant">The tenant ID this session belongs to.</param>
        /// <param name="oauthId">The OAuth ID this session belongs to.</param>
        /// <param name="preLoading">The preloading mode to utilize for this method.</param>
        /// <returns>An <see cref="System.Collections.Generic.IEnumerable{T}"/> of API Sessions matching the given criteria.</returns>
        public static IEnumerable<cf_api_session> GetApiSessions(IEntityContext appContext, int userId, int tenant, int oauthId, PreLoadingMode preLoading = PreLoadingMode.Session)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Left as a deferred query: nothing runs until it is enumerated, so the context must
            // still be alive then, and each enumeration queries again. The cf_sessions filter
            // becomes part of the query itself; the default Session preload matters only for
            // reading cf_sessions afterwards. Sessions with a null oauth_id never match.
            return _GetInstance(db, preLoading)
                   .Where(sess => sess.oauth_id == oauthId && sess.cf_sessions.user_id == userId && sess.cf_sessions.tenant_id == tenant);
        }

        /// <summary>
        /// Adds this API session to the DB Context.
        /// </summary>
        /// <param name="appContext">The <see cref="Obnevio.Forms.EntityModels.IEntityContext"/>.</param>
        public void Add(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Only marks this session as added on the context; it is inserted when the context
            // saves.
            _db.cf_api_session.Add(this);
        }




        /// <summary>
        /// Base query for the lookups in this class. Session and Oauth each add one eager load and
        /// OauthSession adds both. Any other value returns the plain set.
        /// </summary>
        internal static IQueryable<cf_api_session> _GetInstance(IFormsEntities db, PreLoadingMode preLoading)
        {
            switch (preLoading)
            {
                case PreLoadingMode.None:
                    return db.cf_api_session;
                case PreLoadingMode.Session:
                    return db.cf_api_session.Include(nameof(cf_sessions));
                case PreLoadingMode.Oauth:
                    return db.cf_api_session.Include(nameof(cf_api_oauth));
                case PreLoadingMode.OauthSession:
                    // Chaining both Include calls loads the OAuth consumer and the session row in
                    // the same query.
                    return db.cf_api_session.Include(nameof(cf_api_oauth)).Include(nameof(cf_sessions));
                default:
                    return db.cf_api_session;
            }
        }
    }
}
