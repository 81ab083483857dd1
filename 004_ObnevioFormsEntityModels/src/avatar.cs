/*
 * An avatar row keyed by integer id: the guid of the original, and optional guids of two
 * thumbnails.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class avatar : IAggregateRoot
    {
        public int id { get; set; }
        public Guid original { get; set; }
        public Guid? thumbnail1 { get; set; }
        public Guid? thumbnail2 { get; set; }
    }
}
