namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_user_snapshot
    {
        public virtual cf_users cf_users { get; set; }
        public string displayname { get; set; }
        public string email { get; set; }
        public int id { get; set; }
        public UserType user_type { get; set; }
        public string sid { get; set; }
        public int? user_id { get; set; }
        public string username { get; set; }
    
        /// <summary>
        /// The snapshot of the approver of a task (by its resume id) whose e-mail address is the given one; built-in
        /// accounts (negative ids) are not matched. Null when none is.
        /// </summary>
        public static cf_user_snapshot GetNormalUserByEmailAndResumeId(IEntityContext appContext, string email, string resumeId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_bp_instance_approvers
                .Where(a => a.resume_id == resumeId && a.cf_user_snapshot != null && a.cf_user_snapshot.email == email && a.cf_user_snapshot.user_id > 0)
                .Select(a => a.cf_user_snapshot).FirstOrDefault();
        }
    
        public string GetDisplayName()
        {
            return string.IsNullOrEmpty(this.displayname) ? this.username : this.displayname;
        }

        public static cf_user_snapshot GetLatestUserSnapshotByUserId(IEntityContext appContext, int userId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_user_snapshot.Where(s => s.user_id == userId)
                .OrderByDescending(s => s.id).FirstOrDefault();
        }
    }
}
