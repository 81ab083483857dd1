namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data model for Instance_error.
    /// </summary>
    [DataContract(Name = "instance_error")]
    public class InstanceErrorDC
    {
        /// <summary>
        /// Gets or sets type.
        /// </summary>
        [DataMember(Name = "type")]
        public int Type { get; set; }
        
        /// <summary>
        /// Gets or sets Date.
        /// </summary>
        [DataMember(Name = "date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets message.
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// Data contract class for Instance_error.
    /// </summary>
    [CollectionDataContract(Name = "instance_error", ItemName = "instance_error", Namespace = "")]
    public class InstanceErrorDCList : List<InstanceErrorDC>
    {
    }
}
