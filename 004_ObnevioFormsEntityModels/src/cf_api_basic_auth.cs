/*
 * Holds a user's basic authentication credential: an access ID and access key pair with an
 * activation flag, linked to its API sessions. Every static lookup gets the database context
 * through EntityModelHelper and starts from _GetBasicAuthenInstance, which can eager-load the
 * owning user. Only the access ID lookup requires an activated record. The user-based lookups and
 * the existence check also see deactivated rows. Add and Delete only stage changes on the shared
 * context; nothing reaches the database until that context saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace Obnevio.Forms.EntityModels
{
    public class cf_api_basic_auth
    {
        public cf_api_basic_auth()
        {
            // Starts with an empty session set, so code can add sessions to a newly built
            // credential without meeting a null collection.
            this.cf_api_session = new HashSet<cf_api_session>();
        }
    
        public int basic_auth_id { get; set; }
        public int user_id { get; set; }
        public string basic_auth_access_key { get; set; }
        public bool basic_auth_is_activated { get; set; }
        public Nullable<System.DateTime> date_updated { get; set; }
        public string basic_auth_access_id { get; set; }
        public System.DateTime date_created { get; set; }
    
        public virtual cf_users cf_users { get; set; }
        public virtual ICollection<cf_api_session> cf_api_session { get; set; }


        /// <summary>
        /// Defines instructions for utilizing preloaded <see cref="EntityModels.cf_api_basic_auth"/> entities.
        /// </summary>
        public enum BasicAuthPreLoading
        {
            /// <summary>
            /// No preloading behavior - attempting to access preloaded entities will cause a <see cref="System.NullReferenceException"/> when the entity is utilized.
            /// </summary>
            None,
            /// <summary>
            /// Preload the related <see cref="EntityModels.cf_users"/> on the Basic Auth entity.
            /// </summary>
            User
        }


        /// <summary>
        /// Gets the Basic Authorization details using the Access ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="accessid">The access ID for these Basic Authorization details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_basic_auth"/> object containing the Basic Authorization details if the access ID is found and activated; otherwise <see langword="null"/>.</returns>
        public static cf_api_basic_auth GetBasicAuthenByAccessID(IEntityContext appContext, string accessid, BasicAuthPreLoading preLoadingMode = BasicAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Returns the first activated match, or null if there is none. A deactivated
            // credential with the same access ID is treated as absent. With no ordering, which row
            // wins is unspecified if several activated rows share the ID.
            return (from aba in _GetBasicAuthenInstance(db, preLoadingMode)
                    where aba.basic_auth_is_activated == true && aba.basic_auth_access_id == accessid
                    select aba).FirstOrDefault();
        }

        /// <summary>
        /// Gets the Basic Authorization details using the user ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="userid">The user ID for these Basic Authorization details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>The <see cref="EntityModels.cf_api_basic_auth"/> objects belonging to the given user.</returns>
        public static IEnumerable<cf_api_basic_auth> GetBasicAuthenByUserID(IEntityContext appContext, int userid, BasicAuthPreLoading preLoadingMode = BasicAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Has no activation filter, so deactivated credentials are returned too. ToList runs
            // the query at once, and a user with no credentials gets an empty list rather than
            // null.
            return (from user in _GetBasicAuthenInstance(db, preLoadingMode)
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
        public static bool AccesIDExist(IEntityContext appContext, string newID, BasicAuthPreLoading preLoadingMode = BasicAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Checks every row whatever its activation state, so a deactivated credential still
            // makes its access ID count as existing. The preload mode does not change the result
            // of an Any query.
            return _GetBasicAuthenInstance(db, preLoadingMode)
                   .Any(auth => (auth.basic_auth_access_id == newID));
        }

        /// <summary>
        /// Gets the Basic Authorization details using the User and Auth ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="userid">The user ID for these Basic Authorization details.</param>
        /// <param name="authid">The auth ID for these Basic Authorization details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_basic_auth"/> object containing the Basic Authorization details if found; otherwise <see langword="null"/>.</returns>
        public static cf_api_basic_auth GetBasicAuthByUserAndId(IEntityContext appContext, int userid, int authid, BasicAuthPreLoading preLoadingMode = BasicAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Both IDs must match, so a credential ID that belongs to another user yields null
            // rather than that record. Activation is not checked here.
            return (from auth in _GetBasicAuthenInstance(db, preLoadingMode)
                        where (auth.basic_auth_id == authid && auth.user_id == userid) select auth).FirstOrDefault();
        }

        /// <summary>
        /// Adds this Basic auth object to the DB Context.
        /// </summary>
        /// <param name="appContext">The Entity Context.</param>
        public void Add(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Only marks this instance as added on the context; the row is inserted when the
            // context's changes are saved.
            _db.cf_api_basic_auth.Add(this);
        }

        /// <summary>
        /// Deletes this Basic auth object from the DB Context.
        /// </summary>
        /// <param name="appContext">The Entity Context.</param>
        public void Delete(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Marks this instance for deletion on the context resolved from appContext; the row is
            // removed when that context saves.
            _db.cf_api_basic_auth.Remove(this);
        }

        /// <summary>
        /// Base query for every lookup in this class. User eager-loads cf_users, so callers can
        /// read the owner without a separate load. Any other value, including an unlisted cast enum
        /// value, falls back to the plain set.
        /// </summary>
        internal static IQueryable<cf_api_basic_auth> _GetBasicAuthenInstance(IFormsEntities db, BasicAuthPreLoading preLoadingMode)
        {
            switch (preLoadingMode)
            {
                case BasicAuthPreLoading.None:
                    return db.cf_api_basic_auth;
                case BasicAuthPreLoading.User:
                    // nameof keeps the include path in step with the navigation property name if
                    // that property is renamed.
                    return db.cf_api_basic_auth.Include(nameof(cf_users));
                default:
                    return db.cf_api_basic_auth;
            }
        }
    }
}
