/*
 * Holds the settings for listing payment history: a parsed listing mode and a field list.
 * Initialize is private, so values can be set only through the constructor. The field list is
 * forced to empty when the mode is NONE.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class PaymentHistoryQueryParameters: DCFieldsSelectorBase, IPaymentHistoryQueryParameters
    {
        private PaymentHistoryListingMode _PaymentHistoryMode;
        public PaymentHistoryListingMode paymentHistoryQueryParameters
        {
            get
            {
                return _PaymentHistoryMode;
            }
        }

        public PaymentHistoryQueryParameters(String paymentHistoryMode, String paymentHistory_fields)
        {
            Initialize(paymentHistoryMode, paymentHistory_fields);
        }

        private void Initialize(String paymentHistoryMode, String paymentHistory_fields)
        {
            PaymentHistoryListingMode.TryParse(paymentHistoryMode, true, out _PaymentHistoryMode);
            // A mode that fails to parse ends up as the enum's default value, which goes through
            // this check like any other.
            if (_PaymentHistoryMode != PaymentHistoryListingMode.NONE)
            {
                this._FieldArrayStr = paymentHistory_fields;
            }
            else
            {
                // Unlike similar classes, NONE writes an empty field list instead of leaving the
                // existing one.
                this._FieldArrayStr = string.Empty;
            }
        }
    }
}
