/*
 * Maps a workflow server by host and SSL flag, with the step mappings that point at it, and looks
 * one up by id in the shared context.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class workflow_server
    {
        public virtual ICollection<cf_bp_step_workflow_mapping> cf_bp_step_workflow_mapping { get; set; }
        public int id { get; set; }
        public string workflow_host { get; set; }
        public bool useSSL { get; set; }
        public bool is_deleted { get; set; }
    
        /// <summary>
        /// Does not filter on is_deleted, so a deleted server is still returned; null when no row
        /// has the id.
        /// </summary>
        public static workflow_server GetWorkflowServerById(IEntityContext appContext, int workflowServerId)
        {
            return EntityModelHelper.GetEntityContext(appContext).workflow_server.FirstOrDefault(w => w.id == workflowServerId);
        }
    }
}
