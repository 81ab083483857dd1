/*
 * Payment history query parameters add a listing mode whose values follow the ALL = -1, NONE = 0
 * pattern.
 */
using Obnevio.Forms.SharedServices.QueryServices.QueryParameters;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public interface IPaymentHistoryQueryParameters : IApiQueryParameters
  {
    PaymentHistoryListingMode paymentHistoryQueryParameters { get; }
  }

  public enum PaymentHistoryListingMode
  {
    ALL = -1,
    NONE = 0
  }
}
