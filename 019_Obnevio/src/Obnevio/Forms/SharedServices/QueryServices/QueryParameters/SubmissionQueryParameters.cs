/*
 * Holds the submission listing mode, the submission fields and the payment history parameters
 * nested under submissions, all set by Initialize.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class SubmissionQueryParameters : DCFieldsSelectorBase, ISubmissionQueryParameters
    {
        public IPaymentHistoryQueryParameters PaymentHistoryParameters { get; set; }

        private SubmissionListingMode _SubmissionMode;
        public SubmissionListingMode SubmissionPopulationMode
        {
            get { return _SubmissionMode; }
        }

        public SubmissionQueryParameters(string submissionMode, string submission_fields, string paymentHistoryMode, string paymentHistory_fields)
        {
            Initialize(submissionMode, submission_fields, paymentHistoryMode, paymentHistory_fields);
        }

        public void Initialize(string submissionMode, string submission_fields, string paymentHistoryMode, string paymentHistory_fields)
        {
            Enum.TryParse<SubmissionListingMode>(submissionMode, true, out _SubmissionMode);
            // Payment history parameters are built only when submissions themselves are requested.
            // With NONE, PaymentHistoryParameters stays null on a fresh instance, and the payment
            // history mode and fields are ignored even if they ask for data.
            if (_SubmissionMode != SubmissionListingMode.NONE)
            {
                _FieldArrayStr = submission_fields;
                PaymentHistoryParameters = new PaymentHistoryQueryParameters(paymentHistoryMode, paymentHistory_fields);
            }
        }
    }
}
