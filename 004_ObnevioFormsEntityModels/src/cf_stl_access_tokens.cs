/*
 * An aggregate-root entity that pairs a Guid token with a string value under an integer id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_stl_access_tokens : IAggregateRoot
    {
        public int id { get; set; }
        public Guid token { get; set; }
        public string value { get; set; }
    }
}
