namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class avatar : IAggregateRoot
    {
        public int id { get; set; }
        public string original { get; set; }
        public byte[] thumbnail1 { get; set; }
        public byte[] thumbnail2 { get; set; }
    }
}
