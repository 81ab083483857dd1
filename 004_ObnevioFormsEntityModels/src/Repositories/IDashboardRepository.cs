/*
 * The contract of DashboardRepository (008), as its callers use it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IDashboardRepository : IEntityRepository<dashboard>
    {
        /// <summary>
        /// Finds a dashboard record by its ID or throws an exception if it does not find one.
        /// </summary>
        /// <param name="id">The ID of the record.</param>
        /// <returns>The dashboard record with the given ID.</returns>
        /// <exception cref="CymeTixException" />
        dashboard GetDashboardById(int id);

        /// <summary>
        /// Gets DashboardData with the given BP ID and type, throws an exception if it does not find it.
        /// </summary>
        /// <param name="bpid">The Business Process ID of the record.</param>
        /// <param name="type">The type of the record.</param>
        /// <returns>The dashboard record found.</returns>
        /// <exception cref="CymeTixException" />
        dashboard GetDashboardByBpid(int bpid, DashboardType type);

        /// <summary>
        /// Saves dashboard and dashboard_security records associated with a business process to the database.
        /// </summary>
        /// <param name="bpid">The business process id to reach the dashboard.</param>
        void CreatePerformanceDashboard(int bpid);

        /// <summary>
        /// Saves dashboard and dashboard_security records associated with a business process to the database.
        /// </summary>
        /// <param name="bp">The business process to save.</param>
        void CreatePerformanceDashboard(cf_business_processes bp);

        /** * Gets the dashboard name to be used as the dashboard title */ public string GetDashboardName(int bpid);

        /** * Gets the dashboard name that would be used as the dashboard title if a dashboard existed for this business process */ public string GetDashboardName(string bpName);

        /** * @param viewers all IDs of users and groups that existed in the client view model */ public void UpdateSecurity(int dash_id, IEnumerable<cf_v_user_group_in_role> viewers);

        /** * @return a list containing all viewers of this dashboard as usergroups (instead of as type-value pairs) */ public IEnumerable<cf_v_user_group_in_role> GetSecurity(int dash_id);

        void ToggleFav(int dash_id, int uid);

        IEnumerable<dashboard_security> GetSecurityViewerListByBpid(int bpid, DashboardType type);
    }
}
