/*
 * A submission entity with its value data, archived resume records, payment history and
 * worker-instance history, plus static lookups on the context's cf_submissions set. The lookups
 * match on submission_id or unique_id and return the first match or null. The constructor starts
 * four child collections as empty HashSets. cf_bp_attachment_data is not mapped: it is computed in
 * memory by flattening the attachments of each cf_bp_data entry.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_submissions : IAggregateRoot
    {
        /// <summary>
        /// Each child collection starts empty, so a new submission can take children before it is
        /// saved, and the attachment projection can run on a fresh object without a null
        /// collection.
        /// </summary>
        public cf_submissions()
        {
            this.cf_bp_data = new HashSet<cf_bp_data>();
            this.cf_bp_worker_instnc_to_resume_archive = new HashSet<cf_bp_worker_instnc_to_resume_archive>();
            this.cf_payment_history = new HashSet<cf_payment_history>();
            this.worker_instance_history = new HashSet<cf_bp_worker_instance_history>();
        }

        public string action { get; set; }
        /// <summary>
        /// Null when the submission is not tied to a business process instance.
        /// </summary>
        public int? bp_instance_id { get; set; }
        public virtual ICollection<cf_bp_data> cf_bp_data { get; set; }
        /// <summary>The attachments of the submission's values.</summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public IEnumerable<cf_bp_attachment_data> cf_bp_attachment_data => this.cf_bp_data.SelectMany(d => d.cf_bp_attachment_data);
        public virtual cf_bp_main_instances cf_bp_main_instances { get; set; }
        public virtual ICollection<cf_bp_worker_instnc_to_resume_archive> cf_bp_worker_instnc_to_resume_archive { get; set; }
        public virtual ICollection<cf_payment_history> cf_payment_history { get; set; }
        public virtual cf_user_snapshot cf_user_snapshot { get; set; }
        public string comment { get; set; }
        public DateTime date_created { get; set; }
        public string ip_address { get; set; }
        public string ip_address_internal { get; set; }
        public byte priority { get; set; }
        public SubmissionStatus status { get; set; }
        /// <summary>
        /// Null when there is no earlier submission to point to.
        /// </summary>
        public int? prev_submission_id { get; set; }
        public string sid { get; set; }
        public virtual submission_extended_data submission_extended_data { get; set; }
        public DateTime? step_start_date { get; set; }
        /// <summary>
        /// The id that GetSubmissionById and GetFormSubmissionById match on, as opposed to the Guid
        /// in unique_id.
        /// </summary>
        public int submission_id { get; set; }
        public virtual cf_bp_worker_instance_history submission_worker_instance_history { get; set; }
        public Guid unique_id { get; set; }
        public int user_snapshot_id { get; set; }
        public virtual ICollection<cf_bp_worker_instance_history> worker_instance_history { get; set; }
    
        /// <summary>
        /// Returns the first submission with that id, or null when none has it.
        /// </summary>
        public static cf_submissions GetSubmissionById(IEntityContext appContext, int submissionId)
        {
            return EntityModelHelper.GetEntityContext(appContext).cf_submissions.FirstOrDefault(s => s.submission_id == submissionId);
        }

        public static cf_form_submissions GetFormSubmissionById(IEntityContext appContext, int submissionId)
        {
            // OfType narrows the query to the cf_form_submissions subtype first. A submission of
            // another type with the same id therefore yields null rather than a failed cast.
            return EntityModelHelper.GetEntityContext(appContext).cf_submissions.OfType<cf_form_submissions>().FirstOrDefault(s => s.submission_id == submissionId);
        }

        public static cf_submissions GetSubmissionByUniqueId(IEntityContext appContext, Guid uniqueId)
        {
            // Matches on the Guid rather than the integer id; null when no submission carries it.
            return EntityModelHelper.GetEntityContext(appContext).cf_submissions.FirstOrDefault(s => s.unique_id == uniqueId);
        }
    }
}
