/*
 * Serialises a list of ExternalDatabase items as elements named lookup, built empty, from an
 * existing list, or from a business process's external datasources.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
  [CollectionDataContract(Name = "externaldatabaselist", ItemName = "lookup", Namespace = "")]
  [KnownType(typeof(ExternalDatabase))]
  public class ExternalDatabaseList:List<ExternalDatabase>
  {

    public ExternalDatabaseList() : base() { }

    public ExternalDatabaseList(List<ExternalDatabase> dbList)
    {
      // On a new list Clear has nothing to remove; AddRange throws if dbList is null.
      this.Clear();
      this.AddRange(dbList);
    }

    public ExternalDatabaseList(cf_business_processes cf_bp)
    {
      // check external data
      foreach(var eds in cf_bp.cf_external_datasources)
      {
        // Only table and stored procedure sources are kept; other datasource kinds are skipped.
        if (eds is cf_external_dbtables || eds is cf_external_stored_procedures)
        {
          var db = new ExternalDatabase();
          db.PopulateFromExternalDatasource(eds);
          this.Add(db);
        }
      }
    }

}

}
