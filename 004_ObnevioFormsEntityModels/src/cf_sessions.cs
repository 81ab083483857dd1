/*
 * A session identified by sess_id for one user in one tenant, linked to its API session.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_sessions
    {
        public int sess_id { get; set; }
        public virtual cf_api_session cf_api_session { get; set; }
        public int tenant_id { get; set; }
        public int user_id { get; set; }
    }
}
