/*
 * Serializes one hash string under the contract name hashParams, with its member named hash.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "hashParams")]
    public class HashParams
    {
        [DataMember(Name = "hash", Order = 0)]
        public string Hash { get; set; }
    }
}
