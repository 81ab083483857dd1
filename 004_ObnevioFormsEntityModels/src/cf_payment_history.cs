namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_payment_history
    {
        public decimal amount { get; set; }
        public virtual cf_submissions cf_submissions { get; set; }
        public PaymentCurrency currency { get; set; }
        public string merchant_id { get; set; }
        public virtual ICollection<payment_gateway> payment_gateway { get; set; }
        public int payment_gateway_id { get; set; }
        public int submission_id { get; set; }
        public string transaction_id { get; set; }
        public short transaction_status { get; set; }
            public PaymentGateway Payment_gateway_type { get; set; }
    }
}
