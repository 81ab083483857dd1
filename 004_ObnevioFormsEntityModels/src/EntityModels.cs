/*
 * Defines entity classes whose static helpers read and stage changes through the context returned
 * by EntityModelHelper.GetEntityContext for the given appContext. Most create and delete helpers
 * only stage rows in that context and do not call SaveChanges; CreateExternalDatabase is the
 * exception and writes at once. An external database owns its table and stored-procedure data
 * sources, which are removed along with it. Security rows grant a database to a user (type 0) or
 * to a group (type 1), and the lookup helpers filter on that type.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using Obnevio.Forms.DataObjects;
    using System.Linq;
    using System.Collections.Generic;

    /// <summary>
    /// Entity model class for cf_canvas_thumbnail table
    /// </summary>
    public class cf_canvas_thumbnail
    {
        public int bp_id { get; set; }
        public byte[] thumbnail { get; set; }

        public virtual cf_business_processes cf_business_processes { get; set; }

        /// <summary>
        /// Get thumbnail by business process id
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="bpid"></param>
        /// <returns>tumbnail entity</returns>
        public static cf_canvas_thumbnail GetThumbnailByBpId(IEntityContext appContext, int bpid)
        {
            // Returns null when the business process has no thumbnail row, which Save uses to
            // choose between insert and update.
            return EntityModelHelper.GetEntityContext(appContext).cf_canvas_thumbnail.Where(t => t.bp_id == bpid).FirstOrDefault();
        }

        /// <summary>
        /// Save cf_canvas_thumbnail table
        /// </summary>
        /// <param name="appContext"></param>
        public void Save(IEntityContext appContext)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // When a row exists, only its thumbnail bytes are replaced and this instance is never
            // added, so any other values set on it are ignored.
            var existingThumbnail = GetThumbnailByBpId(appContext, this.bp_id);
            if (existingThumbnail == null)
            {
                // Insert new record
                dbContext.cf_canvas_thumbnail.Add(this);
            }
            else
            {
                // Update existing record
                existingThumbnail.thumbnail = this.thumbnail;
            }
        }
    }

    /// <summary>
    /// Entity model class for cf_data_submissions table
    /// </summary>
    public class cf_data_submissions : cf_submissions
    {
        public int process_id { get; set; }
        public int step_id { get; set; }

        public virtual cf_bp_steps cf_bp_steps { get; set; }
    }

    /// <summary>
    /// Entity model class for cf_download_authkey table
    /// </summary>
    public class cf_download_authkey
    {
        public int id { get; set; }
        public string authkey { get; set; }

        /// <summary>
        /// Add new data in cf_download_authkey table
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="authkey"></param>
        public static void Add(IEntityContext appContext, string authkey)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Duplicate keys are not checked here; Get and Remove then act on the first match
            // only.
            dbContext.cf_download_authkey.Add(new cf_download_authkey() { authkey = authkey });
        }

        /// <summary>
        /// Retrieves the cf_download_authkey object
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="authkey"></param>
        /// <returns></returns>
        public static cf_download_authkey Get(IEntityContext appContext, string authkey)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Returns null when no row holds this key.
            var query = dbContext.cf_download_authkey.Where(dak => dak.authkey == authkey).FirstOrDefault();
            return query;
        }

        /// <summary>
        /// remove a cf_download_authkey object
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="authkey"></param>
        public static void Remove(IEntityContext appContext, string authkey)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Stages removal of the first row matching the key; the row is deleted only when
            // SaveChanges runs on this context.
            var query = dbContext.cf_download_authkey.Where(dak => dak.authkey == authkey).FirstOrDefault();
            if (query != null)
                dbContext.cf_download_authkey.Remove(query);
        }
    }

    /// <summary>
    /// Entity model class for cf_emails table
    /// </summary>
    public class cf_emails
    {
        public int id { get; set; }
        public int form_id { get; set; }
        public int step_num { get; set; }
        public string title { get; set; }
        public string recipients { get; set; }
        public string sender { get; set; }
        public string subject { get; set; }
        public string body { get; set; }
        public string property { get; set; }
    }

    /// <summary>
    /// Entity model class for cf_external_databases table
    /// </summary>
    public class cf_external_databases
    {
        public cf_external_databases()
        {
            // Empty collections keep the navigation properties non-null on a new instance, so
            // GetDataSourcesOfDb on an unsaved database returns an empty list.
            this.cf_external_dbtables = new HashSet<cf_external_dbtables>();
            this.cf_external_stored_procedures = new HashSet<cf_external_stored_procedures>();
            this.cf_external_database_security = new HashSet<cf_external_database_security>();
        }

        public int database_id { get; set; }
        public int database_type { get; set; }
        public string database_display_name { get; set; }
        public string sql_server { get; set; }
        public string sql_database { get; set; }
        /// <summary>
        /// Always set to "U" by CreateExternalDatabase.
        /// </summary>
        public string authentication { get; set; }
        public string user_account { get; set; }
        public string password { get; set; }
        public string driver { get; set; }
        /// <summary>
        /// Holds a UTC clock value with its kind cleared (see CreateExternalDatabase).
        /// </summary>
        public Nullable<DateTime> register_time { get; set; }

        public virtual ICollection<cf_external_dbtables> cf_external_dbtables { get; set; }
        public virtual ICollection<cf_external_stored_procedures> cf_external_stored_procedures { get; set; }
        public virtual ICollection<cf_external_database_security> cf_external_database_security { get; set; }

        /// <summary>
        /// Get all external databases
        /// </summary>
        /// <param name="appContext"></param>
        public static IEnumerable<cf_external_databases> GetExternalDbList(IEntityContext appContext)
        {
            // AsEnumerable loads every row into memory first, so that the custom NaturalComparer
            // runs in LINQ to Objects. Rows are sorted by server, then by database name within the
            // same server.
            return EntityModelHelper.GetEntityContext(appContext).cf_external_databases.AsEnumerable().OrderBy(db => db.sql_server, new NaturalComparer()).ThenBy(db => db.sql_database, new NaturalComparer());
        }

        /// <summary>
        /// Get external database by id
        /// </summary>
        /// <param name="appContext"></param>
        public static cf_external_databases GetExternalDb(IEntityContext appContext, int dbId)
        {
            // Single throws InvalidOperationException when no row, or more than one row, has this
            // id; callers get no null result.
            return EntityModelHelper.GetEntityContext(appContext).cf_external_databases.Single(db => db.database_id == dbId);
        }

        /// <summary>
        /// Get external databases of the form
        /// </summary>
        /// <param name="appContext"></param>
        public static IEnumerable<cf_external_databases> GetExternalDbListOfForm(IEntityContext appContext, int formId)
        {
            // No business process for the form yields null, not an empty sequence, so callers must
            // check for null.
            var bizProcess = cf_business_processes.GetBusinessProcessByFormId(appContext, formId);
            if (bizProcess == null)
                return null;

            // OfType keeps only table data sources, so a database reached only through stored
            // procedures is left out. Distinct collapses a database used by several tables, so
            // three tables on one database give one entry.
            return bizProcess.cf_external_datasources.OfType<cf_external_dbtables>().Select(dbt => dbt.cf_external_databases)
            .Distinct().AsEnumerable().OrderBy(db => db.sql_server, new NaturalComparer()).ThenBy(db => db.sql_database, new NaturalComparer());
        }

        /// <summary>
        /// Get data sources of a external database
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="dbId">External database id</param>
        /// <returns>A list of cf_external_datasources objects</returns>
        public static List<cf_external_datasources> GetDataSourcesOfDb(IEntityContext appContext, int dbId)
        {
            // Throws through Single when the id is unknown, before any data sources are read.
            cf_external_databases db = GetExternalDb(appContext, dbId);
            return db.GetDataSourcesOfDb();
        }

        /// <summary>
        /// Get data Source ids of a external database
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="dbId">External database id</param>
        /// <returns>A list of datasource ids</returns>
        public static HashSet<int> GetDataSourceIdsOfDb(IEntityContext appContext, int dbId)
        {
            cf_external_databases db = GetExternalDb(appContext, dbId);
            List<int> ids = new List<int>();
            // Table ids and stored-procedure ids are gathered into one list; the HashSet then
            // drops any id that appears twice.
            ids.AddRange(db.cf_external_dbtables.Select(x => x.datasource_id));
            ids.AddRange(db.cf_external_stored_procedures.Select(x => x.datasource_id));
            return ids.ToHashSet();
        }

        /// <summary>
        /// Get datasources of a external database
        /// </summary>
        /// <returns>A list of cf_external_datasources objects</returns>
        public List<cf_external_datasources> GetDataSourcesOfDb()
        {
            var dataSources = new List<cf_external_datasources>();
            // Tables come first, then stored procedures; both are added as their shared
            // cf_external_datasources base type.
            dataSources.AddRange(this.cf_external_dbtables);
            dataSources.AddRange(this.cf_external_stored_procedures);
            return dataSources;
        }

        /// <summary>
        /// Create external database
        /// </summary>
        /// <param name="appContext"></param>
        /// <param name="dbType">External database type</param>
        /// <param name="sourceDisplayName">Display name of the External database</param>
        /// <param name="server">External database server</param>
        /// <param name="db">Database name</param>
        /// <param name="user"></param>
        /// <param name="pw"></param>
        /// <returns>Created external database</returns>
        public static cf_external_databases CreateExternalDatabase(IEntityContext appContext, int dbType, string sourceDisplayName, string server, string db, string user, string pw)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // A null database name is stored as an empty string, and driver is always empty.
            var newDb = new cf_external_databases
            {
                database_type = dbType,
                sql_server = server,
                database_display_name = sourceDisplayName,
                sql_database = db ?? "",
                authentication = "U",
                user_account = user,
                password = pw,
                driver = "",
                register_time = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Unspecified)
            };

            dbContext.cf_external_databases.Add(newDb);
            // Saved at once, unlike the other create helpers in this file, so the returned entity
            // is already persisted.
            dbContext.SaveChanges();
            return newDb;
        }

        /// <summary>
        /// Delete external database by database Id, this will also remove the related datasources.
        /// </summary>
        /// <param name="dbId"></param>
        public static void DeleteExternalDatabase(IEntityContext appContext, int dbId)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            var dbToRemove = dbContext.cf_external_databases.Single(db => db.database_id == dbId);
            // Both child collections are copied with ToList first, because removing entities from
            // the context changes these navigation collections while they are being enumerated.
            var dbtSrcs = dbToRemove.cf_external_dbtables.ToList();
            var spSrcs = dbToRemove.cf_external_stored_procedures.ToList();
            foreach (var dbtSrc in dbtSrcs)
            {
                // Children are removed through the base cf_external_datasources set, which holds
                // both table and stored-procedure sources.
                dbContext.cf_external_datasources.Remove(dbtSrc);
            }
            foreach (var spSrc in spSrcs)
            {
                dbContext.cf_external_datasources.Remove(spSrc);
            }
            // The parent is removed after its data sources. Nothing is written until SaveChanges
            // runs on this context.
            dbContext.cf_external_databases.Remove(dbToRemove);
        }

        /// <summary>
        /// Get an external database using a dataSourceId.
        /// This is used to get the database that a datatable or stored procedure is under.
        /// </summary>
        /// <param name="dataSourceId"></param>
        public static cf_external_databases GetDatabaseByDataSource(IEntityContext appContext, int dataSourceId)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Matches a data source id against both the table and stored-procedure collections.
            // Returns null when no database owns that id.
            return dbContext.cf_external_databases.FirstOrDefault(db => db.cf_external_dbtables.Any(d => d.datasource_id == dataSourceId) || db.cf_external_stored_procedures.Any(d => d.datasource_id == dataSourceId));
        }
    }

    /// <summary>
    /// Grants an external database to a principal: type 0 rows hold a user id in user_group_id, and
    /// type 1 rows hold a group id.
    /// </summary>
    public class cf_external_database_security
    {
        public int id { get; set; }
        public int database_id { get; set; }
        public int user_group_id { get; set; }
        public byte type { get; set; }

        public virtual cf_external_databases cf_external_databases { get; set; }

        /// <summary>
        /// With the default type of 0, this checks a direct user grant; pass 1 to check a single
        /// group.
        /// </summary>
        public static bool Exists(IEntityContext appContext, int databaseId, int userGroupId, byte type = 0)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            return dbContext.cf_external_database_security.Any(s => s.database_id == databaseId && s.user_group_id == userGroupId && s.type == type);
        }

        public static bool Exists(IEntityContext appContext, int databaseId, IEnumerable<int> groupIds)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Only group grants (type 1) count here; an empty groupIds gives false.
            return dbContext.cf_external_database_security.Any(s => s.database_id == databaseId && groupIds.Contains(s.user_group_id) && s.type == 1);
        }

        public static IEnumerable<cf_external_databases> GetDataSourceByUser(IEntityContext appContext, int userId)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Returns a deferred query over direct user grants (type 0) only; it runs when
            // enumerated, against this context.
            return dbContext.cf_external_database_security.Where(s => s.user_group_id == userId && s.type == 0).Select(s => s.cf_external_databases);
        }

        public static IEnumerable<cf_external_databases> GetDataSourceByGroups(IEntityContext appContext, IEnumerable<int> groupIds)
        {
            var dbContext = EntityModelHelper.GetEntityContext(appContext);
            // Group grants only (type 1). A database granted to several of the groups appears once
            // per matching row, because no Distinct is applied.
            return dbContext.cf_external_database_security.Where(s => groupIds.Contains(s.user_group_id) && s.type == 1).Select(s => s.cf_external_databases);
        }
    }
}
