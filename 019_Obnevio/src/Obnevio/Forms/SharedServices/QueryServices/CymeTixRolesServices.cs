/*
 * Provides one shared instance, created lazily under a lock, whose role queries pass their
 * arguments straight through to CymeTixRoles.Current and return its answers unchanged; the methods
 * are virtual so a derived class can replace either answer.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class CymeTixRolesServices
    {
        /// <summary>
        /// Holds the shared instance; it stays null until Current is first read.
        /// </summary>
        private static CymeTixRolesServices _CymeTixRolesServices { get; set; }

        private static readonly object locker = new object();

        public static CymeTixRolesServices Current
        {
            get
            {
                if (_CymeTixRolesServices is null)
                {
                    lock (locker)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance while this one waited, which would otherwise leave two
                        // instances.
                        if (_CymeTixRolesServices is null)
                        {
                            _CymeTixRolesServices = new CymeTixRolesServices();
                        }
                    }
                }
                return _CymeTixRolesServices;
            }
        }

        /// <summary>
        /// Internal, so code outside this assembly can reach the instance only through Current.
        /// </summary>
        internal CymeTixRolesServices()
        {
        }

        /// <summary>
        /// Check whether current user is in a particular role
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="role">Role to check for</param>
        /// <param name="businessProcessId">CF ProcId</param>
        /// <param name="scope">Tenant scope of the check</param>
        public virtual bool IsUserInRole(IEntityContext context, FormsBusinessProcessRole role, int businessProcessId, TenantScope scope = TenantScope.WHOLE_SYSTEM)
            => CymeTixRoles.Current.IsUserInRole(context, role, businessProcessId, scope);

        public virtual List<int> BusinessProcessesThatHasRole(IEntityContext appContext, FormsBusinessProcessRole role, bool filterBasedOnActivationState = false)
            => CymeTixRoles.Current.BusinessProcessesThatHasRole(appContext, role, filterBasedOnActivationState);
    }

}
