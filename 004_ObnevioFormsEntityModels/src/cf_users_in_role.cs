/*
 * Stores one user's role in one business process and offers helpers to query and rewrite those
 * assignments. The public Add and Remove get the entity context from the application context and
 * pass it to the internal overloads. Those overloads only stage the row in the context's set. None
 * of these methods call SaveChanges, so their changes last only once the context is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class cf_users_in_role
    {
        #region Properties

        public Int32 user_id { get; set; }

        public Int32 bizprocess_applied { get; set; }

        public Int32 user_role_id { get; set; }

        public Int32 role_id { get; set; }

        public Nullable<DateTime> date_updated { get; set; }

        public Nullable<int> updated_by_snapshotid { get; set; }


        public virtual cf_roles cf_roles { get; set; }

        public virtual cf_user_snapshot cf_user_snapshot { get; set; }

        public virtual cf_users cf_users { get; set; }

        #endregion

        #region public methods

        public void Add(IEntityContext appContext)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            Add(db);
        }

        public void Remove(IEntityContext appContext)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            Remove(db);
        }

        /// <summary>
        /// Returns true when the user has any row for the process, whatever its role_id.
        /// </summary>
        public static bool UserHasRoleForProcess(IEntityContext appContext, int process, int user_id)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            return db.cf_users_in_role.Where(u => u.bizprocess_applied == process && u.user_id == user_id).Any();
        }

        /// <summary>
        /// Gives the user the same roleId in every process where they already hold a row: each
        /// existing row is staged for removal and a new row with the same bizprocess_applied is
        /// staged in its place. An unknown sid changes nothing, and a user with no rows gets no
        /// roles at all.
        /// </summary>
        public static void UpdateUserRoles(IEntityContext appContext, string sid, int roleId)
        {
            IFormsEntities db = EntityModelHelper.GetEntityContext(appContext);
            cf_users user = cf_users.GetUserBySID(appContext, sid);
            if (user != null)
            {
                foreach (cf_users_in_role oldUserInRole in db.cf_users_in_role.Where(u => u.user_id == user.user_id))
                {
                    cf_users_in_role newUserInRole = new cf_users_in_role
                    {
                        bizprocess_applied = oldUserInRole.bizprocess_applied,
                        user_id = user.user_id,
                        role_id = roleId
                    };

                    oldUserInRole.Remove(appContext);
                    db.cf_users_in_role.Add(newUserInRole);
                }
            }
        }

        #endregion

        #region internal methods

        internal void Add(IFormsEntities _db)
        {
            _db.cf_users_in_role.Add(this);
        }

        internal void Remove(IFormsEntities _db)
        {
            _db.cf_users_in_role.Remove(this);
        }

        #endregion
    }
}
