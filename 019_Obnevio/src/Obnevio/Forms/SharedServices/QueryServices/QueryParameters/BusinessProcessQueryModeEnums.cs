/*
 * Listing modes and filters for business process queries; several modes use ALL = -1 and NONE = 0,
 * and enums without explicit values number from 0.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
  public enum AttributeListingMode
  {
    ALL = -1,
    NONE = 0,
    UNASSIGNED = 1,
    ASSIGNED = 2
  }

  public enum BPAccessRight
  {
    ALL,
    ADMIN,
    DATA_ADMIN,
    SUBMITTER,
    USER_WITH_VIEW_ACCESS
  }

  public enum BPIsActivatedFilter
  {
    BOTH,
    TRUE,
    FALSE
  }

  public enum BPOfflineFilter
  {
    ALL,
    ONLYAUTOOFFLINE,
    NOTAUTOOFFLINE
  }

  /// <summary>
  /// Flags enum: ALL = -1 sets every bit, and FAVORITEPUBLISHED is 4 + 1 = 5, the FAVORITE and
  /// PUBLISHED bits together.
  /// </summary>
  [Flags]
  public enum BusinessProcessCategory
  {
    ALL = -1,
    PUBLISHED = 1,
    NONPUBLISHED = 1 << 1,
    FAVORITE = 1 << 2,
    NONFAVORITE = 1 << 3,
    NONAUTOSTARTMODE = 1 << 4,
    FAVORITEPUBLISHED = FAVORITE + PUBLISHED
  }

  /// <summary>
  /// Values 1, 2, 4 and 8 each occupy a separate bit.
  /// </summary>
  public enum DataListingMode
  {
    ALL = -1,
    NONE = 0,
    Variable = 1,
    Instance = 1 << 1,
    Submission = 1 << 2,
    NullVariable = 1 << 3
  }

  public enum DraftListingMode
  {
    ALL = -1,
    NONE = 0,
    UNASSIGNED = 1
  }

  public enum DueDateStatus
  {
    Overdue,
    OnTime,
    DueWithin24Hours
  }

  public enum FieldListingMode
  {
    ALL = -1,
    NONE = 0
  }

  public enum FieldRuleListingMode
  {
    All = -1,
    NONE = 0
  }

  public enum FormListingMode
  {
    ALL = -1,
    NONE = 0
  }
}
