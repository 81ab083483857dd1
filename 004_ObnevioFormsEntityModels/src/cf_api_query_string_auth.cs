/*
 * Holds a user's query string credential: an access ID, a secret and an activation flag, linked to
 * its API sessions and its owner through the user property. Static lookups get the context through
 * EntityModelHelper and start from _GetQueryStrAuthInstance, which can eager-load that owner. Only
 * the access ID lookup demands an activated record. The user-based lookups and the existence check
 * see deactivated ones as well. Add and Delete only stage changes on the shared context until it
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace Obnevio.Forms.EntityModels
{
    public class cf_api_query_string_auth
    {
        public cf_api_query_string_auth()
        {
            // Starts with an empty session set, so a new credential can take sessions without
            // meeting a null collection.
            this.cf_api_session = new HashSet<cf_api_session>();
        }
    
        public int query_string_auth_id { get; set; }
        public int user_id { get; set; }
        public string access_id { get; set; }
        public string secret { get; set; }
        public bool query_string_auth_is_activated { get; set; }
        public System.DateTime date_created { get; set; }
        public Nullable<System.DateTime> date_updated { get; set; }
    
        /// <summary>
        /// This navigation is named user, not cf_users as on the other credential types, and the
        /// User preload includes it by this name.
        /// </summary>
        public virtual cf_users user { get; set; }
        public virtual ICollection<cf_api_session> cf_api_session { get; set; }


        /// <summary>
        /// Defines instructions for utilizing preloaded <see cref="EntityModels.cf_api_query_string_auth"/> entities.
        /// </summary>
        public enum QueryStrAuthPreLoading
        {
            /// <summary>
            /// No preloading behavior - attempting to access preloaded entities will cause a <see cref="System.NullReferenceException"/> when the entity is utilized.
            /// </summary>
            None,
            /// <summary>
            /// Preload the related <see cref="EntityModels.cf_users"/> on the Query String Authorization entity.
            /// </summary>
            User
        }


        /// <summary>
        /// Gets the query string Auth object using the Access ID to query the user.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="accessID">The access ID for these Query String Auth details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_query_string_auth"/> object containing the Query String Authorization details if the access ID is found and activated; otherwise <see langword="null"/>.</returns>
        public static cf_api_query_string_auth GetQueryStrAuthUserByAccessId(IEntityContext appContext, string accessID, QueryStrAuthPreLoading preLoadingMode = QueryStrAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Returns the first activated credential with this access ID, or null. A deactivated
            // credential is treated as not found.
            return (from qsa in _GetQueryStrAuthInstance(db, preLoadingMode)
                               where (qsa.access_id == accessID && qsa.query_string_auth_is_activated == true)
                               select qsa).FirstOrDefault();
        }

        /// <summary>
        /// Gets the query string Auth object using the User ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="userid">The user ID for these Query String Auth details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>The <see cref="EntityModels.cf_api_query_string_auth"/> objects belonging to the given user.</returns>
        public static IEnumerable<cf_api_query_string_auth> GetQueryStrAuthByUserID(IEntityContext appContext, int userid, QueryStrAuthPreLoading preLoadingMode = QueryStrAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Has no activation filter, so deactivated credentials are listed too. ToList runs the
            // query immediately, and a user with none gets an empty list.
            return (from user in _GetQueryStrAuthInstance(db, preLoadingMode)
                   where user.user_id == userid
                   select user).ToList();
        }

        /// <summary>
        /// Gets whether the given new access ID exists in the system.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="newID">The access ID to check for.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A boolean value indicating whether a given access ID exists in the system.</returns>
        public static bool AccesIDExist(IEntityContext appContext, string newID, QueryStrAuthPreLoading preLoadingMode = QueryStrAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Matches deactivated rows as well, so an access ID still counts as existing after its
            // credential is deactivated.
            return _GetQueryStrAuthInstance(db, preLoadingMode)
                   .Any(user => (user.access_id == newID));
        }

        /// <summary>
        /// Gets the query string Auth object using the User ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="userid">The user ID for these Query String Auth details.</param>
        /// <param name="qsaid">The query string auth ID for these QSA details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_query_string_auth"/> object containing the Query String Authorization details if found; otherwise <see langword="null"/>.</returns>
        public static cf_api_query_string_auth GetQueryStrAuthByUserAndId(IEntityContext appContext, int userid, int qsaid, QueryStrAuthPreLoading preLoadingMode = QueryStrAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Both the user ID and the credential ID must match, so an ID that belongs to another
            // user yields null. Activation is not checked.
            return (from user in _GetQueryStrAuthInstance(db, preLoadingMode)
                        where (user.user_id == userid && user.query_string_auth_id == qsaid) select user).FirstOrDefault();
        }


        /// <summary>
        /// Adds this Query string auth object to the DB Context.
        /// </summary>
        /// <param name="appContext">The Entity Context.</param>
        public void Add(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Only marks this instance as added on the context; the insert happens when the
            // context saves.
            _db.cf_api_query_string_auth.Add(this);
        }

        /// <summary>
        /// Deletes this Query string auth object from the DB Context.
        /// </summary>
        /// <param name="appContext">The Entity Context.</param>
        public void Delete(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Marks this instance for deletion on the resolved context; the row is removed when
            // that context saves.
            _db.cf_api_query_string_auth.Remove(this);
        }

        /// <summary>
        /// Base query for every lookup in this class. User eager-loads the owner, and any other
        /// value, including an unlisted cast value, returns the plain set.
        /// </summary>
        internal static IQueryable<cf_api_query_string_auth> _GetQueryStrAuthInstance(IFormsEntities db, QueryStrAuthPreLoading preLoadingMode)
        {
            switch (preLoadingMode)
            {
                case QueryStrAuthPreLoading.None:
                    return db.cf_api_query_string_auth;
                case QueryStrAuthPreLoading.User:
                    // nameof(user) yields "user", the navigation property's own name, which
                    // differs from the include path the other credential types use.
                    return db.cf_api_query_string_auth.Include(nameof(user));
                default:
                    return db.cf_api_query_string_auth;
            }
        }
    }
}
