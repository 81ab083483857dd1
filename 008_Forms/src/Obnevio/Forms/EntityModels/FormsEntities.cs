/*
 * Provides the Entity Framework 6 context for the forms database: entity sets, a code-first model
 * whose tables are named after the entity classes and keyed through Keys and KeyOf, and wrappers
 * that run stored procedures and raw SQL. Some wrappers use SQL Server conventions: implicit-EXEC
 * command text, SqlParameter objects and table-valued id lists of type Forms_IdList. Others use
 * MySqlParameter values made by CreateParameter, CALL statements and comma-joined id strings. Most
 * of them run on the one ObjectContext the DbContext wraps, so a CommandTimeout set by one method
 * stays in force for later commands on that context. The remaining members switch lazy loading,
 * change detection and validation, load navigations on demand, and hold the query hint that
 * SetHint stores for readers of IQueryHintContext.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Data.Entity;
    using System;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Objects;
    using System.Data.SqlClient;
    using System.Threading.Tasks;
    using System.Linq.Expressions;
    using System.Data;
    using MySql.Data.MySqlClient;

    /// <summary>
    /// DbConfigurationType makes EF use LFDBConfiguration for this context type; EF allows one
    /// code-based configuration per application domain, so any other context loaded in the same
    /// process has to agree with it.
    /// </summary>
    [DbConfigurationType(typeof(LFDBConfiguration))]
    public class FormsEntities : DbContext, IFormsEntities, IQueryHintContext
    {
        #region Properties
        /// <summary>
        /// Text stored by SetHint and read through IQueryHintContext. It keeps its last value after
        /// DisableHint, so only ApplyHint tells whether the hint is in force.
        /// </summary>
        public string QueryHint
        {
            get;
            private set;
        }
        /// <summary>
        /// True from SetHint until DisableHint. Both setters are private, so outside the class
        /// these two methods are the only way to change the hint state.
        /// </summary>
        public bool ApplyHint
        {
            get;
            private set;
        }
        #endregion

        #region COnstructors
        /// <summary>
        /// Accepts either a full connection string or a "name=..." reference and hands it to
        /// DbContext unchanged.
        /// </summary>
        public FormsEntities(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        /// <summary>
        /// The "name=" form makes EF look the connection string up in the application configuration
        /// and fail if no entry called FormsEntities exists, instead of treating the text as a
        /// database name.
        /// </summary>
        public FormsEntities()
            : base("name=FormsEntities")
        {
        }
        #endregion

        /// <summary>
        /// Calling it again replaces the previous text; the context holds one hint at a time, not a
        /// stack of them.
        /// </summary>
        public void SetHint(string hint)
        {
            this.QueryHint = hint;
            this.ApplyHint = true;
        }

        /// <summary>
        /// QueryHint is left as it was, so turning hints back on needs another SetHint call, even
        /// with the same text.
        /// </summary>
        public void DisableHint()
        {
            this.ApplyHint = false;
        }

        #region APIs for people we work with
        /// <summary>
        /// The DbContext wraps the same ObjectContext for its whole lifetime, so settings changed
        /// on it, such as CommandTimeout or lazy loading, apply to every later query of this
        /// context.
        /// </summary>
        public virtual ObjectContext ConvertToObjectContext()
        {
            return ((IObjectContextAdapter)this).ObjectContext;
        }

        /// <summary>
        /// CreateObjectSet needs TEntity to be an entity type of this model with exactly one entity
        /// set. The result is an ObjectQuery, so it can be composed with LINQ before any SQL is
        /// sent.
        /// </summary>
        public virtual ObjectQuery<TEntity> CreateObjectQuery<TEntity>() where TEntity : class
        {
            return this.ConvertToObjectContext().CreateObjectSet<TEntity>();
        }

        /// <summary>
        /// This is the same switch DbContext exposes as Configuration.LazyLoadingEnabled, so the
        /// two settings cannot disagree; the change applies from the next navigation access on.
        /// </summary>
        public virtual void SetLazyLoad(bool lazyLoad)
        {
            this.ConvertToObjectContext().ContextOptions.LazyLoadingEnabled = lazyLoad;
        }

        public virtual bool GetLazyLoad()
        {
            return this.ConvertToObjectContext().ContextOptions.LazyLoadingEnabled;
        }

        /// <summary>
        /// Needed after DisableAutoChangeTrack: with automatic detection off, SaveChanges does not
        /// notice edits to snapshot-tracked entities until DetectChanges has run.
        /// </summary>
        public virtual void DetectChange()
        {
            this.ChangeTracker.DetectChanges();
        }

        public virtual void LoadReference<TEntity, TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> navigationProperty)
        where TEntity : class
        where TProperty : class
        {
            var entry = this.Entry<TEntity>(entity).Reference<TProperty>(navigationProperty);
            // A reference already loaded, lazily or by an earlier call, makes this a no-op, so
            // each call sends at most one query.
            if (!entry.IsLoaded)
            {
                entry.Load();
            }
        }

        /// <summary>
        /// Normal usage of LoadCollection does not filter the entries. To load them with filter, use the following code:
        /// DbCollectionEntry myCollection = context.Entry<MyEntity>(myEntityObject).Collection<MyEntityTargetEntity>(c => c.MyEntityTargetEntityCollection);
        /// var query = myCollection.Query().Where(UserFilter);
        /// query.Load();
        /// </summary>
        public virtual void LoadCollection<TEntity, TElement>(TEntity entity, Expression<Func<TEntity, ICollection<TElement>>> navigationProperty, Expression<Func<TElement, bool>> filter = null)
            where TEntity : class
            where TElement : class
        {
            var entry = this.Entry<TEntity>(entity).Collection<TElement>(navigationProperty);
            // The filter is applied only when the collection is not yet loaded; once IsLoaded is
            // true, the filter argument is ignored.
            if (!entry.IsLoaded)
            {
                if (filter != null)
                {
                    // Only matching elements are loaded into the collection. EF leaves IsLoaded
                    // false after Query().Load(), so a later call, filtered or not, queries again
                    // and may add the remaining elements.
                    entry.Query().Where(filter).Load();
                }
                else
                {
                    // Without a filter the whole collection is loaded and IsLoaded becomes true,
                    // so later calls for this entity and property send nothing, even with a
                    // filter.
                    entry.Load();
                }
            }
        }

        public virtual IEnumerable<TElement> GetCollection<TEntity, TElement>(TEntity entity, Expression<Func<TEntity, ICollection<TElement>>> navigationProperty, Expression<Func<TElement, bool>> filter = null)
            where TEntity : class
            where TElement : class
        {
            // Unlike LoadCollection, this ignores IsLoaded and always queries the database. The
            // filter is composed into the SQL rather than applied in memory.
            IQueryable<TElement> query = this.Entry<TEntity>(entity).Collection<TElement>(navigationProperty).Query();
            if (filter != null)
            {
                query = query.Where(filter);
            }
            // ToList runs the query here, so the caller gets a fixed list with no open reader; the
            // elements are the tracked instances this context keeps.
            return query.ToList();
        }

        public void DisableAutoChangeTrack()
        {
            // While this is off, Add, Attach, Entries and SaveChanges stop calling DetectChanges,
            // so call DetectChange before saving or property edits are not written.
            this.Configuration.AutoDetectChangesEnabled = false;
        }

        public void EnableAutoChangeTrack()
        {
            this.Configuration.AutoDetectChangesEnabled = true;
        }

        public void DisableValidation()
        {
            // While this is off, SaveChanges skips entity validation, and invalid values only
            // surface if the database itself rejects them.
            this.Configuration.ValidateOnSaveEnabled = false;
        }

        public void EnableValidation()
        {
            this.Configuration.ValidateOnSaveEnabled = true;
        }

        public virtual IFormsTransaction BeginTransaction(bool NoTransaction = false, bool? AutoDetectChanges = null, bool? ValidateOnSave = null, IsolationLevel? isolationLevel = null)
        {
            // The transaction object receives this context itself; the three nullable options and
            // the isolation level are passed through with no defaults applied here.
            return new FormsTransaction(this, NoTransaction, AutoDetectChanges, ValidateOnSave, isolationLevel);
        }
        #endregion

        #region stored procedures
        /// <summary>
        /// Uses T-SQL implicit EXEC: the command text is the procedure name followed by
        /// placeholders bound by position, so their order must follow the procedure's declared
        /// parameters rather than the SqlParameter names. Result columns are matched to
        /// v_total_cycle_by_milestone properties by name.
        /// </summary>
        public virtual ObjectResult<v_total_cycle_by_milestone> CalculateStepStageCycleTimes(int bp_id, int step_id, DateTime? start_date_from, DateTime? start_date_to, DateTime? end_date_from, DateTime? end_date_to, int timezone_offset, bool exclude_weekends, int is_inprogress = 2, DateTime? current_utc_time = null, bool background_query = false)
        {

            var bp_idParameter = new SqlParameter("@bp_id", bp_id);

            var step_idParameter = new SqlParameter("@step_id", System.Data.SqlDbType.Int);
            // A step_id of -1 stands for no step and is sent as NULL: -1 becomes DBNull, while 7
            // is sent as 7.
            step_idParameter.Value = step_id == -1 ? DBNull.Value : (object)step_id;

            var start_date_fromParameter = new SqlParameter("@start_date_from", System.Data.SqlDbType.DateTime);
            // DBNull rather than null, because SqlClient treats a parameter whose Value is null as
            // not supplied, and the call then fails unless the procedure declares a default.
            start_date_fromParameter.Value = start_date_from == null ? DBNull.Value : (object)start_date_from;

            var start_date_toParameter = new SqlParameter("@start_date_to", System.Data.SqlDbType.DateTime);
            start_date_toParameter.Value = start_date_to == null ? DBNull.Value : (object)start_date_to;

            var end_date_fromParameter = new SqlParameter("@end_date_from", System.Data.SqlDbType.DateTime);
            end_date_fromParameter.Value = end_date_from == null ? DBNull.Value : (object)end_date_from;

            var end_date_toParameter = new SqlParameter("@end_date_to", System.Data.SqlDbType.DateTime);
            end_date_toParameter.Value = end_date_to == null ? DBNull.Value : (object)end_date_to;

            // timezone_offset, exclude_weekends, is_inprogress and background_query cannot be
            // null, so SqlParameter infers their types from the CLR values: int, bit, int and bit.
            var timezone_offsetParameter = new SqlParameter("@timezone_offset", timezone_offset);

            var exclude_weekendsParameter = new SqlParameter("@exclude_weekends", exclude_weekends);

            var is_inprogressParameter = new SqlParameter("@is_inprogress", is_inprogress);

            var current_utc_timeParameter = new SqlParameter("@current_utc_time", System.Data.SqlDbType.DateTime);
            current_utc_timeParameter.Value = current_utc_time == null ? DBNull.Value : (object)current_utc_time;

            var background_queryParameter = new SqlParameter("@background_query", background_query);

            // ExecuteStoreQuery returns an ObjectResult that reads from the open data reader; it
            // can be enumerated only once, so a caller needing the rows twice has to copy them
            // first.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreQuery<v_total_cycle_by_milestone>("CalculateStepStageCycleTimes @bp_id, @step_id, @start_date_from, @start_date_to, @end_date_from, @end_date_to, @timezone_offset, @exclude_weekends, @is_inprogress, @current_utc_time, @background_query", bp_idParameter, step_idParameter, start_date_fromParameter, start_date_toParameter, end_date_fromParameter, end_date_toParameter, timezone_offsetParameter, exclude_weekendsParameter, is_inprogressParameter, current_utc_timeParameter, background_queryParameter);
        }

        /// <summary>
        /// Each enum argument is reduced to one of two strings or bits before the call, so a null
        /// or unexpected value falls back to a fixed choice instead of failing.
        /// </summary>
        public virtual ObjectResult<cf_v_user_performance> GetUserPerformanceMetrics(Nullable<int> step_id, Nullable<int> limit, Nullable<int> bp_id, Nullable<UserMetricsParameter> sortingOrder, Nullable<UserMetricsParameter> skipWeekend, Nullable<UserMetricsParameter> retrieveType, Nullable<UserMetricsParameter> OrderType, Nullable<System.DateTime> start_date_from, Nullable<System.DateTime> start_date_to, Nullable<System.DateTime> end_date_from, Nullable<System.DateTime> end_date_to, Nullable<double> timeZoneOffset)
        {

            // Boxing a null Nullable<int> yields null, so the ?? turns a missing value into
            // DBNull: step_id null sends DBNull, while step_id 4 sends 4.
            var step_idParameter = new SqlParameter("@step_id", (object)step_id ?? DBNull.Value);

            var limitParameter = new SqlParameter("@limit", (object)limit ?? DBNull.Value);

            var bp_idParameter = new SqlParameter("@bp_id", (object)bp_id ?? DBNull.Value);

            var sorting_orderParameter = new SqlParameter("@sorting_order", SqlDbType.NVarChar);
            // Anything other than TaskCompletedCount, including null, sends
            // "EstimatedCompletedTaskCount"; both strings are the enum member names produced by
            // ToString.
            sorting_orderParameter.Value = (object)((sortingOrder == UserMetricsParameter.TaskCompletedCount) ? UserMetricsParameter.TaskCompletedCount.ToString() : UserMetricsParameter.EstimatedCompletedTaskCount.ToString());

            var skip_weekendParameter = new SqlParameter("@skip_weekend", SqlDbType.Bit);
            // Only Skip gives 1; null or any other member gives 0.
            skip_weekendParameter.Value = (object)(skipWeekend == UserMetricsParameter.Skip ? 1 : 0);

            var retrieve_typeParameter = new SqlParameter("@retrieve_type", SqlDbType.NVarChar);
            // Completed sends "Completed"; every other value, including null, sends "Overdue".
            retrieve_typeParameter.Value = (object)((retrieveType == UserMetricsParameter.Completed) ? UserMetricsParameter.Completed.ToString() : UserMetricsParameter.Overdue.ToString());

            var order_typeParameter = new SqlParameter("@order_type", SqlDbType.NVarChar);
            // Minimum sends "Minimum"; every other value, including null, sends "Maximum".
            order_typeParameter.Value = (object)((OrderType == UserMetricsParameter.Minimum) ? UserMetricsParameter.Minimum.ToString() : UserMetricsParameter.Maximum.ToString());

            var start_date_fromParameter = new SqlParameter("@start_date_from", SqlDbType.DateTime);
            start_date_fromParameter.Value = start_date_from == null ? DBNull.Value : (object)start_date_from;

            var start_date_toParameter = new SqlParameter("@start_date_to", SqlDbType.DateTime);
            start_date_toParameter.Value = start_date_to == null ? DBNull.Value : (object)start_date_to;

            var end_date_fromParameter = new SqlParameter("@end_date_from", SqlDbType.DateTime);
            end_date_fromParameter.Value = end_date_from == null ? DBNull.Value : (object)end_date_from;

            var end_date_toParameter = new SqlParameter("@end_date_to", SqlDbType.DateTime);
            end_date_toParameter.Value = end_date_to == null ? DBNull.Value : (object)end_date_to;

            var timezone_offsetParameter = new SqlParameter("@timezone_offset", SqlDbType.Float);
            // Same null-to-DBNull rule as step_id: a null offset goes as NULL, and a value such as
            // -5.5 goes as a float.
            timezone_offsetParameter.Value = (object)timeZoneOffset ?? DBNull.Value;

            // Twelve placeholders bound by position in this exact order; rows are mapped onto
            // cf_v_user_performance by column name.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreQuery<cf_v_user_performance>("GetUserPerformanceMetrics @step_id, @limit, @bp_id, @sorting_order, @skip_weekend, @retrieve_type, @order_type, @start_date_from, @start_date_to, @end_date_from, @end_date_to, @timezone_offset", step_idParameter, limitParameter, bp_idParameter, sorting_orderParameter, skip_weekendParameter, retrieve_typeParameter, order_typeParameter, start_date_fromParameter, start_date_toParameter, end_date_fromParameter, end_date_toParameter, timezone_offsetParameter);
        }

        // MariaDB takes MySqlParameter objects; the SQL Server type stays as the callers name it.
        private MySqlParameter CreateParameter(string parameterName, SqlDbType type, object value)
        {
            // A null value becomes DBNull, so the parameter is still sent as SQL NULL.
            // MySqlParameter infers its type from the value itself, for example int or DateTime,
            // so the type argument does not reach the command.
            return new MySqlParameter(parameterName, value ?? DBNull.Value);
        }

        /// <summary>
        /// Sends one CALL with the action name, both candidate values and the task id list.
        /// Whichever of dueDate and priority is null goes as NULL.
        /// </summary>
        public virtual ObjectResult<sp_edit_task_property_results> EditTaskProperty(Nullable<int> actorSnapshotId, string comment, EditTaskProperty property, Nullable<System.DateTime> dueDate, Nullable<int> priority, IEnumerable<string> resumeIds)
        {
            var actorParam = CreateParameter("@actorSnapshotId", SqlDbType.Int, actorSnapshotId);

            var commentParam = CreateParameter("@comment", SqlDbType.NVarChar, comment);

            // Created with a null value, so it starts as DBNull; the switch below either replaces
            // that value or throws.
            var propertyParam = CreateParameter("@property", SqlDbType.NVarChar, null);
            switch (property)
            {
                // DueDate maps to "EditDueDate" and Priority to "EditPriority"; any other member
                // throws NotImplementedException before anything reaches the database.
                case Forms.EntityModels.EditTaskProperty.DueDate:
                    propertyParam.Value = "EditDueDate";
                    break;
                case Forms.EntityModels.EditTaskProperty.Priority:
                    propertyParam.Value = "EditPriority";
                    break;
                default:
                    throw new NotImplementedException();
            }

            var dueDateParam = CreateParameter("@dueDate", SqlDbType.DateTime, dueDate);

            // Next, the resume ids are joined as text: ["12", "15"] becomes "12,15", an empty
            // sequence sends an empty string, and a null sequence makes string.Join throw
            // ArgumentNullException.
            var priorityParam = CreateParameter("@priority", SqlDbType.Int, priority);

            // The table-valued parameter becomes a comma-separated list, and the T-SQL EXEC a CALL.
            var resumeIdsParam = CreateParameter("@resumeIds", SqlDbType.NVarChar, string.Join(",", resumeIds));

            // The six placeholders follow the procedure's parameter order, since CALL binds them
            // by position.
            var storeQuery = "CALL Forms_EditTaskProperty(@actorSnapshotId, @comment, @property, @dueDate, @priority, @resumeIds)";
            // The following operation takes too long
            ((IObjectContextAdapter)this).ObjectContext.CommandTimeout = 300;
            // The 300-second timeout set just above stays on the shared ObjectContext, so later
            // commands on this context keep it until something changes it.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreQuery<sp_edit_task_property_results>(storeQuery, actorParam, commentParam, propertyParam, dueDateParam, priorityParam, resumeIdsParam);
        }

        public virtual ObjectResult<sp_edit_task_property_results> RenameDraft(string draftName, IEnumerable<int> submissionIds)
        {
            var draftNameParam = CreateParameter("@draftName", SqlDbType.NVarChar, draftName);

            // The ids are comma-joined like the resume ids above, so [3, 8] becomes "3,8"; rows
            // come back in the same sp_edit_task_property_results shape.
            var submissionIdParam = CreateParameter("@submissionIds", SqlDbType.NVarChar, string.Join(",", submissionIds));

            var storeQuery = "CALL Forms_RenameDraft(@draftName, @submissionIds)";
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreQuery<sp_edit_task_property_results>(storeQuery, draftNameParam, submissionIdParam);
        }

        public virtual void DeleteMainInstances(int[] mainInstanceIds, bool keepAnalyticsData, bool keepSubmissionData)
        {
            // The ids are joined into one string, so [10, 11, 12] becomes "10,11,12"; the
            // procedure receives them as a single text value.
            var idList = CreateParameter("@mainInstanceIds", SqlDbType.NVarChar, string.Join(",", mainInstanceIds));

            // The flags are passed as bool, and MySqlParameter infers the type from that.
            var keepAnalyticsDataParam = CreateParameter("@keepAnalyticsData", SqlDbType.Bit, keepAnalyticsData);
            var keepSubmissionDataParam = CreateParameter("@keepSubmissionData", SqlDbType.Bit, keepSubmissionData);

            // The following operation takes too long
            ((IObjectContextAdapter)this).ObjectContext.CommandTimeout = 1800;
            // The row count returned by ExecuteStoreCommand is discarded. The 1800-second
            // (30-minute) timeout stays on the context after this call.
            var storeQuery = "CALL Forms_DeleteMainInstances(@mainInstanceIds, @keepAnalyticsData, @keepSubmissionData)";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, idList, keepAnalyticsDataParam, keepSubmissionDataParam);
        }

        /// <summary>
        /// Uses the SQL Server path: the ids travel as a table-valued parameter whose TypeName,
        /// dbo.Forms_IdList, has to exist on the server with one column matching this DataTable.
        /// </summary>
        public virtual void DeleteBPDataAttachment(int[] bpdataIds)
        {
            var dataTable = new DataTable();
            // Columns.Add with only a name creates a string column, so each id is stored as text
            // and converted by the server to the table type's column type.
            dataTable.Columns.Add("id");
            foreach (var id in bpdataIds)
            {
                // One row per id, duplicates included; an empty array sends an empty table.
                dataTable.Rows.Add(id);
            }
            var idList = new SqlParameter("@bpdataIds", SqlDbType.Structured);
            idList.Value = dataTable;
            idList.TypeName = "dbo.Forms_IdList";

            // The following operation takes too long
            ((IObjectContextAdapter)this).ObjectContext.CommandTimeout = 1800;
            // Implicit-EXEC text; the single placeholder carries the whole table.
            var storeQuery = "Forms_DeleteBPDataAttachment @bpdataIds";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, idList);
        }

        /// <summary>
        /// Calls the procedure again and again until one call reports zero affected rows: counts of
        /// 500, 500, 120 and 0 mean four calls. A count that never reaches zero keeps the loop
        /// running.
        /// </summary>
        public virtual void MigrationDeleteMainInstances()
        {
            int totalRows;
            do
            {
                // DoNotEnsureTransaction stops EF from opening a transaction around each call, so
                // the passes are separate commands rather than one unit of work.
                totalRows = ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, "CALL Forms_MigrationDeleteMainInstances()");
            } while (totalRows != 0);
        }

        public virtual void FixMilestoneIds(int topLevelProcessId)
        {
            // Runs the procedure once for the given top-level process id; the affected-row count
            // is discarded.
            var processIdParam = CreateParameter("@process_id", SqlDbType.Int, topLevelProcessId);

            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand("FixMilestoneIds @process_id", processIdParam);
        }

        public virtual void FixMilestoneEndsAt(int topLevelProcessId)
        {
            // Same shape as FixMilestoneIds: one id, one command, no result kept.
            var processIdParam = CreateParameter("@process_id", SqlDbType.Int, topLevelProcessId);

            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand("FixMilestoneEndsAt @process_id", processIdParam);
        }

        /// <summary>
        /// The OUTPUT parameter's value can be read only after ExecuteStoreCommand returns. The
        /// (int) unboxing throws InvalidCastException if the procedure leaves it NULL.
        /// </summary>
        public virtual int GetDatefirst()
        {
            var result = new SqlParameter("@result", SqlDbType.Int);
            result.Direction = ParameterDirection.Output;
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand("getDatefirst @result OUTPUT", result);
            return (int)result.Value;
        }

        public void RecordSecurityChange(int tenantType, DateTime dateUpdated, int snapshotId, int tenantAccount)
        {
            // The four values are bound by position in the command text below, and nothing is
            // returned to the caller.
            var tenantTypeParam = CreateParameter("@tenantType", SqlDbType.Bit, tenantType);

            var dateUpdatedParam = CreateParameter("@dateUpdated", SqlDbType.DateTime, dateUpdated);

            var snapshotIdParam = CreateParameter("@snapshotId", SqlDbType.Int, snapshotId);

            var tenantAccountParam = CreateParameter("@tenantAccount", SqlDbType.Int, tenantAccount);

            var storeQuery = "UpdateTenantModifiedByAndWhen @tenantType, @dateUpdated, @snapshotId, @tenantAccount";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, tenantTypeParam, dateUpdatedParam, snapshotIdParam, tenantAccountParam);
        }

        /// <summary>
        /// One round trip per dictionary entry, with the key as the old SID and the value as the
        /// new one. An empty map sends nothing, and each pair runs as its own command.
        /// </summary>
        public virtual void RemapUserSids(Dictionary<string, string> sidmap)
        {
            foreach (var sids in sidmap)
            {
                var oldSIDParam = CreateParameter("@oldSID", SqlDbType.NVarChar, sids.Key);

                var newSIDParam = CreateParameter("@newSID", SqlDbType.NVarChar, sids.Value);

                var storeQuery = "RemapUserSids @oldSID, @newSID";
                ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, oldSIDParam, newSIDParam);
            }
        }

        /// <summary>
        /// The argument order differs from the placeholder order: the command sends bp_id, source
        /// volume, source storage type, destination volume and then the output parameter.
        /// </summary>
        public int PrepareEntriesForFileMigration(int bpId, int sourceStorageType, int? sourceVolumeId, int destVolumeId)
        {
            var bpIdParam = CreateParameter("@bp_id", SqlDbType.Int, bpId);

            var destVolumeIdParam = CreateParameter("@volume_id", SqlDbType.Int, destVolumeId);

            // A null source volume goes as NULL through CreateParameter.
            var sourceVolumeIdParam = CreateParameter("@source_volume_id", SqlDbType.Int, sourceVolumeId);

            var sourceStorageTypeParam = CreateParameter("@source_storage_type", SqlDbType.TinyInt, sourceStorageType);

            // A SqlParameter marked Output; its Value is filled in only after the command
            // completes.
            var migrationIdReturnParam = new SqlParameter("@migrationId", SqlDbType.Int);
            migrationIdReturnParam.Direction = ParameterDirection.Output;

            var storeQuery = "PrepareEntriesForFileMigration @bp_id, @source_volume_id, @source_storage_type, @volume_id, @migrationId OUTPUT";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, bpIdParam, sourceVolumeIdParam, sourceStorageTypeParam, destVolumeIdParam, migrationIdReturnParam);

            // The cast fails if the procedure leaves the output NULL or of another type, and the
            // catch turns any such failure into -1, which the caller receives in place of a
            // migration id.
            try
            {
                return (int)migrationIdReturnParam.Value;
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// Detaching drops pending inserts, updates and deletes from the next SaveChanges;
        /// afterwards the context tracks nothing and can be reused with fresh entities.
        /// </summary>
        public void DetachAllEntities()
        {
            // ToArray takes a snapshot first, because changing an entry's state while walking
            // Entries() would change the sequence being enumerated.
            foreach (var entry in this.ChangeTracker.Entries().ToArray())
            {
                if (entry.Entity != null)
                {
                    if (entry.State != EntityState.Detached)
                    {
                        entry.State = EntityState.Detached;
                    }
                }
            }
        }

        public virtual void UpdateEntity<TEntity>(TEntity entity) where TEntity : class
        {
            // Reload overwrites the entity's current values with the database row and marks it
            // Unchanged, discarding any unsaved edits to it.
            Entry<TEntity>(entity).Reload();
        }

        public async Task<IEnumerable<T>> GetTypedDataFromDBAsync<T>(string query, params object[] parameters)
        {
            // Runs raw SQL and maps result columns to T's properties by name; the parameters are
            // passed on as given. ConfigureAwait(false) lets the continuation run without the
            // caller's synchronization context.
            return await this.ConvertToObjectContext().ExecuteStoreQueryAsync<T>(query, parameters).ConfigureAwait(false);
        }

        public async Task<int> DeleteAttachmentsByIdAsync(IEnumerable<int> idList)
        {
            // A T-SQL DELETE joined against the table-valued parameter: only cf_bp_attachment_data
            // rows whose attachment_id appears in the list are removed, and the result is the row
            // count the server reports.
            var delSql = "DELETE cbad FROM dbo.cf_bp_attachment_data cbad INNER JOIN @aidsToDelete AS atd on cbad.attachment_id = atd.id";
            var _objectContext = this.ConvertToObjectContext();
            // This timeout is set on the shared ObjectContext and stays there after the method
            // returns.
            _objectContext.CommandTimeout = 1800;
            var dataTable = new DataTable();
            dataTable.Columns.Add("id");
            foreach (var id in idList)
            {
                // An empty idList sends an empty table, so nothing is deleted.
                dataTable.Rows.Add(id);
            }
            var attachmentIdsToDelete = new SqlParameter()
            {
                ParameterName = "@aidsToDelete",
                SqlDbType = SqlDbType.Structured,
                TypeName = "[dbo].[Forms_IdList]",
                Value = dataTable
            };
            return await _objectContext.ExecuteStoreCommandAsync(delSql, attachmentIdsToDelete).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the same one-column Forms_IdList parameter used elsewhere, for the caller to
        /// place in its own SQL. Ids [4, 9] give two rows, "4" and "9", and paraName must match the
        /// placeholder in that SQL.
        /// </summary>
        public SqlParameter CreateIdTableParameter(string paraName, IEnumerable<int> idList)
        {
            var dataTable = new DataTable();
            dataTable.Columns.Add("id");
            foreach (var id in idList)
            {
                dataTable.Rows.Add(id);
            }
            return new SqlParameter()
            {
                ParameterName = paraName,
                SqlDbType = SqlDbType.Structured,
                TypeName = "[dbo].[Forms_IdList]",
                Value = dataTable
            };
        }

        public virtual void DeleteDraftSubmissions(IEnumerable<int> submissionIds)
        {
            // The ids are comma-joined: [21, 22] becomes "21,22".
            var idList = CreateParameter("@ids", SqlDbType.NVarChar, string.Join(",", submissionIds));

            // The following operation takes too long
            ((IObjectContextAdapter)this).ObjectContext.CommandTimeout = 1800;
            // The 30-minute timeout set just above stays on the context, as in
            // DeleteMainInstances.
            var storeQuery = "CALL Forms_DeleteDraftSubmissions(@ids)";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, idList);
        }

        /// <summary>
        /// The value is in seconds and applies to every later command on this context; 0 means no
        /// limit in ADO.NET. Methods here that set their own timeout overwrite it.
        /// </summary>
        public void SetSqlTimeout(int timeoutInSeconds)
        {
            ((IObjectContextAdapter)this).ObjectContext.CommandTimeout = timeoutInSeconds;
        }

        public void InsertGroupUserMapping(int groupId, IEnumerable<int> userIds)
        {
            // Both parameters are SqlParameter objects here: an explicit int for the group and a
            // Forms_IdList table for the users. An empty userIds sends an empty table.
            var groupIdParam = new SqlParameter("@groupId", SqlDbType.Int);
            groupIdParam.Value = groupId;

            var dataTable = new DataTable();
            dataTable.Columns.Add("id");
            foreach (var id in userIds)
            {
                dataTable.Rows.Add(id);
            }
            var userIdsParam = new SqlParameter("@userIds", SqlDbType.Structured);
            userIdsParam.Value = dataTable;
            userIdsParam.TypeName = "dbo.Forms_IdList";

            var storeQuery = "Forms_InsertGroupUserMapping @groupId, @userIds";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, groupIdParam, userIdsParam);
        }

        public void UpdateTaskForm(int processId, int stepId, int oldFormId, int newFormId, string newFormName)
        {
            // Five values sent through implicit EXEC by position. Forms_UpdateTaskForm further
            // down reaches a procedure of the same name through the function import instead.
            var processIdParam = CreateParameter("@processId", SqlDbType.Int, processId);

            var stepIdParam = CreateParameter("@stepId", SqlDbType.Int, stepId);

            var oldFormIdParam = CreateParameter("@oldFormId", SqlDbType.Int, oldFormId);

            var newFormIdParam = CreateParameter("@newFormId", SqlDbType.Int, newFormId);

            var newFormNameParam = CreateParameter("@newFormName", SqlDbType.NVarChar, newFormName);

            string storeQuery = "Forms_UpdateTaskForm @processId, @stepId, @oldFormId, @newFormId, @newFormName";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, processIdParam, stepIdParam, oldFormIdParam, newFormIdParam, newFormNameParam);
        }

        public void UpdateSubmissionForm(int oldFormId, int newFormId)
        {
            // Positional implicit-EXEC call with two ids; Forms_UpdateSubmissionForm below uses
            // the function import route.
            var oldFormIdParam = CreateParameter("@oldFormId", SqlDbType.Int, oldFormId);

            var newFormIdParam = CreateParameter("@newFormId", SqlDbType.Int, newFormId);

            var storeQuery = "Forms_UpdateSubmissionForm @oldFormId, @newFormId";
            ((IObjectContextAdapter)this).ObjectContext.ExecuteStoreCommand(storeQuery, oldFormIdParam, newFormIdParam);
        }

        /// <summary>
        /// EF runs this once per context type when the model is first needed and then caches the
        /// model, so changes made here take effect only for a newly started process.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code first in place of the EDMX model: each entity maps to the table of its name, keyed by
            // its id column; a subtype shares its base type's table.
            modelBuilder.Conventions.AddBefore<ForeignKeyAssociationMultiplicityConvention>(new UnderscoreForeignKeyConvention());
            modelBuilder.Conventions.Add(new QueryObjects.CustomDbFunctionsConvention());
            // KeyOf runs twice per type, once in the filter and once in Configure, and gives the
            // same answer both times because Keys is fixed. Worked example: cf_bp_steps gets table
            // "cf_bp_steps" and key (process_id, step_id).
            modelBuilder.Types().Where(t => t.BaseType == typeof(object) && KeyOf(t) != null)
                .Configure(c => c.ToTable(c.ClrType.Name).HasKey(KeyOf(c.ClrType)));
            // Each navigation reads the key column its entity's scalar property writes.
            modelBuilder.Entity<cf_api_session>().HasOptional(s => s.cf_api_basic_auth).WithMany(b => b.cf_api_session).HasForeignKey(s => s.basic_id);
            modelBuilder.Entity<cf_api_session>().HasOptional(s => s.cf_api_query_string_auth).WithMany(q => q.cf_api_session).HasForeignKey(s => s.qsa_id);
            // A one-to-one with a required principal: cf_api_session's own key is also its foreign
            // key to cf_sessions, so a session row has to exist before its API session.
            modelBuilder.Entity<cf_api_session>().HasRequired(s => s.cf_sessions).WithOptional(s => s.cf_api_session);
            // WithMany() with no argument means the snapshot has no back-collection; the link can
            // only be navigated from cf_users_in_role.
            modelBuilder.Entity<cf_users_in_role>().HasOptional(r => r.cf_user_snapshot).WithMany().HasForeignKey(r => r.updated_by_snapshotid);
            modelBuilder.Entity<cf_bp_step_error_mapping>().HasOptional(m => m.cf_bp_custom_errors).WithMany(e => e.cf_bp_step_error_mapping).HasForeignKey(m => m.custom_error_id);
            // prediction_options shares the key of its cf_business_processes row, so there is at
            // most one per business process.
            modelBuilder.Entity<prediction_options>().HasRequired(o => o.cf_business_processes).WithOptional(b => b.prediction_options);
            modelBuilder.Entity<report_grouping_modifiers>().HasRequired(m => m.report_grouping_keys).WithMany(k => k.report_grouping_modifiers).HasForeignKey(m => m.group_id);
            modelBuilder.Entity<cf_user_profile_by_bp>().HasMany(p => p.task_shown_columns).WithRequired().HasForeignKey(c => c.user_profile_id);
            modelBuilder.Entity<formatted_variables>().HasRequired(v => v.cf_bp_data).WithOptional(d => d.formatted_variables);
            modelBuilder.Entity<cf_bp_worker_instnc_to_resume_archive>().HasRequired(a => a.cf_bp_worker_instances).WithMany(w => w.cf_bp_worker_instnc_to_resume_archive).HasForeignKey(a => a.worker_instance_id);
            modelBuilder.Entity<cf_bp_worker_instnc_to_resume_archive>().HasOptional(a => a.task_owner_snapshot).WithMany().HasForeignKey(a => a.owner_snapshot_id);
            modelBuilder.Entity<round_robin_distribution>().HasOptional(r => r.prev_user).WithMany(u => u.round_robin_distribution).HasForeignKey(r => r.prev_user_id);
            modelBuilder.Entity<task_metrics_mapping>().HasOptional(m => m.cf_user_snapshot).WithMany().HasForeignKey(m => m.last_assigned_owner_snapshot_id);
            modelBuilder.Entity<task_metrics_mapping>().HasOptional(m => m.cf_user_snapshot1).WithMany().HasForeignKey(m => m.last_assigned_target_snapshot);
            modelBuilder.Entity<task_metrics_mapping>().HasOptional(m => m.team).WithMany(t => t.task_metrics_mapping).HasForeignKey(m => m.last_assigned_team_id);
            modelBuilder.Entity<team>().HasRequired(t => t.creator_snapshot).WithMany().HasForeignKey(t => t.created_by_snapshot_id);
            // team_role has no property for this column, so Map with MapKey keeps
            // updated_by_snapshotid as a hidden foreign key.
            modelBuilder.Entity<team_role>().HasOptional(r => r.cf_updated_by_usersnapshot).WithMany().Map(m => m.MapKey("updated_by_snapshotid"));
            modelBuilder.Entity<cf_payment_history>().HasRequired(h => h.payment_gateway).WithMany().HasForeignKey(h => h.payment_gateway_id);
            modelBuilder.Entity<cf_bp_worker_instance_history>().HasOptional(h => h.submission).WithMany(s => s.worker_instance_history).HasForeignKey(h => h.submission_id);
            modelBuilder.Entity<cf_bp_worker_instance_history>().HasOptional(h => h.task_target_snapshot).WithMany().HasForeignKey(h => h.target_snapshot_id);
            modelBuilder.Entity<cf_form_submissions>().HasMany(s => s.cf_bp_worker_instnc_to_resume).WithOptional().HasForeignKey(r => r.draft_id);
            // The column names for step_id and process_id are set explicitly for both submission
            // types, so these properties map to exactly those columns.
            modelBuilder.Entity<cf_form_submissions>().Property(s => s.step_id).HasColumnName("step_id");
            modelBuilder.Entity<cf_data_submissions>().Property(s => s.step_id).HasColumnName("step_id");
            modelBuilder.Entity<cf_form_submissions>().Property(s => s.process_id).HasColumnName("process_id");
            modelBuilder.Entity<cf_data_submissions>().Property(s => s.process_id).HasColumnName("process_id");
            // Composite foreign keys list columns in the principal's key order from Keys, here
            // process_id then step_id; swapping them would pair process ids with step ids.
            modelBuilder.Entity<cf_form_submissions>().HasRequired(s => s.cf_bp_steps).WithMany().HasForeignKey(s => new { s.process_id, s.step_id });
            modelBuilder.Entity<cf_form_submissions>().HasRequired(s => s.cf_bp_step_form_mapping).WithMany(m => m.cf_form_submissions).HasForeignKey(s => new { s.process_id, s.step_id });
            modelBuilder.Entity<cf_data_submissions>().HasRequired(s => s.cf_bp_steps).WithMany().HasForeignKey(s => new { s.process_id, s.step_id });
            modelBuilder.Entity<file_table>().HasRequired(f => f.cf_user_snapshot).WithMany().HasForeignKey(f => f.created_by_snapshot_id);
            modelBuilder.Entity<modern_form_image_mapping>().HasRequired(m => m.cf_forms).WithMany(f => f.modern_form_image_mapping).HasForeignKey(m => m.modern_form_id);
            modelBuilder.Entity<modern_theme_image_mapping>().HasRequired(m => m.cf_theme).WithMany(t => t.modern_theme_image_mapping).HasForeignKey(m => m.modern_theme_id);
            modelBuilder.Entity<member>().HasRequired(m => m.parent_entity).WithMany(e => e.members).HasForeignKey(m => m.parent_entity_id);
            modelBuilder.Entity<member>().HasOptional(m => m.entity_associated).WithMany(e => e.references).HasForeignKey(m => m.entity_associated_id);
            modelBuilder.Entity<relationship>().HasRequired(r => r.entity_from).WithMany(e => e.relationships_on_entity_from).HasForeignKey(r => r.entity_from_id);
            modelBuilder.Entity<relationship>().HasRequired(r => r.entity_to).WithMany(e => e.relationships_on_entity_to).HasForeignKey(r => r.entity_to_id);
            modelBuilder.Entity<relationship>().HasOptional(r => r.member_from).WithMany(m => m.relationships_on_member_from).HasForeignKey(r => r.member_from_id);
            modelBuilder.Entity<relationship>().HasOptional(r => r.member_to).WithMany(m => m.relationships_on_member_to).HasForeignKey(r => r.member_to_id);
            modelBuilder.Entity<entity>().HasOptional(e => e.top_level_process).WithMany(p => p.entity).HasForeignKey(e => e.top_level_process_id);
            modelBuilder.Entity<cf_bp_processes>().HasOptional(p => p.starting_entity).WithMany().HasForeignKey(p => p.start_entity_id);
            modelBuilder.Entity<prediction_engines>().HasRequired(e => e.cf_user_snapshot).WithMany().HasForeignKey(e => e.creator);
            modelBuilder.Entity<prediction_engine_security>().HasRequired(s => s.prediction_engines).WithMany(e => e.prediction_engine_security).HasForeignKey(s => s.engine_id);
            modelBuilder.Entity<report_email_scheduling>().HasRequired(s => s.cf_user_snapshot).WithMany().HasForeignKey(s => s.created_by);
            // Many-to-many through cf_bp_data_attachment_mapping, with bp_data_id on the
            // cf_bp_data side and attachment_id on the cf_bp_attachment_data side. That join table
            // has no DbSet in this context.
            modelBuilder.Entity<cf_bp_data>().HasMany(d => d.cf_bp_attachment_data).WithMany(a => a.cf_bp_data)
                .Map(m => m.ToTable("cf_bp_data_attachment_mapping").MapLeftKey("bp_data_id").MapRightKey("attachment_id"));
            // No ToTable here, so EF names the join table by its own convention; only the two key
            // columns are fixed.
            modelBuilder.Entity<dashboard>().HasMany(d => d.cf_users).WithMany().Map(m => m.MapLeftKey("dashboard_id").MapRightKey("user_id"));
            modelBuilder.Entity<cf_bp_static_reports>().HasMany(r => r.cf_static_report_data).WithRequired().HasForeignKey(d => d.sr_id);
            modelBuilder.Entity<cf_usergroups>().HasMany(g => g.cf_tenant_group_mapping).WithRequired().HasForeignKey(m => m.group_id);
            modelBuilder.Entity<cf_business_processes>().HasMany(b => b.global_lfrepo_profiles).WithMany(p => p.cf_business_processes).Map(m => m.MapLeftKey("bp_id").MapRightKey("profile_id"));
            modelBuilder.Entity<cf_external_dbtables>().HasRequired(t => t.cf_external_databases).WithMany(d => d.cf_external_dbtables).HasForeignKey(t => t.database_id);
            modelBuilder.Entity<cf_external_dbtables>().Property(t => t.database_id).HasColumnName("database_id");
            modelBuilder.Entity<cf_external_stored_procedures>().HasRequired(p => p.cf_external_databases).WithMany(d => d.cf_external_stored_procedures).HasForeignKey(p => p.database_id);
            modelBuilder.Entity<cf_external_stored_procedures>().Property(p => p.database_id).HasColumnName("database_id");
            modelBuilder.Entity<cf_users>().HasMany(u => u.cf_usergroups).WithMany().Map(m => m.MapLeftKey("user_id").MapRightKey("group_id"));
            modelBuilder.Entity<cf_business_processes>().HasMany(b => b.cf_external_datasources).WithMany().Map(m => m.MapLeftKey("bp_id").MapRightKey("datasource_id"));
            // This and the next mapping are two self-references on one table: parent_instance_id
            // forms the parent/children tree and ref_instance_id the previous/next chain. EF
            // cannot infer two relationships on the same type by convention, so each one is
            // spelled out.
            modelBuilder.Entity<cf_bp_worker_instances>().HasOptional(w => w.cf_bp_worker_instances_parent)
                .WithMany(w => w.cf_bp_worker_instances_children).HasForeignKey(w => w.parent_instance_id);
            modelBuilder.Entity<cf_bp_worker_instances>().HasOptional(w => w.cf_bp_worker_instances_prev)
                .WithMany(w => w.cf_bp_worker_instances_next).HasForeignKey(w => w.ref_instance_id);
            // The composite key follows cf_bp_steps' key order: current_process_id, then
            // current_step_id.
            modelBuilder.Entity<cf_bp_worker_instances>().HasRequired(w => w.cf_bp_steps)
                .WithMany(s => s.cf_bp_worker_instances).HasForeignKey(w => new { w.current_process_id, w.current_step_id });
            modelBuilder.Entity<cf_bp_worker_instances>().HasRequired(w => w.cf_bp_main_instances)
                .WithMany(m => m.cf_bp_worker_instances).HasForeignKey(w => w.bp_instance_id);
            modelBuilder.Entity<cf_bp_steps>().HasRequired(s => s.cf_bp_processes)
                .WithMany(p => p.cf_bp_steps).HasForeignKey(s => s.process_id);
            // A step is numbered within its process (the code sets step_id); each table naming a step carries both columns.
            modelBuilder.Entity<cf_bp_steps>().Property(s => s.step_id).HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            modelBuilder.Entity<formula_operand>().HasRequired(o => o.formula).WithMany(f => f.operands).HasForeignKey(o => o.formula_id);
            modelBuilder.Entity<main_instance_extended_data>().HasRequired(e => e.cf_bp_main_instances).WithOptional(m => m.main_instance_extended_data);
            modelBuilder.Entity<worker_instance_history_extended_data>().HasRequired(e => e.cf_bp_worker_instance_history).WithOptional(h => h.worker_instance_history_extended_data);
            modelBuilder.Entity<submission_extended_data>().HasRequired(e => e.cf_submissions).WithOptional(s => s.submission_extended_data);
            // main_instance_data is the dependent here: its key is also its foreign key to
            // cf_bp_main_instances, and a main instance may have no such row.
            modelBuilder.Entity<cf_bp_main_instances>().HasOptional(m => m.main_instance_data).WithRequired();
            modelBuilder.Entity<main_instance_data>().HasMany(m => m.worker_instance_data).WithRequired().HasForeignKey(w => w.bp_instance_id);
            // worker_instance_data's key, resume_id from Keys, is also its foreign key to
            // cf_bp_worker_instnc_to_resume, whose key is resume_id too, so each pair shares one
            // id value.
            modelBuilder.Entity<worker_instance_data>().HasRequired(w => w.cf_bp_worker_instnc_to_resume).WithOptional();
            // cf_bp_step_form_mapping's key (process_id, step_id) doubles as the foreign key to
            // cf_bp_steps, so a step has at most one form mapping.
            modelBuilder.Entity<cf_bp_step_form_mapping>().HasRequired(m => m.cf_bp_steps).WithOptional(s => s.cf_bp_step_form_mapping);
            modelBuilder.Entity<cf_user_profile>().HasRequired(p => p.user).WithMany(u => u.user_profile).HasForeignKey(p => p.user_id);
            modelBuilder.Entity<cf_forms>().HasRequired(f => f.cf_thmem).WithMany().HasForeignKey(f => f.theme_id);
            modelBuilder.Entity<cf_bp_step_workflow_mapping>().HasRequired(m => m.cf_bp_steps).WithOptional(s => s.cf_bp_step_workflow_mapping);
            modelBuilder.Entity<cf_bp_steps>().HasRequired(s => s.cf_bp_milestones).WithMany(m => m.cf_bp_steps).HasForeignKey(s => s.milestone);
            modelBuilder.Entity<cf_bp_steps>().HasRequired(s => s.cf_bp_swimming_lanes).WithMany(l => l.cf_bp_steps).HasForeignKey(s => s.swimming_lane);
            modelBuilder.Entity<cf_bp_worker_instnc_to_resume>().HasRequired(r => r.cf_bp_worker_instances)
                .WithMany(w => w.cf_bp_worker_instnc_to_resume).HasForeignKey(r => r.worker_instance_id);
            modelBuilder.Entity<cf_bp_worker_instnc_to_resume>().HasOptional(r => r.task_owner_snapshot).WithMany().HasForeignKey(r => r.owner_snapshot_id);
            // history_id is both part of the key (history_id, exclude_weekends) and the foreign
            // key, so one history row has at most two cached predictions, one for each
            // exclude_weekends value.
            modelBuilder.Entity<cached_overdue_predictions>().HasRequired(p => p.cf_bp_worker_instance_history).WithMany(h => h.cached_overdue_predictions).HasForeignKey(p => p.history_id);
            modelBuilder.Entity<cf_bp_processes>().HasOptional(p => p.cf_bp_processes_parent)
                .WithMany().HasForeignKey(p => p.parent_process_id);
            // The two foreign-key columns must follow the principal's key order, form id first.
            modelBuilder.Entity<field_typed_operand>().HasRequired(o => o.trigger_field).WithMany()
                .HasForeignKey(o => new { o.trigger_form_id, o.trigger_field_id });
            modelBuilder.Entity<cf_bp_main_instances>().HasOptional(m => m.lastacted_snapshot).WithMany().HasForeignKey(m => m.lastacted_snapshot_id);
            modelBuilder.Entity<cf_tenant_user_mapping>().HasRequired(m => m.cf_roles).WithMany(r => r.cf_tenant_user_mapping).HasForeignKey(m => m.role_id);
            modelBuilder.Entity<cf_lookup_rules>().HasOptional(r => r.cf_external_datasources).WithMany().HasForeignKey(r => r.external_datasource_id);
            modelBuilder.Entity<team>().HasOptional(t => t.cf_updated_by_usersnapshot).WithMany().HasForeignKey(t => t.updated_by_snapshotid);
            modelBuilder.Entity<team_member>().HasRequired(m => m.cf_updated_by_usersnapshot).WithMany().HasForeignKey(m => m.updated_by_snapshotid);
            // This is separate from the parent link above: root_process_id points to the top of
            // the tree, and cf_bp_processes_all_children collects every process that names that
            // root.
            modelBuilder.Entity<cf_bp_processes>().HasOptional(p => p.cf_bp_processes_root).WithMany(p => p.cf_bp_processes_all_children).HasForeignKey(p => p.root_process_id);
            modelBuilder.Entity<cf_bp_steps>().HasOptional(s => s.cf_bp_subprocesses_called).WithMany().HasForeignKey(s => s.subprocess_id);
            // EF treats a single integer key as database-generated by default and would leave it
            // out of INSERTs; with None, the id set in code is written.
            modelBuilder.Entity<cf_settings>().Property(s => s.id).HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            modelBuilder.Entity<dashboard>().HasMany(d => d.dashboard_security).WithRequired().HasForeignKey(s => s.dash_id);
        }

        /// <summary>
        /// The key of an entity type: its "id", "&lt;type&gt;_id" or the first "..._id" property it declares, unless Keys names it.
        /// </summary>
        private static readonly Dictionary<string, string[]> Keys = new Dictionary<string, string[]>
        {
            { "attributes_grouping_key", new[] { "attributes_grouping_key_guid" } },
            { "attributes_grouping_map", new[] { "attribute_id", "attributes_grouping_key_guid" } },
            { "cached_overdue_predictions", new[] { "history_id", "exclude_weekends" } },
            { "cf_blobcache", new[] { "key" } },
            { "cf_bp_chart_config", new[] { "chart_id" } },
            { "cf_bp_convergence", new[] { "bp_instance_id", "process_id", "step_id", "previous_step_id" } },
            { "cf_bp_converging_instances", new[] { "bp_instance_id", "process_id", "step_id", "worker_instance_id" } },
            { "cf_bp_custom_errors", new[] { "error_id" } },
            { "cf_bp_data", new[] { "bp_data_id" } },
            { "cf_bp_non_executables", new[] { "process_id", "object_id" } },
            { "cf_bp_processes", new[] { "process_id" } },
            { "cf_bp_signals", new[] { "signal_id" } },
            { "cf_bp_step_form_mapping", new[] { "process_id", "step_id" } },
            { "cf_bp_step_workflow_mapping", new[] { "process_id", "step_id" } },
            { "cf_bp_steps", new[] { "process_id", "step_id" } },
            { "cf_bp_task_reminders", new[] { "reminder_id" } },
            { "cf_bp_transitions", new[] { "process_id", "source_step_id", "target_step_id" } },
            { "cf_bp_worker_instance_history", new[] { "history_id" } },
            { "cf_bp_worker_instnc_to_resume", new[] { "resume_id" } },
            { "cf_field_column_mapping", new[] { "mapping_id" } },
            { "cf_fields", new[] { "form_id", "field_id" } },
            { "cf_lookup_rules", new[] { "lookup_rule_id" } },
            { "cf_lookup_tokens", new[] { "form_id", "position" } },
            { "cf_options", new[] { "optionname" } },
            { "cf_options_by_tenant", new[] { "tenant_id", "optionname" } },
            { "cf_payment_history", new[] { "transaction_id" } },
            { "cf_rule_criterion", new[] { "rule_id", "position" } },
            { "cf_rule_target", new[] { "rule_id", "position" } },
            { "cf_rules", new[] { "rule_id" } },
            { "cf_sessions", new[] { "sess_id" } },
            { "cf_submissions", new[] { "submission_id" } },
            { "cf_tenant_group_mapping", new[] { "tenant_group_id" } },
            { "cf_tenant_user_mapping", new[] { "cf_tenant_user_id" } },
            { "cf_user_profile", new[] { "sid" } },
            { "cf_users_in_role", new[] { "user_role_id" } },
            { "cf_usergroups_in_role", new[] { "group_role_id" } },
            { "cf_view_profile_by_bp", new[] { "view_id" } },
            { "cf_view_security", new[] { "view_id", "user_group_id", "type" } },
            { "dashboards_by_user", new[] { "dashboard_id", "user_id" } },
            { "distribution_order", new[] { "round_robin_distribution_id", "user_id" } },
            { "file_table", new[] { "unique_id" } },
            { "list_option", new[] { "option_id" } },
            { "prediction_engine_security", new[] { "id" } },
            { "prediction_engines", new[] { "id" } },
            { "task_shown_columns", new[] { "user_id", "user_profile_id", "column_name" } },
            { "worker_instance_data", new[] { "resume_id" } },
        };

        /// <summary>
        /// An entry in Keys wins outright. Otherwise "first" means first in reflection order, which
        /// .NET does not guarantee, and a null result makes OnModelCreating skip the type. For
        /// example, a class declaring only name (string) and owner_id (int) would be keyed on
        /// owner_id.
        /// </summary>
        private static string[] KeyOf(Type type)
        {
            if (Keys.TryGetValue(type.Name, out var key))
            {
                return key;
            }

            // DeclaringType == type leaves out inherited properties. The exact type test also
            // leaves out nullable columns such as int?, as well as Guid and DateTime, so such keys
            // can only come from Keys.
            var names = type.GetProperties().Where(p => p.DeclaringType == type && (p.PropertyType == typeof(int) || p.PropertyType == typeof(string) || p.PropertyType == typeof(long)))
                .Select(p => p.Name).ToList();
            var name = names.FirstOrDefault(n => n == "id") ?? names.FirstOrDefault(n => n == type.Name + "_id")
                ?? names.FirstOrDefault(n => n.EndsWith("_id"));
            // A single-column key is returned as a one-element array, matching the composite
            // arrays in Keys.
            return name == null ? null : new[] { name };
        }

        #region entity sets
        /// <summary>
        /// DbContext fills every DbSet property that has a public setter when the context is
        /// constructed. The table name comes from the class name in OnModelCreating, not from these
        /// property names.
        /// </summary>
        public virtual DbSet<cf_bp_convergence> cf_bp_convergence { get; set; }
        public virtual DbSet<cf_bp_step_form_mapping> cf_bp_step_form_mapping { get; set; }
        public virtual DbSet<cf_bp_transitions> cf_bp_transitions { get; set; }
        public virtual DbSet<cf_bp_worker_instances> cf_bp_worker_instances { get; set; }
        public virtual DbSet<cf_external_databases> cf_external_databases { get; set; }
        public virtual DbSet<cf_external_datasources> cf_external_datasources { get; set; }
        public virtual DbSet<cf_lookup_rules> cf_lookup_rules { get; set; }
        public virtual DbSet<cf_theme> cf_theme { get; set; }
        public virtual DbSet<cf_thumbnails> cf_thumbnails { get; set; }
        public virtual DbSet<cf_emails> cf_emails { get; set; }
        public virtual DbSet<cf_options> cf_options { get; set; }
        public virtual DbSet<cf_templates> cf_templates { get; set; }
        public virtual DbSet<cf_group_whitelist> cf_group_whitelist { get; set; }
        public virtual DbSet<cf_authorization_objects> cf_authorization_objects { get; set; }
        public virtual DbSet<cf_roles> cf_roles { get; set; }
        public virtual DbSet<cf_bp_worker_instance_history> cf_bp_worker_instance_history { get; set; }
        public virtual DbSet<cf_bp_steps> cf_bp_steps { get; set; }
        public virtual DbSet<cf_bp_dataset> cf_bp_dataset { get; set; }
        public virtual DbSet<cf_bp_main_instances> cf_bp_main_instances { get; set; }
        public virtual DbSet<cf_bp_converging_instances> cf_bp_converging_instances { get; set; }
        public virtual DbSet<cf_bp_processes> cf_bp_processes { get; set; }
        public virtual DbSet<cf_forms> cf_forms { get; set; }
        public virtual DbSet<cf_bp_data> cf_bp_data { get; set; }
        public virtual DbSet<cf_settings> cf_settings { get; set; }
        public virtual DbSet<cf_bp_attachment_data> cf_bp_attachment_data { get; set; }
        public virtual DbSet<cf_lfdb> cf_lfdb { get; set; }
        public virtual DbSet<cf_bp_non_executables> cf_bp_non_executables { get; set; }
        public virtual DbSet<cf_users_sign_up> cf_users_sign_up { get; set; }
        public virtual DbSet<cf_api_basic_auth> cf_api_basic_auth { get; set; }
        public virtual DbSet<cf_users> cf_users { get; set; }
        public virtual DbSet<cf_usergroups> cf_usergroups { get; set; }
        public virtual DbSet<cf_business_processes> cf_business_processes { get; set; }
        public virtual DbSet<cf_tenants> cf_tenants { get; set; }
        public virtual DbSet<cf_bp_trigger_history> cf_bp_trigger_history { get; set; }
        public virtual DbSet<cf_bp_triggers> cf_bp_triggers { get; set; }
        public virtual DbSet<cf_tenant_user_mapping> cf_tenant_user_mapping { get; set; }
        public virtual DbSet<cf_rule_criterion> cf_rule_criterion { get; set; }
        public virtual DbSet<cf_rules> cf_rules { get; set; }
        public virtual DbSet<cf_timers> cf_timers { get; set; }
        public virtual DbSet<cf_submissions> cf_submissions { get; set; }
        public virtual DbSet<cf_bp_worker_instnc_to_resume> cf_bp_worker_instnc_to_resume { get; set; }
        public virtual DbSet<cf_rule_target> cf_rule_target { get; set; }
        public virtual DbSet<cf_bp_lfrepo_profiles> cf_bp_lfrepo_profiles { get; set; }
        public virtual DbSet<cf_stl_access_tokens> cf_stl_access_tokens { get; set; }
        public virtual DbSet<cf_sessions> cf_sessions { get; set; }
        public virtual DbSet<cf_session_variables> cf_session_variables { get; set; }
        public virtual DbSet<cf_ldap_server_profiles> cf_ldap_server_profiles { get; set; }
        public virtual DbSet<cf_bp_instance_approvers> cf_bp_instance_approvers { get; set; }
        public virtual DbSet<cf_tenant_group_mapping> cf_tenant_group_mapping { get; set; }
        public virtual DbSet<cf_view_security> cf_view_security { get; set; }
        public virtual DbSet<cf_canvas_thumbnail> cf_canvas_thumbnail { get; set; }
        public virtual DbSet<cf_api_query_string_auth> cf_api_query_string_auth { get; set; }
        public virtual DbSet<cf_user_snapshot> cf_user_snapshot { get; set; }
        public virtual DbSet<cf_bp_instance_approvers_archive> cf_bp_instance_approvers_archive { get; set; }
        public virtual DbSet<cf_bp_worker_instnc_to_resume_archive> cf_bp_worker_instnc_to_resume_archive { get; set; }
        public virtual DbSet<cf_api_oauth> cf_api_oauth { get; set; }
        public virtual DbSet<cf_lookup_tokens> cf_lookup_tokens { get; set; }
        public virtual DbSet<cf_api_session> cf_api_session { get; set; }
        public virtual DbSet<cf_user_profile> cf_user_profile { get; set; }
        public virtual DbSet<cf_field_column_mapping> cf_field_column_mapping { get; set; }
        public virtual DbSet<cf_blobcache> cf_blobcache { get; set; }
        public virtual DbSet<logo> logo { get; set; }
        /// <summary>
        /// The property is called formulae, but the table is "formula", after the class.
        /// </summary>
        public virtual DbSet<formula> formulae { get; set; }
        public virtual DbSet<cf_fields> cf_fields { get; set; }
        public virtual DbSet<file_table> file_table { get; set; }
        /// <summary>
        /// Likewise, formula_operands maps to table "formula_operand".
        /// </summary>
        public virtual DbSet<formula_operand> formula_operands { get; set; }
        public virtual DbSet<list> list { get; set; }
        public virtual DbSet<member> member { get; set; }
        public virtual DbSet<relationship> relationship { get; set; }
        public virtual DbSet<list_option> list_option { get; set; }
        public virtual DbSet<entity> entity { get; set; }
        public virtual DbSet<team> team { get; set; }
        public virtual DbSet<team_member> team_member { get; set; }
        public virtual DbSet<team_role> team_role { get; set; }
        public virtual DbSet<avatar> avatar { get; set; }
        public virtual DbSet<business_rule> business_rule { get; set; }
        public virtual DbSet<round_robin_distribution> round_robin_distribution { get; set; }
        public virtual DbSet<distribution_order> distribution_order { get; set; }
        public virtual DbSet<cf_bp_signals> cf_bp_signals { get; set; }
        public virtual DbSet<cf_bp_milestones> cf_bp_milestones { get; set; }
        public virtual DbSet<cf_bp_swimming_lanes> cf_bp_swimming_lanes { get; set; }
        public virtual DbSet<dashboard_security> dashboard_security { get; set; }
        public virtual DbSet<dashboard> dashboard { get; set; }
        public virtual DbSet<cf_options_by_tenant> cf_options_by_tenant { get; set; }
        public virtual DbSet<dashboards_by_user> dashboards_by_user { get; set; }
        public virtual DbSet<bp_instance_error> bp_instance_error { get; set; }
        /// <summary>
        /// landings maps to table "landing", the class name.
        /// </summary>
        public virtual DbSet<landing> landings { get; set; }
        public virtual DbSet<cf_user_profile_by_bp> cf_user_profile_by_bp { get; set; }
        public virtual DbSet<task_shown_columns> task_shown_columns { get; set; }
        public virtual DbSet<formatted_variables> formatted_variables { get; set; }
        public virtual DbSet<list_variable_entries> list_variable_entries { get; set; }
        public virtual DbSet<report_grouping_modifiers> report_grouping_modifiers { get; set; }
        public virtual DbSet<cf_payment_history> cf_payment_history { get; set; }
        public virtual DbSet<payment_gateway> payment_gateway { get; set; }
        public virtual DbSet<cf_bp_chart_config> cf_bp_chart_config { get; set; }
        public virtual DbSet<cf_bp_custom_errors> cf_bp_custom_errors { get; set; }
        public virtual DbSet<cf_bp_step_error_mapping> cf_bp_step_error_mapping { get; set; }
        public virtual DbSet<static_report_favs> static_report_favs { get; set; }
        public virtual DbSet<static_report_security> static_report_security { get; set; }
        public virtual DbSet<simulation_beta_distribution> simulation_beta_distribution { get; set; }
        public virtual DbSet<simulation_task> simulation_task { get; set; }
        public virtual DbSet<simulation_transitions> simulation_transitions { get; set; }
        public virtual DbSet<cf_download_authkey> cf_download_authkey { get; set; }
        public virtual DbSet<cf_bp_static_reports> cf_bp_static_reports { get; set; }
        public virtual DbSet<prediction_engine_security> prediction_engine_security { get; set; }
        public virtual DbSet<prediction_engines> prediction_engines { get; set; }
        public virtual DbSet<report_subview> report_subview { get; set; }
        public virtual DbSet<prediction_options> prediction_options { get; set; }
        public virtual DbSet<simulation_configuration> simulation_configuration { get; set; }
        public virtual DbSet<simulation_bp_definition> simulation_bp_definition { get; set; }
        public virtual DbSet<cf_view_profile_by_bp> cf_view_profile_by_bp { get; set; }
        public virtual DbSet<task_metrics_mapping> task_metrics_mapping { get; set; }
        public virtual DbSet<static_report_process_mapping> static_report_process_mapping { get; set; }
        public virtual DbSet<attributes_grouping_key> attributes_grouping_key { get; set; }
        public virtual DbSet<attributes_grouping_map> attributes_grouping_map { get; set; }
        public virtual DbSet<report_aggregations> report_aggregations { get; set; }
        public virtual DbSet<report_columns> report_columns { get; set; }
        public virtual DbSet<report_grouping_keys> report_grouping_keys { get; set; }
        public virtual DbSet<report_sorting> report_sorting { get; set; }
        public virtual DbSet<cached_overdue_predictions> cached_overdue_predictions { get; set; }
        public virtual DbSet<email_report_timer> email_report_timer { get; set; }
        public virtual DbSet<report_email_scheduling> report_email_scheduling { get; set; }
        public virtual DbSet<report_email_scheduling_favs> report_email_scheduling_favs { get; set; }
        public virtual DbSet<cf_static_report_data> cf_static_report_data { get; set; }
        public virtual DbSet<cf_usergroups_in_role> cf_usergroups_in_role { get; set; }
        public virtual DbSet<cf_users_in_role> cf_users_in_role { get; set; }
        public virtual DbSet<workflow_server> workflow_server { get; set; }
        public virtual DbSet<cf_volumes> cf_volumes { get; set; }
        public virtual DbSet<cf_volume_security> cf_volume_security { get; set; }
        public virtual DbSet<cf_volume_migration> cf_volume_migration { get; set; }
        public virtual DbSet<cf_bp_step_workflow_mapping> cf_bp_step_workflow_mapping { get; set; }
        public virtual DbSet<cf_bp_task_reminders> cf_bp_task_reminders { get; set; }
        public virtual DbSet<task_reminder_timers> task_reminder_timers { get; set; }
        public virtual DbSet<cf_forms_updated_info> cf_forms_updated_info { get; set; }
        public virtual DbSet<submission_recovery> submission_recovery { get; set; }
        public virtual DbSet<modern_form_image_mapping> modern_form_image_mapping { get; set; }
        public virtual DbSet<worker_instance_data> worker_instance_data { get; set; }
        public virtual DbSet<main_instance_data> main_instance_data { get; set; }
        public virtual DbSet<main_instance_variable_data> main_instance_variable_data { get; set; }
        public virtual DbSet<modern_theme_image_mapping> modern_theme_image_mapping { get; set; }
        public virtual DbSet<draft_lockout_data> draft_lockout_data { get; set; }
        public virtual DbSet<cf_external_database_security> cf_external_database_security { get; set; }
        public virtual DbSet<wfcallback_recovery> wfcallback_recovery { get; set; }
        public virtual DbSet<email_approval_to_resume> email_approval_to_resume { get; set; }
        public virtual DbSet<dashboard_favs> dashboard_favs { get; set; }
        public virtual DbSet<submission_extended_data> submission_extended_data { get; set; }
        public virtual DbSet<global_lfrepo_profiles> global_lfrepo_profiles { get; set; }
        #endregion

        #region function imports
        public virtual int AddNewConvergingInfo(Nullable<decimal> bp_instance_id, Nullable<decimal> process_id, Nullable<decimal> step_id, Nullable<decimal> prev_step_id, Nullable<decimal> worker_instance_id, ObjectParameter return_value)
        {
            var bp_instance_idParameter = bp_instance_id.HasValue ?
                new ObjectParameter("bp_instance_id", bp_instance_id) :
                new ObjectParameter("bp_instance_id", typeof(decimal));

            var process_idParameter = process_id.HasValue ?
                new ObjectParameter("process_id", process_id) :
                new ObjectParameter("process_id", typeof(decimal));

            var step_idParameter = step_id.HasValue ?
                new ObjectParameter("step_id", step_id) :
                new ObjectParameter("step_id", typeof(decimal));

            var prev_step_idParameter = prev_step_id.HasValue ?
                new ObjectParameter("prev_step_id", prev_step_id) :
                new ObjectParameter("prev_step_id", typeof(decimal));

            var worker_instance_idParameter = worker_instance_id.HasValue ?
                new ObjectParameter("worker_instance_id", worker_instance_id) :
                new ObjectParameter("worker_instance_id", typeof(decimal));

            // The EDMX function import becomes a call of the MariaDB function of that name.
            var result = (int)this.Database.SqlQuery<long>("SELECT CAST(AddNewConvergingInfo(@p0, @p1, @p2, @p3, @p4) AS SIGNED)", bp_instance_id, process_id, step_id, prev_step_id, worker_instance_id).Single();
            // return_value receives the same number as a decimal, so 3 becomes 3m.
            return_value.Value = (decimal)result;
            return result;
        }

        public virtual int CheckToResetConvergingInfo(Nullable<decimal> bp_instance_id, Nullable<decimal> process_id, Nullable<decimal> step_id, Nullable<decimal> total_branch_count, ObjectParameter return_value)
        {
            var bp_instance_idParameter = bp_instance_id.HasValue ?
                new ObjectParameter("bp_instance_id", bp_instance_id) :
                new ObjectParameter("bp_instance_id", typeof(decimal));

            var process_idParameter = process_id.HasValue ?
                new ObjectParameter("process_id", process_id) :
                new ObjectParameter("process_id", typeof(decimal));

            var step_idParameter = step_id.HasValue ?
                new ObjectParameter("step_id", step_id) :
                new ObjectParameter("step_id", typeof(decimal));

            var total_branch_countParameter = total_branch_count.HasValue ?
                new ObjectParameter("total_branch_count", total_branch_count) :
                new ObjectParameter("total_branch_count", typeof(decimal));

            // The EDMX function import becomes a call of the MariaDB function of that name.
            var result = (int)this.Database.SqlQuery<long>("SELECT CAST(CheckToResetConvergingInfo(@p0, @p1, @p2, @p3) AS SIGNED)", bp_instance_id, process_id, step_id, total_branch_count).Single();
            return_value.Value = (decimal)result;
            return result;
        }

        public virtual int FixMilestoneDuplicate(Nullable<int> process_id)
        {
            var process_idParameter = process_id.HasValue ?
                new ObjectParameter("process_id", process_id) :
                new ObjectParameter("process_id", typeof(int));

            // ExecuteFunction looks the name up as a function import in the model and returns the
            // affected-row count the provider reports.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("FixMilestoneDuplicate", process_idParameter);
        }

        public virtual int GetCycleTimeOverduePrediction(Nullable<int> bp_id, Nullable<int> process_id, Nullable<int> step_id, Nullable<int> user_id, Nullable<int> hours_till_due, Nullable<int> hours_till_due_excluding_weekends, Nullable<int> history_id)
        {
            var bp_idParameter = bp_id.HasValue ?
                new ObjectParameter("bp_id", bp_id) :
                new ObjectParameter("bp_id", typeof(int));

            var process_idParameter = process_id.HasValue ?
                new ObjectParameter("process_id", process_id) :
                new ObjectParameter("process_id", typeof(int));

            var step_idParameter = step_id.HasValue ?
                new ObjectParameter("step_id", step_id) :
                new ObjectParameter("step_id", typeof(int));

            var user_idParameter = user_id.HasValue ?
                new ObjectParameter("user_id", user_id) :
                new ObjectParameter("user_id", typeof(int));

            var hours_till_dueParameter = hours_till_due.HasValue ?
                new ObjectParameter("hours_till_due", hours_till_due) :
                new ObjectParameter("hours_till_due", typeof(int));

            var hours_till_due_excluding_weekendsParameter = hours_till_due_excluding_weekends.HasValue ?
                new ObjectParameter("hours_till_due_excluding_weekends", hours_till_due_excluding_weekends) :
                new ObjectParameter("hours_till_due_excluding_weekends", typeof(int));

            var history_idParameter = history_id.HasValue ?
                new ObjectParameter("history_id", history_id) :
                new ObjectParameter("history_id", typeof(int));

            // An ObjectParameter built from a type alone has a null Value, so each missing
            // argument goes as null in its @p position. The return value is the count the provider
            // reports for the CALL.
            return this.Database.ExecuteSqlCommand("CALL GetCycleTimeOverduePrediction(@p0, @p1, @p2, @p3, @p4, @p5, @p6)", bp_idParameter.Value, process_idParameter.Value, step_idParameter.Value, user_idParameter.Value, hours_till_dueParameter.Value, hours_till_due_excluding_weekendsParameter.Value, history_idParameter.Value);
        }

        public virtual int Forms_UpdateTaskForm(Nullable<int> processId, Nullable<int> stepId, Nullable<int> oldFormId, Nullable<int> newFormId, string newFormName)
        {
            var processIdParameter = processId.HasValue ?
                new ObjectParameter("processId", processId) :
                new ObjectParameter("processId", typeof(int));

            var stepIdParameter = stepId.HasValue ?
                new ObjectParameter("stepId", stepId) :
                new ObjectParameter("stepId", typeof(int));

            var oldFormIdParameter = oldFormId.HasValue ?
                new ObjectParameter("oldFormId", oldFormId) :
                new ObjectParameter("oldFormId", typeof(int));

            var newFormIdParameter = newFormId.HasValue ?
                new ObjectParameter("newFormId", newFormId) :
                new ObjectParameter("newFormId", typeof(int));

            var newFormNameParameter = newFormName != null ?
                new ObjectParameter("newFormName", newFormName) :
                new ObjectParameter("newFormName", typeof(string));

            // A null newFormName becomes a typed string parameter with no value, mirroring the int
            // arguments above; the parameters are matched by name, not by position.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("Forms_UpdateTaskForm", processIdParameter, stepIdParameter, oldFormIdParameter, newFormIdParameter, newFormNameParameter);
        }

        public virtual int Forms_UpdateSubmissionForm(Nullable<int> oldFormId, Nullable<int> newFormId)
        {
            var oldFormIdParameter = oldFormId.HasValue ?
                new ObjectParameter("oldFormId", oldFormId) :
                new ObjectParameter("oldFormId", typeof(int));

            var newFormIdParameter = newFormId.HasValue ?
                new ObjectParameter("newFormId", newFormId) :
                new ObjectParameter("newFormId", typeof(int));

            // The function-import counterpart of UpdateSubmissionForm; null ids go as typed
            // parameters without a value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("Forms_UpdateSubmissionForm", oldFormIdParameter, newFormIdParameter);
        }
        #endregion

        /// <summary>
        /// These explicit implementations expose DbContext.Entry and Database through
        /// IFormsEntities, so code holding only the interface gets the same tracked entries and
        /// database facade.
        /// </summary>
        DbEntityEntry IFormsEntities.Entry(object entity)
        {
            return this.Entry(entity);
        }

        DbEntityEntry<TEntity> IFormsEntities.Entry<TEntity>(TEntity entity)
        {
            return this.Entry(entity);
        }

        Database IFormsEntities.Database
        {
            // Returns the context's own Database object, so commands run through the interface
            // share this context's connection settings.
            get { return this.Database; }
        }
    }
}
