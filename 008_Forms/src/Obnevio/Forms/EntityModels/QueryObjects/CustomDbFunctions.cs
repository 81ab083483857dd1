namespace Obnevio.Forms.EntityModels.QueryObjects
{
  using System;
  using System.Data.Entity;

  /// <summary>
  /// Store functions of the Forms database that LINQ to Entities queries call. They run only inside a query,
  /// where the provider sends them to the database's functions of the same name.
  /// </summary>
  public static class CustomDbFunctions
  {
    public const string StoreNamespace = "CodeFirstDatabaseSchema";

    /// <summary>
    /// Seconds between two dates, leaving out the days the database excludes from work time.
    /// </summary>
    [DbFunction(StoreNamespace, "DiffSecondsSkipExcluded")]
    public static int? DiffSecondsSkipExcluded(DateTime? startDate, DateTime? endDate)
    {
      throw new NotSupportedException("DiffSecondsSkipExcluded runs only inside a LINQ to Entities query.");
    }

    /// <summary>
    /// The date a task of an instance's step was last assigned.
    /// </summary>
    [DbFunction(StoreNamespace, "GetTaskMostRecentAssignedDate")]
    public static DateTime? GetTaskMostRecentAssignedDate(int? instanceId, int? stepId)
    {
      throw new NotSupportedException("GetTaskMostRecentAssignedDate runs only inside a LINQ to Entities query.");
    }
  }
}
