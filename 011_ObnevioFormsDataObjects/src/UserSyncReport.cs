/*
 * Counts users, groups, participants and participant groups added and modified during a sync.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class UserSyncReport
    {
        [DataMember]
        public int NmUsrsAdd { get; set; }

        [DataMember]
        public int NmUsrsMod { get; set; }

        [DataMember]
        public int NmGrpsAdd { get; set; }

        [DataMember]
        public int NmGrpsMod { get; set; }

        [DataMember]
        public int ParticAdd { get; set; }

        [DataMember]
        public int ParticMod { get; set; }

        [DataMember]
        public int ParticGrpsAdd { get; set; }

        [DataMember]
        public int ParticGrpsMod { get; set; }
  
        /// <summary>
        /// Delegates to reset so construction and reuse share one list of counters; a new counter
        /// belongs in reset too.
        /// </summary>
        public UserSyncReport() { reset(); }

        /// <summary>
        /// Zeros all eight counters, so one report object can be reused for another run.
        /// </summary>
        public void reset()
        {
            NmUsrsAdd = 0;
            NmUsrsMod = 0;
            NmGrpsAdd = 0;
            NmGrpsMod = 0;
            ParticAdd = 0;
            ParticMod = 0;
            ParticGrpsAdd = 0;
            ParticGrpsMod = 0;
        }
    }
}
