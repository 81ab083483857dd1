namespace Obnevio.Forms.EntityModels.QueryObjects
{
  /// <summary>
  /// The order of a sort. The short names are the same two values under the names other callers use.
  /// </summary>
  public enum SortDirection
  {
    Ascending = 0,
    Descending = 1,
    ASC = Ascending,
    DESC = Descending,
    Asc = Ascending,
    Desc = Descending,
    Ascend = Ascending,
    Descend = Descending
  }
}
