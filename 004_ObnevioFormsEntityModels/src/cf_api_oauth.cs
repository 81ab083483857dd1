/*
 * Holds a user's OAuth consumer credential: consumer ID and secret, consumer type, name, contact
 * email, activation and xauth flags, plus its API sessions. Static lookups get the context through
 * EntityModelHelper and build on _GetOAuthInstance, which can eager-load the owning user. Only the
 * consumer ID lookup requires an activated record. Lookups by user and by ID, and both existence
 * checks, also see deactivated consumers. Add and Delete only stage changes on the shared context
 * for a later save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace Obnevio.Forms.EntityModels
{
    public class cf_api_oauth
    {
        public cf_api_oauth()
        {
            // Starts with an empty session set, so sessions can be attached to a new consumer
            // without a null check.
            this.cf_api_session = new HashSet<cf_api_session>();
        }
    
        public int oauth_id { get; set; }
        public int user_id { get; set; }
        public string consumer_id { get; set; }
        public string consumer_secret { get; set; }
        public bool oauth_is_activated { get; set; }
        public ConsumerType consumer_type { get; set; }
        public System.DateTime date_created { get; set; }
        public Nullable<System.DateTime> date_updated { get; set; }
        public bool xauth_is_allowed { get; set; }
        public string consumer_name { get; set; }
        public string contact_email { get; set; }
    
        public virtual cf_users cf_users { get; set; }
        public virtual ICollection<cf_api_session> cf_api_session { get; set; }


        /// <summary>
        /// Defines instructions for utilizing preloaded <see cref="EntityModels.cf_api_oauth"/> entities.
        /// </summary>
        public enum OAuthPreLoading
        {
            /// <summary>
            /// No preloading behavior - attempting to access preloaded entities will cause a <see cref="System.NullReferenceException"/> when the entity is utilized.
            /// </summary>
            None,
            /// <summary>
            /// Preload the related <see cref="EntityModels.cf_users"/> on the OAuth entity.
            /// </summary>
            User
        }


        /// <summary>
        /// Gets the oauth details using the Consumer ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="conid">The Consumer ID for these OAuth details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_oauth"/> object containing the OAuth details if the Consumer ID is found and activated; otherwise <see langword="null"/>.</returns>
        public static cf_api_oauth GetOAuthByConsumerId(IEntityContext appContext, string conid, OAuthPreLoading preLoadingMode = OAuthPreLoading.None) {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Needs both a consumer ID match and an activated record. It returns null otherwise,
            // so a deactivated consumer looks the same as an unknown one. With no ordering, which
            // duplicate wins is unspecified.
            return (from t in _GetOAuthInstance(db, preLoadingMode)
                               where (t.consumer_id == conid && t.oauth_is_activated == true)
                               select t).FirstOrDefault();
        }

        /// <summary>
        /// Gets the oauth details using the user ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="userid">The user ID for these OAuth details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>The <see cref="EntityModels.cf_api_oauth"/> objects belonging to the given user.</returns>
        public static IEnumerable<cf_api_oauth> GetOAuthByUserID(IEntityContext appContext, int userid, OAuthPreLoading preLoadingMode = OAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Returns every consumer of the user, activated or not. ToList runs the query now, and
            // a user with no consumers gets an empty list rather than null.
            return (from user in _GetOAuthInstance(db, preLoadingMode)
                   where user.user_id == userid
                   select user).ToList();
        }

        /// <summary>
        /// Gets whether the given new consumer ID exists in the system.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="newID">The consumer ID to check for.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A boolean value indicating whether a given consumer ID exists in the system.</returns>
        public static bool ConsumerIDExist(IEntityContext appContext, string newID, OAuthPreLoading preLoadingMode = OAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Looks at all rows regardless of activation, so a deactivated consumer still counts
            // as holding its ID. The preload mode does not change an Any result.
            return _GetOAuthInstance(db, preLoadingMode)
                   .Any(auth => (auth.consumer_id == newID));
        }

        /// <summary>
        /// Gets whether the given new consumer name exists in the system.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="newName">The consumer name to check for.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A boolean value indicating whether a given consumer name exists in the system.</returns>
        public static bool ConsumerNameExist(IEntityContext appContext, string newName, OAuthPreLoading preLoadingMode = OAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Like the ID check, this counts deactivated consumers as well, so a name still counts
            // as existing after its consumer is deactivated.
            return _GetOAuthInstance(db, preLoadingMode)
                   .Any(auth => (auth.consumer_name == newName));
        }

        /// <summary>
        /// Gets the oauth details using the User and Auth ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="userid">The user ID for these Oauth details.</param>
        /// <param name="authid">The auth ID for these Oauth details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_oauth"/> object containing the Oauth details if found; otherwise <see langword="null"/>.</returns>
        public static cf_api_oauth GetOAuthByUserAndId(IEntityContext appContext, int userid, int authid, OAuthPreLoading preLoadingMode = OAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Both the oauth_id and the owning user_id must match, so a caller with another user's
            // ID gets null. Activation is not checked.
            return (from auth in _GetOAuthInstance(db, preLoadingMode)
                        where (auth.oauth_id == authid && auth.user_id == userid) select auth).FirstOrDefault();
        }


        /// <summary>
        /// Gets the oauth details using the auth ID.
        /// </summary>
        /// <param name="appContext">The application context.</param>
        /// <param name="authid">The auth ID for these OAuth details.</param>
        /// <param name="preLoadingMode">The preloading mode to utilize for this method.</param>
        /// <returns>A <see cref="EntityModels.cf_api_oauth"/> object containing the OAuth details if found; otherwise <see langword="null"/>.</returns>
        public static cf_api_oauth GetOAuthById(IEntityContext appContext, int authid, OAuthPreLoading preLoadingMode = OAuthPreLoading.None)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            // Matches on oauth_id alone, with no owner or activation filter, so it returns the
            // record whichever user owns it, or null if the ID is unknown.
            return (from auth in _GetOAuthInstance(db, preLoadingMode)
                    where (auth.oauth_id == authid)
                    select auth).FirstOrDefault();
        }

        /// <summary>
        /// Adds this OAuth object to the DB Context.
        /// </summary>
        /// <param name="appContext">The Entity Context.</param>
        public void Add(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Only marks this instance as added on the context; the insert happens when the
            // context saves.
            _db.cf_api_oauth.Add(this);
        }

        /// <summary>
        /// Deletes this OAuth object from the DB Context.
        /// </summary>
        /// <param name="appContext">The Entity Context.</param>
        public void Delete(IEntityContext appContext)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            // Marks this instance for deletion on the resolved context; the row is removed when
            // that context saves.
            _db.cf_api_oauth.Remove(this);
        }

        /// <summary>
        /// Base query for all lookups in this class. User adds an eager load of cf_users, and any
        /// other value returns the plain set with no includes.
        /// </summary>
        internal static IQueryable<cf_api_oauth> _GetOAuthInstance(IFormsEntities db, OAuthPreLoading preLoadingMode)
        {
            switch (preLoadingMode)
            {
                case OAuthPreLoading.None:
                    return db.cf_api_oauth;
                case OAuthPreLoading.User:
                    // The include path is taken from the navigation property's name through
                    // nameof, so renaming the property keeps the path valid.
                    return db.cf_api_oauth.Include(nameof(cf_users));
                default:
                    return db.cf_api_oauth;
            }
        }
    }
}
