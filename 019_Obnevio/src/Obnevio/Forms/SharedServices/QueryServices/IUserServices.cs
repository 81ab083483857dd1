/*
 * Maps either a cf_users row or a cf_user_snapshot to a UserDC; both overloads also take a
 * draft_sort string.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public interface IUserServices
  {
    UserDC ConvertToDataContract(cf_users user, string draft_sort);
    UserDC ConvertToDataContract(cf_user_snapshot user, string draft_sort);
  }
}
