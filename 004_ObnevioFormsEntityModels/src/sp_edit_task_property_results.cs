namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One row of Forms_EditTaskProperty or Forms_RenameDraft: the task or draft asked for, and why it was
    /// not changed (result is null when it was).
    /// </summary>
    public partial class sp_edit_task_property_results
    {
        public string resume_id { get; set; }
        public int submission_id { get; set; }
        public string result { get; set; }
    }
}
