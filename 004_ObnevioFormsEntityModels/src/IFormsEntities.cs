/*
 * The public surface of the Forms entity context: its entity sets, the stored-procedure wrappers and the
 * helpers that FormsEntities offers, plus the sets 004 reads that the context did not declare.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using System.Data.SqlClient;
    using System.Linq.Expressions;
    using System.Threading.Tasks;

    /// <summary>
    /// Extends IDisposable, so whoever creates an instance owns its disposal:
    /// GeneralEntityContext.InitializePersistenceContext disposes the instance it holds before it
    /// creates a new CymeTixEntities. Code that takes this interface, as GeneralEntityContext's
    /// second constructor does, can be given any implementation and reaches tables only through the
    /// members declared here.
    /// </summary>
    public interface IFormsEntities : IDisposable
    {
        /// <summary>
        /// Each DbSet property stands for one table. Querying it reads rows, while Add and Remove
        /// only stage a change in this context, and that change reaches the database on SaveChanges
        /// or SaveChangesAsync. Most property names match their entity type's name; formulae,
        /// formula_operands and landings do not.
        /// </summary>
        DbSet<cf_bp_convergence> cf_bp_convergence { get; set; }
        DbSet<cf_bp_step_form_mapping> cf_bp_step_form_mapping { get; set; }
        DbSet<cf_bp_transitions> cf_bp_transitions { get; set; }
        DbSet<cf_bp_worker_instances> cf_bp_worker_instances { get; set; }
        DbSet<cf_external_databases> cf_external_databases { get; set; }
        DbSet<cf_external_datasources> cf_external_datasources { get; set; }
        DbSet<cf_lookup_rules> cf_lookup_rules { get; set; }
        DbSet<cf_theme> cf_theme { get; set; }
        DbSet<cf_thumbnails> cf_thumbnails { get; set; }
        DbSet<cf_emails> cf_emails { get; set; }
        DbSet<cf_options> cf_options { get; set; }
        DbSet<cf_templates> cf_templates { get; set; }
        DbSet<cf_group_whitelist> cf_group_whitelist { get; set; }
        DbSet<cf_authorization_objects> cf_authorization_objects { get; set; }
        DbSet<cf_roles> cf_roles { get; set; }
        DbSet<cf_bp_worker_instance_history> cf_bp_worker_instance_history { get; set; }
        DbSet<cf_bp_steps> cf_bp_steps { get; set; }
        DbSet<cf_bp_dataset> cf_bp_dataset { get; set; }
        DbSet<cf_bp_main_instances> cf_bp_main_instances { get; set; }
        DbSet<cf_bp_converging_instances> cf_bp_converging_instances { get; set; }
        DbSet<cf_bp_processes> cf_bp_processes { get; set; }
        DbSet<cf_forms> cf_forms { get; set; }
        DbSet<cf_bp_data> cf_bp_data { get; set; }
        DbSet<cf_settings> cf_settings { get; set; }
        DbSet<cf_bp_attachment_data> cf_bp_attachment_data { get; set; }
        DbSet<cf_lfdb> cf_lfdb { get; set; }
        DbSet<cf_bp_non_executables> cf_bp_non_executables { get; set; }
        DbSet<cf_users_sign_up> cf_users_sign_up { get; set; }
        DbSet<cf_api_basic_auth> cf_api_basic_auth { get; set; }
        DbSet<cf_users> cf_users { get; set; }
        DbSet<cf_usergroups> cf_usergroups { get; set; }
        DbSet<cf_business_processes> cf_business_processes { get; set; }
        DbSet<cf_tenants> cf_tenants { get; set; }
        DbSet<cf_bp_trigger_history> cf_bp_trigger_history { get; set; }
        DbSet<cf_bp_triggers> cf_bp_triggers { get; set; }
        DbSet<cf_tenant_user_mapping> cf_tenant_user_mapping { get; set; }
        DbSet<cf_rule_criterion> cf_rule_criterion { get; set; }
        DbSet<cf_rules> cf_rules { get; set; }
        DbSet<cf_timers> cf_timers { get; set; }
        DbSet<cf_submissions> cf_submissions { get; set; }
        /// <summary>
        /// WorkerInstanceToResumeFactory builds rows of this type without adding them here. Their
        /// resume_id is a string, the text of a new Guid when none is given, and EditTaskProperty
        /// takes these ids as strings.
        /// </summary>
        DbSet<cf_bp_worker_instnc_to_resume> cf_bp_worker_instnc_to_resume { get; set; }
        DbSet<cf_rule_target> cf_rule_target { get; set; }
        DbSet<cf_bp_lfrepo_profiles> cf_bp_lfrepo_profiles { get; set; }
        DbSet<cf_stl_access_tokens> cf_stl_access_tokens { get; set; }
        DbSet<cf_sessions> cf_sessions { get; set; }
        DbSet<cf_session_variables> cf_session_variables { get; set; }
        DbSet<cf_ldap_server_profiles> cf_ldap_server_profiles { get; set; }
        DbSet<cf_bp_instance_approvers> cf_bp_instance_approvers { get; set; }
        DbSet<cf_tenant_group_mapping> cf_tenant_group_mapping { get; set; }
        DbSet<cf_view_security> cf_view_security { get; set; }
        DbSet<cf_canvas_thumbnail> cf_canvas_thumbnail { get; set; }
        DbSet<cf_api_query_string_auth> cf_api_query_string_auth { get; set; }
        DbSet<cf_user_snapshot> cf_user_snapshot { get; set; }
        DbSet<cf_bp_instance_approvers_archive> cf_bp_instance_approvers_archive { get; set; }
        DbSet<cf_bp_worker_instnc_to_resume_archive> cf_bp_worker_instnc_to_resume_archive { get; set; }
        DbSet<cf_api_oauth> cf_api_oauth { get; set; }
        DbSet<cf_lookup_tokens> cf_lookup_tokens { get; set; }
        DbSet<cf_api_session> cf_api_session { get; set; }
        DbSet<cf_user_profile> cf_user_profile { get; set; }
        DbSet<cf_field_column_mapping> cf_field_column_mapping { get; set; }
        DbSet<cf_blobcache> cf_blobcache { get; set; }
        DbSet<logo> logo { get; set; }
        /// <summary>
        /// The set is named formulae while the type is formula, and formula_operands, of type
        /// formula_operand, is named in the plural the same way; code that guesses the set name
        /// from the type name gets these wrong.
        /// </summary>
        DbSet<formula> formulae { get; set; }
        DbSet<cf_fields> cf_fields { get; set; }
        DbSet<file_table> file_table { get; set; }
        DbSet<formula_operand> formula_operands { get; set; }
        DbSet<list> list { get; set; }
        /// <summary>
        /// MemberFactory, EntityFactory and RelationshipFactory add no rows to the member, entity
        /// and relationship sets. RelationshipFactory instead links each relationship into the
        /// collections of its entities and members.
        /// </summary>
        DbSet<member> member { get; set; }
        DbSet<relationship> relationship { get; set; }
        DbSet<list_option> list_option { get; set; }
        DbSet<entity> entity { get; set; }
        DbSet<team> team { get; set; }
        DbSet<team_member> team_member { get; set; }
        DbSet<team_role> team_role { get; set; }
        DbSet<avatar> avatar { get; set; }
        DbSet<business_rule> business_rule { get; set; }
        /// <summary>
        /// RoundRobinDistributionFactory sets team_id from team.id alongside the team reference, so
        /// a null team fails there before any row of this set exists.
        /// </summary>
        DbSet<round_robin_distribution> round_robin_distribution { get; set; }
        DbSet<distribution_order> distribution_order { get; set; }
        DbSet<cf_bp_signals> cf_bp_signals { get; set; }
        DbSet<cf_bp_milestones> cf_bp_milestones { get; set; }
        DbSet<cf_bp_swimming_lanes> cf_bp_swimming_lanes { get; set; }
        DbSet<dashboard_security> dashboard_security { get; set; }
        DbSet<dashboard> dashboard { get; set; }
        DbSet<cf_options_by_tenant> cf_options_by_tenant { get; set; }
        DbSet<dashboards_by_user> dashboards_by_user { get; set; }
        DbSet<bp_instance_error> bp_instance_error { get; set; }
        DbSet<landing> landings { get; set; }
        DbSet<cf_user_profile_by_bp> cf_user_profile_by_bp { get; set; }
        DbSet<task_shown_columns> task_shown_columns { get; set; }
        DbSet<formatted_variables> formatted_variables { get; set; }
        DbSet<list_variable_entries> list_variable_entries { get; set; }
        DbSet<report_grouping_modifiers> report_grouping_modifiers { get; set; }
        DbSet<cf_payment_history> cf_payment_history { get; set; }
        DbSet<payment_gateway> payment_gateway { get; set; }
        DbSet<cf_bp_chart_config> cf_bp_chart_config { get; set; }
        DbSet<cf_bp_custom_errors> cf_bp_custom_errors { get; set; }
        DbSet<cf_bp_step_error_mapping> cf_bp_step_error_mapping { get; set; }
        DbSet<static_report_favs> static_report_favs { get; set; }
        DbSet<static_report_security> static_report_security { get; set; }
        DbSet<simulation_beta_distribution> simulation_beta_distribution { get; set; }
        DbSet<simulation_task> simulation_task { get; set; }
        DbSet<simulation_transitions> simulation_transitions { get; set; }
        DbSet<cf_download_authkey> cf_download_authkey { get; set; }
        DbSet<cf_bp_static_reports> cf_bp_static_reports { get; set; }
        DbSet<prediction_engine_security> prediction_engine_security { get; set; }
        DbSet<prediction_engines> prediction_engines { get; set; }
        DbSet<report_subview> report_subview { get; set; }
        DbSet<prediction_options> prediction_options { get; set; }
        DbSet<simulation_configuration> simulation_configuration { get; set; }
        DbSet<simulation_bp_definition> simulation_bp_definition { get; set; }
        DbSet<cf_view_profile_by_bp> cf_view_profile_by_bp { get; set; }
        DbSet<task_metrics_mapping> task_metrics_mapping { get; set; }
        DbSet<static_report_process_mapping> static_report_process_mapping { get; set; }
        /// <summary>
        /// MemberFactory.CreateAttributesGroupingMap creates a map together with a new
        /// attributes_grouping_key that holds a fresh Guid, one key for each map; the two kinds of
        /// object sit in these two separate sets.
        /// </summary>
        DbSet<attributes_grouping_key> attributes_grouping_key { get; set; }
        DbSet<attributes_grouping_map> attributes_grouping_map { get; set; }
        DbSet<report_aggregations> report_aggregations { get; set; }
        DbSet<report_columns> report_columns { get; set; }
        DbSet<report_grouping_keys> report_grouping_keys { get; set; }
        DbSet<report_sorting> report_sorting { get; set; }
        DbSet<cached_overdue_predictions> cached_overdue_predictions { get; set; }
        DbSet<email_report_timer> email_report_timer { get; set; }
        DbSet<report_email_scheduling> report_email_scheduling { get; set; }
        DbSet<report_email_scheduling_favs> report_email_scheduling_favs { get; set; }
        DbSet<cf_static_report_data> cf_static_report_data { get; set; }
        DbSet<cf_usergroups_in_role> cf_usergroups_in_role { get; set; }
        DbSet<cf_users_in_role> cf_users_in_role { get; set; }
        DbSet<workflow_server> workflow_server { get; set; }
        DbSet<cf_volumes> cf_volumes { get; set; }
        DbSet<cf_volume_security> cf_volume_security { get; set; }
        DbSet<cf_volume_migration> cf_volume_migration { get; set; }
        DbSet<cf_bp_step_workflow_mapping> cf_bp_step_workflow_mapping { get; set; }
        DbSet<cf_bp_task_reminders> cf_bp_task_reminders { get; set; }
        DbSet<task_reminder_timers> task_reminder_timers { get; set; }
        DbSet<cf_forms_updated_info> cf_forms_updated_info { get; set; }
        DbSet<submission_recovery> submission_recovery { get; set; }
        DbSet<modern_form_image_mapping> modern_form_image_mapping { get; set; }
        DbSet<worker_instance_data> worker_instance_data { get; set; }
        DbSet<main_instance_data> main_instance_data { get; set; }
        DbSet<main_instance_variable_data> main_instance_variable_data { get; set; }
        DbSet<modern_theme_image_mapping> modern_theme_image_mapping { get; set; }
        DbSet<draft_lockout_data> draft_lockout_data { get; set; }
        DbSet<cf_external_database_security> cf_external_database_security { get; set; }
        DbSet<wfcallback_recovery> wfcallback_recovery { get; set; }
        DbSet<email_approval_to_resume> email_approval_to_resume { get; set; }
        DbSet<dashboard_favs> dashboard_favs { get; set; }
        DbSet<submission_extended_data> submission_extended_data { get; set; }
        DbSet<global_lfrepo_profiles> global_lfrepo_profiles { get; set; }

        void SetHint(string hint);
        void DisableHint();
        /// <summary>
        /// ConvertToObjectContext returns an Entity Framework ObjectContext, and CreateObjectQuery
        /// builds an ObjectQuery for any class type; both work outside the typed sets above.
        /// </summary>
        ObjectContext ConvertToObjectContext();
        ObjectQuery<TEntity> CreateObjectQuery<TEntity>() where TEntity : class;
        /// <summary>
        /// GetLazyLoad lets a caller read the current setting before SetLazyLoad changes it, so
        /// that the value can be put back afterwards; nothing in the interface restores it.
        /// </summary>
        void SetLazyLoad(bool lazyLoad);
        bool GetLazyLoad();
        void DetectChange();
        /// <summary>
        /// LoadReference takes an expression that names one reference property of entity, such as x
        /// =&gt; x.team. LoadCollection and GetCollection take one that names a collection
        /// property, plus an optional predicate over its elements that is null by default.
        /// LoadCollection returns nothing, while GetCollection returns the elements.
        /// </summary>
        void LoadReference<TEntity, TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> navigationProperty) where TEntity : class where TProperty : class;
        void LoadCollection<TEntity, TElement>(TEntity entity, Expression<Func<TEntity, ICollection<TElement>>> navigationProperty, Expression<Func<TElement, bool>> filter = null) where TEntity : class where TElement : class;
        IEnumerable<TElement> GetCollection<TEntity, TElement>(TEntity entity, Expression<Func<TEntity, ICollection<TElement>>> navigationProperty, Expression<Func<TElement, bool>> filter = null) where TEntity : class where TElement : class;
        /// <summary>
        /// The change-tracking pair and the validation pair below take no arguments and return
        /// nothing, so a caller that turns one off must call its partner itself to turn it back on.
        /// </summary>
        void DisableAutoChangeTrack();
        void EnableAutoChangeTrack();
        void DisableValidation();
        void EnableValidation();
        /// <summary>
        /// NoTransaction defaults to false, and the three nullable options default to null, meaning
        /// the caller leaves that setting unspecified. isolationLevel is the System.Data
        /// IsolationLevel.
        /// </summary>
        IFormsTransaction BeginTransaction(bool NoTransaction = false, bool? AutoDetectChanges = null, bool? ValidateOnSave = null, IsolationLevel? isolationLevel = null);
        /// <summary>
        /// ObjectResult, returned by this method and the next three, can be enumerated only once,
        /// so a caller that needs the rows twice must copy them first, for example with ToList.
        /// timezone_offset is an int here, while GetUserPerformanceMetrics takes a double.
        /// </summary>
        ObjectResult<v_total_cycle_by_milestone> CalculateStepStageCycleTimes(int bp_id, int step_id, DateTime? start_date_from, DateTime? start_date_to, DateTime? end_date_from, DateTime? end_date_to, int timezone_offset, bool exclude_weekends, int is_inprogress = 2, DateTime? current_utc_time = null, bool background_query = false);
        /// <summary>
        /// sortingOrder, skipWeekend, retrieveType and OrderType all have the type
        /// UserMetricsParameter, so swapping two of them still compiles; passing them by name keeps
        /// each in its place. Every parameter is nullable, including step_id and bp_id.
        /// </summary>
        ObjectResult<cf_v_user_performance> GetUserPerformanceMetrics(Nullable<int> step_id, Nullable<int> limit, Nullable<int> bp_id, Nullable<UserMetricsParameter> sortingOrder, Nullable<UserMetricsParameter> skipWeekend, Nullable<UserMetricsParameter> retrieveType, Nullable<UserMetricsParameter> OrderType, Nullable<System.DateTime> start_date_from, Nullable<System.DateTime> start_date_to, Nullable<System.DateTime> end_date_from, Nullable<System.DateTime> end_date_to, Nullable<double> timeZoneOffset);
        /// <summary>
        /// The parameter named property has the type EditTaskProperty, which is also the method's
        /// name. resumeIds carries the string resume_id values of task rows, and actorSnapshotId,
        /// dueDate and priority may be null.
        /// </summary>
        ObjectResult<sp_edit_task_property_results> EditTaskProperty(Nullable<int> actorSnapshotId, string comment, EditTaskProperty property, Nullable<System.DateTime> dueDate, Nullable<int> priority, IEnumerable<string> resumeIds);
        /// <summary>
        /// Returns the same result type as EditTaskProperty, but works on submission ids instead of
        /// resume ids.
        /// </summary>
        ObjectResult<sp_edit_task_property_results> RenameDraft(string draftName, IEnumerable<int> submissionIds);
        /// <summary>
        /// Both flags are required, so each caller must state whether analytics data and submission
        /// data are kept. The ids come as an int array, as they do for DeleteBPDataAttachment.
        /// </summary>
        void DeleteMainInstances(int[] mainInstanceIds, bool keepAnalyticsData, bool keepSubmissionData);
        void DeleteBPDataAttachment(int[] bpdataIds);
        void MigrationDeleteMainInstances();
        /// <summary>
        /// FixMilestoneIds and FixMilestoneEndsAt take a required top-level process id and return
        /// nothing, whereas FixMilestoneDuplicate further down takes a nullable process_id and
        /// returns an int.
        /// </summary>
        void FixMilestoneIds(int topLevelProcessId);
        void FixMilestoneEndsAt(int topLevelProcessId);
        int GetDatefirst();
        void RecordSecurityChange(int tenantType, DateTime dateUpdated, int snapshotId, int tenantAccount);
        /// <summary>
        /// Dictionary keys are unique, so each sid can appear only once as a key and maps to
        /// exactly one other string.
        /// </summary>
        void RemapUserSids(Dictionary<string, string> sidmap);
        int PrepareEntriesForFileMigration(int bpId, int sourceStorageType, int? sourceVolumeId, int destVolumeId);
        void DetachAllEntities();
        void UpdateEntity<TEntity>(TEntity entity) where TEntity : class;
        /// <summary>
        /// T has no class constraint, so the rows can be read into any type; the query text and its
        /// params values are passed separately.
        /// </summary>
        Task<IEnumerable<T>> GetTypedDataFromDBAsync<T>(string query, params object[] parameters);
        Task<int> DeleteAttachmentsByIdAsync(IEnumerable<int> idList);
        /// <summary>
        /// Builds one SqlParameter that holds a list of ints under paraName.
        /// DeleteAttachmentsByIdAsync above takes the same kind of id list and returns a Task of
        /// int.
        /// </summary>
        SqlParameter CreateIdTableParameter(string paraName, IEnumerable<int> idList);
        void DeleteDraftSubmissions(IEnumerable<int> submissionIds);
        /// <summary>
        /// The timeout is given in seconds.
        /// </summary>
        void SetSqlTimeout(int timeoutInSeconds);
        void InsertGroupUserMapping(int groupId, IEnumerable<int> userIds);
        /// <summary>
        /// UpdateTaskForm and UpdateSubmissionForm take plain ints and return nothing.
        /// Forms_UpdateTaskForm and Forms_UpdateSubmissionForm below take the same parameters as
        /// nullable ints and return an int.
        /// </summary>
        void UpdateTaskForm(int processId, int stepId, int oldFormId, int newFormId, string newFormName);
        void UpdateSubmissionForm(int oldFormId, int newFormId);
        /// <summary>
        /// The ids here are nullable decimals, not ints. The call writes its result into
        /// return_value, an ObjectParameter whose Value is read after the call, and the int that
        /// the method returns is a separate value.
        /// </summary>
        int AddNewConvergingInfo(Nullable<decimal> bp_instance_id, Nullable<decimal> process_id, Nullable<decimal> step_id, Nullable<decimal> prev_step_id, Nullable<decimal> worker_instance_id, ObjectParameter return_value);
        int CheckToResetConvergingInfo(Nullable<decimal> bp_instance_id, Nullable<decimal> process_id, Nullable<decimal> step_id, Nullable<decimal> total_branch_count, ObjectParameter return_value);
        int FixMilestoneDuplicate(Nullable<int> process_id);
        /// <summary>
        /// The caller passes hours_till_due and hours_till_due_excluding_weekends separately and so
        /// works out both figures itself; every argument is nullable.
        /// </summary>
        int GetCycleTimeOverduePrediction(Nullable<int> bp_id, Nullable<int> process_id, Nullable<int> step_id, Nullable<int> user_id, Nullable<int> hours_till_due, Nullable<int> hours_till_due_excluding_weekends, Nullable<int> history_id);
        int Forms_UpdateTaskForm(Nullable<int> processId, Nullable<int> stepId, Nullable<int> oldFormId, Nullable<int> newFormId, string newFormName);
        int Forms_UpdateSubmissionForm(Nullable<int> oldFormId, Nullable<int> newFormId);

        /// <summary>
        /// Entry, Database, Configuration, SaveChanges, SaveChangesAsync and Set have the same
        /// signatures as the Entity Framework DbContext members of the same names, so code written
        /// against a DbContext can use this interface.
        /// </summary>
        DbEntityEntry Entry(object entity);
        DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class;
        Database Database { get; }
        DbContextConfiguration Configuration { get; }
        /// <summary>
        /// Changes staged in any set, including new rows such as the users that UserFactory adds,
        /// are written only when SaveChanges or SaveChangesAsync is called.
        /// </summary>
        int SaveChanges();
        Task<int> SaveChangesAsync();
        /// <summary>
        /// Returns the set for any class type given as the type argument, which lets generic code
        /// reach a table without naming a property.
        /// </summary>
        DbSet<TEntity> Set<TEntity>() where TEntity : class;
    }
}
