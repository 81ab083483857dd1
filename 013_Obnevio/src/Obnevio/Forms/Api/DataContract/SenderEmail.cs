/*
 * Data contract serialized under fixed element names and order with an empty namespace, carrying
 * task ids, optional used places and a validated email address.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "senderEmail", Namespace = "")]
    public class SenderEmail : BaseModel
    {
        [DataMember(Order = 0, Name = "taskId")]
        public List<string> TaskId { get; set; }
        
        [DataMember(Order = 1, Name = "usedPlaces", EmitDefaultValue = false)]
        public List<string> UsedPlaces {get;set;}

        /// <summary>
        /// A null Email is omitted when serialized; Required and EmailAddress apply only when
        /// annotation validation runs.
        /// </summary>
        [DataMember(Order = 2, Name = "email", EmitDefaultValue = false)]
        [Display(Name = "Email address")]
        [Required(ErrorMessage = "The email address is required")]
        [EmailAddress(ErrorMessage ="Invalid Email Address")]
        public string Email { get; set; }
    }
}
