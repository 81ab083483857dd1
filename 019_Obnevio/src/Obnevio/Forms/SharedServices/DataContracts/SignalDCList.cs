namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Signal DC list.
    /// </summary>
    [CollectionDataContract(Name = "signals", ItemName = "signal", Namespace = "")]
    public class SignalDCList : List<SignalDC>
    {
    }
}
