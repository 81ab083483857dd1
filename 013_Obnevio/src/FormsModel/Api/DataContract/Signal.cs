/*
 * Defines the serialized signal contract and copies it to and from a cf_bp_signals row. Reading
 * maps the short is_deleted column to a bool. Writing takes a process map like
 * BusinessProcessContext.ProcCollection and attaches the row to the process stored under
 * ProcessId.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FormsModel.Api.DataContract
{
    [CollectionDataContract(Name = "signals", ItemName = "signal", Namespace = "")]
    [KnownType(typeof(Signal))]
    public class SignalList : System.Collections.Generic.List<Signal>
    {
    }

    [DataContract(Name = "signal", Namespace = "")]
    public class Signal : BaseModel
    {
        [DataMember(Order = 0, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 1, Name = "processId")]
        public int ProcessId { get; set; }

        [DataMember(Order = 2, Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        [DataMember(Order = 3, Name = "name")]
        public string Name { get; set; }

        public Signal() { }

        public void GetDataFromDb(cf_bp_signals cf_signal)
        {
            this.Id = cf_signal.signal_id;
            this.ProcessId = cf_signal.process_id;
            // Only the value 1 counts as deleted; any other short reads as false.
            this.IsDeleted = cf_signal.is_deleted == 1;
            this.Name = cf_signal.name;
        }

        public void WriteDataToDb(cf_bp_signals cf_signal, Dictionary<int?, cf_bp_processes> ProcCollection)
        {
            cf_signal.signal_id = this.Id;
            // The indexer throws KeyNotFoundException when ProcessId is not in the map; process_id
            // is then taken from the found process rather than from this.ProcessId.
            cf_signal.cf_bp_processes = ProcCollection[this.ProcessId];
            cf_signal.process_id = cf_signal.cf_bp_processes.process_id;
            cf_signal.is_deleted = this.IsDeleted ? (short) 1 : (short) 0;
            cf_signal.name = this.Name;
        }
    }
}
