/*
 * Enums shared by the data contracts. AccessType's EnumMember values give camel-case wire names to
 * serializers that honour them, while AccountType names its members in lower case and puts all at
 * -1, below user at 0.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
  public enum AccessType
  {
    [EnumMember(Value = "none")]
    None = 0,
    [EnumMember(Value = "license")]
    License = 1,
    [EnumMember(Value = "viewAccess")]
    ViewAccess = 2,
    [EnumMember(Value = "teamManager")]
    TeamManager = 3,
    [EnumMember(Value = "dataAdmin")]
    DataAdmin = 4,
    [EnumMember(Value = "reportAdmin")]
    ReportAdmin = 5,
    [EnumMember(Value = "processAdmin")]
    ProcessAdmin = 6
  }

  public enum AccountType
  {
    all = -1,
    user = 0,
    usergroup = 1,
    effectiveusers = 2
  }

  public enum FormPageType
  {
    Layout = 0,
    FieldRule = 1,
    LookupRule = 2,
    ErrorMessage = 3,
    Theme = 4,
    CSSAndJavaScript = 5
  }

  public enum ScopeType
  {
    Task = 0,
    Variable = 1
  }
}
