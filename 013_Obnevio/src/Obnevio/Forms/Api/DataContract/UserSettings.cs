using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.EntityModels;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    public class UserSettings : BaseModel
    {
        /// <summary>
        /// Name of the user.
        /// </summary>
        public string? name { get; set; }

        /// <summary>
        /// Email-like alias of the user.
        /// </summary>
        public string? alias { get; set; }

        /// <summary>
        /// Password of the user
        /// </summary>
        public string? password { get; set; }

        /// <summary>
        /// User's timezone.
        /// </summary>
        public string? timezone { get; set; }

        /// <summary>
        /// Email address of the user.
        /// </summary>
        public string? email { get; set; }

        /// <summary>
        /// User's avatar original image.
        /// </summary>
        public string? avatarOriginal { get; set; }

        /// <summary>
        /// User's electronic signature.
        /// </summary>
        public ESignature? signature { get; set; }

        /// <summary>
        /// Obnevio username
        /// </summary>
        public string? sid { get; set; }
    }
}
