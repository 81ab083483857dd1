/*
 * Places one user at an order position within a round-robin distribution; each row links the
 * distribution and the user.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class distribution_order
    {
        public int round_robin_distribution_id { get; set; }
        public int order { get; set; }
        public virtual round_robin_distribution round_robin_distribution { get; set; }
        public int user_id { get; set; }
            public virtual cf_users cf_users { get; set; }
    }
}
