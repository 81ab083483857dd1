/*
 * Maps a signal defined on a process; the Get lookup matches a process and signal id and skips
 * rows whose is_deleted is nonzero.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_bp_signals : IAggregateRoot
    {
        public virtual cf_bp_processes cf_bp_processes { get; set; }
        public short is_deleted { get; set; }
        public string name { get; set; }
        public int process_id { get; set; }
        public int s_order { get; set; }
        public int signal_id { get; set; }
    }
}
