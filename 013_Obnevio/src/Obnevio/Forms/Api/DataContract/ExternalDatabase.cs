/*
 * Describes one external SQL data source, either a table or a stored procedure, for serialisation,
 * and converts it to and from the cf_external_datasources entity. PopulateFromExternalDatasource
 * copies server, database, user, id and the table or procedure name from an entity, and
 * GetExternalDatasource looks the matching entity up again, using whether StoredProcedure is empty
 * to pick the lookup.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
  [DataContract(Name = "externaldatabase", Namespace = "")]
  public class ExternalDatabase:BaseModel
  {
    [DataMember(Order = 0, Name = "server")]
    public string Server { get; set; }
    [DataMember(Order = 1, Name = "database")]
    public string Database { get; set; }

    [DataMember(Order = 3, Name = "tableName")]
    public string TableName { get; set; }

    [DataMember(Order = 4, Name = "user")]
    public string User { get; set; }


    /// <summary>
    /// EmitDefaultValue false leaves this member out of the output while it is null, as it is after
    /// filling from a table source.
    /// </summary>
    [DataMember(Order = 5, Name = "storedProcedure", EmitDefaultValue = false)]
    public string StoredProcedure { get; set; }

    [DataMember(Order = 6, Name = "tableNames")]
    public List<string> TableNames { get; set; }


    [DataMember(Order = 7, Name = "storedProcedures", EmitDefaultValue = false)]
    public List<string> StoredProcedures { get; set; }

    [DataMember(Order = 8, Name = "isMsSql")]
    public int IsMsSql { get; set; }
    [DataMember(Order = 9, Name = "id")]
    public int Id { get; set; }

    /// <summary>
    /// Both lists start empty so callers can add names without a null check.
    /// </summary>
    public ExternalDatabase()
    {
      TableNames = new List<string>();
      StoredProcedures = new List<string>();
    }

    public void PopulateFromExternalDatasource(cf_external_datasources ds)
    {

      // Any other datasource type leaves every field unchanged.
      if (ds is cf_external_dbtables)
      {
        Server = ((cf_external_dbtables)ds).cf_external_databases.sql_server;
        Database = ((cf_external_dbtables)ds).cf_external_databases.sql_database;
        TableName = ((cf_external_dbtables)ds).table_name;
        User = ((cf_external_dbtables)ds).cf_external_databases.user_account;
        Id = ((cf_external_dbtables)ds).datasource_id;
      }
      else if (ds is cf_external_stored_procedures)
      {
        Server = ((cf_external_stored_procedures)ds).cf_external_databases.sql_server;
        Database = ((cf_external_stored_procedures)ds).cf_external_databases.sql_database;
        StoredProcedure = ((cf_external_stored_procedures)ds).stored_procedure_name;
        User = ((cf_external_stored_procedures)ds).cf_external_databases.user_account;
        Id = ((cf_external_stored_procedures)ds).datasource_id;
      }
    }

    public cf_external_datasources GetExternalDatasource(IEntityContext appContext)
    {
      // A null or empty StoredProcedure selects the table lookup, which also matches on User; the
      // procedure lookup ignores TableName and User.
      if (string.IsNullOrEmpty(this.StoredProcedure))
        return cf_external_datasources.GetExternalDatasourceByParams(appContext, this.Server, this.Database, this.TableName, this.User);
      else
        return cf_external_datasources.GetExternalDatasourceByParams(appContext, this.Server, this.Database, this.StoredProcedure);
    }
  }
}
