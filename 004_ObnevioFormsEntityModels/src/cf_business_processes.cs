/*
 * A business process entity with its names, description, flags stored as short 0/1 values, and
 * retention, notification, storage and style settings. It also holds its creator and updater
 * snapshots, its processes and other related sets, and lookups by id, process, form and friendly
 * name. The id and process lookups go through BusinessProcessRepository and take the first match,
 * optionally narrowed by a condition. The variants that return only an id or a name give 0 or null
 * when nothing matches. Deletion is a flag that MarkAsDelete sets in memory and IsDeleted reads;
 * saving is left to the caller.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using global::Forms.Persistence.EntityFramework.Repositories;

    public partial class cf_business_processes : IAggregateRoot
    {
        public cf_business_processes()
        {
            // Every collection starts empty, so a business process built by Create has usable sets
            // before it is saved.
            this.cf_blobcache = new HashSet<cf_blobcache>();
            this.cf_bp_processes = new HashSet<cf_bp_processes>();
            this.cf_bp_step_error_mapping = new HashSet<cf_bp_step_error_mapping>();
            this.cf_canvas_thumbnail = new HashSet<cf_canvas_thumbnail>();
            this.cf_external_datasources = new HashSet<cf_external_datasources>();
            this.cf_user_profile_by_bp = new HashSet<cf_user_profile_by_bp>();
            this.cf_view_profile_by_bp = new HashSet<cf_view_profile_by_bp>();
            this.dashboard = new HashSet<dashboard>();
            this.global_lfrepo_profiles = new HashSet<global_lfrepo_profiles>();
            this.cf_bp_custom_errors = new HashSet<cf_bp_custom_errors>();
            this.static_report_process_mapping = new HashSet<static_report_process_mapping>();
        }

        public int bp_id { get; set; }
        public virtual ICollection<cf_blobcache> cf_blobcache { get; set; }
        public virtual ICollection<cf_bp_processes> cf_bp_processes { get; set; }
        public virtual ICollection<cf_bp_step_error_mapping> cf_bp_step_error_mapping { get; set; }
        public virtual ICollection<cf_canvas_thumbnail> cf_canvas_thumbnail { get; set; }
        public virtual ICollection<cf_external_datasources> cf_external_datasources { get; set; }
        public virtual ICollection<cf_user_profile_by_bp> cf_user_profile_by_bp { get; set; }
        public virtual ICollection<cf_view_profile_by_bp> cf_view_profile_by_bp { get; set; }
        public virtual cf_user_snapshot creator_snapshot { get; set; }
        public string custom_error_msg { get; set; }
        public virtual ICollection<dashboard> dashboard { get; set; }
        public DateTime? date_created { get; set; }
        public DateTime? date_updated { get; set; }
        public string description { get; set; }
        public int? faq_group_id { get; set; }
        public string faq_group_name { get; set; }
        public faq_options faq_options { get; set; }
        /// <summary>
        /// GetBPIdByFriendlyName matches it without case, so HasDuplicateFriendlyName treats names
        /// differing only in case as the same.
        /// </summary>
        public string friendly_name { get; set; }
        public virtual ICollection<global_lfrepo_profiles> global_lfrepo_profiles { get; set; }
        public bool hide_history_from_initiator { get; set; }
        public bool hide_history_from_participant { get; set; }
        public int? instance_data_retention_days { get; set; }
        public int? instance_stats_retention_days { get; set; }
        public byte? storage_type { get; set; }
        public virtual ICollection<cf_bp_custom_errors> cf_bp_custom_errors { get; set; }
        public bool instance_data_retention_enabled { get; set; }
        public bool instance_stats_retention_enabled { get; set; }
        /// <summary>
        /// IsPublished holds only for the value 1; a value of 2 would read as not published.
        /// </summary>
        public short is_activated { get; set; }
        public short is_archived { get; set; }
        /// <summary>
        /// IsDeleted treats any nonzero value as deleted, GetBPIdByFriendlyName keeps only 0, and
        /// MarkAsDelete writes 1.
        /// </summary>
        public short is_deleted { get; set; }
        public short is_savetolf { get; set; }
        public short is_savetolf_xml_included { get; set; }
        public short is_suspend_notification_enabled { get; set; }
        public short is_terminal_notification_enabled { get; set; }
        /// <summary>
        /// IsTriggerPublic reads any nonzero value as public; Create and that setter write only 0
        /// or 1.
        /// </summary>
        public short is_triggerpublic { get; set; }
        public string name { get; set; }
        public virtual prediction_options prediction_options { get; set; }
        public short savetolf_format { get; set; }
        public virtual ICollection<static_report_process_mapping> static_report_process_mapping { get; set; }
        public DateTime? status_date_updated { get; set; }
        public virtual cf_user_snapshot status_updater_snapshot { get; set; }
        public string style_json { get; set; }
        public string suspend_email_template { get; set; }
        public int tenant_id { get; set; }
        public string terminal_email_template { get; set; }
        public Guid? unique_id { get; set; }
        /// <summary>
        /// UpdateBpMetaData writes it only for BpMetaDataModelChange; with None it keeps its last
        /// value.
        /// </summary>
        public short? update_option { get; set; }
        /// <summary>
        /// Create sets it, together with creator_snapshot, to the creating user's latest snapshot;
        /// both stay null when no user is given. UpdateBpMetaData replaces it only when it is given
        /// a user.
        /// </summary>
        public virtual cf_user_snapshot updater_snapshot { get; set; }
        public int? volume_id { get; set; }
        public virtual cf_volumes cf_volumes { get; set; }
        public short attachment_migration_status { get; set; }
    
        public static cf_business_processes GetBusinessProcessByFormId(IEntityContext appContext, int formId)
        {
            // Walks from the form to the processes that use it and takes the first one's business
            // process, with no ordering. Returns null when the form is not found or no process
            // uses it.
            return EntityModelHelper.GetEntityContext(appContext).cf_forms.Where(f => f.form_id == formId)
                .SelectMany(f => f.cf_bp_processes).Select(p => p.cf_business_processes).FirstOrDefault();
        }
            public virtual cf_user_snapshot cf_user_snapshot { get; set; }
    
        public static cf_business_processes GetBusinessProcessByBpId(IEntityContext appContext, int bpId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            // The optional condition goes to the repository query; the first match is returned, or
            // null.
            return new BusinessProcessRepository(appContext)._GetBusinessProcessByBpId(bpId, condition).FirstOrDefault();
        }

        public static cf_business_processes GetBusinessProcessByProcessId(IEntityContext appContext, int processId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            return new BusinessProcessRepository(appContext)._GetBusinessProcessByProcessId(processId, condition).FirstOrDefault();
        }

        public static int GetBusinessProcessIdByProcessId(IEntityContext appContext, int processId, Expression<Func<cf_business_processes, bool>> condition = null)
        {
            // The nullable projection turns an empty result into null, which becomes 0, so no
            // match gives 0.
            return new BusinessProcessRepository(appContext)._GetBusinessProcessByProcessId(processId, condition).Select(b => (int?)b.bp_id).FirstOrDefault() ?? 0;
        }

        public static int? GetBusinessProcessIdByFormId(IEntityContext appContext, int formId)
        {
            // Null when no business process is found for the form.
            return GetBusinessProcessByFormId(appContext, formId)?.bp_id;
        }

        public static string GetBusinessProcessNameByBpId(IEntityContext appContext, int bpId)
        {
            // Null both when the business process is not found and when its name is null.
            return GetBusinessProcessByBpId(appContext, bpId)?.name;
        }

        /// <summary>
        /// The business processes, not deleted, with the given friendly name (compared without case).
        /// </summary>
        public static List<cf_business_processes> GetBPIdByFriendlyName(IEntityContext appContext, string friendlyName)
        {
            // Lowers both sides, so "Abc" and "ABC" match. A list comes back because several
            // undeleted business processes may share a friendly name.
            return EntityModelHelper.GetEntityContext(appContext).cf_business_processes
                .Where(b => b.is_deleted == 0 && b.friendly_name.ToLower() == friendlyName.ToLower()).ToList();
        }

        /// <summary>
        /// The top-level processes of this business process (those without a root process).
        /// </summary>
        public IEnumerable<cf_bp_processes> GetRootProccesses()
        {
            // Reads the processes collection through its navigation property; processes that have
            // a root process are left out.
            return this.cf_bp_processes.Where(p => p.root_process_id == null);
        }

        /// <summary>
        /// Marks the business process deleted; the caller commits.
        /// </summary>
        public void MarkAsDelete()
        {
            // Only the flag changes: IsDeleted then reads true, and once the change is saved
            // GetBPIdByFriendlyName no longer returns this business process.
            this.is_deleted = 1;
        }
    }
}
