/*
 * An aggregate root that ties a lockout row to a submission by submission_id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class draft_lockout_data : IAggregateRoot
    {
        public int id { get; set; }
        public int submission_id { get; set; }
    }
}
