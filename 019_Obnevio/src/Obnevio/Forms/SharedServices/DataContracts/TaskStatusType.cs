/*
 * Numbers run OnTime 0, DueWithin24Hours 1, Overdue 2, an order that differs from DueDateStatus.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
  [DataContract] 
  public enum TaskStatusType
  {
    [EnumMember]
    OnTime = 0,
    [EnumMember]
    DueWithin24Hours = 1,
    [EnumMember]
    Overdue = 2
  }
}
