/*
 * Keeps sign-up invitations, one row per invited email and tenant, with the email held in
 * fullname. RegisterNewUser creates or refreshes an invitation and saves at once, while
 * DeleteInvitation only stages removals for a later SaveChanges. The query helpers return deferred
 * IQueryable results, so they run only when the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels
{
    public class cf_users_sign_up
    {
        #region public properties
        public int signup_id { get; set; }

        public string fullname { get; set; }

        public DateTime signup_date { get; set; }

        public string invitation_code { get; set; }

        public int tenant_id { get; set; }

        public int role_id { get; set; }

        public virtual cf_roles cf_roles { get; set; }

        public virtual cf_tenants cf_tenants { get; set; }
        #endregion

        /// <summary>
        /// Returns true when at least one sign-up row matches the condition; the expression goes
        /// straight to Where, so the query provider evaluates it.
        /// </summary>
        public static bool ExistSingleUser(IEntityContext appContext, Expression<Func<cf_users_sign_up, bool>> condition)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            return _db.cf_users_sign_up.Where(condition).Any();
        }

        /// <summary>
        /// Matches the email against fullname with string.Compare ignoring case, within the tenant.
        /// When a match exists, the first one is reused: its invitation code and role are
        /// overwritten and saved, and its signup_date is kept. Otherwise a new row stamped with the
        /// current UTC time is added and saved.
        /// </summary>
        public static cf_users_sign_up RegisterNewUser(IEntityContext appContext, string email, string invitationCode, int tenantId, int roleId)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            List<cf_users_sign_up> signUps = _db.cf_users_sign_up.Where(p => string.Compare(p.fullname, email, true) == 0 && p.tenant_id == tenantId).ToList();
            #region if fullname(Email) and tenant_id exist, update invitation_code and return
            if (signUps.Count > 0)
            {
                signUps[0].invitation_code = invitationCode;
                signUps[0].tenant_id = tenantId;
                signUps[0].role_id = roleId;
                _db.SaveChanges();
                return signUps[0];
            }
            #endregion
            cf_users_sign_up user_sign_up = new cf_users_sign_up
            {
                fullname = email,
                invitation_code = invitationCode,
                signup_date = DateTime.UtcNow,
                tenant_id = tenantId,
                role_id = roleId,
            };

            _db.cf_users_sign_up.Add(user_sign_up);
            _db.SaveChanges();
            
            return user_sign_up;
        }

        /// <summary>
        /// Removes every invitation for the email in the tenant, matching the email
        /// case-insensitively.
        /// </summary>
        public static void DeleteInvitation(IEntityContext appContext, string email, int tenantId)
        {
            DeleteInvitation(appContext, r => string.Compare(email, r.fullname, true) == 0 && r.tenant_id == tenantId);
        }

        public static void DeleteInvitation(IEntityContext appContext, int signUpId) 
        {
            DeleteInvitation(appContext, r => r.signup_id == signUpId);
        }

        /// <summary>
        /// Both overloads above funnel into this one; each matching row is staged for removal and
        /// nothing is saved here.
        /// </summary>
        public static void DeleteInvitation(IEntityContext appContext, Expression<Func<cf_users_sign_up, bool>> condition)
        {
            IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
            foreach (cf_users_sign_up signUp in _db.cf_users_sign_up.Where(condition))
            {
                _db.cf_users_sign_up.Remove(signUp);
            }
        }

        /// <summary>
        /// Returns null when no row has the id.
        /// </summary>
        public static cf_users_sign_up GetRegistrationById(IEntityContext appContext, int signUpId)
        {
            IFormsEntities formsEntityContext = EntityModelHelper.GetEntityContext(appContext);
            return formsEntityContext.cf_users_sign_up.FirstOrDefault(r => r.signup_id == signUpId);
        }

        /// <summary>
        /// Matches across all tenants, so one email can yield several rows.
        /// </summary>
        public static IQueryable<cf_users_sign_up> GetRegistrations(IEntityContext appContext, string email)
        {
            IFormsEntities formsEntityContext = EntityModelHelper.GetEntityContext(appContext);
            return formsEntityContext.cf_users_sign_up.Where(r => string.Compare(r.fullname, email, true) == 0);
        }

        /// <summary>
        /// The inner join with cf_roles leaves out any sign-up whose role_id has no role row. Every
        /// result has IsActivated set to false, and Id carries the signup_id rather than a user id.
        /// </summary>
        public static IQueryable<cf_v_signup_user_in_role> GetPendingSignUpUsers(IEntityContext appContext, int tenantId)
        {
            IFormsEntities formsEntityContext = EntityModelHelper.GetEntityContext(appContext);
            return formsEntityContext.cf_users_sign_up.Where(r => r.tenant_id == tenantId).Join(
                formsEntityContext.cf_roles,
                p => p.role_id,
                q => q.role_id,
                (p, q) => new cf_v_signup_user_in_role
                {
                    RoleId = p.role_id,
                    Email = p.fullname,
                    Id = p.signup_id,
                    //user signup table doesn't have friendly name column, so set empty by default.
                    FriendlyName = string.Empty,
                    RoleName = q.role_name,
                    IsActivated = false
                });
        }
    }
}
